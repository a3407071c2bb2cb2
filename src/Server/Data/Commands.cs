using System.Collections.Generic;
using ProtoBuf;

namespace Server.Data
{
    /// <summary>
    /// 血色城堡/恶魔广场奖励
    /// </summary>
    [ProtoContract]
    public class BloodCastleAwardCmd
    {
        [ProtoMember(1)]
        public int RoleID;
        [ProtoMember(2)]
        public int Point;
        [ProtoMember(3)]
        public int RankingIndex;
        [ProtoMember(4)]
        public int FuBenID;
        [ProtoMember(5)]
        public long Exp;
        [ProtoMember(6)]
        public int BindJinBi;
        [ProtoMember(7)]
        public int BindTongQianBi;
        [ProtoMember(8)]
        public double ExpMulti;
    }

    public class MyRichMan
    {
        public long Experience;
        public int BindJinBi;
        public int BindTongQian;
    }

    public class TaskExchOpCmdData
    {
        public int roleID;
        public int opType;
        public int taskID;
        public int taskClass;
        public int extend;
        public int stepID;
        public int npcID;
        public TaskAdmirableInformaiton taskAdmirableInfo;
    }

    public class TaskAdmirableInformaiton
    {
        public double addExpRate;
        public int addLing;
        public List<GoodsPackItem> getGoodsList;
        public List<GoodsPackItem> addServyGoodsList;
        public List<long> addExpList;
        public List<GoodsPackItem> taskAdmirableOnDealGoodsList;
        public List<List<GoodsPackItem>> addGoodsList;
        public List<int> addJinbiList;
        public List<int> addYinliangList;
    }

    public class PlayGuideCondition
    {
        public string ConditionIndex;
    }

    /// <summary>
    /// 本地缓存库comcfg表的一行
    /// </summary>
    public class ComcfgItem
    {
        public string Value;
    }
}

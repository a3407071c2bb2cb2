using System.Collections.Generic;

namespace Server.Data
{
    /// <summary>
    /// 角色数据
    /// </summary>
    public class RoleData
    {
        public int RoleID;
        public string RoleName;
        public int Occupation;
        public int PropStrength;
        public int PropIntelligence;
        public int Job;
        public int Level;
        public int ChangeLifeCount;
        public double Experience;
        public int Faction;
        public int MapCode;
        public int PosX;
        public int PosY;
        public int Money1;
        public int MoneyBind;
        public int YinLiang;
        public int UserMoney;
        public int Prestige;
        public int BattleExpVal;
        public int StarSoulValue;
        public int IsVIP;
        public int VIPLevel;
        public int DailyActivity;
        public int YaYunCishu;
        public long SaveTime;
        public int CompletedMainTaskID;
        public int CompletedDayTaskID;
        public List<GoodsData> GoodsDataList;
        public List<SkillData> SkillDataList;
        public List<SkillData> tempSkillList;
        public List<TaskData> TaskDataList;
        public List<BufferData> BufferDataList;
        public List<int> RoleCommonUseIntPamams;
        public int BagNum;
        public int RebornBagNum;
        public int SystemOpenValue;
        public WingData MyWingData;
    }

    public class SkillData
    {
        public int DbID;
        public int SkillID;
        public int SkillLevel;
        public int UsedNum;
    }

    public class TaskData
    {
        public int DbID;
        public int DoingTaskID;
    }

    /// <summary>
    /// Buffer数据, StartTime与BufferSecs给出结束时间
    /// </summary>
    public class BufferData
    {
        public int BufferID;
        public long StartTime;
        public int BufferSecs;
        public long BufferVal;
    }

    public class WingData
    {
        public int WingID;
        public int ForgeLevel;
    }
}

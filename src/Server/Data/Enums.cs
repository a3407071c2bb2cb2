namespace Server.Data
{
    /// <summary>
    /// 精灵动作
    /// </summary>
    public enum GActions
    {
        Stand = 0,
        Walk = -1,
        Run = 2,
        Attack,
        Injured,
        Death,
        Sit,
        PreAttack,
        IdleStand,
        Italic,
        Collect,
        Wenhao,
        Genwolai,
        Guzhang,
        Huanhu,
        Jushang,
        Xingli,
        Chongfeng,
        Mobai,
        Tiaoxin,
        Zuoxia,
        Shuijiao,
        ZS_Orz,
        FS_Orz,
        GS_Orz,
        MJ_Orz,
    }

    /// <summary>
    /// 精灵类型
    /// </summary>
    public enum GSpriteTypes
    {
        Leader = 0,
        Other,
        Monster,
        NPC,
        Pet,
        BiaoChe,
        JunQi,
        FakeRole,
    }

    /// <summary>
    /// 武器姿态, 与物品配置的ActionType一致
    /// </summary>
    public enum WeaponStates
    {
        K = 0,
        D = 1,
        SD = 2,
        MJ = 3,
    }

    /// <summary>
    /// 功能开启ID, 与功能预告配置的ID一致
    /// </summary>
    public enum GongNengIDs
    {
        ZhuangBeiPeiYang = 10,
        ZhuiJia = 11,
        LianLu = 12,
        GamePayerRolePartXingZuo = 20,
        GamePayerRolePartChiBang = 21,
        Horese = 30,
        ShenShi = 40,
    }

    /// <summary>
    /// 红点类型, 同时是系统开启参数的ID
    /// </summary>
    public enum RedPointType
    {
        QiangHua = 1,
        ZhuiJia = 2,
        PeiYang = 3,
        XingHun = 4,
        ChiBang = 5,
        JiNeng = 6,
    }

    public enum LianluTypes
    {
        Qianghua = 0,
        Zhuijia = 1,
        ZhuangbeiXilian = 2,
    }

    public enum DailyActiveTypes
    {
        Task = 1,
    }

    public enum DamageType
    {
        Player = 0,
        Monster = 1,
    }

    public enum InstanceType
    {
        Diamond = 0,
        GuildMoney = 1,
    }

    public enum AddJinBiType
    {
        ContriBute = 1,
    }

    public enum StateInfoType
    {
        Prestige = 1,
    }

    public enum SysNoticeType
    {
        Normal = 0,
    }

    public enum TaskMessageType
    {
        Golgothal = 0,
        Gold,
        Silver,
        Copper,
    }

    public enum PlayerStates
    {
        Normal = 0,
    }

    public enum SqlCommandIndex
    {
        GetComCfgItem = 1,
    }

    public enum ShenHunType
    {
        FuTi = 0,
    }

    /// <summary>
    /// 角色通用整型参数的下标
    /// </summary>
    public static class RoleCommonUseIntParamsIndexs
    {
        public const int TianDiJingYuan = 2;
    }
}

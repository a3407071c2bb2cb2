namespace Server.ConfigData
{
    /// <summary>
    /// 技能配置项
    /// </summary>
    public class MagicInfoVO
    {
        public int ID;
        public int MagicIcon;
        public int ActionIndex;
        public int ParentMagicID;
        public int ToOcuupation;
        public string SkillAction;
    }
}

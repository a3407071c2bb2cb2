/*
 * One goods config entry held as plain fields. ConfigGoods fills each field from the Item
 * attribute of the same name, defaulting Categoriy, ToOccupation and BufferID to -1 and the other
 * numbers to 0.
 */
namespace AldaRix.GameEngine.Data
{
    /// <summary>
    /// 物品配置项
    /// </summary>
    public class GoodVO
    {
        public int ID;
        public string Title;
        public int Categoriy;
        public int ActionType;
        public int HandType;
        public int GlUI;
        public string ShaderID;
        public int ToOccupation;
        public int ToType;
        public string ToTypeProperty;
        public string BaoguoID;
        public int XiLian;
        public int ToLevel;
        public int ToZhuanSheng;
        public int UsingMode;
        public int BufferID;
        public int CoolDown;
        public int SuitID;
        public int ZhanLi;
    }
}

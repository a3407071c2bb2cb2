namespace Server.Data
{
    /// <summary>
    /// 物品数据
    /// </summary>
    public class GoodsData
    {
        public int Id;
        public int GoodsID;
        public int Using;
        public int Forge_level;
        public int Forge;
        public int Quality;
        public int Color;
        public int GCount;
        public int Site;
        public int BagIndex;
        public int GJob;
        public int AppendPropLev;
        public int Binding;
        public int ExcellenceInfo;
        public int Strong;

        public GoodsData Clone()
        {
            return (GoodsData)MemberwiseClone();
        }
    }

    /// <summary>
    /// 物品包中的一项
    /// </summary>
    public class GoodsPackItem
    {
        public int GoodsID;
        public int GoodsNum;
    }
}

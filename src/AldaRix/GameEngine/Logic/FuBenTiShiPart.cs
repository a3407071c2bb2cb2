namespace AldaRix.GameEngine.Logic
{
    public class FuBenTiShiPart : UIPart
    {
        public DPSelectedItemEventHandler dpsHandlerClose { get { return handler; } set { handler = value; } }

        public int TypeID;
        public int ZhanLi;

        public void GetData(int typeId, int zhanLi)
        {
            TypeID = typeId;
            ZhanLi = zhanLi;
            Show("TypeID", typeId, "ZhanLi", zhanLi);
        }
    }
}

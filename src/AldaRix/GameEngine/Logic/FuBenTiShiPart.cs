/*
 * UI part whose close handler is the base handler; GetData shows a type ID and ZhanLi under the
 * keys TypeID and ZhanLi.
 */
namespace AldaRix.GameEngine.Logic
{
    public class FuBenTiShiPart : UIPart
    {
        public DPSelectedItemEventHandler dpsHandlerClose { get { return handler; } set { handler = value; } }

        public void GetData(int typeId, int zhanLi)
        {
            Show("TypeID", typeId, "ZhanLi", zhanLi);
        }
    }
}

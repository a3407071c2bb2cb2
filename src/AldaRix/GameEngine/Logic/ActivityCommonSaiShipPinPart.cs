/*
 * UI part that shows a special ornament's goods ID; Hander exposes the base handler field so the
 * opener can set the callback.
 */
namespace AldaRix.GameEngine.Logic
{
    public class ActivityCommonSaiShipPinPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        public void RefreshInf(SpecialOrnament ornament)
        {
            Show("GoodsID", ornament.GoodsID);
        }

        /// <summary>The ornament previewed.</summary>
        public class SpecialOrnament
        {
            public int GoodsID;
        }
    }
}

/*
 * A bidding UI part that stores the selected server ID and shows it under the "ServerID" key each
 * time the ID is set; Hander is the inherited handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class KuaFuPlunderBiddingPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        private int selectServerID;

        public int SelectServerID
        {
            get { return selectServerID; }
            set
            {
                selectServerID = value;
                Show("ServerID", value);
            }
        }
    }
}

/*
 * A UI part for one server: setting ServerID stores the value and shows it under the "ServerID"
 * key; Hander is the inherited handler.
 */
namespace AldaRix.GameEngine.Logic
{
    public class KuaFuPlunderServerInFPart : UIPart
    {
        public DPSelectedItemEventHandler Hander { get { return handler; } set { handler = value; } }

        private int serverID;

        public int ServerID
        {
            get { return serverID; }
            set
            {
                serverID = value;
                Show("ServerID", value);
            }
        }
    }
}

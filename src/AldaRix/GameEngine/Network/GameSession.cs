using AldaRix.GameEngine.Logic;
using Server.Data;

namespace AldaRix.GameEngine.Network
{
    // The logged-in session: its role is the one the game keeps in Global.Data.
    public class GameSession
    {
        public RoleData roleData
        {
            get { return Global.Data.roleData; }
            set { Global.Data.roleData = value; }
        }
    }
}

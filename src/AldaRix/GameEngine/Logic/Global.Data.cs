/*
 * Holds the shared GameData instance whose roleData the other Global members read and change.
 */
using AldaRix.GameEngine.Data;

namespace AldaRix.GameEngine.Logic
{
    public static partial class Global
    {
        public static GameData Data = new GameData();
    }
}

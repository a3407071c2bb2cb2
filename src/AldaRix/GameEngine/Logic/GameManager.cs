/*
 * Exposes the main player's role ID, read from the shared role data on every call.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 游戏管理
    /// </summary>
    public static class GameManager
    {
        public static int MainPlayerID
        {
            get { return Global.Data.roleData.RoleID; }
        }
    }
}

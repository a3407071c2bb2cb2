using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 同屏精灵
    /// </summary>
    public static class SDSpriteMgr
    {
        public static bool LeaderRoleMulClonePlayer;

        public static void AddSpriteClone(int roleID, int index)
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 精灵管理
    /// </summary>
    public static class SpriteManager
    {
        public static void ShowMainPlayerCloneObject()
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面图标开启状态
    /// </summary>
    public static class IconStateManager
    {
        public static bool IsOpen(int iconIndex)
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面状态栏
    /// </summary>
    public static class MainStateUI
    {
        public static string GetDailyActiveShowName(int id)
        {
            throw new NotImplementedException();
        }
    }
}

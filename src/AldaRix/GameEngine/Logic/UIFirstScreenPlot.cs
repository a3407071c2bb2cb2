using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 开场剧情
    /// </summary>
    public static class UIFirstScreenPlot
    {
        public static void ShowFirstScreenPlot(int index)
        {
            throw new NotImplementedException();
        }
    }
}

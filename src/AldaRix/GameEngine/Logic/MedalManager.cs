using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 徽记
    /// </summary>
    public static class MedalManager
    {
        public static void SetHJLevel(int level)
        {
            throw new NotImplementedException();
        }
    }
}

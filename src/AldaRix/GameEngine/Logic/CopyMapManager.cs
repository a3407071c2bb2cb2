using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 副本
    /// </summary>
    public static class CopyMapManager
    {
        public static void ShowFuBenResultInfo(int fuBenID, object[] data)
        {
            throw new NotImplementedException();
        }
    }
}

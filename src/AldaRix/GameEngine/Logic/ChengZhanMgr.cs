using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 城战
    /// </summary>
    public static class ChengZhanMgr
    {
        public static void ShowChengZhanForm()
        {
            throw new NotImplementedException();
        }
    }
}

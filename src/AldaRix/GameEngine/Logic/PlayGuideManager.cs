using System;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public static class PlayGuideManager
    {
        public static bool gmRun;

        public static void RunPlayGuideEvent(PlayGuideCondition condition)
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 系统提示(战力变化, 倒计时)
    /// </summary>
    public static class SystemHelpPart
    {
        public static void ZhanLiChangeTo(int oldZhanLi, int newZhanLi)
        {
            throw new NotImplementedException();
        }

        public static void Countdown(int seconds, Action onEnd, bool showBg)
        {
            throw new NotImplementedException();
        }
    }
}

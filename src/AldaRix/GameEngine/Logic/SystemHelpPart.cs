/*
 * Shows combat-power change labels, remembering the last value in ZhanLi, and countdown labels
 * whose timers run a callback when they end.
 */
using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 系统提示(战力变化, 倒计时)
    /// </summary>
    public static class SystemHelpPart
    {
        // 最近一次显示的战力
        public static int ZhanLi;

        /// <summary>
        /// 战力变为 zhanLi 的提示, 显示变化量; oldZhanLi 小于 0 时从上次的战力算起
        /// </summary>
        public static void ZhanLiChangeTo(int zhanLi, int oldZhanLi)
        {
            // For example, with ZhanLi 900 the call (1000, -1) gives diff 100 and "(+100)"; a drop
            // to 950 shows "(-50)", because the minus sign comes from the number itself.
            int from = oldZhanLi < 0 ? ZhanLi : oldZhanLi;
            int diff = zhanLi - from;
            ZhanLi = zhanLi;
            GGameInfocs.AddLabel("ZhanLiChange", Global.GetLang("战力") + " " + zhanLi + " (" + (diff >= 0 ? "+" : "") + diff + ")");
        }

        /// <summary>
        /// 界面中央的倒计时(showBg 时带底图), 到时执行 onEnd
        /// </summary>
        public static void Countdown(int seconds, Action onEnd, bool showBg)
        {
            UILabel label = GGameInfocs.AddLabel("Countdown", seconds.ToString());
            if (showBg)
            {
                // The background is parented to the label, so it moves with the label.
                U3DUtils.NEW<UISprite>("Bg").transform.SetParent(label.transform, false);
            }
            CountdownTimer.Begin(label.gameObject, seconds, onEnd).Label = label;
        }
    }
}

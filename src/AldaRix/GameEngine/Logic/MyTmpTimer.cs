/*
 * Supplies server time: normally the local clock shifted by TimeManager's offset in ticks, and
 * while stopped, the fixed value from SetTempServerTime.
 */
using System;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 临时的服务器时间: 停住系统时钟后, 服务器时间固定为设置的值
    /// </summary>
    public static class MyTmpTimer
    {
        public static bool IsStopped;

        /// <summary>
        /// Until it is set, this holds DateTime's default (year 1), and ServerTime returns that if
        /// the clock is stopped first.
        /// </summary>
        private static DateTime tempServerTime;

        public static void StopSystemTime()
        {
            IsStopped = true;
        }

        public static void ContinueSystemTime()
        {
            IsStopped = false;
        }

        public static void SetTempServerTime(DateTime time)
        {
            tempServerTime = time;
        }

        public static DateTime ServerTime
        {
            // The offset is local minus server in ticks, so a local clock 10 s ahead (100,000,000
            // ticks) gives local time minus 10 s.
            get { return IsStopped ? tempServerTime : new DateTime(DateTime.Now.Ticks - TimeManager.LocalTimeSubServerTime); }
        }
    }
}

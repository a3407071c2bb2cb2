namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 客户端和服务器的时间差
    /// </summary>
    public static class TimeManager
    {
        // 本地时间减服务器时间, 单位 100 纳秒
        public static long LocalTimeSubServerTime;
    }
}

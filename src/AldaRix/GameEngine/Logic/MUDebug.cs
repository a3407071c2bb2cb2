/*
 * Writes to the Unity console only while IsOpenDebug is true; because the flag starts false,
 * logging is off until something sets it.
 */
namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 调试日志, 由 GM 面板的日志开关控制
    /// </summary>
    public static class MUDebug
    {
        public static bool IsOpenDebug = false;

        public static void Log<T>(T message)
        {
            if (IsOpenDebug)
                UnityEngine.Debug.Log(message);
        }
    }
}

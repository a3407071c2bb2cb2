// Stand-in for Unity: application paths and the log event.
using System;
using System.IO;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // The Assets folder copied next to the build output.
        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets"); }
        }

        public static string persistentDataPath
        {
            get { return AppContext.BaseDirectory; }
        }

        internal static void RaiseLog(string text, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(text, string.Empty, type);
            }
        }
    }
}

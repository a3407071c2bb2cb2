// Stand-in for Unity: application paths.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // The Assets folder copied next to the build output.
        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets"); }
        }

        public static string persistentDataPath
        {
            get { return AppContext.BaseDirectory; }
        }
    }
}

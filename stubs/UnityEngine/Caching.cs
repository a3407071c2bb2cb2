// Stand-in for Unity: the download cache, a "Cache" folder next to the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Caching
    {
        public static string cachePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Cache"); }
        }

        public static void CleanCache()
        {
            if (Directory.Exists(cachePath))
            {
                Directory.Delete(cachePath, true);
            }
        }
    }
}

// Stand-in for Unity: preferences kept in PlayerPrefs.txt next to the program (written by Save).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> s_Prefs;

        private static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        // One line per key: escaped key, tab, value.
        internal static Dictionary<string, int> Prefs
        {
            get
            {
                if (s_Prefs == null)
                {
                    s_Prefs = new Dictionary<string, int>();
                    foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
                    {
                        string[] f = line.Split('\t');
                        s_Prefs[Uri.UnescapeDataString(f[0])] = int.Parse(f[1]);
                    }
                }
                return s_Prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return Prefs.TryGetValue(key, out v) ? v : defaultValue;
        }

        /// <summary>
        /// The value stays in memory until Save; Unity also writes preferences to disk when the
        /// application quits, which this stub does not.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Prefs)
            {
                lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + kv.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}

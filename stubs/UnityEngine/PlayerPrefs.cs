// Stand-in for Unity: preferences kept in PlayerPrefs.txt next to the program (written by Save).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Prefs;

        private static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        // One line per key: escaped key, "i" (int) or "s" (string), escaped value; tab-separated.
        private static Dictionary<string, object> Prefs
        {
            get
            {
                if (s_Prefs == null)
                {
                    s_Prefs = new Dictionary<string, object>();
                    foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
                    {
                        string[] f = line.Split('\t');
                        string v = Uri.UnescapeDataString(f[2]);
                        s_Prefs[Uri.UnescapeDataString(f[0])] = f[1] == "i" ? (object)int.Parse(v) : v;
                    }
                }
                return s_Prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Prefs)
            {
                lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Value.ToString()));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}

/*
 * Reads the client settings from Settings.txt in Unity's data folder and loads them once, on first
 * access, into a dictionary. Read converts a value with Convert.ChangeType and returns the type's
 * default for a missing key. Write changes only the in-memory copy and never the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AldaRix.GameEngine.Network
{
    // The client's settings: key=value lines of Assets/Settings.txt (server host and port, AutoContinue).
    public class GameConfig
    {
        private Dictionary<string, string> values;

        private Dictionary<string, string> Values
        {
            get
            {
                if (null == values)
                {
                    values = new Dictionary<string, string>();
                    // values is assigned before the file is read, so if reading throws, later
                    // accesses find an empty dictionary instead of trying again.
                    foreach (string line in File.ReadAllLines(Path.Combine(Application.dataPath, "Settings.txt")))
                    {
                        int pos = line.IndexOf('=');
                        // pos > 0 skips lines without '=' as well as lines such as "=5" that start
                        // with it and so have no key.
                        if (pos > 0)
                        {
                            // Keys and values are trimmed and a repeated key keeps its last value,
                            // e.g. " ServerPort = 7000 " stores "ServerPort" with "7000".
                            values[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
                        }
                    }
                }
                return values;
            }
        }

        public T Read<T>(string key)
        {
            string value;
            if (!Values.TryGetValue(key, out value))
            {
                return default(T);
            }
            // A value that cannot convert, such as "abc" read as int, throws a FormatException.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public void Write(string key, object value)
        {
            Values[key] = Convert.ToString(value);
        }
    }
}

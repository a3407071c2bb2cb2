using System;

namespace Server.Tools
{
    public static class StringUtil
    {
        /// <summary>
        /// Replaces each {n} in str by the n-th argument; tokens without an argument stay as they are.
        /// </summary>
        public static string substitute(this string str, params object[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                str = str.Replace("{" + i + "}", Convert.ToString(args[i]));
            }
            return str;
        }
    }
}

/*
 * Looks up system parameters by name from Config/SystemParams.xml. The table is built on the first
 * call, and the array variant splits a value on a given separator.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 系统参数: Config/SystemParams.xml (Name → Value), loaded once.
    /// </summary>
    public static class ConfigSystemParam
    {
        private static Dictionary<string, string> ParamDict = null;

        public static string GetSystemParamByName(string name)
        {
            if (null == ParamDict)
            {
                ParamDict = new Dictionary<string, string>();
                foreach (XElement x in Global.GetXElementList(Global.GetGameResXml("Config/SystemParams.xml"), "Param"))
                {
                    // A repeated Name keeps its last Value.
                    ParamDict[Global.GetXElementAttributeStr(x, "Name")] = Global.GetXElementAttributeStr(x, "Value");
                }
            }
            string value = null;
            ParamDict.TryGetValue(name, out value);
            // Unknown names yield null.
            return value;
        }

        public static string[] GetSystemParamStringArrayByName(string name, char separator)
        {
            string value = GetSystemParamByName(name);
            // A missing value and an empty value both return null rather than an empty array, so
            // callers must check before indexing.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            // Example: "1,2,,3" split on ',' gives four entries, one of them empty.
            return value.Split(separator);
        }
    }
}

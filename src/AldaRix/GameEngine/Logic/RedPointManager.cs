/*
 * Maps red-point types to their Parameter strings from Config/RedPoint.xml. The file is read into
 * a dictionary on the first lookup, and later lookups reuse that dictionary.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Data;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 红点配置: Config/RedPoint.xml (Type → Parameter), loaded once.
    /// </summary>
    public static class RedPointManager
    {
        private static Dictionary<int, RedPointVO> RedPointDict = null;

        public static RedPointVO GetDataByType(RedPointType type)
        {
            if (null == RedPointDict)
            {
                RedPointDict = new Dictionary<int, RedPointVO>();
                foreach (XElement x in Global.GetXElementList(Global.GetGameResXml("Config/RedPoint.xml"), "Item"))
                {
                    RedPointVO vo = new RedPointVO();
                    vo.Parameter = Global.GetXElementAttributeStr(x, "Parameter");
                    // Items that share a Type overwrite each other, so the last one read wins.
                    RedPointDict[Global.GetXElementAttributeInt(x, "Type")] = vo;
                }
            }
            RedPointVO data = null;
            // The key is the enum value cast to int, so enum values must match the Type
            // attributes; a type with no entry gives null.
            RedPointDict.TryGetValue((int)type, out data);
            return data;
        }
    }
}

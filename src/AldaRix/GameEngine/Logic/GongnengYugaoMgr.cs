/*
 * Tells whether a feature is open from Config/GongNengYuGao.xml, which is loaded into an ID
 * dictionary on the first check and kept for all later ones. The long overload also hands back the
 * level, main task and VIP level the feature needs; the short overload discards them.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Logic.Config;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 功能预告: Config/GongNengYuGao.xml gives each feature its opening level, main task and VIP level.
    /// </summary>
    public static class GongnengYugaoMgr
    {
        private static Dictionary<int, XElement> GongNengDict = null;

        public static bool IsGongNengOpened(GongNengIDs id)
        {
            int needLevel = 0, needTaskID = 0, needVIP = 0;
            return IsGongNengOpened(id, ref needLevel, ref needTaskID, ref needVIP);
        }

        public static bool IsGongNengOpened(GongNengIDs id, ref int needLevel, ref int needTaskID, ref int needVIP)
        {
            if (null == GongNengDict)
            {
                GongNengDict = ConfigManager.LoadIDDict("Config/GongNengYuGao.xml", "Item");
            }

            XElement node = null;
            // A feature with no config entry counts as open, and the ref values stay as the caller
            // passed them, 0 for the short overload.
            if (!GongNengDict.TryGetValue((int)id, out node))
            {
                return true;
            }

            needLevel = Global.GetXElementAttributeInt(node, "Level");
            needTaskID = Global.GetXElementAttributeInt(node, "TaskID");
            needVIP = Global.GetXElementAttributeInt(node, "VIP");
            // All three must hold. Example: a feature needing level 30 stays closed for a level 29
            // role whatever its task and VIP level.
            return Global.Data.roleData.Level >= needLevel
                && Global.Data.roleData.CompletedMainTaskID >= needTaskID
                && Global.Data.roleData.VIPLevel >= needVIP;
        }
    }
}

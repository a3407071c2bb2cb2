/*
 * Builds the NPC config map from Config/NPCs.xml, keyed by NPC element ID, on first access, then
 * returns the same dictionary every time.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic.Config
{
    public static class ConfigNPCs
    {
        private static Dictionary<int, XElement> npcVODict;

        public static Dictionary<int, XElement> NPCVODict
        {
            get
            {
                if (null == npcVODict)
                {
                    npcVODict = ConfigManager.LoadIDDict("Config/NPCs.xml", "NPC");
                }
                return npcVODict;
            }
        }
    }
}

/*
 * Builds the monster config map from Config/Monsters.xml, keyed by each Monster element's ID, on
 * first access and reuses it afterwards.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic.Config
{
    public static class ConfigMonsters
    {
        private static Dictionary<int, XElement> monsterXmlNode;

        public static Dictionary<int, XElement> MonsterXmlNode
        {
            get
            {
                if (null == monsterXmlNode)
                {
                    monsterXmlNode = ConfigManager.LoadIDDict("Config/Monsters.xml", "Monster");
                }
                return monsterXmlNode;
            }
        }
    }
}

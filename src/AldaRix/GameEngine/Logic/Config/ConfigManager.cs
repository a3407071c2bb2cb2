/*
 * Reads role-level limits and per-level experience from Config/RoleLevels.xml, which is loaded on
 * first use and then kept. It also builds ID-keyed element maps that other config classes use for
 * their own files.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic.Config
{
    /// <summary>
    /// 角色等级配置(Config/RoleLevels.xml): 客户端最高等级, 各职业最高等级, 每级升级经验
    /// </summary>
    public static class ConfigManager
    {
        private static XElement levelsXml;

        private static XElement LevelsXml
        {
            get
            {
                if (null == levelsXml)
                {
                    // Loaded only once; every later access reuses the cached element.
                    levelsXml = Global.GetGameResXml("Config/RoleLevels.xml");
                }
                return levelsXml;
            }
        }

        public static int MaxLevel
        {
            get { return (int)LevelsXml.Attribute("MaxLevel"); }
        }

        public static int GetJobMaxLevel(int job)
        {
            foreach (XElement xml in LevelsXml.Elements("Job"))
            {
                if ((int)xml.Attribute("ID") == job)
                {
                    return (int)xml.Attribute("MaxLevel");
                }
            }
            // A job with no matching Job row falls back to the overall MaxLevel.
            return MaxLevel;
        }

        /// <summary>
        /// 从 level 升到下一级要的经验; 表外的等级用最后一行
        /// </summary>
        public static long GetLevelUpExperience(int level)
        {
            // Walks the Level rows in file order, keeping each row's Experience, and stops at the
            // first row whose ID is at least level, so the rows must be in ascending ID order.
            // Example: with rows 1, 2 and 3, level 2 gives row 2's value, level 9 gives row 3's,
            // and a file with no rows gives 0.
            long experience = 0L;
            foreach (XElement xml in LevelsXml.Elements("Level"))
            {
                experience = (long)xml.Attribute("Experience");
                if ((int)xml.Attribute("ID") >= level)
                {
                    break;
                }
            }
            return experience;
        }

        /// <summary>
        /// 读取配置文件中 name 元素, 按 ID 属性建字典
        /// </summary>
        public static Dictionary<int, XElement> LoadIDDict(string path, string name)
        {
            Dictionary<int, XElement> dict = new Dictionary<int, XElement>();
            foreach (XElement xml in Global.GetGameResXml(path).Elements(name))
            {
                // Indexer assignment means a repeated ID keeps the last element instead of
                // throwing.
                dict[(int)xml.Attribute("ID")] = xml;
            }
            return dict;
        }
    }
}

/*
 * Returns the gold and proficiency costs of one skill level. The first request for an occupation
 * reads Config/Magics/Magic_{occupation}.xml, and the resulting table is cached. Each table is
 * flat, keyed by skill ID times 1000 plus level.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 技能等级配置: Config/Magics/Magic_{occupation}.xml, one file per base occupation, each loaded once.
    /// </summary>
    public static class ConfigMagics
    {
        private static Dictionary<int, Dictionary<int, MagicItemVO>> MagicItemDict = new Dictionary<int, Dictionary<int, MagicItemVO>>();

        public static MagicItemVO GetMagicItemVO(int occupation, int skillID, int skillLevel)
        {
            Dictionary<int, MagicItemVO> dict = null;
            if (!MagicItemDict.TryGetValue(occupation, out dict))
            {
                dict = new Dictionary<int, MagicItemVO>();
                foreach (XElement magic in Global.GetXElementList(Global.GetGameResXml(string.Format("Config/Magics/Magic_{0}.xml", occupation)), "Magic"))
                {
                    int id = Global.GetXElementAttributeInt(magic, "ID");
                    foreach (XElement item in Global.GetXElementList(magic, "Item"))
                    {
                        MagicItemVO vo = new MagicItemVO();
                        vo.ShuLianDu = Global.GetXElementAttributeInt(item, "ShuLianDu");
                        vo.NeedJinBi = Global.GetXElementAttributeInt(item, "NeedJinBi");
                        // Example: skill 12 at level 3 is stored under 12003. Levels must stay
                        // below 1000 for the keys of different skills to stay distinct.
                        dict[id * 1000 + Global.GetXElementAttributeInt(item, "Level")] = vo;
                    }
                }
                // The table is cached even when it is empty, so a file with no Magic elements is
                // not read again.
                MagicItemDict[occupation] = dict;
            }
            MagicItemVO magicItemVO = null;
            // A missing skill or level returns null.
            dict.TryGetValue(skillID * 1000 + skillLevel, out magicItemVO);
            return magicItemVO;
        }
    }
}

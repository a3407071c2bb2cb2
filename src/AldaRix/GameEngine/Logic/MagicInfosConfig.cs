/*
 * Reads the Magic elements of the skill config into a dictionary keyed by ID. The file is read on
 * the first call to GetMaigcInfoVODict and the result is cached; IsValid and GetMaigcInfoVOByCode
 * both go through that call, so either of them can trigger the load.
 */
using System.Collections.Generic;
using Server.ConfigData;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 技能信息配置(Config/MagicInfos.xml), 首次使用时加载
    /// </summary>
    public class MagicInfosConfig
    {
        private Dictionary<int, MagicInfoVO> magicInfoVODict;

        public Dictionary<int, MagicInfoVO> GetMaigcInfoVODict()
        {
            if (null == magicInfoVODict)
            {
                magicInfoVODict = new Dictionary<int, MagicInfoVO>();
                foreach (XElement xml in Global.GetGameResXml("Config/MagicInfos.xml").Elements("Magic"))
                {
                    // If an integer attribute is missing, its cast throws; a missing SkillAction
                    // becomes null instead.
                    MagicInfoVO magicInfo = new MagicInfoVO
                    {
                        ID = (int)xml.Attribute("ID"),
                        ToOcuupation = (int)xml.Attribute("ToOcuupation"),
                        SkillAction = (string)xml.Attribute("SkillAction"),
                        ActionIndex = (int)xml.Attribute("ActionIndex"),
                        MagicIcon = (int)xml.Attribute("MagicIcon"),
                        ParentMagicID = (int)xml.Attribute("ParentMagicID"),
                    };
                    // When two elements share an ID, the later one overwrites the earlier, so the
                    // last Magic element with that ID wins.
                    magicInfoVODict[magicInfo.ID] = magicInfo;
                }
            }
            return magicInfoVODict;
        }

        public bool IsValid()
        {
            // An empty file still leaves an empty dictionary cached, so this stays false and the
            // file is not read again.
            return GetMaigcInfoVODict().Count > 0;
        }

        public MagicInfoVO GetMaigcInfoVOByCode(int code)
        {
            MagicInfoVO magicInfo;
            // An unknown code leaves magicInfo at its default value, and that value is returned
            // without throwing.
            GetMaigcInfoVODict().TryGetValue(code, out magicInfo);
            return magicInfo;
        }
    }
}

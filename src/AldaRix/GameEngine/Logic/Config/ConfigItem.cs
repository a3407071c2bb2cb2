/*
 * Derives skill info from the role data held in Global.Data.
 */
using Server.Data;

namespace AldaRix.GameEngine.Logic.Config
{
    public static class ConfigItem
    {
        /// <summary>
        /// 新的临时技能 ID: 临时技能列表中角色还没学会的第一个, 没有时为 -1
        /// </summary>
        public static int GetNewTempSkillID()
        {
            foreach (SkillData skill in Global.Data.roleData.tempSkillList)
            {
                // A null lookup means the role has no learned skill with this ID. The loop follows
                // the temp list's order, so the earliest unlearned entry wins.
                if (null == Global.GetSkillDataByID(skill.SkillID))
                {
                    return skill.SkillID;
                }
            }
            return -1;
        }
    }
}

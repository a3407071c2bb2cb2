using System;

namespace AldaRix.GameEngine.Logic.Config
{
    public static class ConfigItem
    {
        /// <summary>
        /// 新的临时技能 ID
        /// </summary>
        public static int GetNewTempSkillID()
        {
            throw new NotImplementedException();
        }
    }
}

using System;

namespace AldaRix.GameEngine.Logic.Config
{
    public static class ConfigQualification
    {
        /// <summary>
        /// 重新读取装备资质配置
        /// </summary>
        public static void InitConfigQualification()
        {
            throw new NotImplementedException();
        }
    }
}

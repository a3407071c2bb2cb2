using System;
using Server.Data;

namespace LogicUtility
{
    /// <summary>
    /// 奖励计算
    /// </summary>
    public static class ComputationUtil
    {
        /// <summary>
        /// 声望兑换比例: 配置项的值
        /// </summary>
        public static int GetPrate(ComcfgItem item)
        {
            return int.Parse(item.Value);
        }

        /// <summary>
        /// ICASH 兑换比例: 配置项的值, 用作除数, 至少为 1
        /// </summary>
        public static int GetProrate(ComcfgItem item)
        {
            return Math.Max(1, int.Parse(item.Value));
        }

        /// <summary>
        /// 战盟资源折算的 ICASH: 资源值除以兑换比例, 限制在 [min, max]
        /// </summary>
        public static int GetIcashAwardByGuildResourcesVal(int resourcesVal, int rate, int min, int max)
        {
            return Math.Max(min, Math.Min(max, resourcesVal / rate));
        }
    }
}

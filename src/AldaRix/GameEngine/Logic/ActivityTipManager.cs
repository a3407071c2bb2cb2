using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 活动提示(红点)标记: which tip markers are lit.
    /// </summary>
    public static class ActivityTipManager
    {
        public enum ActivityTipIDs
        {
            ID_ZHUANGBEIQIANGHUARED = 1,
            ID_ZHUANGBEIZHUIJIARED = 2,
            ID_ZHUANGBEIPEIYANGRED = 3,
            RandomAwardsRed2 = 4,
            RandomAwardsRed3 = 5,
            RandomAwardsRed4 = 6,
        }

        public static HashSet<int> ActiveTipItems = new HashSet<int>();

        public static void SetActivityTipItemActive(int tipID, bool active)
        {
            if (active)
            {
                ActiveTipItems.Add(tipID);
            }
            else
            {
                ActiveTipItems.Remove(tipID);
            }
        }
    }
}

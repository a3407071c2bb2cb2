using UnityEngine;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 活动提示(红点): each tip item is a red dot object under the UI root, lit or cleared.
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

        public static void SetActivityTipItemActive(int tipID, bool active)
        {
            Transform root = Super.GData.GlobalPlayZone.Root.transform;
            Transform tip = root.Find("ActivityTip_" + tipID);
            if (null == tip)
            {
                tip = new GameObject("ActivityTip_" + tipID).transform;
                tip.SetParent(root, false);
            }
            tip.gameObject.SetActive(active);
        }
    }
}

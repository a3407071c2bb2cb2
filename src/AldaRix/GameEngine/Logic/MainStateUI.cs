/*
 * Looks up daily-activity entries by ID in Config/DailyActive.xml. The file is loaded into a
 * dictionary on the first lookup and kept for later ones; GetDailyActiveShowName reads the Name
 * attribute of the entry it finds.
 */
using System.Collections.Generic;
using AldaRix.GameEngine.Logic.Config;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 主界面状态栏: 日常活跃各分类(2-26)与图标(301-329)的显示名和开放所需主线任务, 来自 Config/DailyActive.xml
    /// </summary>
    public static class MainStateUI
    {
        private static Dictionary<int, XElement> items;

        public static XElement GetDailyActiveItem(int id)
        {
            if (null == items)
            {
                items = ConfigManager.LoadIDDict("Config/DailyActive.xml", "Item");
            }
            XElement item = null;
            // An unknown ID leaves item null, and GetDailyActiveShowName turns that into an empty
            // string.
            items.TryGetValue(id, out item);
            return item;
        }

        public static string GetDailyActiveShowName(int id)
        {
            XElement item = GetDailyActiveItem(id);
            return null == item ? string.Empty : Global.GetXElementAttributeStr(item, "Name");
        }
    }
}

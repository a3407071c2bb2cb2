/*
 * Fills the dungeon reward window with one dungeon's result. It opens the form, clears its body,
 * then adds a heading label followed by one label per reward group, named Group0, Group1 and so
 * on.
 */
using System.Collections.Generic;
using UnityEngine;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 副本
    /// </summary>
    public static class CopyMapManager
    {
        /// <summary>
        /// 副本结果显示在副本奖励窗口: data[0] 为各组奖励(List&lt;List&lt;GoodsPackItem&gt;&gt;), 每组一行 物品IDx数量; data[1] 为附加说明
        /// </summary>
        public static void ShowFuBenResultInfo(int fuBenID, object[] data)
        {
            UIManager.ShowFuBenRewardGoodsForm();
            GChildWindow form = UIManager.FuBenRewardGoodsForm;
            // Clearing first keeps rows from an earlier result from piling up.
            foreach (Transform old in form.BodyPresenter)
            {
                form.Body.Remove(old, true);
            }
            form.Body.Add(GGameInfocs.NewLabel("FuBen", Global.GetLang("副本") + " " + fuBenID + " " + data[1]));
            // The cast throws InvalidCastException unless data[0] holds exactly this list type.
            List<List<GoodsPackItem>> groups = (List<List<GoodsPackItem>>)data[0];
            for (int i = 0; i < groups.Count; i++)
            {
                // Example: items 1001 with count 2 and 1002 with count 5 give the row "1001x2
                // 1002x5".
                List<string> items = groups[i].ConvertAll(item => item.GoodsID + "x" + item.GoodsNum);
                form.Body.Add(GGameInfocs.NewLabel("Group" + i, string.Join(" ", items)));
            }
        }
    }
}

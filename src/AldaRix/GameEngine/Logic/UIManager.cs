/*
 * Opens the game's windows. ShopForm and BasicItemForm each keep at most one window in the play
 * zone container. The dungeon reward window is built once and afterwards only made visible again.
 * LaLiGuanZhan hands an empty match info to the play zone's league spectator window.
 * BasicItemShowForm builds its window from a task exchange command: one label for the task, one
 * for the rewards, and one per goods group.
 */
using System.Collections.Generic;
using Server.Data;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 界面管理
    /// </summary>
    public static class UIManager
    {
        public static readonly Form ShopForm = new Form();

        // 副本奖励窗口, 内容由 CopyMapManager.ShowFuBenResultInfo 填入
        public static GChildWindow FuBenRewardGoodsForm;

        /// <summary>
        /// 联赛观战: 打开 PlayZone 的战盟联赛观战窗口
        /// </summary>
        public static void LaLiGuanZhan()
        {
            Super.GData.GlobalPlayZone.OpenZhanMengLianSaiGuanZhanWindow(new BangHuiMatchMainInfo(), false);
        }

        public static void ShowFuBenRewardGoodsForm()
        {
            // Unity's bool check rebuilds the window if it was destroyed; otherwise the existing
            // window is reused and simply shown.
            if (!FuBenRewardGoodsForm)
            {
                FuBenRewardGoodsForm = U3DUtils.NEW<GChildWindow>();
                Super.InitChildWindow(FuBenRewardGoodsForm, Global.GetLang("副本奖励"));
                Super.GData.GlobalPlayZone.Container.Children.Add(FuBenRewardGoodsForm);
            }
            FuBenRewardGoodsForm.Visibility = true;
        }

        public static readonly Form BasicItemForm = new Form();

        /// <summary>
        /// 物品展示窗口: 任务奖励(经验倍率、声望、每组物品)和领取倍数
        /// </summary>
        public static void BasicItemShowForm(int formID, TaskExchOpCmdData cmdData)
        {
            GChildWindow window = U3DUtils.NEW<GChildWindow>();
            Super.InitChildWindow(window, "BasicItemShowForm" + formID);
            TaskAdmirableInformaiton info = cmdData.taskAdmirableInfo;
            window.Body.Add(GGameInfocs.NewLabel("Task", Global.GetLang("任务") + cmdData.taskID + " NPC" + cmdData.npcID + " x" + cmdData.extend));
            window.Body.Add(GGameInfocs.NewLabel("Award", Global.GetLang("经验倍率") + info.addExpRate + " " + Global.GetLang("声望") + info.addLing));
            // Copies the groups in addGoodsList and appends the two single lists. For example, two
            // groups give labels Goods0 and Goods1, then Goods2 for getGoodsList and Goods3 for
            // addServyGoodsList.
            List<List<GoodsPackItem>> groups = new List<List<GoodsPackItem>>(info.addGoodsList);
            groups.Add(info.getGoodsList);
            groups.Add(info.addServyGoodsList);
            for (int i = 0; i < groups.Count; i++)
            {
                // Each goods entry reads as its name, then its ID, then "x" and its count, and the
                // entries are joined by spaces.
                window.Body.Add(GGameInfocs.NewLabel("Goods" + i, string.Join(" ", groups[i].ConvertAll(g => Global.GetGoodsNameByID(g.GoodsID) + g.GoodsID + "x" + g.GoodsNum))));
            }
            // Replaces whatever window the item-show form had open.
            BasicItemForm.Show(window);
        }

        /// <summary>
        /// 一个界面: 同时只开一个窗口, 放在游戏区里
        /// </summary>
        public class Form
        {
            private GChildWindow window;

            public void Show(GChildWindow newWindow)
            {
                // Closing first is what keeps each Form at one window at a time.
                Close();
                window = newWindow;
                Super.GData.GlobalPlayZone.Container.Children.Add(window);
            }

            public void Close()
            {
                if (window)
                {
                    Super.CloseChildWindow(Super.GData.GlobalPlayZone.Container, window);
                }
                // Cleared even when the window was already destroyed, so a second Close does
                // nothing.
                window = null;
            }
        }
    }
}

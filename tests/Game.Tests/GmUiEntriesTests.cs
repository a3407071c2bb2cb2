/*
 * Each test opens a GM panel page with GmPanel.Open, sets any static game state the entry reads,
 * fills input fields with GmPanel.Type or StandIn.Type, and clicks the entry by its label. It then
 * inspects what the click left behind: transforms under GmPanel.Zone, labels read by name through
 * GmPanel.Label, objects under ObjectsManager.Root, or static fields. Entries that depend on time
 * are checked by calling StandIn.Frame a set number of times. Static state carries over between
 * tests of the "Game" collection, so a test either seeds a known value before the click or puts
 * the value back afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using AldaRix.GameEngine.Interface;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Object;
using AldaRix.GameEngine.Sprite;
using Server.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // GM panel entries of pages 5 and 6 that show UI, effects and scene objects, run as the host runs them.
    [Collection("Game")]
    public class GmUiEntriesTests
    {
        /// <summary>
        /// Resolves a slash-separated path under the GM zone; Transform.Find returns null when any
        /// segment is missing, which is what the NotNull checks rely on.
        /// </summary>
        private static Transform Zone(string path)
        {
            return GmPanel.Zone.transform.Find(path);
        }

        private static string Text(Transform t)
        {
            return t.GetComponent<UILabel>().text;
        }

        [Theory]
        [InlineData("UI-显示主角", "Root/UIModel", null)]
        [InlineData("联赛观战", "战盟联赛观看界面/Body/ZhanMengLianSaiGuanZhan", null)]
        [InlineData("激活剧情", "Root/UIFirstScreenPlot/Body/Plot", "开场剧情 1")]
        [InlineData("进入城战", "Root/夫妻祝福榜/Body/CompeteCityPartTishi", null)]
        [InlineData("信息提示", "Root/GameInfo/Normal", "下一波怪物刷新")]
        [InlineData("激活引导", "Root/GameInfo/PlayGuide", "引导 1001")]
        public void Entry_PutsItsViewInTheHierarchy(string entry, string path, string text)
        {
            GmPanel.Open(5);
            GmPanel.Click(entry);
            Assert.NotNull(Zone(path));
            // A null text only checks that the view exists; otherwise that view's UILabel must
            // hold exactly the given text.
            if (null != text)
            {
                Assert.Equal(text, Text(Zone(path)));
            }
        }

        [Fact]
        public void ZhanLiChange_ShowsNewValueAndChangeFromLast()
        {
            GmPanel.Open(5);
            // Seeding a known value lets the expected label be built from whatever value the click
            // leaves: if ZhanLi ends at 120000, the label must read "战力 120000 (20000)".
            SystemHelpPart.ZhanLi = 100000;
            GmPanel.Click("战力变化");
            int now = SystemHelpPart.ZhanLi;
            Assert.Equal("战力 " + now + " (" + (now - 100000) + ")", GmPanel.Label("ZhanLiChange"));
        }

        [Fact]
        public void TimedMessageBox_ClosesItselfAfter600Seconds()
        {
            GmPanel.Open(5);
            GmPanel.Click("定时消息框");
            Transform box = Zone("Container/MessageBox");
            Assert.Equal("请选择想要屏蔽的平台", Text(box.Find("Body/Text")));
            // With FrameSeconds at 100, five frames make 500 seconds, short of the 600-second
            // close, so the box must survive; two more frames reach 700 seconds and it must be
            // gone.
            StandIn.FrameSeconds = 100f;
            for (int i = 0; i < 5; i++)
            {
                StandIn.Frame();
            }
            // A UnityEngine.Object converts to false once destroyed, so True and False here test
            // whether the box still exists.
            Assert.True(box);
            StandIn.Frame();
            StandIn.Frame();
            Assert.False(box);
        }

        [Theory]
        [InlineData("副本奖励窗口", "副本 360007 ", "Group1", "431x0 432x1 433x2 434x3 435x4 436x5 437x6 438x7 439x8 440x9")]
        [InlineData("天使神殿奖励", "副本 360009 经验10000000", "Group2", "808000010x1 808000011x1 808000012x1")]
        public void FuBenRewards_FillTheRewardWindowAnew(string entry, string head, string group, string goods)
        {
            GmPanel.Open(5);
            GmPanel.Click(entry);
            // The second click refills a window that is already filled, so the exact-text checks
            // show the goods are replaced rather than appended.
            GmPanel.Click(entry);
            Transform body = Zone("Container/副本奖励/Body");
            Assert.Equal(head, Text(body.Find("FuBen")));
            Assert.Equal(goods, Text(body.Find(group)));
            // The group named in the case must end up as the body's last child.
            Assert.Equal(group, body.GetChild(body.childCount - 1).name);
        }

        [Theory]
        [InlineData("500", 0, "500", 300f, 0f, 400f)]
        [InlineData("", 1, "-1", -20f, 100f, 200f)]
        public void DamageNumber_AtPlayerOrCamera_GoneAfterASecond(string damage, int mode, string shown, float x, float y, float z)
        {
            GmPanel.Open(5);
            // Mode 0 places the number at this player position; mode 1 places it at (-20, 100,
            // 200) instead.
            GmPanel.Player.transform.position = new Vector3(300f, 0f, 400f);
            DamageNumberManager.ShowDamageMode = mode;
            GmPanel.Type(0, damage);
            GmPanel.Click("伤害数字");
            // The mode is put back straight after the click, before any assertion, so a failing
            // check cannot leave mode 1 set for later tests in the collection.
            DamageNumberManager.ShowDamageMode = 0;
            UIDamageCIFNumber number = StandIn.Find("DamageNumbers").GetComponentInChildren<UIDamageCIFNumber>();
            // An empty damage field shows "-1"; "500" shows as typed.
            Assert.Equal(shown, number.GetComponent<UILabel>().text);
            Assert.Equal(new Vector3(x, y, z), number.transform.position);
            // After 60 frames the number object must have been destroyed.
            for (int i = 0; i < 60; i++)
            {
                StandIn.Frame();
            }
            Assert.False(number);
        }

        [Fact]
        public void DamageNumber_ZeroDrawsARandomValueForTheNextClick()
        {
            GmPanel.Open(5);
            StandIn.Type(0, "0");
            GmPanel.Click("伤害数字");
            // Typing 0 leaves the damage field with a freshly drawn value, which must lie between
            // 1 and 1997999 inclusive.
            int next = int.Parse(TestGUIData.Damage);
            Assert.InRange(next, 1, 1997999);
        }

        [Fact]
        public void NewTask_ShowsMessagesAndTheMainTask()
        {
            GmPanel.Open(5);
            // Two tasks in progress, 500 and 100; the expected texts come from them.
            Global.Data.roleData.TaskDataList = new List<TaskData> { new TaskData { DoingTaskID = 500 }, new TaskData { DoingTaskID = 100 } };
            GmPanel.Click("新任务");
            Assert.Equal("找NPC 交任务奖励gold x1", GmPanel.Label("TaskMessageGold"));
            Assert.Equal("新任务: 初入大陆", GmPanel.Label("HintMainText"));
            // The entry shows messages and marks NPC click 1 but leaves the task list at its two
            // entries.
            Assert.Equal(2, Global.Data.roleData.TaskDataList.Count);
            Assert.Equal(1, MainDialogUI.ClickNPC);
        }

        [Fact]
        public void Countdown_CountsDownThenDisappears()
        {
            GmPanel.Open(5);
            GmPanel.Click("倒计时");
            Assert.Equal("3", GmPanel.Label("Countdown"));
            // The label starts at "3", reads "2" after 60 frames, and has no label at all (null)
            // after 100 more.
            for (int i = 0; i < 60; i++)
            {
                StandIn.Frame();
            }
            Assert.Equal("2", GmPanel.Label("Countdown"));
            for (int i = 0; i < 100; i++)
            {
                StandIn.Frame();
            }
            Assert.Null(GmPanel.Label("Countdown"));
        }

        [Theory]
        [InlineData(101, 5, "日常任务|血色城堡|商城|排行榜")]
        [InlineData(100, 0, "日常任务")]
        [InlineData(0, 0, null)]
        public void FeatureOpen_NoticesOpenedCategoriesAndIcons(int completedMainTask, int systemOpen, string notice)
        {
            GmPanel.Open(5);
            Global.Data.roleData.CompletedMainTaskID = completedMainTask;
            Global.Data.roleData.SystemOpenValue = systemOpen;
            GmPanel.Click("功能开启");
            Assert.Equal(notice, GmPanel.Label("SysNotice"));
        }

        [Theory]
        [InlineData("7", 7)]
        [InlineData("", 0)]
        public void MedalLevel_SetsTheTypedLevel(string typed, int level)
        {
            GmPanel.Open(5);
            // Starting from -1 makes the empty-field case observable: the click must set the level
            // to 0, not just leave it.
            MedalManager.HJLevel = -1;
            GmPanel.Type(1, typed);
            GmPanel.Click("徽记等级");
            Assert.Equal(level, MedalManager.HJLevel);
            Assert.Equal("徽记等级 = " + level, GmPanel.Label("HintMainText"));
        }

        [Fact]
        public void CloneLeader_TogglesTheCloneOnAndOff()
        {
            GmPanel.Open(6);
            // The clone flag starts false so the first click creates the clone and the second
            // removes it.
            SDSpriteMgr.LeaderRoleMulClonePlayer = false;
            GmPanel.Click("同屏-克隆主角");
            GameObject clone = Global.CloneRoleGameObject;
            Assert.Same(clone, ObjectsManager.Root.transform.Find("M-P-CLONEOBJECT").gameObject);
            GmPanel.Click("同屏-克隆主角");
            // The clone is destroyed and both the global reference and the named object under the
            // root are cleared.
            Assert.False(clone);
            Assert.Null(Global.CloneRoleGameObject);
            Assert.Null(ObjectsManager.FindObject("M-P-CLONEOBJECT"));
        }

        [Fact]
        public void AddOtherRole_PutsATableRoleClone()
        {
            GmPanel.Open(6);
            GmPanel.Click("根据配表添加其他角色");
            GSprite clone = ObjectsManager.Root.transform.gameObject.GetComponentsInChildren<GSprite>().Single(s => s.IsCloneRole);
            Assert.Equal("Clone_1001_" + clone.Occupation, clone.Name);
            // The clone's name embeds its occupation, which must fall in 0..13.
            Assert.InRange(clone.Occupation, 0, 13);
        }

        [Theory]
        [InlineData("77", new[] { "NPC_77" })]
        [InlineData("", new[] { "NPC_1", "NPC_77" })]
        public void ClickNpc_AddsTheNpcOrTheWholeMapList(string typed, string[] npcs)
        {
            GmPanel.Open(6);
            // The scene map code differs from the role's map 1, so the NPC list comes from map 1.
            Global.Data.GameScene.MapCode = -1;
            Global.Data.roleData.MapCode = 1;
            GmPanel.Type(0, typed);
            GmPanel.Click("点击NPC");
            // A typed id adds only that NPC; an empty field adds every NPC on the map, compared in
            // order NPC_1 then NPC_77.
            Assert.Equal(npcs, ObjectsManager.Root.transform.gameObject.GetComponentsInChildren<GSprite>().Where(s => GSpriteTypes.NPC == s.SpriteType).Select(s => s.Name));
        }

        [Theory]
        [InlineData(1, "场景特效", "Fx_12", "Objects")]
        [InlineData(2, "UI特效", "UIFx_12", "Root")]
        public void Effects_PutABlankPlaceholderInTheSceneOrUi(int field, string entry, string name, string parent)
        {
            GmPanel.Open(6);
            // The scene effect reads field 1 and the UI effect field 2; both name their object
            // from the typed 12.
            GmPanel.Type(field, "12");
            GmPanel.Click(entry);
            Assert.Equal(parent, StandIn.Find(name).transform.parent.name);
        }

        [Fact]
        public void AutoMainTask_CompletesTheMainLine()
        {
            GmPanel.Open(6);
            Global.Data.roleData.TaskDataList = new List<TaskData> { new TaskData { DoingTaskID = 100 } };
            GmPanel.Click("自动跑主线任务");
            // The entry sets gmRun, moves the completed main task to 101 and empties the task
            // list.
            Assert.True(PlayGuideManager.gmRun);
            Assert.Equal(101, Global.Data.roleData.CompletedMainTaskID);
            Assert.Empty(Global.Data.roleData.TaskDataList);
        }

        // Each light screen is a scene object carrying its state, shown for a non-zero state; a negative id sets them all.
        [Fact]
        public void GuangMu_SetsOneOrAll_NegativeIdAll()
        {
            GmPanel.Open(6);
            // Sets screen 5 to 1, screen 7 to 2, then screen 5 back to 0.
            foreach (string[] set in new[] { new[] { "5", "1" }, new[] { "7", "2" }, new[] { "5", "0" } })
            {
                StandIn.Type(3, set[0]);
                GmPanel.Type(4, set[1]);
                GmPanel.Click("设置光幕");
            }
            IObject five = ObjectsManager.FindObject("GuangMu_5");
            IObject seven = ObjectsManager.FindObject("GuangMu_7");
            // Screen 5 ends with state 0 and is hidden; screen 7 keeps state 2 and is shown.
            Assert.Equal(new object[] { 0, false, 2, true }, new object[] { five.Tag, five.gameObject.activeSelf, seven.Tag, seven.gameObject.activeSelf });

            StandIn.Type(3, "-1");
            GmPanel.Type(4, "3");
            GmPanel.Click("设置光幕");
            Assert.Equal(new object[] { 3, true, 3, true }, new object[] { five.Tag, five.gameObject.activeSelf, seven.Tag, seven.gameObject.activeSelf });
            // Setting all to 3 reuses the two existing objects rather than adding new ones.
            Assert.Equal(2, ObjectsManager.Root.Children.Count(o => o.Name.StartsWith("GuangMu_")));
        }

        [Fact]
        public void TerrainOverlay_TogglesOpenAndClosed()
        {
            GmPanel.Open(6);
            // The overlay starts closed so the first click opens it.
            TerrainSpriteCtrl.GetInstance().IsOpen = false;
            GmPanel.Click("场景障碍物和安全区");
            Assert.True(TerrainSpriteCtrl.GetInstance().IsOpen);
            Transform overlay = ObjectsManager.Root.transform.Find("TerrainOverlay");
            Assert.Equal(new Vector3(1f, 1f, 1f), overlay.localScale);
            GmPanel.Click("场景障碍物和安全区");
            // The second click destroys the overlay object and marks the control closed.
            Assert.False(overlay);
            Assert.False(TerrainSpriteCtrl.GetInstance().IsOpen);
        }
    }
}

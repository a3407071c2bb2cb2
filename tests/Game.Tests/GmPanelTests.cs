/*
 * GmPanel is the helper every GM test uses: it resets the scene and role, creates a PlayZone,
 * pages the panel with F1, clicks buttons, types into fields, reads labels and captures console
 * output. GmPanelTests uses it to check paging, loading of gmlist.txt, and the entries on pages 1,
 * 2, 7 and 8, plus two private PlayZone helpers. A test calls Open first, since it replaces the
 * role data and the zone. Click and Type each advance one frame, so the entry has acted before the
 * asserts run. Many inputs and switches are static (TestGUIData, MUDebug, Time.timeScale, the
 * frozen clock), so tests that change them set them back at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using AldaRix.GameEngine.Sprite;
using AldaRix.GameFramework;
using Server.Data;
using Server.Robot;
using SystemInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Drives the F1 GM panel as the host does: F1 pages, a click presses a button, typed text fills the
    // N-th text field of the page. Other test files use it too.
    public static class GmPanel
    {
        /// <summary>
        /// Holds the zone built by the last Open; tests mostly use Open's return value instead.
        /// </summary>
        public static PlayZone Zone;

        // An empty scene, a fresh role and a new PlayZone, with the panel on the given page.
        public static PlayZone Open(int page = 1)
        {
            // The scene and PlayZone.init are both cleared, so the new zone starts unbuilt, the
            // same state the F1 test sees after the panel closes.
            StandIn.Reset();
            PlayZone.init = false;
            // Every test starts with role 1001 at level 1, and assertions in both files rely on
            // that ID.
            Global.Data.roleData = new RoleData { RoleID = 1001, RoleName = "GM", Level = 1 };
            Zone = new GameObject("PlayZone").AddComponent<PlayZone>();
            // One frame lets the new zone start before any F1 press.
            StandIn.Frame();
            // page is the number of F1 presses. Open(0) leaves the panel closed, and Open() shows
            // page 1.
            for (int i = 0; i < page; i++)
            {
                F1();
            }
            return Zone;
        }

        // F1, then frames past OnF1's 0.2 s guard.
        public static void F1()
        {
            StandIn.PressKey(KeyCode.F1);
            // The F1 test shows that a press one frame after another is ignored. Eleven frames put
            // each call past that guard, so consecutive F1 calls each turn a page.
            for (int i = 0; i < 11; i++)
            {
                StandIn.Frame();
            }
        }

        public static void Click(string text)
        {
            // The frame after the press lets the button's effect take hold before the caller
            // asserts anything.
            StandIn.Click(text);
            StandIn.Frame();
        }

        public static void Type(int field, string text)
        {
            // Field numbers count the text fields of the current page from 0. On page 2, field 0
            // is the wealth amount.
            StandIn.Type(field, text);
            StandIn.Frame();
        }

        public static GameSceneObject Player
        {
            get { return Global.GetMainPlayer(); }
        }

        // The text of the UI label an entry showed last (GGameInfocs labels by name).
        public static string Label(string name)
        {
            GameObject go = StandIn.Find(name);
            // Returns null when no object of that name exists, which tests use to check that no
            // hint or message box appeared.
            return null == go ? null : go.GetComponent<UILabel>().text;
        }

        // Debug.Log lines written while action runs.
        public static List<string> Logs(Action action)
        {
            // Console output is redirected to a StringWriter while action runs and restored in
            // finally even if action throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Splitting on Environment.NewLine leaves a trailing empty item when the output ends
            // with a newline, so callers search with Contains instead of indexing.
            return new List<string>(output.ToString().Split(Environment.NewLine));
        }
    }

    [Collection("Game")]
    public class GmPanelTests
    {
        /// <summary>
        /// Looks up a non-public instance field on PlayZone by name and casts its value to T. The
        /// lookup uses PlayZone whatever type obj has.
        /// </summary>
        private static T Private<T>(object obj, string name)
        {
            return (T)typeof(PlayZone).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        [Fact]
        public void F1_PagesWithGuard_PastLastPageCloses_NextF1Rebuilds()
        {
            GmPanel.Open();
            Assert.Contains("GM 1/8", StandIn.Drawn);
            StandIn.PressKey(KeyCode.F1);
            StandIn.Frame();
            Assert.Contains("GM 2/8", StandIn.Drawn);
            // This press comes only one frame after the previous one and is ignored, so the page
            // stays 2 until ten more frames have passed.
            StandIn.PressKey(KeyCode.F1);
            StandIn.Frame();
            Assert.Contains("GM 2/8", StandIn.Drawn);
            for (int i = 0; i < 10; i++)
            {
                StandIn.Frame();
            }
            for (int i = 3; i <= 8; i++)
            {
                GmPanel.F1();
            }
            Assert.Contains("GM 8/8", StandIn.Drawn);
            // F1 past page 8 closes the panel. Nothing starting with "GM " is drawn and init is
            // cleared, and the next F1 rebuilds the panel from page 1 and sets init again.
            GmPanel.F1();
            Assert.DoesNotContain(StandIn.Drawn, line => line.StartsWith("GM "));
            Assert.False(PlayZone.init);
            GmPanel.F1();
            Assert.Contains("GM 1/8", StandIn.Drawn);
            Assert.True(PlayZone.init);
            // Index 3 of the static propertyName table is checked once the panel has been rebuilt.
            Assert.Equal("暴击率%", PlayZone.propertyName[3]);
        }

        [Fact]
        public void GmList_RowsBeforeFirstPanelDropped_ReparsedOnlyWhenBytesChange()
        {
            // The real gmlist.txt is overwritten for this test, and its original bytes are written
            // back in finally.
            string path = Application.dataPath + "/Resources/gmlist.txt";
            byte[] original = File.ReadAllBytes(path);
            try
            {
                // The row before the first #panel is dropped and the two #panel markers make two
                // pages. Page 1 draws only the 日志开关 toggle.
                File.WriteAllText(path, "设置任务\n#panel\n日志开关\nx\n#说明\n##注释\n\n#panel\n设置等级\n");
                PlayZone zone = GmPanel.Open();
                Assert.Equal(new[] { "GM 1/2", "[ ] 日志开关" }, StandIn.Drawn);
                // The parsed row list of page 1 is kept so its identity can be compared after the
                // panel reopens.
                List<string[]> page1 = Private<List<List<string[]>>>(zone, "PanelItemlist")[0];
                // Writing back the same bytes leaves the content unchanged. The three F1 presses
                // go to page 2, close the panel and rebuild it, and getting the same list object
                // back shows the file was not parsed again.
                File.WriteAllBytes(path, File.ReadAllBytes(path));
                GmPanel.F1();
                GmPanel.F1();
                GmPanel.F1();
                Assert.Same(page1, Private<List<List<string[]>>>(zone, "PanelItemlist")[0]);
                // Content that really changed is parsed again on the next rebuild, leaving one
                // page with the 设置等级 button.
                File.WriteAllText(path, "#panel\n设置等级\n");
                GmPanel.F1();
                GmPanel.F1();
                GmPanel.F1();
                Assert.Equal(new[] { "GM 1/1", "[设置等级]" }, StandIn.Drawn);
            }
            finally
            {
                File.WriteAllBytes(path, original);
            }
        }

        [Fact]
        public void LogSwitch_TogglesDebugLog()
        {
            // IsOpenDebug is static, so it is cleared before the click and again afterwards.
            MUDebug.IsOpenDebug = false;
            GmPanel.Open();
            GmPanel.Click("日志开关");
            Assert.True(MUDebug.IsOpenDebug);
            MUDebug.IsOpenDebug = false;
        }

        // The click sets two random loots; the next frame drops them beside the leader and clears the list.
        [Fact]
        public void DropLoot_DropsTwoRandomLootsNextFrame()
        {
            // loadLoot is static, and clearing it first means the list read after the click can
            // only come from this click.
            PlayZone.loadLoot = null;
            GmPanel.Open();
            GmPanel.Click("刷掉落物品");
            List<int[]> loots = PlayZone.loadLoot;
            Assert.Equal(2, loots.Count);
            Assert.All(loots, loot =>
            {
                // Each loot holds a first value from 0 to 99999, one of three goods IDs, and a 0.
                // The first two also form the dropped object's name.
                Assert.InRange(loot[0], 0, 99999);
                Assert.InRange(loot[1], 29020001, 29020003);
                Assert.Equal(0, loot[2]);
            });
            // The drop happens on the following frame, which also empties loadLoot.
            StandIn.Frame();
            Assert.Null(PlayZone.loadLoot);
            Assert.All(loots, loot =>
            {
                Transform drop = AldaRix.GameEngine.Object.ObjectsManager.Root.transform.Find("Loot_" + loot[0] + "_" + loot[1]);
                Vector3 offset = drop.position - GmPanel.Player.transform.position;
                // A squared distance between 0.25 and 9 keeps every drop between 0.5 and 3 units
                // from the player.
                Assert.InRange(offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, 0.25f, 9f);
            });
        }

        [Theory]
        [InlineData(0, 1, 1)]
        [InlineData(12, 0, 0)]
        public void VipAndMainTask_CyclesVipLevel(int vip, int newVip, int isVip)
        {
            GmPanel.Open();
            Global.Data.roleData.VIPLevel = vip;
            GmPanel.Click("VIP和主线任务");
            // VIP level 0 goes to 1 with IsVIP 1, and 12 wraps to 0 with IsVIP 0. The completed
            // main task is set to int.MaxValue in both cases.
            Assert.Equal((newVip, isVip, int.MaxValue), (Global.Data.roleData.VIPLevel, Global.Data.roleData.IsVIP, Global.Data.roleData.CompletedMainTaskID));
            Assert.Equal("客户端虚拟VIP等级 = " + newVip, GmPanel.Label("HintMainText"));
        }

        [Fact]
        public void SetLevel_JobMaxClampedToConfigMax()
        {
            GmPanel.Open();
            // For occupation 0 the job's maximum level is clamped to the configured maximum, 10
            // here. The same number appears in the hint text.
            Global.Data.roleData.Occupation = 0;
            GmPanel.Click("设置等级");
            Assert.Equal(10, Global.Data.roleData.Level);
            Assert.Equal("客户端等级 = 10", GmPanel.Label("HintMainText"));
        }

        [Theory]
        [InlineData("", 1, 0)]
        [InlineData("4", 4, 1000)]
        [InlineData("99", 10, 9500)]
        public void LevelUpTo_AddsEachLevelsExperience(string target, int level, double experience)
        {
            GmPanel.Open();
            TestGUIData.LevelupTo = target;
            GmPanel.Click("升级到等级");
            // An empty target changes nothing. Target 4 gives level 4 with 1000 experience added
            // across the levels passed, and 99 stops at 10 with 9500.
            Assert.Equal((level, experience), (Global.Data.roleData.Level, Global.Data.roleData.Experience));
        }

        [Fact]
        public void SetTask_SetsCompletedTaskIDs()
        {
            GmPanel.Open();
            TestGUIData.CompletedMainTaskID = "123";
            // A non-numeric day task ID sets 0 instead of keeping the old 5.
            TestGUIData.CompletedDayTaskID = "x";
            Global.Data.roleData.CompletedDayTaskID = 5;
            GmPanel.Click("设置任务");
            Assert.Equal((123, 0), (Global.Data.roleData.CompletedMainTaskID, Global.Data.roleData.CompletedDayTaskID));
        }

        [Theory]
        [InlineData("5", 5)]
        [InlineData("-3", 7)]
        public void SetDailyActivity_OnlyNonNegative(string value, int expected)
        {
            GmPanel.Open();
            Global.Data.roleData.DailyActivity = 7;
            // A negative value such as -3 is rejected and the earlier 7 stays.
            TestGUIData.DailyActive = value;
            GmPanel.Click("设置活动次数");
            Assert.Equal(expected, Global.Data.roleData.DailyActivity);
        }

        [Theory]
        [InlineData("13", "30", true)]
        [InlineData("24", "0", false)]
        [InlineData("0", "60", false)]
        [InlineData("", "", false)]
        public void SetTime_FreezesClockOnlyForValidHourAndMinute(string hour, string minute, bool frozen)
        {
            GmPanel.Open();
            // The clock is unfrozen and the offset zeroed first, so the unfrozen cases can compare
            // against real time within one second.
            MyTmpTimer.StopSystemTime();
            TimeManager.LocalTimeSubServerTime = 0;
            TestGUIData.ClientHour = hour;
            TestGUIData.ClientMinute = minute;
            GmPanel.Click("设置时间");
            // Only an hour of 0 to 23 with a minute of 0 to 59 freezes the clock. 24, 60 and empty
            // fields leave it running.
            Assert.Equal(frozen, MyTmpTimer.IsStopped);
            if (frozen)
            {
                Assert.Equal(DateTime.Now.Date.AddHours(13).AddMinutes(30), MyTmpTimer.ServerTime);
            }
            else
            {
                Assert.InRange((DateTime.Now - MyTmpTimer.ServerTime).TotalSeconds, -1, 1);
            }
            // The frozen clock is static, so it is released for later tests.
            MyTmpTimer.ContinueSystemTime();
        }

        // A buffer from 12:00 to 13:00 today and goods 5000's 5 s cooldown follow the frozen game clock.
        [Fact]
        public void SetTime_MovesBufferExpiryAndGoodsCooldown()
        {
            GmPanel.Open();
            Global.GoodsUsedTicksDict.Clear();
            // StartTime is milliseconds of today at 12:00, and BufferSecs 3600 puts the expiry at
            // 13:00.
            BufferData buffer = new BufferData { BufferID = 1, StartTime = DateTime.Now.Date.AddHours(12).Ticks / TimeSpan.TicksPerMillisecond, BufferSecs = 3600 };
            TestGUIData.ClientHour = "12";
            TestGUIData.ClientMinute = "59";
            GmPanel.Click("设置时间");
            // At a frozen 12:59 the buffer is still running. The first GoodsCoolDown call for 5000
            // returns false and starts the cooldown, so an immediate second call returns true.
            Assert.False(Global.IsBufferDataOver(buffer, 0L, false));
            Assert.False(Global.GoodsCoolDown(5000));
            Assert.True(Global.GoodsCoolDown(5000));

            TestGUIData.ClientHour = "13";
            TestGUIData.ClientMinute = "1";
            GmPanel.Click("设置时间");
            // At 13:01 the buffer has expired, and two minutes have passed since the use at 12:59,
            // well past the 5 s cooldown.
            Assert.True(Global.IsBufferDataOver(buffer, 0L, false));
            Assert.False(Global.GoodsCoolDown(5000));
            MyTmpTimer.ContinueSystemTime();
        }

        // An empty value or "0" asks the server for a sync instead of adding an offset.
        [Theory]
        [InlineData("1", "5", 3000000000L)]
        [InlineData("0", "5", 50000000L)]
        [InlineData("0", "", 0L)]
        [InlineData("0", "0", 0L)]
        public void TimeOffset_MinutesOrSeconds_EmptyOrZeroSyncs(string minutesFlag, string value, long added)
        {
            using (TestServer server = new TestServer())
            {
                GmPanel.Open();
                // Starting at 100 shows that the entry adds to the offset instead of replacing it.
                TimeManager.LocalTimeSubServerTime = 100;
                // Field 0 = 1 reads the value as minutes, so 5 adds 5 × 60 × 10^7 = 3,000,000,000
                // ticks. Field 0 = 0 reads it as seconds, adding 50,000,000.
                GmPanel.Type(0, minutesFlag);
                GmPanel.Type(1, value);
                GmPanel.Click("客户端/服务器时间差[分钟|值]");
                Assert.Equal(100 + added, TimeManager.LocalTimeSubServerTime);
                if (0 == added)
                {
                    // When nothing is added, a time sync request must have been sent instead.
                    Assert.NotEmpty(server.NextFields(GameCmds.TimeSynchronizationByClient));
                }
                TimeManager.LocalTimeSubServerTime = 0;
            }
        }

        [Theory]
        [InlineData("1.256", 1.26f, "1.26")]
        [InlineData("fast", 1f, "fast")]
        public void SpeedUp_SetsRoundedTimeScale(string typed, float scale, string field)
        {
            GmPanel.Open();
            // Field 2 holds the scale. 1.256 is rounded to two decimals, 1.26, and written back to
            // UnityTimeScale. Text that fails to parse leaves the scale at 1 and keeps the text as
            // typed.
            GmPanel.Type(2, typed);
            GmPanel.Click("加速方式1");
            Assert.Equal((scale, field), (Time.timeScale, TestGUIData.UnityTimeScale));
            // timeScale is global, so it goes back to 1 for the other tests.
            Time.timeScale = 1f;
        }

        [Fact]
        public void DeviceMenu_EachClickFlipsSpeedAndPlayerScale()
        {
            GmPanel.Open(7);
            // The action manager is fetched from the framework only to read its Scale next to the
            // game speed.
            IActionManager actions = (IActionManager)Framework.Instance.GetService(typeof(IActionManager));
            StandIn.Frame();
            Assert.Equal((1f, 1f), (Time.timeScale, actions.Scale));
            GmPanel.Click("真机快捷菜单");
            StandIn.Frame();
            Transform leader = StandIn.Find("Leader").transform;
            // The first click sets game speed and action scale to 3 and the leader's scale to 0.5.
            // The second click sets all three back to 1.
            Assert.Equal((3f, 3f, 0.5f), (Time.timeScale, actions.Scale, leader.localScale.x));
            GmPanel.Click("真机快捷菜单");
            Assert.Equal((1f, 1f, 1f), (Time.timeScale, actions.Scale, leader.localScale.x));
        }

        [Fact]
        public void Reconnect_EachClickSetsNormalStateAndHints()
        {
            GmPanel.Open(8);
            // State 5 survives a frame with no hint shown, so only the click sets Normal.
            GameInstance.Game.MainPlayerState = (PlayerStates)5;
            StandIn.Frame();
            Assert.Equal((PlayerStates)5, GameInstance.Game.MainPlayerState);
            Assert.Null(GmPanel.Label("HintMainText"));
            GmPanel.Click("断线重连");
            Assert.Equal(PlayerStates.Normal, GameInstance.Game.MainPlayerState);
            Assert.Contains("(500)", GmPanel.Label("HintMainText"));
        }

        [Fact]
        public void FindGoodsName_PrintsMatchingIDsAndCount()
        {
            GmPanel.Open();
            GmPanel.Type(3, "巨剑");
            // Field 3 holds a name fragment. Matches are printed to the console, and the sword
            // 1001 appears with a count of 1.
            List<string> logs = GmPanel.Logs(() => GmPanel.Click("搜索物品名"));
            Assert.Contains(logs, line => line.StartsWith("1001,    1    "));
        }

        [Fact]
        public void CheatMove_MovesLeaderAndSetsMapCode()
        {
            GmPanel.Open();
            // Fields 4, 5 and 6 carry the map code and the X and Y the leader is moved to.
            GmPanel.Type(4, "3");
            GmPanel.Type(5, "10");
            GmPanel.Type(6, "20");
            GmPanel.Click("隐身和瞬移");
            GSprite leader = Global.FindSprite("Leader");
            Assert.Equal((3, 10, 20), (Global.Data.roleData.MapCode, leader.Coordinate.X, leader.Coordinate.Y));
        }

        [Theory]
        [InlineData("10", "15", 12)]
        [InlineData("", "15", 0)]
        public void VisionGrid_SplitsViewIntoBlocks(string minX, string minZ, int blocks)
        {
            GmPanel.Open();
            TestGUIData.MapDistMinX = minX;
            TestGUIData.MapDistMinZ = minZ;
            GmPanel.Click("计算视野格子");
            // Min X 10 with min Z 15 splits the view into 12 blocks. An empty min X yields no
            // blocks.
            Assert.Equal(blocks, SpriteVisionManager.GridBlocks.Count);
        }

        [Fact]
        public void ShowMemory_LogsSizes()
        {
            // Debug output is switched on for the click and off again, and the two size lines are
            // looked for in the captured console text.
            MUDebug.IsOpenDebug = true;
            GmPanel.Open(2);
            List<string> logs = GmPanel.Logs(() => GmPanel.Click("显示内存"));
            MUDebug.IsOpenDebug = false;
            Assert.Contains(logs, line => line.StartsWith("TotalTextureSize:"));
            Assert.Contains(logs, line => line.StartsWith("Mono used size"));
        }

        [Fact]
        public void CleanCache_DeletesCacheFolder()
        {
            // The cache folder is created first, so its absence afterwards shows the entry removed
            // it.
            Directory.CreateDirectory(Caching.cachePath);
            GmPanel.Open(2);
            GmPanel.Click("清空客户端缓存");
            Assert.False(Directory.Exists(Caching.cachePath));
        }

        [Fact]
        public void GameRes_ExtractsEveryConfigXml_SubfoldersKept()
        {
            string from = Application.dataPath + "/GameRes/Config";
            string to = Application.persistentDataPath + "/GameRes/Config";
            if (Directory.Exists(to))
            {
                // The target is deleted first so copies from an earlier run cannot satisfy the
                // check.
                Directory.Delete(to, true);
            }
            GmPanel.Open(2);
            GmPanel.Click("生成GameRes资源");
            string[] files = Directory.GetFiles(from, "*.xml", SearchOption.AllDirectories);
            Assert.Contains(files, f => f.EndsWith("Magic_0.xml"));
            // Every xml under Config, in subfolders too, must exist at the same relative path
            // under persistentDataPath.
            Assert.All(files, f => Assert.True(File.Exists(to + f.Substring(from.Length))));
        }

        [Fact]
        public void FpsCounter_FirstClickShows_SecondHides()
        {
            GmPanel.Open(2);
            GmPanel.Click("显示隐藏-FPSCounter");
            StandIn.Frame();
            // The FPS line appears on the frame after the first click. The second click's own
            // frame already stops drawing it.
            Assert.Contains(StandIn.Drawn, line => line.StartsWith("FPS: "));
            GmPanel.Click("显示隐藏-FPSCounter");
            Assert.DoesNotContain(StandIn.Drawn, line => line.StartsWith("FPS: "));
        }

        // Exchanges pay ICASH (Money1) at the cache DB's rate: 10000 silver or copper, or 10 diamonds, per ICASH.
        [Theory]
        [InlineData("刷绑定铜钱", "20000", 5, "BinYinLiang", 20000, 3)]
        [InlineData("刷银两", "20000", 1, "BinYinLiang", 0, 1)]
        [InlineData("刷铜钱", "", 200, "TongQian", 1000000, 100)]
        [InlineData("刷绑钻", "25", 3, "BinDiamond", 25, 0)]
        [InlineData("刷钻石", "-5", 0, "BinDiamond", 0, 0)]
        public void Wealth_ExchangeForIcash_PromptsWhenShort(string button, string amount, int icash, string wallet, int gained, int icashLeft)
        {
            GmPanel.Open(2);
            // 20000 with 5 ICASH costs 2 and leaves 3, while 1 ICASH cannot pay 2. An empty amount
            // defaults to 1,000,000, costing 100 of 200. 25 bound diamonds cost 3 ICASH, rounded
            // up from 2.5. A negative amount gains nothing.
            Global.Data.roleData.Money1 = icash;
            GmPanel.Type(0, amount);
            GmPanel.Click(button);
            // The wallet field is read by name through reflection on GameSceneObject, so each case
            // names the field it expects to grow.
            Assert.Equal((gained, icashLeft), ((int)typeof(GameSceneObject).GetField(wallet).GetValue(GmPanel.Player), Global.Data.roleData.Money1));
            // The recharge prompt appears exactly in the cases where nothing was gained.
            Assert.Equal(gained == 0 ? "ICASH不足，充值1个ICASH赠送10个ICASH" : null, GmPanel.Label("InputIcashMessageBox"));
        }

        [Fact]
        public void Wealth_ClearDiamonds_BoundFirst()
        {
            GmPanel.Open(2);
            GmPanel.Player.BinDiamond = 5;
            GmPanel.Player.Diamond = 7;
            GmPanel.Click("清绑钻");
            // 清绑钻 clears only bound diamonds and leaves the 7 plain diamonds, which 清钻石 then
            // clears.
            Assert.Equal((0, 7), (GmPanel.Player.BinDiamond, GmPanel.Player.Diamond));
            GmPanel.Click("清钻石");
            Assert.Equal((0, 0), (GmPanel.Player.BinDiamond, GmPanel.Player.Diamond));
        }

        /// <summary>
        /// Maps a name from the test data to where that value is kept: role data, the main player
        /// or SpeedRobot. Any name not listed reads BindJinBi.
        /// </summary>
        private static long Wealth(string what)
        {
            RoleData role = Global.Data.roleData;
            switch (what)
            {
                case "MoneyBind": return role.MoneyBind;
                case "Prestige": return role.Prestige;
                // Experience is cast so every branch returns long and the before/after sums
                // compare directly.
                case "Experience": return (long)role.Experience;
                case "Physical": return SpeedRobot.Physical;
                case "GuildMoney": return GmPanel.Player.GuildMoney;
                case "Money1": return role.Money1;
                case "BinYinLiang": return GmPanel.Player.BinYinLiang;
                default: return GmPanel.Player.BindJinBi;
            }
        }

        [Theory]
        [InlineData("刷ICASH礼金", "MoneyBind", 300)]
        [InlineData("刷荣誉", "Prestige", 300)]
        [InlineData("刷经验", "Experience", 300)]
        [InlineData("刷体力", "Physical", 300)]
        [InlineData("刷技能点", "GuildMoney", 300)]
        [InlineData("刷ICASH城战", "Money1", 200)]
        [InlineData("刷充值", "BinYinLiang", 300)]
        [InlineData("刷元宝", "BindJinBi", 300)]
        public void Wealth_Adds(string button, string what, long added)
        {
            GmPanel.Open(2);
            GmPanel.Type(0, "300");
            // The value is read before the click so the check works whatever the fresh role starts
            // with.
            long before = Wealth(what);
            GmPanel.Click(button);
            // Each button adds the typed 300, except the ICASH city-war one, which adds 200.
            Assert.Equal(before + added, Wealth(what));
        }

        [Fact]
        public void Wealth_SecondBattleExpButton_AddsTheAmount()
        {
            GmPanel.Open(2);
            GmPanel.Type(0, "");
            // Two buttons carry this caption. One is pressed directly and one through
            // GmPanel.Click, and from an empty amount together they add 1,100,000.
            StandIn.Click("刷阅历");
            GmPanel.Click("刷阅历");
            Assert.Equal(100000 + 1000000, Global.Data.roleData.BattleExpVal);
        }

        [Fact]
        public void Wealth_Satiety_ResetsEscortCountAndTellsServer()
        {
            using (TestServer server = new TestServer())
            {
                GmPanel.Open(2);
                GmPanel.Click("刷饱食度");
                // The server is told count 0, while the client sets 101 in role data and Supply
                // and 1000 in MainBottomUI.
                Assert.Equal("0", server.NextFields(GameCmds.SendYaYunCiShu));
            }
            Assert.Equal((101, 1000, 101), (Global.Data.roleData.YaYunCishu, MainBottomUI.YaYunCiShu, Supply.YaYunCiShu));
            // SaveTime is set to the current time in milliseconds. One minute of slack allows for
            // the test's run time.
            Assert.InRange(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - Global.Data.roleData.SaveTime, 0, 60000);
        }

        // Only the platform app name "Test" credits a charge of 1-49,999 (ten ICASH each).
        [Theory]
        [InlineData("Test", "100", 1000)]
        [InlineData("Test", "50000", 0)]
        [InlineData("Test", "abc", 0)]
        [InlineData("test", "100", 0)]
        public void Charge_OnlyTestAppCredits(string appName, string charge, int added)
        {
            PlatformAgent agent = PlatformAgentSwitch.getAgent();
            // The platform app name is global, so it is saved here and restored in finally.
            string old = agent.getAPPName();
            try
            {
                agent.setAPPName(appName);
                GmPanel.Open(2);
                GmPanel.Type(1, charge);
                GmPanel.Click("充值");
                // 100 credits 1000 ICASH. 50000 is out of range, abc does not parse, and the
                // lowercase name credits nothing. Each failure shows the range prompt instead of
                // the success form.
                Assert.Equal(added, Global.Data.roleData.Money1);
                Assert.Equal(added == 0 ? "充值0~50000" : null, GmPanel.Label("InputIcashMessageBox"));
                Assert.Equal(added == 0 ? null : "充值成功, ICASH: 100", GmPanel.Label("UIChongZhiForm"));
            }
            finally
            {
                agent.setAPPName(old);
            }
        }

        [Theory]
        [InlineData(GSpriteTypes.Monster, "101 5", "101 205 ")]
        [InlineData(GSpriteTypes.NPC, "", "1 2 77 ")]
        public void CollectConfiguredIDs_ListsConfiguredIDsFromStart(GSpriteTypes type, string start, string ids)
        {
            // Open(0) builds the zone without paging. The private CollectConfiguredIDs runs
            // through reflection and starts from TestGUIData.NPCID.
            PlayZone zone = GmPanel.Open(0);
            TestGUIData.NPCID = start;
            MethodInfo cal = typeof(PlayZone).GetMethod("CollectConfiguredIDs", BindingFlags.NonPublic | BindingFlags.Instance);
            // The IDs come back space-separated with a trailing space. An empty start still lists
            // the configured NPC IDs.
            Assert.Equal(ids, cal.Invoke(zone, new object[] { type }));
        }

        [Theory]
        [InlineData(37, "1", "500")]
        [InlineData(38, "4", "100")]
        [InlineData(5, "2", "401")]
        [InlineData(5, "9", "")]
        public void Chongsheng_MapsCategoryAndLevel(int categoriy, string level, string id)
        {
            // A level that chongsheng has no mapping for, such as 9 under category 5, returns an
            // empty string.
            Assert.Equal(id, GmPanel.Open(0).chongsheng(categoriy, level));
        }
    }
}

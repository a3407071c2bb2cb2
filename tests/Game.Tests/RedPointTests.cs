/*
 * Tests the red-dot rules in Global against the loaded game config, checking whether each rule's
 * marker object under the PlayZone root ends up active or hidden. Each test builds its state in
 * the constructor: StandIn.Reset, a fresh PlayZone, no server data, and role 1 at level 100.
 * Helpers then add bag stacks, a worn item, gold and progress to that role before the Show call
 * runs. AssertMarker sets each marker to the opposite of the expected result first, so a rule that
 * leaves the marker alone fails. The tests share the "Game" xUnit collection, so they run one at a
 * time over the same static Global state.
 */
using System;
using System.Collections.Generic;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using Server.Data;
using UnityEngine;
using Xunit;
using Tip = AldaRix.GameEngine.Logic.ActivityTipManager.ActivityTipIDs;

namespace Game.Tests
{
    // Red points of Global.RedPoints.cs over Assets/GameRes/Config (RedPoint.xml thresholds: 5, 5, 5, 20, "3,10", 70).
    [Collection("Game")]
    public class RedPointTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test case and every theory row, so this state is
        /// rebuilt before each one.
        /// </summary>
        public RedPointTests()
        {
            StandIn.Reset();
            new GameObject("PlayZone").AddComponent<PlayZone>();
            // Only the server-list theory sets ServerData, so every other test starts with none.
            Global.Data.ServerData = null;
            // The default role is VIP 2, has main task 1000 done and an empty bag, so the rules
            // see no leftovers from the previous test.
            Role(1, 100);
        }

        /// <summary>
        /// Replaces Global.Data.roleData outright, so any bag, wing or skills set earlier are
        /// dropped. It returns the role so callers can set more fields on it.
        /// </summary>
        private static RoleData Role(int roleID, int level)
        {
            Global.Data.roleData = new RoleData
            {
                RoleID = roleID,
                Level = level,
                VIPLevel = 2,
                CompletedMainTaskID = 1000,
                GoodsDataList = new List<GoodsData>(),
            };
            return Global.Data.roleData;
        }

        private static void Bag(int goodsID, int count, int binding = 0)
        {
            // A count of zero or less adds nothing, so a theory row can pass 0 to mean "no stack".
            // Each call adds its own GoodsData, even for an ID already in the bag, which lets the
            // ZhuiJia rows hold a bound and an unbound 1020 stack side by side.
            if (count > 0)
            {
                Global.Data.roleData.GoodsDataList.Add(new GoodsData { GoodsID = goodsID, GCount = count, Binding = binding });
            }
        }

        // Worn armour 1100 (category 1, suit 1, XiLian row 1).
        private static GoodsData Equip()
        {
            // Using = 1 makes this the worn item that the equipment rules inspect.
            GoodsData equip = new GoodsData { Id = 1, GoodsID = 1100, GCount = 1, Using = 1 };
            Global.Data.roleData.GoodsDataList.Add(equip);
            return equip;
        }

        private static GameObject Marker(Tip tip)
        {
            // Looks the marker up by "ActivityTip_" plus the numeric tip ID. If the marker was
            // never created, Find returns null, so reading gameObject throws instead of producing
            // a false assert.
            return Super.GData.GlobalPlayZone.Root.transform.Find("ActivityTip_" + (int)tip).gameObject;
        }

        // The marker starts the other way, so the call must light or clear it.
        private static void AssertMarker(Tip tip, bool lit, Action show)
        {
            // For an expected lit marker this first hides it (and the reverse), so the assert only
            // passes if show() actually switches it.
            ActivityTipManager.SetActivityTipItemActive((int)tip, !lit);
            show();
            Assert.Equal(lit, Marker(tip).activeSelf);
        }

        // The first call makes the red dot under the UI root; later calls switch that same object.
        [Fact]
        public void TipItem_IsOneObjectUnderTheUiRoot_SwitchedByTheRule()
        {
            // With no wing the rule creates the marker but leaves it hidden.
            Global.ShowChiBangRedPoint();
            GameObject marker = Marker(Tip.RandomAwardsRed3);
            Assert.False(marker.activeSelf);

            // Wing 1 plus three 2016 meets the star-1 need from the ChiBang theory, so the same
            // rule now lights the marker.
            Global.Data.roleData.MyWingData = new WingData { WingID = 1 };
            Bag(2016, 3);
            Global.ShowChiBangRedPoint();

            Assert.Same(marker, Marker(Tip.RandomAwardsRed3));
            Assert.True(marker.activeSelf);
            // GetComponentsInChildren(true) also returns inactive children, so this proves the
            // second call did not add a duplicate marker.
            Assert.Single(Super.GData.GlobalPlayZone.Root.gameObject.GetComponentsInChildren<Transform>(true), t => t.name == marker.name);
        }

        /// <summary>
        /// Pairs each counter's save and get methods, so one theory covers all three types.
        /// </summary>
        private static readonly Dictionary<RedPointType, (Action save, Func<int> get)> Times = new Dictionary<RedPointType, (Action, Func<int>)>
        {
            { RedPointType.QiangHua, (Global.SaveQiangHuaTimes, Global.GetQiangHuaTimes) },
            { RedPointType.ZhuiJia, (Global.SaveZhuiJiaTimes, Global.GetZhuiJiaTimes) },
            { RedPointType.PeiYang, (Global.SavePeiYangTimes, Global.GetPeiYangTimes) },
        };

        [Theory]
        [InlineData(RedPointType.QiangHua)]
        [InlineData(RedPointType.ZhuiJia)]
        [InlineData(RedPointType.PeiYang)]
        public void SaveTimes_CountPerRole_AndTheThresholdMarksTheSystemOpen(RedPointType type)
        {
            var (save, get) = Times[type];
            RoleData first = Global.Data.roleData;
            using (TestServer server = new TestServer())
            {
                for (int i = 1; i <= 4; i++)
                {
                    // Four saves count 1 to 4, one short of the threshold of 5.
                    save();
                    Assert.Equal(i, get());
                }
                // Role 2 reads 0 after role 1's four saves, which shows the counter is kept per
                // role. The original role is put back afterwards because Role replaced the global
                // role.
                Role(2, 100);
                Assert.Equal(0, get());
                Global.Data.roleData = first;
                Assert.False(Global.IsSystemOpen((int)type));

                // The fifth save crosses the threshold. The system opens, and the type ID goes to
                // the server as the SpriteSetSystemOpenParams field.
                save();

                Assert.True(Global.IsSystemOpen((int)type));
                Assert.Equal(((int)type).ToString(), server.NextFields(GameCmds.SpriteSetSystemOpenParams));
                // After this save the getter reads 6, while GetRedPointCount still reports the
                // configured 5.
                Assert.Equal(6, get());
                Assert.Equal(5, Global.GetRedPointCount(type, -1));
            }
        }

        [Theory]
        [InlineData(0, 1, 0, 0, 1000, 0, true)]
        [InlineData(0, 0, 1, 0, 1000, 0, true)]    // 1011 stands in for 1010 on suit 1
        [InlineData(0, 1, 0, 0, 999, 0, false)]    // gold short
        [InlineData(0, 1, 0, 0, 1000, 5, false)]   // used up to the threshold
        [InlineData(1, 1, 0, 5, 9999, 0, false)]   // level 2: the first short material ends the check
        [InlineData(1, 2, 0, 0, 9999, 0, false)]   // first met, second short
        [InlineData(1, 2, 0, 1, 3000, 0, true)]
        public void QiangHuaRedPoint_NeedsEveryNextLevelMaterialAndGold(int forgeLevel, int n1010, int n1011, int n1012, int gold, int times, bool lit)
        {
            // Forge level 0 needs one 1010 (or 1011 on suit 1) and 1000 gold. Level 1 needs two
            // 1010, one 1012 and 3000 gold, as the last row shows.
            Equip().Forge_level = forgeLevel;
            Bag(1010, n1010);
            Bag(1011, n1011);
            Bag(1012, n1012);
            Global.Data.roleData.YinLiang = gold;
            // Sets the count the rule compares with the threshold of 5, so 5 hides the marker even
            // with materials and gold met.
            PlayerPrefs.SetInt("RedPointQiangHua1", times);

            AssertMarker(Tip.ID_ZHUANGBEIQIANGHUARED, lit, Global.ShowZhuangBeiQiangHuaRedPoint);
        }

        [Theory]
        [InlineData(1, 1, 2000, true)]
        [InlineData(1, 0, 2000, true)]    // no bound stack
        [InlineData(0, 1, 2000, true)]    // no unbound stack
        [InlineData(0, 0, 2000, false)]
        [InlineData(1, 1, 1999, false)]
        public void ZhuiJiaRedPoint_NeedsEitherStackToMeetTheNeedAndGold(int unbound, int bound, int gold, bool lit)
        {
            Equip();
            Bag(1020, unbound);
            // Passing binding 1 makes this a bound stack. One 1020 in either stack plus 2000 gold
            // lights the marker, and 1999 gold does not.
            Bag(1020, bound, 1);
            Global.Data.roleData.YinLiang = gold;

            AssertMarker(Tip.ID_ZHUANGBEIZHUIJIARED, lit, Global.ShowZhuangBeiZhuiJiaRedPoint);
        }

        [Theory]
        [InlineData(1, 2, 10000, 0, true)]
        [InlineData(1, 2, 0, 20, true)]      // diamonds instead of gold
        [InlineData(1, 2, 9999, 19, false)]
        [InlineData(1, 1, 10000, 20, false)]
        [InlineData(0, 2, 10000, 20, false)] // no Zhuoyue attribute
        public void PeiYangRedPoint_NeedsAZhuoyueItemMaterialAndGoldOrDiamonds(int excellence, int n1030, int gold, int diamonds, bool lit)
        {
            // A nonzero ExcellenceInfo is required. The rule also needs two 1030 and either 10000
            // gold or 20 diamonds, with neither alone short by one.
            Equip().ExcellenceInfo = excellence;
            Bag(1030, n1030);
            Global.Data.roleData.YinLiang = gold;
            Global.Data.roleData.UserMoney = diamonds;

            AssertMarker(Tip.ID_ZHUANGBEIPEIYANGRED, lit, Global.ShowZhuangBeiPeiYangRedPoint);
        }

        [Theory]
        [InlineData(100, 10, true)]
        [InlineData(100, 9, false)]
        [InlineData(79, 10, false)]   // star signs open at level 80
        public void XingHunRedPoint_WithoutProgress_AnyAffordableStar(int level, int starSoul, bool lit)
        {
            // With no progress dictionary, a level of at least 80 and 10 star soul light the
            // marker.
            Role(1, level).StarSoulValue = starSoul;

            AssertMarker(Tip.RandomAwardsRed4, lit, () => Global.ShowXingHunRedPoint(null));
        }

        // XingZuoType.xml: 白羊座 opens at "0,90", 金牛座 at "1,100"; star n of 白羊座 costs 10 + 10n, of 金牛座 30 + 10n.
        [Theory]
        [InlineData(0, 85, 30, 2, 0, false)]   // nothing unlocked
        [InlineData(0, 90, 30, 2, 0, true)]
        [InlineData(0, 90, 29, 2, 0, false)]
        [InlineData(1, 80, 30, 2, 0, true)]    // a higher rebirth unlocks at any level
        [InlineData(0, 90, 100, 10, 0, true)]  // top stage checks the last star
        [InlineData(0, 90, 99, 12, 0, false)]  // progress capped at 10
        [InlineData(1, 100, 50, 10, 2, true)]  // 金牛座's third star
        [InlineData(1, 100, 1000, 10, 10, false)] // 20 lit stars reach the parameter
        public void XingHunRedPoint_WithProgress_UnlockedSignsNextStar(int rebirth, int level, int starSoul, int stars1, int stars2, bool lit)
        {
            RoleData role = Role(1, level);
            role.ChangeLifeCount = rebirth;
            role.StarSoulValue = starSoul;
            // Key 1 holds the lit stars of sign 1. Key 2 is added only when nonzero, so most rows
            // track a single sign. For example, with 2 stars in sign 1 the next star costs 10 +
            // 10×2 = 30, so 30 star soul lights and 29 does not.
            Dictionary<int, int> progress = new Dictionary<int, int> { { 1, stars1 } };
            if (stars2 > 0)
            {
                // With 2 stars in sign 2 the next star costs 30 + 10×2 = 50, which 50 star soul
                // covers.
                progress[2] = stars2;
            }

            AssertMarker(Tip.RandomAwardsRed4, lit, () => Global.ShowXingHunRedPoint(progress));
        }

        [Theory]
        [InlineData(1, 0, 3, 0, 0, true)]     // WingStar: wing 1 star 1 needs 3 × 2016
        [InlineData(1, 0, 2, 0, 0, false)]
        [InlineData(1, 0, 2, 1, 0, true)]     // 2018 stands in on wings 1..3
        [InlineData(1, 10, 9, 0, 2, true)]    // star 10: WingUp level 2 needs 2 × 2017
        [InlineData(1, 10, 9, 0, 1, false)]
        [InlineData(3, 10, 9, 9, 9, false)]   // reached "3,10"
        [InlineData(0, 0, 9, 9, 9, false)]    // no wing
        public void ChiBangRedPoint_NextStarOrNextWingMaterial(int wingID, int forgeLevel, int n2016, int n2018, int n2017, bool lit)
        {
            // Row 0 sets no wing, so MyWingData stays as the constructor left it.
            if (wingID > 0)
            {
                Global.Data.roleData.MyWingData = new WingData { WingID = wingID, ForgeLevel = forgeLevel };
            }
            // A row of wing 3 at forge level 10 matches the "3,10" threshold and stays hidden
            // whatever materials it holds.
            Bag(2016, n2016);
            Bag(2018, n2018);
            Bag(2017, n2017);

            AssertMarker(Tip.RandomAwardsRed3, lit, Global.ShowChiBangRedPoint);
        }

        // Skill 100 level 1: ShuLianDu 20, NeedJinBi 1000; each TianDiJingYuan covers 5 proficiency.
        [Theory]
        [InlineData(10, 2, 1000, 0, true)]
        [InlineData(10, 1, 1000, 0, false)]
        [InlineData(10, 2, 999, 0, false)]
        [InlineData(30, 0, 1000, 0, true)]   // proficiency already past the need
        [InlineData(10, 2, 1000, 69, false)] // skill levels sum to the cap 70
        public void SkillRedPoint_JingYuanAndGoldForTheNextLevel(int usedNum, int jingYuan, int gold, int otherLevels, bool lit)
        {
            RoleData role = Global.Data.roleData;
            // Skill 100 has 10 of the 20 proficiency it needs. The 10 short take two JingYuan at 5
            // each, so one is not enough. Skill 999 only adds its level to the sum, so 69 + 1
            // reaches the cap of 70.
            role.SkillDataList = new List<SkillData>
            {
                new SkillData { SkillID = 100, SkillLevel = 1, UsedNum = usedNum },
                new SkillData { SkillID = 999, SkillLevel = otherLevels },
            };
            // Index 2 of RoleCommonUseIntPamams holds the JingYuan count the skill rule reads.
            role.RoleCommonUseIntPamams = new List<int> { 0, 0, jingYuan };
            role.YinLiang = gold;

            AssertMarker(Tip.RandomAwardsRed2, lit, Global.ShowSkillRedPoint);
        }

        // Occupation 0's base skills are 100 and 101; only 101 is learned (level 1: ShuLianDu 10, NeedJinBi 500).
        [Fact]
        public void SkillRedPoint_UnlearnedFirstBaseSkill_ChecksTheLearnedOne()
        {
            RoleData role = Global.Data.roleData;
            role.SkillDataList = new List<SkillData> { new SkillData { SkillID = 101, SkillLevel = 1, UsedNum = 0 } };
            // Skill 101 needs 10 proficiency from 0, so two JingYuan and exactly 500 gold light
            // it.
            role.RoleCommonUseIntPamams = new List<int> { 0, 0, 2 };
            role.YinLiang = 500;

            AssertMarker(Tip.RandomAwardsRed2, true, Global.ShowSkillRedPoint);
        }

        /// <summary>
        /// Builds list id with one second-level group that holds the given servers, each tagged
        /// with list id.
        /// </summary>
        private static FistLevelServerListData FirstLevel(int id, params int[] serverIDs)
        {
            SecondLevelServerListData second = new SecondLevelServerListData();
            foreach (int serverID in serverIDs)
            {
                second.listServerData.Add(new ZtBuffServerInfo { nServerID = serverID, nFirstLevelServerID = id });
            }
            FistLevelServerListData first = new FistLevelServerListData { nFirstLevelServerID = id };
            first.listServerData.Add(second);
            return first;
        }

        // List 10 is the default one; a server of any other list is a theme server.
        [Theory]
        [InlineData(0, 3, 10, false)]
        [InlineData(0, 2, 20, true)]
        [InlineData(20, 1, 20, true)]   // the last server's list is searched only
        [InlineData(20, 3, 0, false)]
        [InlineData(0, 9, 0, false)]
        public void ZhuTiFu_FindsTheServerInTheLastServersList(int lastList, int serverID, int foundList, bool zhuTi)
        {
            ServerData data = new ServerData { ServerListData = new ServerListData() };
            // Server 1 appears in both lists, server 3 only in list 10, and server 2 only in list
            // 20.
            data.ServerListData.listServerData.Add(FirstLevel(10, 1, 3));
            data.ServerListData.listServerData.Add(FirstLevel(20, 1, 2));
            if (lastList > 0)
            {
                // With a last server set, only that server's list is searched. So server 1 is
                // found in list 20, and server 3 is not found at all.
                data.LastServer = new ZtBuffServerInfo { nFirstLevelServerID = lastList };
            }
            Global.Data.ServerData = data;

            Assert.Equal(zhuTi, Global.GetNowServerIsZhuTiFu(serverID, out ZtBuffServerInfo info));
            Assert.Equal(foundList, null == info ? 0 : info.nFirstLevelServerID);
            // The overload that takes the info from FindServerInfo must reach the same theme
            // answer as the ID form.
            Assert.Equal(zhuTi, Global.GetNowServerIsZhuTiFu(Global.FindServerInfo(serverID)));
        }
    }
}

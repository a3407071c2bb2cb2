/*
 * Each test resets the panel through the shared Open helper, clicks one entry, then checks either
 * what a TestServer received or how the role's goods list changed. Tests that expect network
 * messages wrap their work in a using TestServer block. Most goods tests need no server. They
 * inspect the list Open returns, which is the role's own list, so changes an entry makes to it in
 * place show up there. Input values come from static TestGUIData fields that each test sets before
 * clicking.
 */
using System.Collections.Generic;
using System.IO;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using ProtoBuf;
using Server.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // GM entries that send commands (page 3) or change the role's goods (page 4), clicked on the panel.
    [Collection("Game")]
    public class GmCommandEntriesTests
    {
        /// <summary>
        /// Builds one goods entry with count 1 and Strong 10000. That is the durability the
        /// reduce-durability test takes a percentage of: 30 % of 10000 leaves 7000. isUsing goes to
        /// Using, where these tests use 1 for a worn item and 0 for one in the bag.
        /// </summary>
        private static GoodsData Goods(int id, int goodsID, int isUsing, int quality = 0)
        {
            return new GoodsData { Id = id, GoodsID = goodsID, GCount = 1, Using = isUsing, Quality = quality, Strong = 10000 };
        }

        private static List<GoodsData> Open(int page, params GoodsData[] goods)
        {
            // The panel must open before the role is filled, because GmPanel.Open replaces
            // Global.Data.roleData with a fresh RoleData and anything assigned earlier would be
            // lost.
            GmPanel.Open(page);
            Global.Data.roleData.GoodsDataList = new List<GoodsData>(goods);
            // Skills 101 and 102 are present in every test. The skill tests expect one attack per
            // skill, in this order.
            Global.Data.roleData.SkillDataList = new List<SkillData> { new SkillData { SkillID = 101 }, new SkillData { SkillID = 102 } };
            return Global.Data.roleData.GoodsDataList;
        }

        [Theory]
        [InlineData("血色城堡奖励", 7000, 51, 50100)]
        [InlineData("恶魔广场奖励", 9000, 4, 50101)]
        public void AwardEntries_SendBloodCastleAwardCmd(string entry, int point, int ranking, int fuBenID)
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                GmPanel.Click(entry);
                // The body of this command is a protobuf message, so it is deserialized from the
                // raw bytes instead of being read as text fields.
                var (cmd, kind, body) = server.Next();
                Assert.Equal(GameCmds.BloodCastleAwardCmd, cmd);
                BloodCastleAwardCmd got = Serializer.Deserialize<BloodCastleAwardCmd>(new MemoryStream(body));
                // RoleID 1001 is the role GmPanel.Open creates, and both award entries send
                // ExpMulti 1.5.
                Assert.Equal((1001, point, ranking, fuBenID, 1.5), (got.RoleID, got.Point, got.RankingIndex, got.FuBenID, got.ExpMulti));
                // level 15 is past RoleLevels.xml's last row (1500): 1..10 tenths of it
                Assert.Equal(0L, got.Exp % 150);
                // Together with the modulo check above, Exp must be one of the ten values 150,
                // 300, … 1500.
                Assert.InRange(got.Exp, 150, 1500);
                // BindJinBi must divide by 15 and BindTongQianBi must be exactly a hundred times
                // it. For example, 45 requires 4500.
                Assert.Equal((0, got.BindJinBi * 100), (got.BindJinBi % 15, got.BindTongQianBi));
            }
        }

        [Theory]
        [InlineData(1001, "11:10:1:")]   // the best worn item is the weapon (index 11): hinted
        [InlineData(1100, null)]         // the best is the armour (index 1, outside 8-11): no hint
        public void NewEquipHint_HintsWornEquipReachingTheCheckValue(int bestGoodsID, string fields)
        {
            using (TestServer server = new TestServer())
            {
                // Both items are worn, and the first has quality 10 against 0 for goods 1000,
                // which makes it the best one. Its GoodsID decides which slot it counts for.
                Open(3, Goods(1, bestGoodsID, 1, 10), Goods(2, 1000, 1));
                GmPanel.Click("新装备提示");
                // ROLE_LEVELUP_GIFT_VALUE follows the best worn item: 200.0 for the weapon 1001
                // and 60.0 for the armour 1100.
                Assert.Equal(bestGoodsID == 1001 ? 200.0 : 60.0, Global.ROLE_LEVELUP_GIFT_VALUE);
                if (null == fields)
                {
                    // With no hint due, the server must have received nothing at all.
                    Assert.True(server.Silent());
                }
                else
                {
                    Assert.Equal(fields, server.NextFields(GameCmds.SendEquipHintCmd));
                }
            }
        }

        [Fact]
        public void TempSkillList_ReplacesTheListAndSendsTheNewSkill()
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                // Dropping skill 102 leaves only 101 learned, so 102 from the temporary list is
                // the one reported to the server.
                Global.Data.roleData.SkillDataList.RemoveAt(1);
                // The empty middle items in both comma lists are skipped, so the pairs line up as
                // (101, 1) and (102, 3), and the 0 level is dropped together with its empty skill.
                TestGUIData.TempSkil = "101,,102";
                TestGUIData.TempSkilLv = "1,0,3";
                GmPanel.Click("临时技能列表");
                Assert.Equal(new[] { (101, 1), (102, 3) }, GameInstance.Game.CurrentSession.roleData.tempSkillList.ConvertAll(s => (s.SkillID, s.SkillLevel)));
                Assert.Equal("-1:102", server.NextFields(GameCmds.SendSkillBagData));
            }
        }

        [Theory]
        [InlineData("跨服主线地图", GameCmds.EnterKuaFuMap, "2:8000:0:0")]
        [InlineData("商品列表", GameCmds.SpriteMarketGoodsList2, "3:1$1100$500$2$x$:0:4")]
        [InlineData("城战竞价", GameCmds.ChengZhanJingJia, "1:3000")]
        [InlineData("城战奖励", GameCmds.GetChengZhanDailyAwards, "")]
        [InlineData("罗兰城主", GameCmds.GetLuoLanChengZhuInfo, "")]
        [InlineData("罗兰城战结果", GameCmds.GetLuoLanCityWarResult, "")]
        [InlineData("狼魂领域结果", GameCmds.GetLangHunWarResult, "")]
        public void CommandEntries_SendTheirCommandWithTheFields(string entry, GameCmds cmd, string fields)
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                // Every input field is filled for every case. Each entry reads only the fields it
                // needs, and the last four entries send an empty field string.
                TestGUIData.KuaFuLine = "2";
                TestGUIData.KuaFuMapCode = "8000";
                TestGUIData.SaleType = "1";
                TestGUIData.SaleID = "1100";
                TestGUIData.SaleMoney = "500";
                TestGUIData.SaleColor = "2";
                TestGUIData.SaleDesc = "x";
                TestGUIData.ChengZhanBidSite = "1";
                TestGUIData.ChengZhanBidMoney = "3000";
                GmPanel.Click(entry);
                // The market entry joins the sale type, ID, money, colour and description with $
                // inside one field, trailing $ included.
                Assert.Equal(fields, server.NextFields(cmd));
            }
        }

        // 刷物品 and 进入副本 both draw a 进入副本 button: two clicks press both.
        [Theory]
        [InlineData("0", GameCmds.SpriteEnterFuBen, "7")]
        [InlineData("3", GameCmds.SpriteNotifyEnterFuBen, "7:3")]
        public void EnterFuBen_SequenceIDChoosesTheCommand(string seq, GameCmds cmd, string fields)
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                TestGUIData.FuBenID = "7";
                // Sequence ID 0 sends SpriteEnterFuBen with only the fuben ID 7. A non-zero one
                // sends SpriteNotifyEnterFuBen with ID and sequence, 7:3.
                TestGUIData.FuBenSeqID = seq;
                StandIn.Click("进入副本");
                // GmPanel.Click also advances a frame, so both presses have been handled before
                // the reads below.
                GmPanel.Click("进入副本");
                Assert.Equal(fields, server.NextFields(cmd));
                // Both buttons send the same message, so the second read expects the same fields.
                Assert.Equal(fields, server.NextFields(cmd));
            }
        }

        [Fact]
        public void SendAllSkills_AttacksOnceWithEachSkill()
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                // Placing the main player at (5, 6) makes both coordinate pairs in each attack
                // message 5:6.
                GmPanel.Player.GSprite.Coordinate = new AldaRix.Drawing.Point(5, 6);
                GmPanel.Click("发送所有技能消息");
                // Role 1001 comes first and the skill ID comes last. The skills go out in list
                // order, so 101 comes before 102.
                Assert.Equal("1001:5:6:-1:5:6:-1:-1:101", server.NextFields(GameCmds.SpriteAttack2));
                Assert.Equal("1001:5:6:-1:5:6:-1:-1:102", server.NextFields(GameCmds.SpriteAttack2));
            }
        }

        [Fact]
        public void SkillTenASecond_Sends100AttacksOverTenSeconds()
        {
            using (TestServer server = new TestServer())
            {
                Open(3);
                GmPanel.Click("发送技能10秒每秒10次");
                // The frames run long enough for the sender to finish, after which its SkillSender
                // object must be gone from the scene.
                for (int i = 0; i < 510; i++)
                {
                    StandIn.Frame();
                }
                Assert.Null(StandIn.Find("SkillSender"));
                // Exactly 100 attacks are read, each with skill 101, the first skill in the list.
                // Silent then confirms there is no 101st.
                for (int i = 0; i < 100; i++)
                {
                    Assert.EndsWith(":101", server.NextFields(GameCmds.SpriteAttack2));
                }
                Assert.True(server.Silent());
            }
        }

        [Theory]
        [InlineData(3, new[] { 103, 153, 124 }, 0)]
        [InlineData(99, new[] { 101, 151, 122, 102, 152, 123 }, 39)]
        public void GetSuit_OneSuitOrAll13_AndClosesTheShop(int suit, int[] firstGoods, int lastBagIndex)
        {
            // No server is involved here. The suit goods go straight into the role's list that
            // Open returned.
            List<GoodsData> goods = Open(4);
            // A shop window is shown first so the test can check that the entry closes it.
            UIManager.ShopForm.Show(U3DUtils.NEW<GChildWindow>("Shop"));
            // Suit 3 adds one suit of three goods. Suit 99 adds all 13 suits, 39 goods.
            TestGUIData.Suit = suit;
            GmPanel.Click("获得套装");
            Assert.Null(StandIn.Find("Shop"));
            Assert.Equal(firstGoods, goods.GetRange(0, firstGoods.Length).ConvertAll(g => g.GoodsID));
            // Each added item gets forge level 5, quality 10 and Strong 10000. The last item's bag
            // index is 0 when three are added and 39 when all 39 are added.
            Assert.Equal((suit == 99 ? 39 : 3, 5, 10, 10000, lastBagIndex), (goods.Count, goods[0].Forge_level, goods[0].Quality, goods[0].Strong, goods[goods.Count - 1].BagIndex));
            // Suit is static, so it is set back to 1 for the tests that follow.
            TestGUIData.Suit = 1;
        }

        [Fact]
        public void TaskGoods_AddsCountsAndPackGoods_AndRequestsTheGoods()
        {
            using (TestServer server = new TestServer())
            {
                // The role already holds one 29450001, so the entry raises that entry's count from
                // 1 to 20 instead of adding a duplicate. The next three goods are new, with counts
                // 15, 15 and 10.
                List<GoodsData> goods = Open(4, Goods(1, 29450001, 0));
                GmPanel.Click("刷任务物品");
                Assert.Equal(new[] { 29450001, 29450002, 29450003, 29450020, 1400, 2402, 2403, 2404, 2405, 29810000, 29810001, 93010015, 29700009, 29450007, 29450026, 29450025 }, goods.ConvertAll(g => g.GoodsID));
                Assert.Equal(new[] { 20, 15, 15, 10 }, goods.GetRange(0, 4).ConvertAll(g => g.GCount));
                Assert.Equal(15, goods[15].BagIndex);
                // After adding the goods, the client asks the server for the goods list with
                // fields 1:10000015.
                Assert.Equal("1:10000015", server.NextFields(GameCmds.SpriteGetGoodsList));
            }
        }

        [Fact]
        public void All13Suits_GoIntoFreeBagSlots()
        {
            // One bag item already exists, so the 39 suit goods follow it at list positions 1 to
            // 39.
            List<GoodsData> goods = Open(4, Goods(1, 1100, 0));
            GmPanel.Click("添加13套各角色套装");
            Assert.Equal(40, goods.Count);
            Assert.Equal((101, 151, 122, 134), (goods[1].GoodsID, goods[2].GoodsID, goods[3].GoodsID, goods[39].GoodsID));
            // All 39 added goods get a positive bag index. The existing item keeps 0, since Goods
            // never sets BagIndex.
            Assert.Equal(39, goods.ConvertAll(g => g.BagIndex).FindAll(i => i > 0).Count);
        }

        [Fact]
        public void Recycle_SendsUnwornEquipToTheServerAndRemovesIt()
        {
            using (TestServer server = new TestServer())
            {
                // Goods 3 is worn and goods 2 (5000) is left alone, so only the unworn equipment 1
                // and 4 is sent and removed.
                List<GoodsData> goods = Open(4, Goods(1, 1100, 0), Goods(2, 5000, 0), Goods(3, 1001, 1), Goods(4, 1000, 0));
                GmPanel.Click("一键回收包裹物品");
                Assert.Equal(new[] { 2, 3 }, goods.ConvertAll(g => g.Id));
                // The recycled IDs travel as one comma-joined field.
                Assert.Equal("1,4", server.NextFields(GameCmds.SpriteRecycleGoods));
            }
        }

        [Theory]
        [InlineData("", "30", 7000)]    // the player's own category (1: armour)
        [InlineData("1", "", 0)]        // 101 % breaks it
        [InlineData("11", "50", 10000)] // nothing worn in the weapon slot
        public void ReduceDurability_OfTheWornEquipInTheCategorySlot(string categoriy, string percent, int strong)
        {
            // The worn 1100 comes first and an unworn copy second. Only the worn one can lose
            // Strong.
            List<GoodsData> goods = Open(4, Goods(1, 1100, 1), Goods(2, 1100, 0));
            TestGUIData.CategoriyIndex = categoriy;
            TestGUIData.ReduceDurPro = percent;
            GmPanel.Click("减少耐久");
            // With 30 % on the player's own category, 10000 drops to 7000. The unworn copy keeps
            // 10000 in every case.
            Assert.Equal((strong, 10000), (goods[0].Strong, goods[1].Strong));
        }

        [Fact]
        public void GoodsModel_ReplacesTheModelInTheScene()
        {
            Open(4);
            TestGUIData.ResID = "9999";
            // The first click shows the model for resource 9999, and the second, with new inputs,
            // must replace it.
            GmPanel.Click("物品模型");
            TestGUIData.ResID = "1100";
            TestGUIData.ResForge = "2";
            TestGUIData.ResColor = "x";
            GmPanel.Click("物品模型");
            // The old model's object is gone. The new name carries resource 1100 and forge 2, and
            // the unparsable colour x does not stop the model from being built.
            Assert.Null(StandIn.Find("GoodsModel_9999_0_0_0"));
            Assert.NotNull(StandIn.Find("GoodsModel_1100_2_0_2"));
        }

        [Theory]
        [InlineData(5, "x7")]
        [InlineData(10, "x1")]  // the daily cap reached
        public void TaskWindow_ShowsTheAwardsAndExtend(int done, string extend)
        {
            Open(4);
            // DailyActivity 5 leaves the Task label ending in x7, while 10 makes it end in x1.
            Global.Data.roleData.DailyActivity = done;
            GmPanel.Click("任务窗口");
            // The form is found by name, and its Body child holds one label per row: Task, then
            // Goods0, Goods1 and so on.
            Transform body = StandIn.Find("BasicItemShowForm520").transform.Find("Body");
            Assert.EndsWith(extend, body.Find("Task").GetComponent<UILabel>().text);
            Assert.Equal("10000015x20", body.Find("Goods0").GetComponent<UILabel>().text);
            Assert.Equal("431x2 432x1", body.Find("Goods3").GetComponent<UILabel>().text);
        }
    }
}

/*
 * The constructor rebuilds Global.Data and Super.GData and empties the static caches, so each test
 * starts from a level-100 role with one rebirth, 10 bag slots, 5 reborn-bag slots and no goods.
 * Give adds goods straight to the role's list. Tests that send open a TestServer, call into Global
 * and read the frames back with Sent, which also asserts that nothing further was sent. On-screen
 * messages are found by scanning every UILabel through Infos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using Server.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Global.Goods.cs: goods data, weapon stance, shaders, the worn list, using/equipping, zhanli arrow, gating, wings, sale goods, tasks.
    [Collection("Game")]
    public class GoodsTests
    {
        private readonly RoleData role;

        /// <summary>
        /// Static caches and the parcel part would otherwise carry over from earlier tests in the
        /// collection, so each one is reset here before the role is set up.
        /// </summary>
        public GoodsTests()
        {
            StandIn.Reset();
            Global.Data = new GameData();
            Super.GData = new SuperData();
            Super._ParcelPart = null;
            Global.GoodsUsedTicksDict.Clear();
            Global.GoodsShaderIDsCachingDict.Clear();
            Global.WingDict.Clear();
            Global.CanUseGoodsByTaskDict = null;
            role = Global.Data.roleData;
            role.Level = 100;
            role.ChangeLifeCount = 1;
            role.BagNum = 10;
            role.RebornBagNum = 5;
            role.GoodsDataList = new List<GoodsData>();
        }

        /// <summary>
        /// Defaults to an unworn single item at bag index 0; the item is returned so a test can
        /// adjust fields such as Forge_level.
        /// </summary>
        private GoodsData Give(int id, int goodsID, int usingFlag = 0, int bagIndex = 0, int count = 1)
        {
            GoodsData gd = new GoodsData { Id = id, GoodsID = goodsID, Using = usingFlag, BagIndex = bagIndex, GCount = count };
            role.GoodsDataList.Add(gd);
            return gd;
        }

        private static List<string> Infos()
        {
            // FindObjectsOfTypeAll also returns inactive objects, so messages are found even when
            // their window is hidden.
            return Resources.FindObjectsOfTypeAll<UILabel>().Select(l => l.text).ToList();
        }

        private static List<string> Sent(TestServer server, int count)
        {
            List<string> sent = new List<string>();
            for (int i = 0; i < count; i++)
            {
                // The body kind is ignored and the body is decoded as UTF-8, so only text-bodied
                // commands read meaningfully here.
                var (cmd, kind, body) = server.Next();
                sent.Add(cmd + " " + System.Text.Encoding.UTF8.GetString(body));
            }
            // Silence is asserted after the expected frames, so a count of 0 asserts that nothing
            // was sent at all.
            Assert.True(server.Silent());
            return sent;
        }

        [Theory]
        [InlineData(1000, 3, 7)]
        [InlineData(1000, 4, 0)]
        [InlineData(1000, 0, 0)]
        [InlineData(3100, 0, 9)]
        [InlineData(3100, -1, 0)]
        [InlineData(1002, 1, 0)]
        public void ShaderByForgeLevel(int goodsID, int forgeLevel, int shader)
        {
            Assert.Equal(shader, Global.GetGoodsShaderIDsByID(goodsID, forgeLevel));
        }

        [Fact]
        public void GoodsData_ActionNameCategoryAndIsEquip()
        {
            Assert.Equal(WeaponStates.D, Global.GetGoodsActionNameByID(1000));
            Assert.Equal(WeaponStates.K, Global.GetGoodsActionNameByID(1));
            Assert.Equal("皮甲", Global.GetGoodsNameByID(1100));
            // Goods 1100 and 3100 count as equipment; 1200 and 5000 do not.
            Assert.Equal(new[] { true, false, true, false }, new[] { 1100, 1200, 3100, 5000 }.Select(Global.IsEquip));
            Assert.Equal(new[] { 3, 5, 7 }, Global.GetGoodsShaderIDArraysByID(1000));
            // Reading the shader array for 1000 stores it in the shader cache.
            Assert.True(Global.GoodsShaderIDsCachingDict.ContainsKey(1000));
        }

        [Fact]
        public void CalcWeaponState_TwoDGiveSD_ZuoshouForcesSD()
        {
            var two = new List<GoodsData> { new GoodsData { GoodsID = 1000 }, new GoodsData { GoodsID = 1000 } };
            // Two D weapons together give the SD stance; a single one gives D.
            Assert.Equal(WeaponStates.SD, Global.CalcWeaponState(two, null, 1));
            var one = new List<GoodsData> { new GoodsData { GoodsID = 1000 } };
            Assert.Equal(WeaponStates.D, Global.CalcWeaponState(one, null, 1));
            GameObject weapon = new GameObject("weapon");
            // A weapon object under a parent named "zuoshou" forces SD when the third argument is
            // 10, but not when it is 1.
            weapon.transform.SetParent(new GameObject("zuoshou").transform, false);
            Assert.Equal(WeaponStates.SD, Global.CalcWeaponState(one, new List<GameObject> { weapon }, 10));
            Assert.Equal(WeaponStates.D, Global.CalcWeaponState(one, new List<GameObject> { weapon }, 1));
        }

        [Fact]
        public void WornList_CollectsFashionDecorationEquipAndPet_ClearResetsRoleState()
        {
            Global.Data.fashionAndTitleList = new List<GoodsData> { new GoodsData { Id = 1, Using = 1 }, new GoodsData { Id = 2 } };
            Global.Data.DecorationList = new List<GoodsData> { new GoodsData { Id = 3, GoodsID = 2300, Using = 1 } };
            Give(4, 1100, 1);
            Give(5, 4000, 1);
            Give(6, 1000);
            Global.Data.equipPet = new List<GoodsData> { new GoodsData { Id = 7, Using = 1 } };
            // Only worn entries count: id 2 is unworn and id 6 is in the bag, and id 5 (goods
            // 4000) is left out even though it is worn.
            Dictionary<int, GoodsData> worn = Global.GetUsingGoodsDataList();
            Assert.Equal(new[] { 1, 3, 4, 7 }, worn.Keys.OrderBy(k => k));
            GoodsData newer = new GoodsData { Id = 4, Forge_level = 3 };
            // The dictionary returned earlier is updated in place: worn id 4 now maps to the new
            // object, and id 6, which is not worn, is not added.
            Global.UpdateRoleUsingGoodsDataList(newer);
            Global.UpdateRoleUsingGoodsDataList(new GoodsData { Id = 6 });
            Assert.Same(newer, worn[4]);
            Assert.False(worn.ContainsKey(6));

            // A PlayZone must exist for the clear to reach its mini task box.
            PlayZone zone = new GameObject("PlayZone").AddComponent<PlayZone>();
            zone.GameTaskBoxMini.TaskCompletedEX = true;
            ChatBox.LastChatChannel = 3;
            Global.ZhuanxiangXML_Version = 5;
            Global.m_DicActiveStar[1] = 2;
            Global.ClearFashionAndTitleData();
            Assert.Null(Global.Data.fashionAndTitleList);
            Assert.Null(Global.Data.DecorationList);
            Assert.False(zone.GameTaskBoxMini.TaskCompletedEX);
            // The clear also resets the chat channel and the XML version to -1 and empties the
            // active star map.
            Assert.Equal((-1, -1, 0), (ChatBox.LastChatChannel, Global.ZhuanxiangXML_Version, Global.m_DicActiveStar.Count));
        }

        [Theory]
        [InlineData(1100, 7, 7)]
        [InlineData(1200, 6, 0)]   // category 6 keeps the old index and takes a free slot
        public void ToUseGoods_EquipSwapsBagIndexWithTheWornItem(int goodsID, int bagIndex, int newIndex)
        {
            GoodsData worn = Give(1, goodsID, 1, 0);
            Give(2, goodsID, 0, bagIndex);
            // Registers the worn item so the swap has something to take off.
            Super.GData.RoleUsingGoodsDataList[1] = worn;
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(2);
                // The worn item goes off first (first field 2, worn flag 0), then the new one goes
                // on (first field 1, flag 1); both carry the new index as the last field, e.g. 7
                // for goods 1100 at bag index 7.
                Assert.Equal(new[] { "SpriteModGoods 2:1:" + goodsID + ":0:0:1:" + newIndex, "SpriteModGoods 1:2:" + goodsID + ":1:0:1:" + newIndex }, Sent(server, 2));
            }
            // Locally the old item is marked unworn at the new index and the worn dictionary is
            // emptied, while the new item's own Using stays 0.
            Assert.Equal((0, newIndex), (worn.Using, worn.BagIndex));
            Assert.Empty(Super.GData.RoleUsingGoodsDataList);
            Assert.Equal(0, Global.GetGoodsDataByDbID(2).Using);
        }

        [Fact]
        public void ToUseGoods_FullBagRefusesAndSendsNothing()
        {
            // One bag slot is already taken by two unworn items, so taking off the worn 1100 has
            // nowhere to go.
            role.BagNum = 1;
            Give(1, 1100, 1);
            Give(2, 1100, 0, 7);
            Give(3, 5000);
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(2);
                Assert.True(server.Silent());
            }
            Assert.Contains(Infos(), t => t.StartsWith("背包已满"));
        }

        [Theory]
        [InlineData(1001, new[] { "SpriteModGoods 2:1:1000:0:0:1:9", "SpriteModGoods 2:2:1000:0:0:1:9", "SpriteModGoods 1:3:1001:1:0:1:0" })]
        [InlineData(1000, new[] { "SpriteModGoods 1:3:1000:1:0:1:9" })]
        public void ToUseGoods_TwoHandedTakesOffBothHands_DJoinsD(int goodsID, string[] sent)
        {
            // Two worn D weapons, in bag slots 0 and 1.
            Give(1, 1000, 1, 0);
            Give(2, 1000, 1, 1);
            if (1000 == goodsID)
            {
                // Goods 1000 leaves only one worn D, so the new D is simply put on beside it.
                role.GoodsDataList.RemoveAt(1);
            }
            Give(3, goodsID, 0, 9);
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(3);
                // Goods 1001 takes off both worn D weapons, each moved to index 9, before going on
                // at index 0.
                Assert.Equal(sent, Sent(server, sent.Length));
            }
        }

        [Theory]
        [InlineData(5, "SpriteModGoods 2:1:3100:0:0:1:4|SpriteModGoods 1:2:3100:1:0:1:4", null)]
        [InlineData(0, "", "重生背包已满")]
        public void ToUseGoods_RebornGear(int rebornBag, string sent, string info)
        {
            role.RebornBagNum = rebornBag;
            Give(1, 3100, 1, 0);
            Give(2, 3100, 0, 4);
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(2);
                // With no reborn-bag room nothing is sent and the reborn-bag-full message appears.
                Assert.Equal(sent, string.Join("|", Sent(server, "" == sent ? 0 : 2)));
            }
            Assert.True(null == info || Infos().Any(t => t.StartsWith(info)));
        }

        [Theory]
        [InlineData(2400, 100, "SendActivateFashion 2")]
        [InlineData(2300, 100, "SendActiveShiPin 2300:2")]
        [InlineData(2700, 100, "SpriteModGoods 1:2:2700:0:0:1:0|SendActivateFashion 2")]
        [InlineData(2700, 20, "SpriteModGoods 1:2:2700:0:0:1:0")]
        [InlineData(4000, 100, "SpriteModGoods 2:1:4000:0:0:1:0|SpriteModGoods 1:2:4000:1:0:1:0")]
        [InlineData(4100, 50, "")]
        public void ToUseGoods_FashionAndMountCategories(int goodsID, int level, string sent)
        {
            role.Level = level;
            Give(1, goodsID, 1);
            Give(2, goodsID);
            // Only the mount 4000 keeps a worn item to swap with; every other category starts with
            // nothing worn.
            if (4000 != goodsID)
            {
                role.GoodsDataList[0].Using = 0;
            }
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(2);
                // Goods 2700 at level 100 sends both a put-on and a fashion activation, but at
                // level 20 only the put-on; 4100 at level 50 sends nothing.
                Assert.Equal(sent, string.Join("|", Sent(server, "" == sent ? 0 : sent.Split('|').Length)));
            }
        }

        [Fact]
        public void ToUseGoods_UsesItem_CoolDownBlocksTheSecondUse_BatchOf121UsesTheStack()
        {
            // Three usable stacks: 5000 with 3, 5100 with 5, and 5300 with 1.
            Give(1, 5000, 0, 0, 3);
            Give(2, 5100, 0, 1, 5);
            Give(3, 5300);
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(1);
                // The immediate second use of 5000 is blocked by its cooldown, sends nothing, and
                // shows the cooldown message.
                Global.ToUseGoodsDBId(1);
                // With both flags true the whole stack of 5 is used in one command.
                Global.ToUseGoods(Global.GetGoodsDataByDbID(2), true, true);
                // Goods 5300 is used through a different command from SpriteUseGoods.
                Global.ToUseGoodsDBId(3);
                Assert.Equal(new[] { "SpriteUseGoods 1:5000:1", "SpriteUseGoods 2:5100:5", "SendTOUseTaLuopaiSuiPian 3:5300:1" }, Sent(server, 3));
            }
            Assert.Contains("【双倍经验丹】在冷却中, 无法使用", Infos());
        }

        [Theory]
        [InlineData(5200, 48, 5200L << 32, false)]
        [InlineData(5200, 48, 5200L, false)]
        [InlineData(5200, 48, 9999L << 32, true)]
        [InlineData(5000, 1, 9999L, true)]
        [InlineData(5000, 1, 5000L, false)]
        public void CheckBuffer_PackedBufferValOrPromptWhoseAnswer0Uses(int goodsID, int bufferID, long bufferVal, bool prompt)
        {
            // StartTime is in milliseconds from now and lasts 600 seconds, so the buffer is active
            // while the use is checked.
            role.BufferDataList = new List<BufferData> { new BufferData { BufferID = bufferID, StartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, BufferSecs = 600, BufferVal = bufferVal } };
            // The prompt is created under the parcel part, which is why the test hangs it under a
            // Bag object and searches its children.
            Super._ParcelPart = new GameObject("Parcel").AddComponent<ParcelPart>();
            Super._ParcelPart.transform.SetParent(new GameObject("Bag").transform, false);
            Give(1, goodsID);
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(1);
                GChildWindow box = Super._ParcelPart.gameObject.GetComponentInChildren<GChildWindow>();
                // Goods 5200 against buffer 48 prompts only for value 9999<<32, not 5200 or
                // 5200<<32; goods 5000 against buffer 1 prompts for 9999 but not 5000.
                Assert.Equal(prompt, null != box);
                if (prompt)
                {
                    // While the prompt is open nothing is sent; answering with button 0 closes it
                    // and sends the use.
                    Assert.True(server.Silent());
                    box.MessageBoxButtonClick(0);
                    Assert.False(box);
                }
                Assert.Equal(new[] { "SpriteUseGoods 1:" + goodsID + ":1" }, Sent(server, 1));
            }
        }

        [Fact]
        public void CheckBuffer_ExpiredBufferNeedsNoPrompt_CancelUsesNothing()
        {
            Super._ParcelPart = new GameObject("Parcel").AddComponent<ParcelPart>();
            Super._ParcelPart.transform.SetParent(new GameObject("Bag").transform, false);
            // Started at millisecond 1 for one second, this buffer has long expired, so 5200 is
            // used without a prompt.
            role.BufferDataList = new List<BufferData> { new BufferData { BufferID = 48, StartTime = 1, BufferSecs = 1, BufferVal = 7 } };
            Give(1, 5200);
            Give(2, 5000);
            // An active buffer 18 with no value makes the use of 5000 ask first.
            role.BufferDataList.Add(new BufferData { BufferID = 18, StartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, BufferSecs = 600 });
            using (TestServer server = new TestServer())
            {
                Global.ToUseGoodsDBId(1);
                Global.ToUseGoodsDBId(2);
                GChildWindow box = Super._ParcelPart.gameObject.GetComponentInChildren<GChildWindow>();
                // After the first label the prompt's two buttons read 确定 and 取消.
                Assert.Equal(new[] { "确定", "取消" }, Array.ConvertAll(box.gameObject.GetComponentsInChildren<UILabel>(), l => l.text)[1..]);
                // Button 1 closes the prompt, and 5000 is never sent.
                box.MessageBoxButtonClick(1);
                Assert.False(box);
                Assert.Equal(new[] { "SpriteUseGoods 1:5200:1" }, Sent(server, 1));
            }
        }

        [Theory]
        [InlineData(1100, 0, 2, "up")]
        [InlineData(1100, 2, 2, null)]
        [InlineData(1100, 5, 2, "down")]
        [InlineData(4000, 9, 0, "down")]   // a mount item against the worn mount item
        public void ZhanLiArrow_ComparesWithTheWornItem(int goodsID, int wornForge, int newForge, string arrow)
        {
            // The worn item's forge level is what the new item is compared against.
            Give(1, goodsID, 1).Forge_level = wornForge;
            GGoodIcon icon = new GameObject("Icon").AddComponent<GGoodIcon>();
            Global.SetEquipGoodsZhanLiStat(icon, new GoodsData { Id = 2, GoodsID = goodsID, Forge_level = newForge });
            Assert.Equal(null != arrow, icon.ZhanLiSprite.gameObject.activeSelf);
            // The sprite name is only checked when an arrow is expected; a hidden arrow may keep
            // any name.
            Assert.Equal(arrow ?? icon.ZhanLiSprite.spriteName, icon.ZhanLiSprite.spriteName);
        }

        [Fact]
        public void ZhanLiArrow_WrongOccupationShowsNothing()
        {
            GGoodIcon staff = new GameObject("Icon").AddComponent<GGoodIcon>();
            Global.SetEquipGoodsZhanLiStat(staff, new GoodsData { GoodsID = 1002 });
            // For goods 1002 no arrow is assigned at all, so the sprite name stays null.
            Assert.Null(staff.ZhanLiSprite.spriteName);
        }

        [Theory]
        [InlineData(5400, 30, false)]
        [InlineData(5400, 40, true)]
        [InlineData(1100, 1, true)]
        public void ItemUseGating_ByGongNengOpenLevel(int goodsID, int level, bool canUse)
        {
            role.Level = level;
            Assert.Equal(canUse, Global.IsCanUseGoodsByGongnengID(goodsID));
            // A refusal shows exactly one "功能未开启" message; an allowed use shows none.
            Assert.Equal(canUse ? 0 : 1, Infos().Count(t => t.StartsWith("功能未开启")));
        }

        [Fact]
        public void WingXmlNode_ByBaseOccupation_CachesFoundIDsOnly()
        {
            // Occupation 10 is cached under key 0, so wing lookups share entries across
            // occupations that reduce to the same base.
            XElement node = Global.GetWingXmlNodeByID(2, 10);
            Assert.Equal("2", node.Attribute("ID").Value);
            Assert.Same(node, Global.WingDict[0][2]);
            Assert.Null(Global.GetWingXmlNodeByID(99, 0));
            Assert.Null(Global.GetWingXmlNodeByID(0, 0));
            // Failed lookups return null and leave no entry in the cache.
            Assert.False(Global.WingDict[0].ContainsKey(99));
        }

        [Fact]
        public void SaleGoods_AddFindRemoveByReference()
        {
            GoodsData gd = new GoodsData { Id = 5 };
            Assert.Null(Global.GetSaleGoodsDataByDbID(5));
            Global.AddSaleGoodsData(gd);
            Assert.Same(gd, Global.GetSaleGoodsDataByDbID(5));
            // Removal is by reference: another object with the same Id is not removed.
            Assert.False(Global.RemoveSaleGoodsData(new GoodsData { Id = 5 }));
            Assert.True(Global.RemoveSaleGoodsData(gd));
            Assert.Null(Global.GetSaleGoodsDataByDbID(5));
            // Other players' sale goods live in a separate list that is looked up the same way.
            Global.Data.OtherSaleGoodsDataList = new List<GoodsData> { gd };
            Assert.Same(gd, Global.GetOtherSaleGoodsDataByDbID(5));
        }

        [Fact]
        public void Tasks_ConfigLookupsChapterEndAndMainLineProgress()
        {
            Assert.Equal(("初入大陆", 0, "阴魂之戒|10|1105", 3), (Global.GetTaskTitleByID(100), Global.GetTaskClassByID(100), Global.GetTaskPropNameByID(100), Global.GetTaskTeleportsByID(100)));
            Assert.Equal((null, -1, 0), (Global.GetTaskTitleByID(1), Global.GetTaskClassByID(1), Global.GetTaskTeleportsByID(1)));
            // Completing 500 and 1 after 100 leaves the completed main task at 100.
            Global.UpdateCompleteTaskID(100);
            Global.UpdateCompleteTaskID(500);
            Global.UpdateCompleteTaskID(1);
            Assert.Equal(100, role.CompletedMainTaskID);
            Assert.False(Global.CompleteTaskZhangJieByTask(ConfigTasks.GetTaskXmlNodeByID(100), out _));
            // Task 101 ends chapter 1, while task 100 ends no chapter.
            Assert.True(Global.CompleteTaskZhangJieByTask(ConfigTasks.GetTaskXmlNodeByID(101), out int zhangJie));
            Assert.Equal(1, zhangJie);
            role.TaskDataList = new List<TaskData> { new TaskData { DoingTaskID = 101 } };
            // Tasks are found by DoingTaskID, returning the list entry itself; no match gives
            // null.
            Assert.Same(role.TaskDataList[0], Global.GetTaskDataByID(101));
            Assert.Null(Global.GetTaskDataByID(100));
        }
    }
}

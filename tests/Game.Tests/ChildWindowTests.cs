/*
 * Tests the child windows that PlayZone opens: where each window is parented, which UI part it
 * hosts, what that part's label reads, and that each close path destroys both. The constructor
 * clears StandIn, installs fresh GameData with an empty goods list and creates a new PlayZone, so
 * each test starts with no windows. The Windows table maps a name to an opener, an expected parent
 * and label, and an optional closer. Theories look an entry up by name, run it against the zone
 * and inspect the zone's children through OpenWindows and OpenPart. Other tests cover reopening,
 * map and feature gating, windows opened by using goods, path finding, and messages seen through
 * TestServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AldaRix.Drawing;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using Server.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The three test classes share the "Game" collection, so xUnit never runs them in parallel
    /// while they reset and change the static Global data.
    /// </summary>
    [Collection("Game")]
    public class ChildWindowTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test case, so each case gets its own zone, and
        /// every window lookup searches only under this object.
        /// </summary>
        private readonly PlayZone zone;

        public ChildWindowTests()
        {
            // Runs before anything is built, so the GameData and GameObject created below start
            // from StandIn's reset state.
            StandIn.Reset();
            Global.Data = new GameData();
            // UseGoods and the batch-use test need this list to be non-null, and the batch-use
            // test adds its stack to it.
            Global.Data.roleData.GoodsDataList = new List<GoodsData>();
            // With 0 stored, the IDBinding window shows "BtnType 0". IDBinding_BoundAccount stores
            // 1 and sets it back to 0 at its end.
            PlayerPrefs.SetInt("IDBinding", 0);
            zone = new GameObject("PlayZone").AddComponent<PlayZone>();
        }

        // How each window opens, where the window goes (Root, Container or the zone itself), the part's label, and a
        // closer for the parts without a close handler.
        private class Win
        {
            public Action<PlayZone> Open;
            /// <summary>
            /// Compared as a string in the theory: "Root" selects zone.Root, "Container" selects
            /// zone.Container, and any other value (here "PlayZone") selects the zone's own
            /// transform.
            /// </summary>
            public string Parent;
            /// <summary>
            /// Defaults to empty, which is then the expected part label for entries that set none.
            /// </summary>
            public string Label = "";
            /// <summary>
            /// When null, the theory closes through the part's OnCloseClick instead.
            /// </summary>
            public Action<PlayZone> Close;
        }

        /// <summary>
        /// Builds a goods item with record Id 1 and count 1 and passes it to Global.ToUseGoods with
        /// false. Goods IDs 6001 to 6007 open windows this way, and 5400 only shows a hint.
        /// </summary>
        private static void UseGoods(int goodsID)
        {
            Global.ToUseGoods(new GoodsData { Id = 1, GoodsID = goodsID, GCount = 1 }, false);
        }

        /// <summary>
        /// Static and shared by every test. Opener arguments and labels pair up: Buy opens with 5
        /// and expects "5", ChaiHongBao sends sender A with 88 and expects "A 88". Entries opened
        /// through goods get their label from state the theory sets, such as "ServerID 12" from
        /// LastServer.nServerID.
        /// </summary>
        private static readonly Dictionary<string, Win> Windows = new Dictionary<string, Win>
        {
            { "KuafuMap", new Win { Open = z => z.OpenKuafuMapView(2, 0, 100, 1, 0, 0), Parent = "PlayZone" } },
            { "FightOverResult", new Win { Open = z => z.OpenFightOverResultWindow(), Parent = "Root" } },
            { "ShiPin", new Win { Open = z => z.ShowShiPinPart(2), Parent = "Container", Label = "Page 2" } },
            { "AoYunDaTi", new Win { Open = z => z.OpenAoYunDaTiWindow(), Parent = "PlayZone" } },
            { "Buy", new Win { Open = z => z.OpenBuyWindow(true, 5), Parent = "PlayZone", Label = "5" } },
            { "ShenQiSystem", new Win { Open = z => z.OpenShenQiSystemPart(), Parent = "Container" } },
            { "ShenQiProperty", new Win { Open = z => z.OpenShenQiPropertyPart(default(ShenQiPropertyType), "T", 3, "C"), Parent = "Container", Label = "0 T 3 C" } },
            { "ArmyCaiJi", new Win { Open = z => z.OpenArmyCaiJiActivityWindow(), Parent = "Container" } },
            { "ZhanMengHongBao", new Win { Open = z => z.OpenZhanMengHongBaoWindow(true), Parent = "Container", Label = "IsFirstOpen True" } },
            { "ChaiHongBao", new Win { Open = z => z.OpenChaiHongBaoWindow(new ShowHongBaoData { SenderName = "A", ZuanShi = 88 }), Parent = "Container", Label = "A 88" } },
            { "HongBaoDetails", new Win { Open = z => z.OpenHongBaoDetailsPartWindow(new HongBaoDeatilsData { SenderName = "A", RecvList = new List<string> { "B", "C" } }), Parent = "Container", Label = "A B,C" } },
            { "GuanZhan", new Win { Open = z => z.OpenZhanMengLianSaiGuanZhanWindow(new BangHuiMatchMainInfo { BHName1 = "X", BHName2 = "Y", Round = 3 }, true), Parent = "PlayZone", Label = "X Y Round 3 IsLastRound True" } },
            { "ShenShi", new Win { Open = z => z.OpenShenShiPartWindow(), Parent = "Root" } },
            { "ShenShiGet", new Win { Open = z => z.OpenShenShiPartGetShenShiWindow("9"), Parent = "Root", Label = "GoodsID 9" } },
            { "JueXing", new Win { Open = z => z.OpenJueXingPartWindow(), Parent = "Root" } },
            { "ShenHun", new Win { Open = z => z.OpenShenHunPartWindow(ShenHunType.FuTi), Parent = "Root", Label = "FuTi" } },
            { "GloryHall", new Win { Open = z => UseGoods(6001), Parent = "PlayZone" } },
            { "KuaFuPlunder", new Win { Open = z => UseGoods(6002), Parent = "Root" } },
            { "KuaFuPlunderSeverList", new Win { Open = z => UseGoods(6003), Parent = "Root" } },
            { "KuaFuPlunderBidding", new Win { Open = z => UseGoods(6004), Parent = "Root", Label = "ServerID 12" } },
            { "KuaFuPlunderServerInF", new Win { Open = z => UseGoods(6005), Parent = "Root", Label = "ServerID 12" } },
            { "ShiPinPreview", new Win { Open = z => UseGoods(6006), Parent = "Root", Label = "GoodsID 6006" } },
            { "IDBinding", new Win { Open = z => UseGoods(6007), Parent = "Root", Label = "BtnType 0" } },
            { "KuaFuPlunderAward", new Win { Open = z => z.OpenKuaFuPlunderAwardPart(new List<KuaFuLueDuoAwardsData> { new KuaFuLueDuoAwardsData { GoodsID = 1000, GoodsNum = 2 } }), Parent = "Root", Label = "1000x2" } },
            { "FuBenTiShi", new Win { Open = z => z.OpenFuBenTiShiPartWindow(2, 500), Parent = "Root", Label = "TypeID 2 ZhanLi 500" } },
            { "Olympics", new Win { Open = z => z.OpenOlympicsWindow(), Parent = "Root" } },
            { "ShenDian", new Win { Open = z => z.OpenShenDianWindow(), Parent = "Root" } },
            { "LowPower", new Win { Open = z => z.OpenLowPowerPart(null), Parent = "Root", Close = z => z.CloseLowPower() } },
            { "FashionWardrobe", new Win { Open = z => z.ShowFashionWardrobePart(), Parent = "Container", Label = "Type 0" } },
            { "PKLovers", new Win { Open = z => z.OpenPKLoversWindow(), Parent = "Root" } },
            { "PKLoversXunZhaoDuiShou", new Win { Open = z => z.OpenPKLoversXunZhaoDuiShouWindow(), Parent = "Root" } },
            { "PKLoversResult", new Win { Open = z => z.OpenPKLoversResultWindow(new CoupleArenaPkResultData { EnemyName = "E", Result = 1 }), Parent = "Root", Label = "E Result 1" } },
            { "LoversWish", new Win { Open = z => z.OpenLoversWishPartWindow(), Parent = "Root" } },
            { "LoversWishSend", new Win { Open = z => z.OpenLoversWishPartSendWishWindow(true, "M", "W", 5), Parent = "Root", Label = "M W 5" } },
            { "DamageTeXiao", new Win { Open = z => z.OpenZhanMengLianSaiCompetitionDamageTeXiao(), Parent = "Root", Label = "4", Close = z => z.CloseZhanMengLianSaiCompetitionDamageTeXiaoWindow() } },
            { "TeXiaoWish", new Win { Open = z => z.OpenLoversWishWindow(), Parent = "Root", Close = z => z.CloseLoversWishWindow() } },
            { "CompeteCityTishi", new Win { Open = z => z.OpenCompeteCityTiShiPartWindow(), Parent = "Root" } },
        };

        private GChildWindow[] OpenWindows()
        {
            // Passing true includes inactive children, so a hidden window still counts. The array
            // is empty once every window is destroyed.
            return zone.gameObject.GetComponentsInChildren<GChildWindow>(true);
        }

        private UIPart OpenPart()
        {
            // Single throws when zero or several parts exist, so each call also checks that
            // exactly one part is open.
            return zone.gameObject.GetComponentsInChildren<UIPart>(true).Single();
        }

        /// <summary>
        /// Each case opens one window, checks its placement and label, then closes it: through the
        /// window itself when closeByWindow is true, otherwise through the entry's closer or the
        /// part. It then requires window, part and window list to be gone.
        /// </summary>
        [Theory]
        [InlineData("KuafuMap", false)] [InlineData("KuafuMap", true)]
        [InlineData("FightOverResult", false)] [InlineData("ShiPin", false)] [InlineData("ShiPin", true)]
        [InlineData("AoYunDaTi", false)] [InlineData("Buy", false)] [InlineData("ShenQiSystem", false)]
        [InlineData("ShenQiSystem", true)] [InlineData("ShenQiProperty", false)] [InlineData("ArmyCaiJi", false)]
        [InlineData("ArmyCaiJi", true)] [InlineData("ZhanMengHongBao", false)] [InlineData("ZhanMengHongBao", true)]
        [InlineData("ChaiHongBao", false)] [InlineData("ChaiHongBao", true)] [InlineData("HongBaoDetails", false)]
        [InlineData("HongBaoDetails", true)] [InlineData("GuanZhan", false)] [InlineData("GuanZhan", true)]
        [InlineData("ShenShi", false)] [InlineData("ShenShi", true)] [InlineData("ShenShiGet", false)]
        [InlineData("ShenShiGet", true)] [InlineData("JueXing", false)] [InlineData("JueXing", true)]
        [InlineData("ShenHun", false)] [InlineData("GloryHall", false)] [InlineData("GloryHall", true)]
        [InlineData("KuaFuPlunder", false)] [InlineData("KuaFuPlunderSeverList", false)] [InlineData("KuaFuPlunderBidding", false)]
        [InlineData("KuaFuPlunderServerInF", false)] [InlineData("ShiPinPreview", false)] [InlineData("IDBinding", false)]
        [InlineData("IDBinding", true)] [InlineData("KuaFuPlunderAward", false)] [InlineData("FuBenTiShi", false)]
        [InlineData("FuBenTiShi", true)] [InlineData("Olympics", false)] [InlineData("Olympics", true)]
        [InlineData("ShenDian", false)] [InlineData("LowPower", false)] [InlineData("FashionWardrobe", false)]
        [InlineData("PKLovers", false)] [InlineData("PKLoversXunZhaoDuiShou", false)] [InlineData("PKLoversResult", false)]
        [InlineData("LoversWish", false)] [InlineData("LoversWishSend", false)] [InlineData("DamageTeXiao", false)]
        [InlineData("TeXiaoWish", false)] [InlineData("CompeteCityTishi", false)]
        public void Window_OpensUnderItsParentWithItsPart_AndClosesAway(string name, bool closeByWindow)
        {
            // Level 100 and VIP 2 meet the conditions the ShenShi windows check (see
            // ShenShi_FeatureNotOpen). Server ID 12 feeds the "ServerID 12" labels of the plunder
            // windows.
            Global.Data.roleData.Level = 100;
            Global.Data.roleData.VIPLevel = 2;
            Global.Data.ServerData = new ServerData { LastServer = new ZtBuffServerInfo { nServerID = 12 } };
            Win win = Windows[name];

            win.Open(zone);

            // Single also checks that one open produced exactly one window.
            GChildWindow window = OpenWindows().Single();
            UIPart part = OpenPart();
            // Nested conditional mapping the Parent string to a transform. Anything other than
            // Root or Container means the zone itself.
            Transform parent = "Root" == win.Parent ? zone.Root.transform : "Container" == win.Parent ? zone.Container.transform : zone.transform;
            Assert.Same(parent, window.transform.parent);
            // The part must sit directly under the window's BodyPresenter, not under the window's
            // root transform.
            Assert.Same(window.BodyPresenter, part.transform.parent);
            Assert.Equal(win.Label, part.Label.text);

            if (closeByWindow)
            {
                window.Close();
            }
            else if (null != win.Close)
            {
                // Used by entries such as LowPower, whose OnCloseClick only forwards to its caller
                // and leaves the window open.
                win.Close(zone);
            }
            else
            {
                part.OnCloseClick();
            }

            // The engine objects convert to false once destroyed, so these checks prove
            // destruction rather than a null reference.
            Assert.False(window);
            Assert.False(part);
            Assert.Empty(OpenWindows());
        }

        /// <summary>
        /// Opening the same entry twice must still leave one window. reused true means the second
        /// open keeps the same part instance; false means the first part was replaced by a new one.
        /// </summary>
        [Theory]
        [InlineData("FightOverResult", true)]
        [InlineData("ShenDian", true)]
        [InlineData("ZhanMengHongBao", false)]
        [InlineData("FuBenTiShi", false)]
        [InlineData("GuanZhan", false)]
        public void Reopen_ReusesOrRebuildsThePart(string name, bool reused)
        {
            Windows[name].Open(zone);
            UIPart first = OpenPart();

            Windows[name].Open(zone);

            Assert.Single(OpenWindows());
            Assert.Equal(reused, first == OpenPart());
        }

        /// <summary>
        /// Hides the page-1 window, then opens again with page 3. The window becomes visible again
        /// but still shows "Page 1", so a reopen keeps the first page rather than taking the new
        /// argument.
        /// </summary>
        [Fact]
        public void ShowShiPinPart_Reopened_ShowsTheHiddenWindowAgainWithItsFirstPage()
        {
            zone.ShowShiPinPart(1);
            OpenWindows().Single().Visibility = false;

            zone.ShowShiPinPart(3);

            Assert.True(OpenWindows().Single().Visibility);
            Assert.Equal("Page 1", OpenPart().Label.text);
        }

        /// <summary>
        /// Map code 9000 refuses all three windows. Olympics opens on 8000, while AoYunDaTi is
        /// refused on 8000 too, so whether an open is refused depends on the window as well as the
        /// map.
        /// </summary>
        [Theory]
        [InlineData("AoYunDaTi", 9000, false)]
        [InlineData("AoYunDaTi", 8000, false)]
        [InlineData("FashionWardrobe", 9000, false)]
        [InlineData("Olympics", 9000, false)]
        [InlineData("Olympics", 8000, true)]
        public void CrossServerMap_RefusesTheOpenWithAHint(string name, int mapCode, bool opens)
        {
            Global.Data.GameScene.MapCode = mapCode;

            Windows[name].Open(zone);

            Assert.Equal(opens, OpenWindows().Length == 1);
            if (!opens)
            {
                // Every refused case expects the same hint text on HintMainText.
                Assert.Equal("跨服地图中，不允许操作", GmPanel.Label("HintMainText"));
            }
        }

        /// <summary>
        /// Runs with the constructor's default role data. No window opens, and the Error label
        /// lists the level 100 and VIP 2 conditions.
        /// </summary>
        [Fact]
        public void ShenShi_FeatureNotOpen_HintsTheConditionsAndOpensNothing()
        {
            zone.OpenShenShiPartWindow();

            Assert.Empty(OpenWindows());
            Assert.Equal("功能未开启，需要100级，需要VIP2", GmPanel.Label("Error"));
        }

        [Fact]
        public void ShenShiGet_ID22_LeadsToTheSoulScreenAndClosesItself()
        {
            Global.Data.roleData.Level = 100;
            Global.Data.roleData.VIPLevel = 2;
            zone.OpenShenShiPartGetShenShiWindow("9");

            ((ShenShiPartGetShenShi)OpenPart()).OnGoToShenShiClick();

            Assert.IsType<ShenShiPart>(OpenPart());
        }

        [Fact]
        public void Olympics_OpenCancelsTheAutoFindRoad_CloseClearsItsData()
        {
            // Starts a path search, so the open below can be shown to cancel it.
            Global.Data.GameScene.AutoFindRoad(1, new Point(1, 1));
            // Seeds one entry in the static rank table so that closing can be shown to clear it.
            OlympicsDataManage.RankScores[1] = 50;

            zone.OpenOlympicsWindow();
            Assert.False(Global.Data.GameScene.AutoFinding);
            OpenPart().OnCloseClick();

            Assert.Empty(OlympicsDataManage.RankScores);
        }

        [Fact]
        public void GoodsNamingNoWindow_OnlyTellsThePlayer()
        {
            // Goods ID 5400 opens nothing and only shows the hint text.
            UseGoods(5400);

            Assert.Empty(OpenWindows());
            Assert.Equal("该界面暂未开放", GmPanel.Label("HintMainText"));
        }

        [Fact]
        public void IDBinding_BoundAccount_ShowsButtonType1()
        {
            // A stored 1 turns the button type shown from 0 to 1. The last line puts back the 0
            // that the other tests expect.
            PlayerPrefs.SetInt("IDBinding", 1);

            UseGoods(6007);

            Assert.Equal("BtnType 1", OpenPart().Label.text);
            PlayerPrefs.SetInt("IDBinding", 0);
        }

        [Fact]
        public void PKLoversItem_OpensTheExchangeWindow()
        {
            zone.OpenPKLoversWindow();

            ((PKLoversPart)OpenPart()).OnItemClick(1);

            // Last takes the window found last among the zone's children. Its first label must
            // read "Type 4 Page 0".
            Assert.Equal("Type 4 Page 0", OpenWindows().Last().gameObject.GetComponentInChildren<UILabel>().text);
        }

        [Fact]
        public void LowPowerPart_ForwardsItsCloseToTheCallerAndLeavesTheWindow()
        {
            int calls = 0;
            // The close handler passed in only counts calls, so the test can check that
            // OnCloseClick reaches it exactly once.
            zone.OpenLowPowerPart((s, e) => calls++);

            OpenPart().OnCloseClick();

            Assert.Equal(1, calls);
            // The window stays open after the forwarded close; the theory closes this entry with
            // CloseLowPower instead.
            Assert.Single(OpenWindows());
        }

        [Fact]
        public void MainScreenIcons_FollowIsShowGuaJiAndIsShowHintQueueIcon()
        {
            // Setting the two properties must immediately activate the GuaJi icon under the mini
            // chat box and show the hint queue icon.
            zone.IsShowGuaJi = true;
            zone.IsShowHintQueueIcon = true;

            Assert.True(zone.GameChatBoxMini.transform.Find("GuaJiIcon").gameObject.activeSelf);
            Assert.True(zone.GameHintQueueIcon.Visibility);
        }

        [Fact]
        public void BatchUse_ChoosingUseAll_SendsTheWholeStack()
        {
            GoodsData gd = new GoodsData { Id = 31, GoodsID = 5200, GCount = 3 };
            Global.Data.roleData.GoodsDataList.Add(gd);
            using (TestServer server = new TestServer())
            {
                // The third argument true brings up a message box for the stack of 3 instead of
                // using the goods at once.
                Global.ToUseGoods(gd, false, true);

                // Button index 1 sends the whole stack as Id:GoodsID:count, here 31:5200:3, and
                // closes the box.
                OpenWindows().Single().MessageBoxButtonClick(1);

                Assert.Equal("31:5200:3", server.NextFields(GameCmds.SpriteUseGoods));
            }
            Assert.Empty(OpenWindows());
        }

        /// <summary>
        /// Each case calls with map 1 and coordinates 40,50. Type 2 with NPC 100 targets
        /// (5000,1500) with kill-monster and range 0. Type 3 with NPC 77 targets (3000,2400) with
        /// NPC dialog and range 120. Type 1 keeps the given (40,50) with no action.
        /// </summary>
        [Theory]
        [InlineData(2, 100, 5000, 1500, 0, ExtActionTypes.EXTACTION_KILLMONSTER)]
        [InlineData(3, 77, 3000, 2400, 120, ExtActionTypes.EXTACTION_NPCDLG)]
        [InlineData(1, 0, 40, 50, 0, ExtActionTypes.EXTACTION_NONE)]
        public void TansportPoint_FindsTheRoadToTheTarget(int type, int npcID, int x, int y, int range, ExtActionTypes action)
        {
            Assert.True(zone.TansportPoint(type, 0, npcID, 1, 40, 50));

            var scene = Global.Data.GameScene;
            // Compares the five path-search fields at once as a tuple.
            Assert.Equal((true, 1, new Point(x, y), range, action), (scene.AutoFinding, scene.AutoFindMapCode, scene.AutoFindTarget, scene.AutoFindRange, scene.AutoFindAction));
        }

        /// <summary>
        /// Type 2 with target 999 on map 999, and type 3 with target 999 on map 1, both return true
        /// but start no search and show the format error.
        /// </summary>
        [Theory]
        [InlineData(2, 999)]
        [InlineData(3, 1)]
        public void TansportPoint_UnknownTarget_ShowsAnErrorAndDoesNotMove(int type, int mapCode)
        {
            Assert.True(zone.TansportPoint(type, 0, 999, mapCode, 0, 0, true));

            Assert.False(Global.Data.GameScene.AutoFinding);
            Assert.Equal("路径信息格式错误 ,无法自动寻路", GmPanel.Label("Error"));
        }

        /// <summary>
        /// Both VIP levels start the same walk to map 1 at X 5000. Only VIP 4 also sends
        /// SpriteTaskTransport with 1:5000:1500:0; VIP 3 sends nothing.
        /// </summary>
        [Theory]
        [InlineData(3, false)]
        [InlineData(4, true)]
        public void KuafuMap_FindRoad_WalksAndTeleportsFromTheVipLevelOfTheParam(int vip, bool teleports)
        {
            Global.Data.roleData.VIPLevel = vip;
            using (TestServer server = new TestServer())
            {
                zone.OpenKuafuMapView(2, 0, 100, 1, 0, 0);
                KuafuzhuxianMap map = (KuafuzhuxianMap)OpenPart();

                map.OnFindRoadClick();

                Assert.Equal((1, 5000), (Global.Data.GameScene.AutoFindMapCode, Global.Data.GameScene.AutoFindTarget.X));
                if (teleports)
                {
                    Assert.Equal("1:5000:1500:0", server.NextFields(GameCmds.SpriteTaskTransport));
                }
                else
                {
                    // Silent confirms that no message reached the server for VIP 3.
                    Assert.True(server.Silent());
                }
            }
        }

        /// <summary>
        /// Opened with its final flag true and target 205, the find-road click heads for
        /// (6400,3200).
        /// </summary>
        [Fact]
        public void KuafuMap_FromTaskBox_SearchesTheTargetAsAMonster()
        {
            zone.OpenKuafuMapView(1, 0, 205, 1, 0, 0, false, 0, 0, false, true);

            ((KuafuzhuxianMap)OpenPart()).OnFindRoadClick();

            Assert.Equal(new Point(6400, 3200), Global.Data.GameScene.AutoFindTarget);
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(1, false)]
        public void KuafuMap_InACopyTeam_OpensOnlyAfterConfirmingToQuit(int answer, bool opens)
        {
            // A current copy team makes the open ask first through a message box instead of
            // opening the map.
            Global.Data.CurrentCopyTeamData = new CopyTeamData();
            using (TestServer server = new TestServer())
            {
                zone.OpenKuafuMapView(2, 0, 100, 1, 0, 0);

                // Answer 0 sends SpriteCopyTeam with field 3 and opens the map. Answer 1 sends
                // nothing and leaves no window, so the message box is gone as well.
                OpenWindows().Single().MessageBoxButtonClick(answer);

                Assert.Equal(opens, OpenWindows().Length == 1);
                if (opens)
                {
                    Assert.Equal("3", server.NextFields(GameCmds.SpriteCopyTeam));
                }
                else
                {
                    Assert.True(server.Silent());
                }
            }
        }
    }
}

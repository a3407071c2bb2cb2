/*
 * Tests Global's sprite helpers: storyboards kept by key, action correction from a running move,
 * attack messages sent to the server, battle results shown as head text and color, death handling,
 * object removal, animation clip names and the walk-or-run choice. The constructor resets StandIn,
 * installs GameData with local role ID 1 and an empty map, clears the gain-text HUD and drops the
 * storyboards under the three keys the tests use, because Global keeps all of these across tests.
 * NewSprite makes a GSprite on a new GameObject, and Texts flattens its head text to "a|b" for
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AldaRix.Drawing;
using AldaRix.GameEngine.Data;
using AldaRix.GameEngine.Decoration;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using AldaRix.GameEngine.Object;
using AldaRix.GameEngine.SilverLight;
using AldaRix.GameEngine.Sprite;
using Control;
using Server.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Shares the "Game" collection so xUnit never runs it in parallel with the other classes that
    /// change Global.
    /// </summary>
    [Collection("Game")]
    public class GlobalSpriteTests
    {
        public GlobalSpriteTests()
        {
            StandIn.Reset();
            Global.Data = new GameData();
            Global.Data.roleData.RoleID = 1;
            Global.CurrentMapData = new GMapData();
            // Cleared so the HUD test sees the object created by its own first call.
            Global.LeaderGainTextHeadText = null;
            // These are the storyboard keys and sprite names the tests use. A board left from an
            // earlier test would change the move checks.
            foreach (string key in new[] { "sb", "me", "enemy" })
            {
                Global.RemoveStoryboard(key);
            }
        }

        /// <summary>
        /// The name matters: tests create storyboards under the same string, and that is how
        /// CheckSpirteActions and BattleHandleEx find a sprite's move.
        /// </summary>
        private static GSprite NewSprite(string name, int roleID, GSpriteTypes type = GSpriteTypes.Monster)
        {
            GSprite sprite = new GameObject(name).AddComponent<GSprite>();
            sprite.RoleID = roleID;
            sprite.SpriteType = type;
            return sprite;
        }

        private static string Texts(GSprite sprite)
        {
            // Returns "" both when no head text exists and when its list is empty, so a ""
            // expectation covers both.
            return null == sprite.HeadText ? "" : string.Join("|", sprite.HeadText.list.Select(e => e.text));
        }

        /// <summary>
        /// A second NewStoryboard under "sb" replaces the first. StopStoryboard returns the board's
        /// Index (4) and removes the board, and returns -1 when none is left. Its two-argument form
        /// on a fresh board returns the 7 passed in.
        /// </summary>
        [Fact]
        public void StoryboardsAreKeptByKeyUntilRemovedOrStopped()
        {
            StoryBoard first = Global.NewStoryboard("sb", "tag");
            Assert.Same(first, Global.FindStoryboard("sb"));
            Assert.True(Global.FindMoveStroyboard("sb"));

            StoryBoard second = Global.NewStoryboard("sb", 2);
            Assert.Same(second, Global.FindStoryboard("sb"));
            Assert.Equal(2, second.Tag);

            second.Index = 4;
            Assert.Equal(4, Global.StopStoryboard("sb"));
            Assert.Null(Global.FindStoryboard("sb"));
            Assert.Equal(-1, Global.StopStoryboard("sb"));

            Global.NewStoryboard("sb", null);
            Assert.Equal(7, Global.StopStoryboard("sb", 7));
        }

        /// <summary>
        /// A moving monster in Stand or PreAttack switches to Run. A monster that is not moving
        /// switches from Run or Walk to Stand. Other actions stay as they are, and an NPC keeps
        /// Stand even while moving.
        /// </summary>
        [Theory]
        [InlineData(GSpriteTypes.Monster, GActions.Stand, true, GActions.Run)]
        [InlineData(GSpriteTypes.Monster, GActions.PreAttack, true, GActions.Run)]
        [InlineData(GSpriteTypes.Monster, GActions.Run, false, GActions.Stand)]
        [InlineData(GSpriteTypes.Monster, GActions.Walk, false, GActions.Stand)]
        [InlineData(GSpriteTypes.Monster, GActions.Run, true, GActions.Run)]
        [InlineData(GSpriteTypes.Monster, GActions.Death, false, GActions.Death)]  // any other action is left as it is
        [InlineData(GSpriteTypes.Monster, GActions.Attack, true, GActions.Attack)]
        [InlineData(GSpriteTypes.NPC, GActions.Stand, true, GActions.Stand)]
        public void CheckSpirteActionsFollowsTheMoveStoryboard(GSpriteTypes type, GActions action, bool moving, GActions expected)
        {
            GSprite sprite = NewSprite("sb", 2, type);
            sprite.Action = action;
            if (moving)
            {
                Global.NewStoryboard("sb", sprite);
            }

            Global.CheckSpirteActions(sprite);

            Assert.Equal(expected, sprite.Action);
        }

        [Fact]
        public void DoInjureSendsTheAttackWithBothCoordinates()
        {
            using (TestServer server = new TestServer())
            {
                GSprite attacker = NewSprite("me", 1, GSpriteTypes.Leader);
                attacker.Coordinate = new Point(10, 20);
                GSprite enemy = NewSprite("enemy", 7);
                enemy.Coordinate = new Point(30, 40);

                // Fields: attacker x,y, enemy role 7, target 5,6, enemy x,y, then 100.
                Global.DoInjure(attacker, enemy, new Point(5, 6), 100);
                Assert.Equal("10:20:7:5:6:30:40:100", server.NextFields(GameCmds.SpriteAttack));

                // With a null enemy, the message starts with 1 (the role ID of both the attacker
                // and the local role here) and puts -1 in the enemy's ID and coordinates.
                Global.DoInjure2(attacker, null, new Point(5, 6), 100);
                Assert.Equal("1:10:20:-1:5:6:-1:-1:100", server.NextFields(GameCmds.SpriteAttack2));
            }
        }

        /// <summary>
        /// The burst code picks the text kind: 0 and 5 give Normal, 1, 3 and 11 give Special, and
        /// burst 9 with injury 500 shows nothing. With injury 0, bursts 10, 9 and 3 give three
        /// different Miss texts. Injuries of -5 and 28 show nothing. In every case VLife becomes
        /// the 100 passed in.
        /// </summary>
        [Theory]
        [InlineData(0, 500, "Normal:-500")]
        [InlineData(1, 500, "Special:无视防御-500")]
        [InlineData(3, 500, "Special:卓越一击-500")]
        [InlineData(5, 500, "Normal:反弹伤害-500")]
        [InlineData(11, 500, "Special:重生暴击-500")]
        [InlineData(9, 500, "")]
        [InlineData(10, 0, "Miss:魔法免疫")]
        [InlineData(9, 0, "Miss:物理免疫")]
        [InlineData(3, 0, "Miss:闪避")]
        [InlineData(0, -5, "")]
        [InlineData(0, 28, "")]
        public void BattleHandleExShowsTheBurstTextOnTheInjuredSprite(int burst, double injure, string expected)
        {
            GSprite attacker = NewSprite("me", 1, GSpriteTypes.Leader);
            GSprite injured = NewSprite("enemy", 2);

            Global.BattleHandleEx(attacker, injured, burst, injure, 100, 0, false);

            Assert.Equal(expected, Texts(injured));
            Assert.Equal(100, injured.VLife);
        }

        /// <summary>
        /// A Leader attacker with ID 1, or an Other attacker with ID 3, adds a second Miss2 line
        /// for Merlin types 0 to 3, and type 4 adds none. A Monster attacker shows no text at all.
        /// </summary>
        [Theory]
        [InlineData(1, GSpriteTypes.Leader, 0, "|Miss2:冻结伤害-30")]
        [InlineData(1, GSpriteTypes.Leader, 1, "|Miss2:麻痹伤害-30")]
        [InlineData(1, GSpriteTypes.Leader, 2, "|Miss2:减速伤害-30")]
        [InlineData(1, GSpriteTypes.Leader, 3, "|Miss2:重击伤害-30")]
        [InlineData(1, GSpriteTypes.Leader, 4, "")]
        [InlineData(3, GSpriteTypes.Other, 0, "|Miss2:冻结伤害-30")]
        [InlineData(3, GSpriteTypes.Monster, 0, null)]
        public void OwnOrPlayerHitsShowTextWithTheMerlinLine(int attackerID, GSpriteTypes attackerType, int merlinType, string extra)
        {
            GSprite attacker = NewSprite("me", attackerID, attackerType);
            GSprite injured = NewSprite("enemy", 2, attackerType == GSpriteTypes.Other ? GSpriteTypes.Other : GSpriteTypes.Monster);
            SpriteAttackResultData result = new SpriteAttackResultData { MerlinType = merlinType, MerlinInjuer = 30 };

            Global.BattleHandleEx(attacker, injured, 0, 500, 100, 0, false, result);

            Assert.Equal(null == extra ? "" : "Normal:-500" + extra, Texts(injured));
            if (!string.IsNullOrEmpty(extra))
            {
                // The Merlin line is the second entry and must be red.
                Assert.Equal(Color.red, injured.HeadText.list[1].color);
            }
        }

        /// <summary>
        /// Life -5 is stored as 0, both lock targets are cleared, and the action becomes Death. At
        /// injury 500 the body stays visible with the "Die" clip; at 28 it is hidden with no clip.
        /// The move storyboard survives only when NoAction is true.
        /// </summary>
        [Theory]
        [InlineData(500, false, true)]
        [InlineData(500, true, true)]
        [InlineData(28, false, false)]
        public void ALethalHitKillsTheSpriteAndClearsLocks(double injure, bool noAction, bool bodyShown)
        {
            GSprite attacker = NewSprite("me", 1, GSpriteTypes.Leader);
            GSprite injured = NewSprite("enemy", 2);
            attacker.LockObject = "enemy";
            injured.LockObject = "me";
            Global.NewStoryboard("enemy", injured).NoAction = noAction;

            Global.BattleHandleEx(attacker, injured, 0, injure, -5, 0, false);

            Assert.Equal(0, injured.VLife);
            Assert.Null(injured.LockObject);
            Assert.Null(attacker.LockObject);
            Assert.Equal(GActions.Death, injured.Action);
            Assert.Equal(bodyShown, injured.gameObject.activeSelf);
            Assert.Equal(bodyShown ? "Die" : null, injured.ActionName);
            Assert.Equal(noAction, Global.FindMoveStroyboard("enemy"));
        }

        /// <summary>
        /// This overload on the local player stores life as given, so -5 stays -5. A storyboard
        /// remains only while life is above 0. Injury 28 shows no text and hides the dead body,
        /// while 29 shows "Normal:29" and keeps it visible.
        /// </summary>
        [Theory]
        [InlineData(5, 300, 100, "Normal:伤害反弹300", GActions.Stand, true)]
        [InlineData(0, 300, 100, "Normal:300", GActions.Stand, true)]
        [InlineData(10, 0, 100, "Miss:魔法免疫", GActions.Stand, true)]
        [InlineData(0, -1, 100, "", GActions.Stand, true)]
        [InlineData(0, 28, -5, "", GActions.Death, false)]
        [InlineData(0, 29, -5, "Normal:29", GActions.Death, true)]
        public void HitsOnTheLocalPlayerShowTheAmountAndMayKill(int burst, double injure, double life, string text, GActions action, bool bodyShown)
        {
            GSprite self = NewSprite("me", 1, GSpriteTypes.Leader);
            Global.NewStoryboard("me", self);

            Global.BattleHandleEx(self, burst, injure, life, 3);

            Assert.Equal(text, Texts(self));
            Assert.Equal(life, self.VLife);
            Assert.Equal(action, self.Action);
            Assert.Equal(bodyShown, self.gameObject.activeSelf);
            Assert.Equal(life > 0, Global.FindMoveStroyboard("me"));
        }

        /// <summary>
        /// Monster 2's master is set to 1, the local role ID, which makes its hit text red; master
        /// 9 gives white. Burst 3 and injury int.MaxValue show nothing. VLife stays -5 and the
        /// action stays Stand, so this path kills nothing.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 500, "Normal:-500", true)]
        [InlineData(9, 0, 500, "Normal:-500", false)]
        [InlineData(1, 0, 0, "Miss:闪避", false)]
        [InlineData(1, 3, 500, "", false)]
        [InlineData(1, 0, int.MaxValue, "", false)]
        public void BattleHandleExUnderscoreShowsOwnSummonHitsInRed(int master, int burst, double injure, string text, bool red)
        {
            Global.Data.SystemMonsters[2] = new MonsterData { RoleID = 2, MasterRoleID = master };
            GSprite attacker = NewSprite("me", 3);
            GSprite injured = NewSprite("enemy", 2);

            Global.BattleHandleEx_(attacker, injured, burst, injure, -5, 0, false, 3, 2);

            Assert.Equal(text, Texts(injured));
            if (text != "")
            {
                Assert.Equal(red ? Color.red : Color.white, injured.HeadText.list[0].color);
            }
            Assert.Equal(-5, injured.VLife);
            Assert.Equal(GActions.Stand, injured.Action);
        }

        [Fact]
        public void EarnLevelAddsTheLevelUpEffectOnce()
        {
            GSprite sprite = NewSprite("me", 1);

            // Three calls, one with false, must leave a single UpLevel decoration parented to the
            // sprite.
            Global.EarnLevel(sprite, false);
            Global.EarnLevel(sprite, true);
            Global.EarnLevel(sprite, true);

            GDecoration dec = Assert.IsType<GDecoration>(Assert.Single(sprite.Root.Children));
            Assert.Equal("UpLevel", dec.Name);
            Assert.Same(sprite.transform, dec.transform.parent);
        }

        /// <summary>
        /// Removing a decoration owned by the sprite takes it out of the sprite's children. The
        /// decoration owned by "drop" stays listed there but is destroyed, and the loose one leaves
        /// ObjectsManager. Removing by the name "enemy" destroys the sprite, empties the manager
        /// and drops its storyboard.
        /// </summary>
        [Fact]
        public void RemoveObjectDetachesAndDestroys()
        {
            GSprite sprite = NewSprite("enemy", 2);
            ObjectsManager.Add(sprite);
            Global.NewStoryboard("enemy", sprite);
            GDecoration owned = Global.GetDecoration(1, GDecorationTypes.Loop, new Point(0, 0), false, sprite);
            GDecoration foreign = Global.GetDecoration(2, GDecorationTypes.Loop, new Point(0, 0), false, "drop");
            GDecoration loose = Global.GetDecoration(3, GDecorationTypes.Loop, new Point(0, 0), false, null);
            sprite.Root.Children.Add(owned);
            sprite.Root.Children.Add(foreign);
            ObjectsManager.Add(loose);

            Global.RemoveObject(owned);
            Global.RemoveObject(foreign);
            Global.RemoveObject(loose);

            Assert.Equal(new object[] { foreign }, sprite.Root.Children.ToArray());
            Assert.False(owned || foreign || loose);
            Assert.Equal(new object[] { sprite }, ObjectsManager.Root.Children.ToArray());

            Global.RemoveObject("enemy");
            Assert.False(sprite);
            Assert.Empty(ObjectsManager.Root.Children);
            Assert.False(Global.FindMoveStroyboard("enemy"));
        }

        /// <summary>
        /// Traces: Stand with SD gives "DStand", and Attack gives "SDAttack02". Flying gives
        /// "Fly_DRun" for a walk, or "KWalk" when safe is true. Water gives "Swim_Walk", and a
        /// horse gives "R_Run" for a run.
        /// </summary>
        [Theory]
        [InlineData(GActions.Stand, WeaponStates.SD, false, false, false, false, "DStand")]
        [InlineData(GActions.Attack, WeaponStates.SD, false, false, false, false, "SDAttack02")]
        [InlineData(GActions.Walk, WeaponStates.D, true, false, false, false, "Fly_DRun")]
        [InlineData(GActions.Walk, WeaponStates.D, true, false, false, true, "KWalk")]
        [InlineData(GActions.Walk, WeaponStates.D, false, true, false, false, "Swim_Walk")]
        [InlineData(GActions.Run, WeaponStates.D, false, false, true, false, "R_Run")]
        public void ClipNamesFollowWeaponAndState(GActions action, WeaponStates weapon, bool flying, bool inWater, bool onHorse, bool safe, string clip)
        {
            GSprite sprite = NewSprite("enemy", 2, GSpriteTypes.Other);
            sprite.WeaponState = weapon;
            sprite.IsFlying = flying;
            sprite.InWater = inWater;
            sprite.OnHorseEX = onHorse;
            sprite.CurrentMagic = 100;

            Assert.Equal(clip, Global.GetActionName(sprite, action, safe, out _));
        }

        /// <summary>
        /// Role 1 reads the local role data, role 2 reads OtherRoles, and role 9 has no data.
        /// Strength 10 against intelligence 7 gives the Z prefix, 5 gives F. An active buffer 121
        /// gives the plain "Attack01".
        /// </summary>
        [Theory]
        [InlineData(1, true, false, WeaponStates.K, GActions.Stand, "ZKStand")]
        [InlineData(1, false, false, WeaponStates.K, GActions.Stand, "FKStand")]
        [InlineData(2, true, false, WeaponStates.K, GActions.Attack, "ZKAttack01")]
        [InlineData(9, true, false, WeaponStates.K, GActions.Walk, "FKWalk")]
        [InlineData(1, false, false, WeaponStates.MJ, GActions.Stand, "MJStand")]
        [InlineData(1, false, false, WeaponStates.MJ, GActions.Attack, "FMJAttack01")]
        [InlineData(1, true, true, WeaponStates.K, GActions.Attack, "Attack01")]
        public void MagicGladiatorAndTransformedClipsUseTheRole(int roleID, bool strong, bool transformed, WeaponStates weapon, GActions action, string clip)
        {
            RoleData role = roleID == 1 ? Global.Data.roleData : new RoleData { RoleID = roleID };
            if (roleID == 2)
            {
                Global.Data.OtherRoles[2] = role;
            }
            role.PropStrength = strong ? 10 : 5;
            role.PropIntelligence = 7;
            if (transformed)
            {
                // StartTime is in milliseconds from DateTime.Now, so the 60-second buffer is
                // active while the test runs.
                role.BufferDataList = new List<BufferData> { new BufferData { BufferID = 121, StartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, BufferSecs = 60 } };
            }
            GSprite sprite = NewSprite("enemy", roleID, GSpriteTypes.Other);
            sprite.Occupation = 3;
            sprite.WeaponState = weapon;

            Assert.Equal(clip, Global.GetActionName(sprite, action, false, out _));
        }

        /// <summary>
        /// Magic 300 plays "Skill_Spin", and 200 and 999 fall back to "Attack". Every case plays
        /// once.
        /// </summary>
        [Theory]
        [InlineData(300, "Skill_Spin")]
        [InlineData(200, "Attack")]
        [InlineData(999, "Attack")]
        public void MonsterAttackClipComesFromTheMagic(int magic, string clip)
        {
            Assert.Equal(clip, Global.GetMonsterActionName(magic, out WrapMode wrapMode));
            Assert.Equal(WrapMode.Once, wrapMode);
        }

        /// <summary>
        /// Grid 0 returns -1. Move mode 0 returns 1. With grid 10 and mode 1, (5,5) returns -1,
        /// (0,80) returns 1 and (0,90) returns 2. Likewise (160,0) returns 1 and (170,0) returns 2,
        /// while (49,49) returns 1 and (50,50) returns 2.
        /// </summary>
        [Theory]
        [InlineData(0, 1, 100, 0, -1)]
        [InlineData(10, 0, 100, 100, 1)]
        [InlineData(10, 1, 5, 5, -1)]
        [InlineData(10, 1, 0, 80, 1)]
        [InlineData(10, 1, 0, 90, 2)]
        [InlineData(10, 1, 160, 0, 1)]
        [InlineData(10, 1, 170, 0, 2)]
        [InlineData(10, 1, 49, 49, 1)]
        [InlineData(10, 1, 50, 50, 2)]
        public void GetMovingActionWalksShortMovesAndRunsLongOnes(int grid, int moveMode, int dx, int dy, int expected)
        {
            Global.CurrentMapData = new GMapData { GridSizeX = grid, GridSizeY = grid };
            Global.Data.MoveMode = moveMode;

            Assert.Equal(expected, Global.GetMovingAction(new Point(100, 100), new Point(100 + dx, 100 + dy)));
        }

        [Fact]
        public void ShowTextForExpOrGoldQueuesUnderTheHudRoot()
        {
            Global.ShowTextForExpOrGold(Color.yellow, "经验+10", 2000);
            HUDText hud = Global.LeaderGainTextHeadText;
            // The second call reuses the HUD from the first and moves it to local x 10, y 20.
            Global.ShowTextForExpOrGold(Color.white, "金币+5", 1000, 0, 0, 10, 20);

            Assert.Same(hud, Global.LeaderGainTextHeadText);
            Assert.Same(HUDTextRoot.go.transform, hud.transform.parent);
            // The HUD holds up to 6 entries. Durations given in milliseconds show up as seconds in
            // stay: 2000 becomes 2, 1000 becomes 1.
            Assert.Equal(6, hud.MaxCount);
            Assert.Equal(new[] { "经验+10:2", "金币+5:1" }, hud.list.Select(e => e.text + ":" + e.stay));
            Assert.Equal((10f, 20f), (hud.transform.localPosition.x, hud.transform.localPosition.y));
        }
    }
}

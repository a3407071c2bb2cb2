/*
 * Static game-client helpers tie combat results, sprite animation and on-screen feedback to shared
 * state in Global.Data and the StoryBoard registry. Movement storyboards are keyed by sprite name:
 * CheckSpirteActions, the BattleHandleEx death paths and RemoveObject all look up or remove a
 * sprite's storyboard by that name. Combat handlers draw floating head text through ShowText, then
 * write the new life value and, in two overloads, switch a dead sprite to its death animation.
 * GetActionName turns a sprite's type, occupation, weapon, mount, water, flight and transformation
 * state into an animation clip name and wrap mode. Smaller helpers cover walk-or-run choice,
 * direction and distance math, decorations, buffers and summons.
 */
using System;
using System.Collections.Generic;
using AldaRix.Drawing;
using Server.Command;
using AldaRix.GameEngine.Network;
using Server.CellNetwork;
using Server.CellNetwork.Peer;
using AldaRix.GameEngine.Chat;
using ClientBase;
using AldaRix.GameEngine.Data;
using UnityEngine;
using AldaRix.GameEngine.Sprite;
using AldaRix.GameEngine.Object;
using Control;
using AldaRix.GameEngine.Decoration;
using AldaRix.GameEngine.Layer;
using AldaRix.GameEngine.Interface;
using Server.Data;
using AldaRix.GameEngine.SilverLight;
using Server.ConfigData;
using ProtoBuf.Meta;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// 全局游戏类
    /// </summary>
    public static partial class Global
    {
        #region 废弃逻辑

        /// <summary>
        /// 创建动画板
        /// </summary>
        /// <param name="key">动画板标识</param>
        /// <param name="tag">关联的对象</param>
        public static StoryBoard NewStoryboard(string key, object tag)
        {
            //清除旧的
            StoryBoard.RemoveStoryBoard(key);

            //重新创建
            StoryBoard storyboard = new StoryBoard(key);
            // Tag holds the caller's object and is set before Binding runs; any storyboard already
            // kept under the same key was removed just above.
            storyboard.Tag = tag;
            storyboard.Binding();
            return storyboard;
        }

        /// <summary>
        /// 获取动画板
        /// </summary>
        public static StoryBoard FindStoryboard(string key)
        {
            // Callers in this class treat a null result as having no storyboard for the key, which
            // for sprites is the sprite's Name.
            return StoryBoard.FindStoryBoard(key);
        }

        /// <summary>
        /// 移除动画板
        /// </summary>
        public static void RemoveStoryboard(string key)
        {
            //移除
            if (StoryBoard.ContainStoryBoard(key))
                StoryBoard.RemoveStoryBoard(key);
        }

        /// <summary>
        /// 停止动画板
        /// </summary>
        /// <param name="stopIndex">停止位置</param>
        public static int StopStoryboard(string key, int stopIndex = -1)
        {
            // Returns -1 without calling StopStoryBoard when the key is unknown; otherwise the
            // value StopStoryBoard gives for the requested stopIndex (default -1) is passed
            // through unchanged.
            if (StoryBoard.ContainStoryBoard(key))
                return StoryBoard.StopStoryBoard(key, stopIndex);

            return -1;
        }

        /// <summary>
        /// 查找移动动画
        /// </summary>
        /// <param name="key">动画标识,精灵的名称</param>
        public static bool FindMoveStroyboard(string key)
        {
            // Only checks that a storyboard is registered under the key, which for movement is the
            // sprite's name; it does not look at what the storyboard animates.
            if (StoryBoard.ContainStoryBoard(key))
                return true;
            return false;
        }
        #endregion

        /// <summary>
        /// 获取精灵身体代码编号
        /// </summary>
        public static int GetSpriteBodyCode(int spriteType)
        {
            // -1 is kept for every sprite type not listed below, so callers must treat it as
            // having no body code.
            int bodyCode = -1;
            // Leader, Other and FakeRole share code 0; for example a Monster gives 1 and a JunQi
            // 5. The int is cast straight to GSpriteTypes, so a value outside the listed types
            // falls through to -1.
            switch ((GSpriteTypes)spriteType)
            {
                case GSpriteTypes.Leader:
                case GSpriteTypes.Other:
                case GSpriteTypes.FakeRole:
                    bodyCode = 0;
                    break;
                case GSpriteTypes.Monster:
                    bodyCode = 1;
                    break;
                case GSpriteTypes.NPC:
                    bodyCode = 2;
                    break;
                case GSpriteTypes.Pet:
                    bodyCode = 3;
                    break;
                case GSpriteTypes.BiaoChe:
                    bodyCode = 4;
                    break;
                case GSpriteTypes.JunQi:
                    bodyCode = 5;
                    break;
            }
            return bodyCode;
        }

        /// <summary>
        /// 检查精灵的行为
        /// </summary>
        public static void CheckSpirteActions(GSprite sprite)
        {
            // NPC actions are never changed here.
            if (sprite.SpriteType == GSpriteTypes.NPC)
                return;

            //当前的行为
            GActions currAction = GActions.Walk;

            //站立则移动
            if (sprite.Action == GActions.Stand)
            {
                // A standing sprite whose movement storyboard, keyed by its Name, still exists is
                // switched to Run.
                if (StoryBoard.FindStoryBoard(sprite.Name) != null) currAction = GActions.Run;
            }
            //受击则移动
            else if (sprite.Action == GActions.PreAttack)
            {

                // The same rule applies to PreAttack: an existing movement storyboard turns it
                // into Run.
                if (StoryBoard.FindStoryBoard(sprite.Name) != null) currAction = GActions.Run;
            }
            //移动则停止
            else if (sprite.Action == GActions.Run || sprite.Action == GActions.Walk)
            {
                // A moving sprite whose storyboard has gone, for example after RemoveStoryboard,
                // is switched back to Stand.
                if (StoryBoard.FindStoryBoard(sprite.Name) == null) currAction = GActions.Stand;
            }

            if ((int)currAction < 0)
                return;
            sprite.Action = currAction;
        }

        //进行攻击
        public static void DoInjure(GSprite attacker, GSprite enemy, Point targetPos, int magicCode)
        {
            // A null enemy is sent as role id -1 and position (-1,-1), so the attack can aim at
            // targetPos with no sprite there; attacker itself is dereferenced and must not be
            // null.
            GameInstance.Game.SpriteAttack(attacker.Coordinate, enemy != null ? enemy.RoleID : -1, targetPos, enemy != null ? enemy.Coordinate : new Point(-1, -1), magicCode);
        }

        public static void DoInjure2(GSprite attacker, GSprite enemy, Point targetPos, int magicCode)
        {
            // Works like DoInjure but also sends the attacker's RoleID through SpriteAttack2, with
            // the same -1 and (-1,-1) values for an absent enemy.
            GameInstance.Game.SpriteAttack2(attacker.RoleID, attacker.Coordinate, enemy != null ? enemy.RoleID : -1, targetPos, enemy != null ? enemy.Coordinate : new Point(-1, -1), magicCode);
        }

        /// <summary>
        /// 处理战斗
        /// </summary>
        public static void BattleHandleEx(GSprite attacker, GSprite injuredSprite, int burst, double injure, double injuredLife,
                                    double newExperience, bool levelUp, SpriteAttackResultData attackResultData = null)
        {
            // When the injured sprite is null nothing happens, not even the life update. Attacker
            // may be null, and every use of it below is guarded.
            if (injuredSprite == null)
                return;

            // The damage is truncated to int and passed through Fixer.DMLong. Every test below
            // (negative, zero, 28) and every number shown uses this result, not the value
            // received.
            injure = Fixer.DMLong((int)injure);

            // Floating text is only drawn on sprites other than the local role. Hits on the local
            // role get no text here but still update life and death below.
            if (injuredSprite.RoleID != Global.Data.roleData.RoleID)
            {
                //自己攻击时才显示伤害文字
                //增加玩家攻击玩家
                if ((attacker != null && attacker.RoleID == Global.Data.roleData.RoleID) || (attacker != null && injuredSprite != null && attacker.SpriteType == GSpriteTypes.Other && injuredSprite.SpriteType == GSpriteTypes.Other))
                {

                    // Negative damage draws no text.
                    if (injure < 0)
                    {
                        ;
                    }
                    else if (injure == 0)
                    {
                        // Zero damage shows a miss-type label chosen by burst: 10 gives 魔法免疫, 9
                        // gives 物理免疫 and any other value 闪避. numVal 0 makes ShowText print the
                        // label alone. A null attacker falls back to direction 2.
                        if (burst == 10)
                        {
                            ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("魔法免疫"), -1, 0,
                                2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                        }
                        else if (burst == 9)
                        {
                            ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("物理免疫"), -1, 0,
                                2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                        }
                        else
                        {
                            ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("闪避"), -1, 0,
                                2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                        }
                    }
                    else if (injure != 28)
                    {
                        // Positive damage other than 28 picks a label, colour and text type by
                        // burst. Burst values with no case here, such as 9 or 10, draw nothing.
                        switch (burst)
                        {
                            case 0:
                                // A plain hit has an empty label, so with numType -1 the text for
                                // 1500 damage reads -1500.
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFFFFF), string.Empty, -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Normal);
                                break;
                            case 1:
                                // Each labelled case puts the amount after a minus sign; for
                                // example burst 2 with 800 damage shows 双倍一击-800 in yellow.
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFAFA), GetLang("无视防御"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 2:
                                ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.yellow, GetLang("双倍一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 3:
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFF96), GetLang("卓越一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 4:
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0x96FA), GetLang("幸运一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 5:
                                // Burst 5 uses TextType.Normal like burst 0, while the other
                                // labelled cases use Special.
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xDC00DC), GetLang("反弹伤害"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Normal);
                                break;
                            case 6:
                                //无情一击
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFB400), GetLang("无情一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 7:
                                //冷血一击
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFB400), GetLang("冷血一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 8:
                                //野蛮一击
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFB400), GetLang("野蛮一击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                            case 11:
                                //重生暴击
                                MUDebug.Log("<color=yellow>重生暴击 人物  Value = " + (int)injure + "</color>");
                                ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFFFFF), GetLang("重生暴击"), -1, (long)injure,
                                    0, 1000.0, 2, HUDTextCustom.TextType.Special);
                                break;
                        }

                        // The extra MerlinInjuer amount is shown only when the result data exists
                        // and the amount is positive. It sits inside the positive-damage branch,
                        // so it never appears together with a miss.
                        if (attackResultData != null && attackResultData.MerlinInjuer > 0)
                        {
                            // MerlinType 0 to 3 each get a red label and a different moveMode (1
                            // to 4); other types show nothing. Without an attacker, type 0 uses
                            // direction 4 and the others use 7.
                            switch (attackResultData.MerlinType)
                            {
                                //冰冻
                                case 0:
                                    ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.red, GetLang("冻结伤害"),
                                        -1, attackResultData.MerlinInjuer, 1, 500.0, attacker == null ? 4 : attacker.Direction,
                                        HUDTextCustom.TextType.Miss2);
                                    break;
                                //麻痹
                                case 1:
                                    ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.red, GetLang("麻痹伤害"),
                                        -1, attackResultData.MerlinInjuer, 2, 500.0, attacker == null ? 7 : attacker.Direction,
                                        HUDTextCustom.TextType.Miss2);
                                    break;
                                //减速
                                case 2:
                                    ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.red, GetLang("减速伤害"),
                                        -1, attackResultData.MerlinInjuer, 3, 500.0, attacker == null ? 7 : attacker.Direction,
                                        HUDTextCustom.TextType.Miss2);
                                    break;
                                //重击
                                case 3:
                                    ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.red, GetLang("重击伤害"),
                                        -1, attackResultData.MerlinInjuer, 4, 500.0, attacker == null ? 7 : attacker.Direction,
                                        HUDTextCustom.TextType.Miss2);
                                    break;
                            }
                        }
                    }
                }
            }

            //设置生命值
            injuredSprite.VLife = injuredLife;

            // Life is taken from injuredLife, not computed from the damage. This runs for every
            // non-null injured sprite, whether or not text was shown. At zero or below, life is
            // clamped to 0 and death handling starts.
            if (injuredSprite.VLife <= 0)
            {
                injuredSprite.VLife = 0;

                //死锁
                injuredSprite.LockObject = null;

                //播放动作动画
                var name = injuredSprite.Name;
                // After the lock target is cleared, the storyboard keyed by the sprite's Name is
                // removed unless it has NoAction set. Damage other than 28 then plays the Death
                // action, while 28 goes through ExternalDeath instead.
                if (injure != 28)
                {
                    StoryBoard sb = Global.FindStoryboard(name);
                    if (sb != null && !sb.NoAction)
                        Global.RemoveStoryboard(name);

                    injuredSprite.Action = GActions.Death;
                }
                else
                {
                    StoryBoard sb = Global.FindStoryboard(name);
                    if (sb != null && !sb.NoAction)
                        Global.RemoveStoryboard(name);

                    injuredSprite.ExternalDeath();
                }

                // An attacker whose LockObject is the dead sprite's name has it cleared too; an
                // attacker locked on someone else keeps its lock.
                if (attacker != null)
                {
                    if (attacker.LockObject == name)
                        attacker.LockObject = null;
                }
            }
        }
        /// <summary>
        /// 处理战斗
        /// </summary>
        public static void BattleHandleEx_(GSprite attacker, GSprite injuredSprite, int burst, double injure, double injuredLife, double newExperience, bool levelUp, int attackerRoleID, int injuredRoleID, SpriteAttackResultData attackResultData = null)
        {
            // This variant uses the damage as received, without Fixer.DMLong. A null injured
            // sprite does nothing. It never clamps life, runs death handling or touches
            // LockObject, and only burst 0 produces a number.
            if (injuredSprite != null)
            {
                // Text needs a non-local injured sprite and a non-null attacker, whatever the
                // attacker's type.
                if (injuredSprite.RoleID != Global.Data.roleData.RoleID)
                {
                    if (attacker != null)
                    {
                        // Zero and negative damage both give a miss-type label chosen by burst, as
                        // in the first overload: 10, 9, or 闪避 for any other value.
                        if (injure <= 0)
                        {

                            if (burst == 10)
                            {
                                ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("魔法免疫"), -1, 0,
                                    2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                            }
                            else if (burst == 9)
                            {
                                ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("物理免疫"), -1, 0,
                                    2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                            }
                            else
                            {
                                ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.white, GetLang("闪避"), -1, 0,
                                    2, 500.0, attacker == null ? 2 : attacker.Direction, HUDTextCustom.TextType.Miss);
                            }
                        }
                        else if (injure != int.MaxValue)
                        {
                            // Damage of int.MaxValue and every burst except 0 draw nothing. For
                            // burst 0 the amount is truncated to int before it is shown.
                            if (burst == 0)
                            {
                                // 是自己召唤兽受击
                                if (IsOwnZhaoHuanShou(injuredRoleID))
                                {
                                    // The local role's own summon is shown in red and any other
                                    // sprite in ParseArgb(0xFFFFFF). The summon check uses
                                    // injuredRoleID, not injuredSprite.RoleID.
                                    ShowText(injuredSprite, 0.0, 0.0, UnityEngine.Color.red, string.Empty, -1, (long)(int)injure,
                                                              0, 1000.0, 2, HUDTextCustom.TextType.Normal);
                                }
                                else
                                {
                                    ShowText(injuredSprite, 0.0, 0.0, ColorSL.ParseArgb(0xFFFFFF), string.Empty, -1, (long)(int)injure,
                                                              0, 1000.0, 2, HUDTextCustom.TextType.Normal);
                                }
                            }
                        }
                    }
                }

                //设置生命值
                injuredSprite.VLife = injuredLife;
            }
        }


        /// <summary>
        /// This overload is for a sprite given directly together with a caller-supplied direction,
        /// and draws text whatever the attacker. It handles death, but it does not clamp life to 0
        /// and clears no LockObject.
        /// </summary>
        public static void BattleHandleEx(GSprite self, int burst, double injure, double myLife, int direction)
        {
            // Negative damage skips all text but still updates life below.
            if (injure >= 0)
            {
                if (injure == 0)
                {
                    // Zero damage: burst 10, burst 9 or any other value chooses the 魔法免疫, 物理免疫 or
                    // 闪避 label, drawn with numVal 0 so no number follows.
                    if (burst == 10)
                    {
                        ShowText(self, 0.0, 0.0, UnityEngine.Color.white, GetLang("魔法免疫"), -1, 0,
                            2, 500.0, direction, HUDTextCustom.TextType.Miss);
                    }
                    else if (burst == 9)
                    {
                        ShowText(self, 0.0, 0.0, UnityEngine.Color.white, GetLang("物理免疫"), -1, 0,
                            2, 500.0, direction, HUDTextCustom.TextType.Miss);
                    }
                    else
                    {
                        ShowText(self, 0.0, 0.0, UnityEngine.Color.white, GetLang("闪避"), -1, 0,
                            2, 500.0, direction, HUDTextCustom.TextType.Miss);
                    }
                }
                else if (injure != 28)
                {
                    //伤害反弹文字提示
                    if (burst == 5)
                    {
                        // Uses the short ShowText overload, where moveTicks 1000 becomes 1 second.
                        // Burst 5 reads 伤害反弹 followed by the amount, for example 伤害反弹250, with no
                        // sign.
                        ShowText(self, ColorSL.ParseArgb(0xDC00DC), GetLang("伤害反弹") + injure, moveTicks: 1000);
                    }
                    else
                    {
                        // Every other positive burst shows only the amount, for example 250, in
                        // the ParseArgb(0xDC0000) colour; the per-burst labels of the first
                        // overload are not used here.
                        ShowText(self, ColorSL.ParseArgb(0xDC0000), injure.ToString(), moveTicks: 1000);
                    }
                }
            }

            //设置生命值
            self.VLife = myLife;

            // Life comes straight from myLife. At zero or below the death path runs, but VLife
            // keeps the negative value it was given.
            if (self.VLife <= 0)
            {
                // Amount 28 marks a death handled by ExternalDeath, as in the other overload.
                if (injure != 28)
                {
                    // The storyboard under the sprite's name is removed unless it is flagged
                    // NoAction, before either the Death action or ExternalDeath.
                    StoryBoard sb = Global.FindStoryboard(self.Name);
                    if (sb != null && !sb.NoAction)
                        Global.RemoveStoryboard(self.Name);

                    self.Action = GActions.Death;
                }
                else
                {
                    StoryBoard sb = Global.FindStoryboard(self.Name);
                    if (sb != null && !sb.NoAction)
                        Global.RemoveStoryboard(self.Name);

                    self.ExternalDeath();
                }

            }
        }


        /// <summary>
        /// 升级特效
        /// </summary>
        public static void EarnLevel(GSprite sprite, bool levelUp)
        {
            // Nothing happens unless levelUp is true; sprite may be null, which is checked below.
            if (levelUp)
            {
                string decName = "UpLevel";
                // The FindName check on the fixed name UpLevel stops a second level-up effect from
                // being added while one is still attached to the sprite.
                if (sprite != null && sprite.FindName(decName) == null)
                {
                    // GetDecoration builds a GameObject named Decoration_72 here, with a null
                    // owner tag, and the result is parented under sprite.Root.
                    var dec = Global.GetDecoration(0x48 /*72*/, GDecorationTypes.Loop, new Point(0, 0), false, null);
                    // The decoration is renamed to UpLevel so the FindName check above finds it on
                    // the next call.
                    dec.Name = decName;
                    sprite.Root.Children.Add(dec);
                }
            }
        }

        /// <summary>
        /// 移除对象 
        /// </summary>
        /// <param name="child">对象</param>
        public static void RemoveObject(IObject obj, bool clearFromParent = true)
        {
            //是精灵移除对应的动画
            if (obj is GSprite)
                Global.RemoveStoryboard((obj as GSprite).Name);

            //从父节点移除
            if (clearFromParent)
            {
                //是粒子,并且有主人
                var dec = obj as GDecoration;
                // A decoration with no Tag or no Parent goes through ObjectsManager like any other
                // object.
                if (dec != null)
                {
                    if (obj.Tag == null || obj.Parent == null)
                    {
                        ObjectsManager.Remove(obj);
                    }
                    else
                    {
                        //掉落物为特例
                        GSprite sprite = obj.Tag as GSprite;
                        // A decoration whose Tag is a GSprite is removed from that sprite. If Tag
                        // holds something else and Parent exists, no detach call is made, but
                        // Destroy still runs afterwards.
                        if (sprite != null)
                            sprite.Remove(obj);
                    }
                }
                else
                {
                    // Non-decoration objects, sprites included, are removed through
                    // ObjectsManager; a sprite's storyboard was already removed by name above.
                    ObjectsManager.Remove(obj);
                }
            }

            //销毁资源
            obj.Destroy();
            obj = null;
        }

        /// <summary>
        /// 获得动作名称
        /// </summary>
        public static string GetActionName(GSprite sprite, GActions action, bool inSafeRegion, out WrapMode wrapMode)
        {
            // Loop is the default; GetBianShenActionName or the type-based overload sets the final
            // mode.
            wrapMode = WrapMode.Loop;

            // Only Leader and Other sprites are checked for the transformation buffer. Role data
            // comes from Global.Data.roleData for the local role or from OtherRoles otherwise, and
            // a role absent from OtherRoles skips the check.
            if (sprite.SpriteType == GSpriteTypes.Leader || sprite.SpriteType == GSpriteTypes.Other)
            {
                RoleData playerRole = null;
                if (sprite.RoleID == Global.Data.RoleID)
                    playerRole = Global.Data.roleData;
                else
                    Global.Data.OtherRoles.TryGetValue(sprite.RoleID, out playerRole);

                if (playerRole != null)
                {
                    //变身状态下播放变身的Action
                    if (Global.IsBufferExist(121 /*BufferItemTypes.Sprite_Skin_Change*/, playerRole))
                    {
                        // While buffer 121 is active for the role, the transformed model's plain
                        // clip names are used and weapon, mount and terrain state are ignored.
                        return GetBianShenActionName(sprite, action, inSafeRegion, out wrapMode);
                    }
                }
            }
            bool isFlying = sprite.IsFlying;
            bool inWater = sprite.InWater;
            bool onHorse = sprite.OnHorseEX;
            WeaponStates weaponState = sprite.WeaponState;
            // isFjs_F stays true for every occupation except 3. For occupation 3 it only turns
            // false when GetMJSType returns 0, which means strength is above intelligence; an
            // other role not found in OtherRoles keeps true.
            bool isFjs_F = true;
            if (sprite.Occupation == 3)
            {
                if (sprite.RoleID == Global.Data.RoleID)
                {
                    if (Global.GetMJSType() == 0)
                    {
                        isFjs_F = false;
                    }
                }
                else
                {
                    if (Global.Data.OtherRoles.ContainsKey(sprite.RoleID) && Global.GetMJSType(Global.Data.OtherRoles[sprite.RoleID]) == 0)
                    {
                        isFjs_F = false;
                    }
                }
            }
            // The sprite's state is gathered and passed on; the attack variant comes from
            // sprite.GetAttackNum for this action, and IsCloneRole lets clones get the
            // player-style names.
            return GetActionName(sprite.SpriteType, sprite.Occupation, action, weaponState, isFlying, inWater, onHorse, inSafeRegion, out wrapMode, sprite.GetAttackNum((int)action), sprite.IsCloneRole, isFjs_F);
        }

        /// <summary>
        /// 获得变身动作名字
        /// </summary>
        public static string GetBianShenActionName(GSprite sprite, GActions action, bool inSafeRegion, out WrapMode wrapMode)
        {
            // Only Stand, Walk, Run, Attack01 and Die are returned for a transformed model; every
            // other action, listed or not, gives Stand.
            wrapMode = WrapMode.Loop;
            string actionName = "Stand";

            switch (action)
            {
                case GActions.Stand:
                    actionName = "Stand";
                    break;
                case GActions.Walk:
                    actionName = "Walk";
                    break;
                case GActions.Run:
                    actionName = "Run";
                    break;
                // Attack always maps to Attack01, whatever attack number the normal path would
                // use.
                case GActions.Attack:
                    wrapMode = WrapMode.Once;
                    actionName = "Attack01";
                    break;
                // Injured plays Stand once instead of a hit clip.
                case GActions.Injured:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Death:
                    wrapMode = WrapMode.Once;
                    actionName = "Die";
                    break;
                case GActions.Sit:
                case GActions.PreAttack:
                case GActions.IdleStand:
                case GActions.Italic:
                case GActions.Collect:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                // The emote actions keep their Once mode but all play Stand.
                case GActions.Wenhao:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Genwolai:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Guzhang:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Huanhu:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Jushang:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Xingli:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Chongfeng:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Mobai:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Tiaoxin:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Zuoxia:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Shuijiao:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                // The Orz actions keep Loop, so the Stand clip repeats.
                case GActions.ZS_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "Stand";
                    break;
                case GActions.FS_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "Stand";
                    break;
                case GActions.GS_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "Stand";
                    break;
                case GActions.MJ_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "Stand";
                    break;
            }

            return actionName;
        }

        /// <summary>
        /// 获得动作名称
        /// </summary>
        public static string GetActionName(GSpriteTypes spriteType, int occupation, GActions action, WeaponStates weaponState,
            bool isFlying, bool inWater, bool onHorse, bool inSafeRegion, out WrapMode wrapMode, int attackNum = 1, bool isCloneRole = false, bool isFjs_F = true)
        {
            // Defaults are Loop and the plain name Stand, which is also what any action value
            // without a case returns.
            wrapMode = WrapMode.Loop;
            string actionName = "Stand";

            if (action == GActions.Walk)
            {
                //飞天状态仅在非安全区域生效,此处使用飞天时应使用跑步状态
                if (isFlying && !inSafeRegion)
                {
                    // Walking while flying outside a safe region is treated as Run. Unless
                    // mounted, the result is a Fly_ run clip: Fly_DRun for weapon D, or Fly_Run
                    // for occupation 3.
                    action = GActions.Run;
                }
            }

          
            // SD is kept only for attacks; every other action uses the D clips. So SD walking
            // gives DWalk, while an SD attack gives SDAttack01.
            if (weaponState == WeaponStates.SD && action != GActions.Attack)
            {
                weaponState = WeaponStates.D;
            }

            switch (action)
            {
                case GActions.Stand:
                    // Only Leader, Other, FakeRole and clone sprites get prefixed names; monsters,
                    // NPCs and the rest play plain Stand.
                    actionName = "Stand";
                    //主角,他人,和克隆主角
                    if (spriteType == GSpriteTypes.Leader || spriteType == GSpriteTypes.Other || spriteType == GSpriteTypes.FakeRole || isCloneRole)
                    {
                        //安全区
                        if (inSafeRegion)
                        {
                            // In a safe region the weapon is ignored: a mounted sprite gives
                            // R_Stand, otherwise KStand.
                            if (onHorse)
                            {
                                actionName = "R_Stand";
                            }
                            else
                            {
                                actionName = WeaponStates.K.ToString() + actionName;
                            }
                        }
                        else
                        {
                            //坐骑
                            if (onHorse)
                            {
                                actionName = "R_Stand";
                            }
                            else if (inWater || isFlying)//冲浪和飞行跑步状态相同(冲浪是另外一种跑)
                            {
                                // In water or flying, Stand gets the Fly_ prefix. Occupation 3
                                // leaves out the weapon and the others add it, for example
                                // Fly_DStand.
                                if (occupation == 3)
                                {
                                    actionName = "Fly_" + actionName;
                                }
                                else
                                {
                                    actionName = "Fly_" + weaponState.ToString() + actionName;
                                }
                            }
                            else if (occupation == 3 && weaponState != WeaponStates.D && weaponState != WeaponStates.MJ)
                            {
                                // Occupation 3 with a weapon other than D or MJ gets F or Z in
                                // front, chosen by isFjs_F; for example weapon K gives FKStand or
                                // ZKStand.
                                if (isFjs_F)
                                {
                                    actionName = "F" + weaponState.ToString() + actionName;
                                }
                                else
                                {
                                    actionName = "Z" + weaponState.ToString() + actionName;
                                }
                            }
                            else
                            {
                                // Everyone else puts the weapon name first, for example DStand.
                                actionName = weaponState.ToString() + actionName;
                            }
                        }
                    }
                    break;
                case GActions.Walk:
                    actionName = "Walk";
                    //主角,他人,和克隆主角
                    if (spriteType == GSpriteTypes.Leader || spriteType == GSpriteTypes.Other || spriteType == GSpriteTypes.FakeRole || isCloneRole)
                    {
                        //安全区
                        if (inSafeRegion)
                        {
                            // Walk mirrors Stand in a safe region: R_Walk when mounted, otherwise
                            // KWalk.
                            if (onHorse)
                            {
                                actionName = "R_Walk";
                            }
                            else
                            {
                                actionName = WeaponStates.K.ToString() + actionName;
                            }
                        }
                        else
                        {
                            //坐骑
                            if (onHorse)
                            {
                                actionName = "R_Walk";
                            }
                            else if (inWater)
                            {
                                // Walking in water gives Swim_Walk. There is no Fly_ walk, because
                                // a flying walk outside a safe region was already turned into Run.
                                actionName = "Swim_" + actionName;
                            }
                            else if (occupation == 3 && weaponState != WeaponStates.D && weaponState != WeaponStates.MJ)
                            {
                                if (isFjs_F)
                                {
                                    actionName = "F" + weaponState.ToString() + actionName;
                                }
                                else
                                {
                                    actionName = "Z" + weaponState.ToString() + actionName;
                                }
                            }
                            else
                            {
                                actionName = weaponState.ToString() + actionName;
                            }
                        }
                    }
                    break;
                case GActions.Run:
                    actionName = "Run";
                    //主角,他人,和克隆主角
                    if (spriteType == GSpriteTypes.Leader || spriteType == GSpriteTypes.Other || spriteType == GSpriteTypes.FakeRole || isCloneRole)
                    {
                        // Run does not look at the safe-region flag. It checks the mount first,
                        // then flight, then water, so a mounted flyer gets R_Run and a flyer in
                        // water gets a Fly_ clip.
                        if (onHorse)
                        {
                            actionName = "R_Run";
                        }
                        else if (isFlying)
                        {
                            if (occupation == 3)
                            {
                                actionName = "Fly_" + actionName;
                            }
                            else
                            {
                                actionName = "Fly_" + weaponState.ToString() + actionName;
                            }
                        }
                        else if (inWater)
                        {
                            // Swim_Run carries no weapon name.
                            actionName = "Swim_" + actionName;
                        }
                        else if (occupation == 3 && weaponState != WeaponStates.D && weaponState != WeaponStates.MJ)
                        {

                            // With occupation 3 and weapon K, isFjs_F true gives FKRun and false
                            // gives ZKRun; other sprites get names such as DRun.
                            if (isFjs_F)
                            {
                                actionName = "F" + weaponState.ToString() + actionName;
                            }
                            else
                            {
                                actionName = "Z" + weaponState.ToString() + actionName;
                            }
                        }
                        else
                        {
                            actionName = weaponState.ToString() + actionName;
                        }
                    }
                    break;
                case GActions.Attack:
                    wrapMode = WrapMode.Once;
                    actionName = "Attack";
                    //主角,他人,和克隆主角
                    if (spriteType == GSpriteTypes.Leader || spriteType == GSpriteTypes.Other || spriteType == GSpriteTypes.FakeRole || isCloneRole)
                    {
                        // Mounted attacks use Ride_Attack and ignore the attack number.
                        if (onHorse)
                        {
                            actionName = "Ride_" + actionName;
                        }
                        else
                        {
                            // The attack number is padded to two digits, so attackNum 3 gives
                            // Attack03 and 12 gives Attack12.
                            actionName = "Attack" + string.Format("{0:00}", attackNum);

                            // Only D is excluded here, so occupation 3 with an MJ weapon also gets
                            // the F or Z prefix, for example FMJAttack01.
                            if (occupation == 3 && weaponState != WeaponStates.D)
                            {
                                if (isFjs_F)
                                {
                                    actionName = "F" + weaponState.ToString() + actionName;
                                }
                                else
                                {
                                    actionName = "Z" + weaponState.ToString() + actionName;
                                }
                            }
                            else
                            {
                                // Otherwise the weapon name comes first; for example weapon D with
                                // attackNum 2 gives DAttack02.
                                actionName = weaponState.ToString() + actionName;
                            }
                        }
                    }
                    break;
                case GActions.Injured:
                    wrapMode = WrapMode.Once;
                    actionName = "Hit";
                    //主角,他人,和克隆主角
                    if (spriteType == GSpriteTypes.Leader || spriteType == GSpriteTypes.Other || isCloneRole)
                    {
                        // The Ride_ prefix for a hit is limited to Leader, Other and clones, so a
                        // mounted FakeRole plays plain Hit.
                        if (onHorse)
                        {
                            actionName = "Ride_" + actionName;
                        }
                    }
                    break;
                case GActions.Death:
                    // Death, Sit, Italic, Collect and IdleStand use the same clip for every sprite
                    // type and state. Of these, only Death and IdleStand play once.
                    wrapMode = WrapMode.Once;
                    actionName = "Die";
                    break;
                case GActions.Sit:
                    actionName = "Sit_Relax";
                    break;
                case GActions.Italic:
                    actionName = "Lean_Relax";
                    break;
                case GActions.Collect:
                    actionName = "Collect";
                    break;
                case GActions.IdleStand:
                    wrapMode = WrapMode.Once;
                    actionName = "Relax";
                    break;
                // PreAttack reuses the plain Stand clip once, without weapon or mount prefixes.
                case GActions.PreAttack:
                    wrapMode = WrapMode.Once;
                    actionName = "Stand";
                    break;
                case GActions.Wenhao:
                    {
                        // The emote actions map to lowercase clip names played once; for example
                        // Genwolai gives guolai.
                        wrapMode = WrapMode.Once;
                        actionName = "wenhao";
                    }
                    break;
                case GActions.Genwolai:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "guolai";
                    }
                    break;
                case GActions.Guzhang:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "guzhang";
                    }
                    break;
                case GActions.Huanhu:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "huanhu";
                    }
                    break;
                case GActions.Jushang:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "jushang";
                    }
                    break;
                case GActions.Xingli:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "xingli";
                    }
                    break;
                case GActions.Chongfeng:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "chongfeng";
                    }
                    break;
                case GActions.Mobai:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "mobai";
                    }
                    break;
                case GActions.Tiaoxin:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "tiaoxin";
                    }
                    break;
                case GActions.Zuoxia:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "zuoxia";
                    }
                    break;
                case GActions.Shuijiao:
                    {
                        wrapMode = WrapMode.Once;
                        actionName = "shuijiao";
                    }
                    break;
                case GActions.ZS_Orz:
                    // The Orz actions loop and use their own name as the clip.
                    wrapMode = WrapMode.Loop;
                    actionName = "ZS_Orz";
                    break;
                case GActions.FS_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "FS_Orz";
                    break;
                case GActions.GS_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "GS_Orz";
                    break;
                case GActions.MJ_Orz:
                    wrapMode = WrapMode.Loop;
                    actionName = "MJ_Orz";
                    break;
            }

            return actionName;
        }

        /// <summary>
        /// 根据两个坐标获得是否需要奔跑
        /// </summary>
        public static int GetMovingAction(Point standPos, Point toPos)
        {
            //获取当前地图数据
            GMapData map = Global.CurrentMapData;
            // A map with a zero grid size returns -1 at once, which also keeps the divisions below
            // from dividing by zero.
            if (map.GridSizeX == 0 || map.GridSizeY == 0)
                return -1;

            // Positions become grid cells by integer division. With a grid 32 wide, x 40 and x 60
            // both fall in cell 1, so a move between them on the same row returns -1.
            int standX = standPos.X / map.GridSizeX;
            int standY = standPos.Y / map.GridSizeY;
            int targetX = toPos.X / map.GridSizeX;
            int targetY = toPos.Y / map.GridSizeY;
            if (standX == targetX && standY == targetY)
            {
                return -1;//近距离比如在同一格子内移动不强制跑
            }
            // Once the cells differ, MoveMode 0 always walks (1); any other mode decides by
            // direction and distance.
            if (Global.Data.MoveMode == 0)
            {
                //走
                return 1;
            }
            else
            {
                // This is the direction of toPos seen from standPos: 0 and 4 are straight down and
                // up, 2 and 6 are left and right, and the rest are diagonals.
                int nRunDir = (int)Global.GetDirectionByTan(toPos.X, toPos.Y, standPos.X, standPos.Y);
                if (nRunDir == 0 || nRunDir == 4)
                {
                    // The walk limit depends on the axis. A move of 100 to the right (direction 6)
                    // is within 160 and walks, while 100 straight down (direction 0) is over 80
                    // and runs (2).
                    if (GetTwoPointDistance(standPos, toPos) <= 80) //当前两个坐标的直线距离为80时
                    {
                        return 1;
                    }
                }
                else if (nRunDir == 2 || nRunDir == 6)
                {
                    if (GetTwoPointDistance(standPos, toPos) <= 160) //当前两个坐标的直线距离为160时
                    {
                        return 1;
                    }
                }
                else
                {
                    // Diagonal moves walk only within 70. A move of 60 across and 60 down is about
                    // 84.9, so it runs.
                    if (GetTwoPointDistance(standPos, toPos) <= 70) //斜线距离为70
                    {
                        return 1;
                    }
                }
                //跑步
                return 2;
            }
        }

        /// <summary>
        /// 获取怪物的名称
        /// </summary>
        public static string GetMonsterActionName(int currentMagic, out WrapMode wrapMode)
        {
            // Monster skills always play once. The clip is the skill's SkillAction, or Attack when
            // the code is not found or SkillAction is empty.
            wrapMode = WrapMode.Once;
            string actionName = "Attack";

            Server.ConfigData.MagicInfoVO mVO = Global.ConfigMagicInfos.GetMaigcInfoVOByCode(currentMagic);
            if (mVO != null)
            {
                string action = mVO.SkillAction;
                if (!string.IsNullOrEmpty(action))
                    actionName = action;
            }

            return actionName;
        }

        /// <summary>
        /// 显示头顶经验或金币飘花特效
        /// </summary>
        public static void ShowTextForExpOrGold(UnityEngine.Color picTextColor, string text, float moveTicks, float offsetX = 0, float fontSize = 0, float pointX = 280, float pointY = -150)
        {
            // The shared HUDText is created on the first call from the Prefabs/HUD/HUDText
            // resource under HUDTextRoot.go, then reused by later calls.
            if (null == Global.LeaderGainTextHeadText)
            {
                UnityEngine.GameObject headText = Resources.Load("Prefabs/HUD/HUDText") as UnityEngine.GameObject;
                UnityEngine.GameObject instantiatedHeadText = NGUITools.AddChild(HUDTextRoot.go, headText);

                Global.LeaderGainTextHeadText = instantiatedHeadText.GetComponentInChildren<HUDText>();
                // If the prefab has no HUDText, the field stays null and the text is dropped; the
                // next call tries to create it again.
                if (null == Global.LeaderGainTextHeadText)
                    return;

                // MaxCount is set to 6 once, when the text is created.
                Global.LeaderGainTextHeadText.MaxCount = 6;
            }
            // Each call moves the shared text to pointX, pointY (default 280, -150) before adding
            // the entry.
            Global.LeaderGainTextHeadText.transform.localPosition = new UnityEngine.Vector3(pointX, pointY, 0);
            // moveTicks is in milliseconds and is converted to seconds, so 1500 becomes 1.5.
            Global.LeaderGainTextHeadText.Add(text, picTextColor, moveTicks / 1000f, offsetX, fontSize);
        }

        /// <summary>
        /// 显示漂浮文字
        /// </summary>
        /// <param name="sprite">飘浮文字目标精灵</param>
        /// <param name="offsetX">文字偏移量</param>
        /// <param name="offsetY">文字偏移量</param>
        /// <param name="picTextColor">文字颜色</param>
        /// <param name="text">文字内容</param>
        /// <param name="numType">数值类型(0为加号显示,其他为减号显示)</param>
        /// <param name="numVal">数值大小</param>
        /// <param name="moveMode">文字移动模式</param>
        /// <param name="moveTicks">文字移动时间</param>
        public static void ShowText(GSprite sprite, double offsetX, double offsetY, UnityEngine.Color picTextColor, string text, int numType, long numVal, int moveMode, double moveTicks, int direction = 2, HUDTextCustom.TextType textType = HUDTextCustom.TextType.Normal)
        {
            // numType 0 always adds the number with a plus sign, even when numVal is 0; for
            // example text A with 0 gives A+0.
            if (numType == 0)
            {
                sprite.AddHeadText(text + "+" + numVal,
                                    picTextColor, 0.5f,0,0,textType);
            }
            else if (numVal == 0)
            {
                // For any other numType, a numVal of 0 shows the text alone, which is how the miss
                // and immune labels appear.
                sprite.AddHeadText(text, picTextColor, 0.5f, 0, 0, textType);
            }
            else
            {
                // Otherwise the number follows a minus sign; for example 无视防御 with 900 gives
                // 无视防御-900. Every branch passes a fixed 0.5 and zero offsets to AddHeadText.
                sprite.AddHeadText(text + "-" + numVal,
                                    picTextColor, 0.5f,0,0, textType);
            }
        }


        /// <summary>
        /// Milliseconds are converted to seconds, so moveTicks 1000 gives 1. The text is passed as
        /// given, with no sign or number added.
        /// </summary>
        public static void ShowText(GSprite sprite, UnityEngine.Color picTextColor, string text, float moveTicks, float offsetX = 0, float fontSize = 0)
        {
            sprite.AddHeadText(text, picTextColor, moveTicks / 1000, offsetX, fontSize, HUDTextCustom.TextType.Normal);
        }

        /// <summary>
        /// Like the overload above, but with white text, zero offset and font size value 0.
        /// </summary>
        public static void ShowText(GSprite sprite, string text, float moveTicks)
        {
            sprite.AddHeadText(text, UnityEngine.Color.white, moveTicks / 1000, 0, 0, HUDTextCustom.TextType.Normal);
        }

        /// <summary>
        /// Returns 1 when the role is listed in Team1 of the current room. Every other case returns
        /// 2, including a null Team1 or a role in neither team.
        /// </summary>
        private static int GetDianjiangTeamID(int roleID)
        {
            if (Global.Data.CurrentDJRoomRolesData.Team1 != null)
            {
                for (int i = 0; i < Global.Data.CurrentDJRoomRolesData.Team1.Count; i++)
                {
                    if (Global.Data.CurrentDJRoomRolesData.Team1[i].RoleID == roleID)
                    {
                        return 1;
                    }
                }
            }

            return 2;
        }
        
        // 当前召唤兽的主人是自己
        public static bool IsOwnZhaoHuanShou(int ID)
        {
            // IsZhaoHuanShou runs first, so the SystemMonsters indexer is only reached for an id
            // that is present and has a MasterRoleID above 0.
            if (Global.IsZhaoHuanShou(ID) &&
                Global.Data.SystemMonsters[ID].MasterRoleID == Global.Data.RoleID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 技能信息配置
        /// </summary>
        public static MagicInfosConfig ConfigMagicInfos = new MagicInfosConfig();

        /// <summary>
        /// 当前地图数据
        /// </summary>
        public static GMapData CurrentMapData = new GMapData();

        /// <summary>
        /// 主角获得经验金币的飘字
        /// </summary>
        public static HUDText LeaderGainTextHeadText;

        /// <summary>
        /// 创建特效对象, tag 为特效的主人
        /// </summary>
        public static GDecoration GetDecoration(int decorationCode, GDecorationTypes decorationType, Point pos, bool autoRemove, object tag)
        {
            // A new GameObject named Decoration_ plus the code, for example Decoration_72, gets a
            // GDecoration component. Its Tag is the owner that RemoveObject later uses to detach
            // it.
            GDecoration dec = new GameObject("Decoration_" + decorationCode).AddComponent<GDecoration>();
            dec.Tag = tag;
            return dec;
        }

        /// <summary>
        /// 目标点相对当前点的方向(y向下): 0下 1左下 2左 3左上 4上 5右上 6右 7右下
        /// </summary>
        public static double GetDirectionByTan(double targetX, double targetY, double currentX, double currentY)
        {
            // The offsets are passed to Atan2 so that a target straight below gives angle 0, and
            // angles grow toward the left, matching the 0 to 7 order above.
            double angle = Math.Atan2(currentX - targetX, targetY - currentY);
            // Negative angles are moved into the range 0 to 2π so rounding gives a non-negative
            // sector.
            if (angle < 0)
                angle += 2 * Math.PI;
            // Each sector is 45 degrees. Rounding to the nearest sector and taking % 8 wraps an
            // angle near 2π back to 0. For example, target (0,100) seen from (100,0) gives
            // atan2(100,100) = π/4, which is direction 1.
            return (int)Math.Round(angle / (Math.PI / 4)) % 8;
        }

        /// <summary>
        /// 两点间的直线距离
        /// </summary>
        public static double GetTwoPointDistance(Point p1, Point p2)
        {
            // The differences are cast to double before multiplying, so large coordinates cannot
            // overflow int. For example, (0,0) and (30,40) give 50.
            return Math.Sqrt((double)(p1.X - p2.X) * (p1.X - p2.X) + (double)(p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary>
        /// 多语言文字, 默认语言即原文
        /// </summary>
        public static string GetLang(string text)
        {
            // Returns the text unchanged, so the Chinese labels above are shown as written.
            return text;
        }

        /// <summary>
        /// 魔剑士类型(0 力量型, 1 智力型)
        /// </summary>
        public static int GetMJSType()
        {
            // Uses the local role's data.
            return GetMJSType(Global.Data.roleData);
        }

        public static int GetMJSType(RoleData roleData)
        {
            // Strength above intelligence gives 0; a tie or higher intelligence gives 1.
            return roleData.PropStrength > roleData.PropIntelligence ? 0 : 1;
        }

        /// <summary>
        /// 主角身上是否有未过期的指定buffer
        /// </summary>
        public static bool IsBufferExist(int bufferID)
        {
            // Checks the local role's buffers.
            return IsBufferExist(bufferID, Global.Data.roleData);
        }

        public static bool IsBufferExist(int bufferID, RoleData roleData)
        {
            // A null BufferDataList counts as having no buffer.
            if (null == roleData.BufferDataList)
                return false;

            foreach (BufferData bufferData in roleData.BufferDataList)
            {
                // Returns true at the first entry with this id that IsBufferDataOver does not
                // report as over, so an entry with a matching id that is over does not count.
                if (bufferData.BufferID == bufferID && !Global.IsBufferDataOver(bufferData, 0L, false))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是召唤兽(有主人的怪物)
        /// </summary>
        public static bool IsZhaoHuanShou(int ID)
        {
            // ContainsKey is tested first, so an unknown id returns false instead of reaching the
            // indexer.
            return Global.Data.SystemMonsters.ContainsKey(ID) && Global.Data.SystemMonsters[ID].MasterRoleID > 0;
        }

        /// <summary>
        /// 按名称移除场景对象
        /// </summary>
        public static void RemoveObject(string name)
        {
            // Unknown names do nothing; a found object is removed with clearFromParent true and
            // then destroyed.
            IObject obj = ObjectsManager.FindObject(name);
            if (null != obj)
                RemoveObject(obj);
        }
    }
}

/*
 * Opens and closes a set of modal child windows on the play zone, each made of a GChildWindow host
 * and one content part. The Open methods build the host and part only when their fields are null
 * and wire the part's or window's close callback to a matching Close method. Each Close method
 * destroys the part, closes the host and nulls both fields, so the next Open builds them again.
 * The kuafu map path may first ask the player to quit a copy team, then builds a map view whose
 * FindRoad callback resolves a target in TansportPoint and starts auto-pathing. Two ToShowUI
 * overloads route a goods item either to a batch-use prompt or to a window chosen by id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AldaRix.Drawing;
using AldaRix.GameEngine.Logic;
using AldaRix.GameEngine.Network;
using AldaRix.GameFramework.Logic;
using Server.Tools;


public partial class PlayZone : BasePlayZone
{
    /// <summary>
    /// Tears down the part before its host window, and guards each step on null, so calling it
    /// twice or before anything was opened does nothing.
    /// </summary>
    public void CloseCompeteCityTiShiPartWindow()
    {
        if (null != competeCityPartTishi)
        {
            // Unity's Object.Destroy is deferred to the end of the frame, so the part is detached
            // from its parent first and leaves the hierarchy at once.
            competeCityPartTishi.transform.parent = null;
            UnityEngine.Object.Destroy(competeCityPartTishi.gameObject);
            // Clearing the field is what lets a later open build a fresh part instead of reusing a
            // destroyed one.
            competeCityPartTishi = null;
        }

        if (null != CompeteCityPartTishiWindow)
        {
            CloseChildWindow(CompeteCityPartTishiWindow);
            Root.Children.Remove(CompeteCityPartTishiWindow, true);
            // Nulling the host makes the next opener create and register a new window rather than
            // touch this closed one.
            CompeteCityPartTishiWindow = null;
        }
    }

    /// <summary>
    /// Host and part are built only while their fields are null, so repeated calls reuse both and
    /// only rerun SetContent on the same pair.
    /// </summary>
    public void OpenFightOverResultWindow()
    {
        if (null == FightOverResultWindow)
        {
            FightOverResultWindow = U3DUtils.NEW<GChildWindow>();
            FightOverResultWindow.IsShowModal = true;
            InitChildWindow(FightOverResultWindow, Global.GetLang("战斗结果"));
            FightOverResultWindow.ModalType = ChildWindowModalType.BlackBak;
            Root.Children.Add(FightOverResultWindow);
        }

        if (null == fightOverResult)
        {
            fightOverResult = U3DUtils.NEW<FightOverResult>();
            // The part's close request goes through ClosefightOverResultWindow, which nulls both
            // fields, so the following open rebuilds them.
            fightOverResult.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                ClosefightOverResultWindow();
            };
        }
        FightOverResultWindow.SetContent(FightOverResultWindow.BodyPresenter, fightOverResult);
    }

    /// <summary>
    /// Same teardown order as the other Close methods: destroy the detached part, then close and
    /// remove the host, nulling each field after its step.
    /// </summary>
    public void ClosefightOverResultWindow()
    {
        if (null != fightOverResult)
        {
            fightOverResult.transform.parent = null;
            UnityEngine.Object.Destroy(fightOverResult.gameObject);
            fightOverResult = null;
        }

        if (null != FightOverResultWindow)
        {
            CloseChildWindow(FightOverResultWindow);
            Root.Children.Remove(FightOverResultWindow, true);
            FightOverResultWindow = null;
        }
    }

    #region 跨服地图相关
    /// <summary>
    /// When Global.Data.CurrentCopyTeamData is set, the map is opened only from the prompt's
    /// callback and only when it reports ID 0. Any other answer leaves the team and the map
    /// untouched. Without a team the view opens at once.
    /// </summary>
    public void OpenKuafuMapView(int targetType, int taskID, int npcID, int mapCode, int ToPosX, int ToPosY, bool isWordMap = false, int bossID = 0, int teleportId = 0, bool BAutoFindRode = false, bool BComeFromTTaskBoxMini = false)
    {


        if (Global.Data.CurrentCopyTeamData != null)
        {
            Global.ZuDuiFuBenTeam(delegate(object s2, DPSelectedItemEventArgs e2)
            {
                if (e2.ID == 0)
                {
                    // The quit command goes out before the view opens, so the map is shown only
                    // after the player has chosen to leave the team.
                    GameInstance.Game.SpriteCopyTeam(TeamCmds.Quit);
                    NewOpenKuaFuMapView(targetType, taskID, npcID, mapCode, ToPosX, ToPosY, isWordMap, bossID, teleportId, BAutoFindRode, BComeFromTTaskBoxMini);
                }

            }, -1);
        }
        else
        {
            NewOpenKuaFuMapView(targetType, taskID, npcID, mapCode, ToPosX, ToPosY, isWordMap, bossID, teleportId, BAutoFindRode, BComeFromTTaskBoxMini);
        }

        return;
    }

    /// <summary>
    /// Window and map are built only when GlobalPlayZone.kuafuMapWindow is null. The map's BossID,
    /// TeleportID and MapCode, and the targets captured by its callbacks, come from the call that
    /// built it. A later call while the view is open changes only the two flags set at the end.
    /// </summary>
    private void NewOpenKuaFuMapView(int targetType, int taskID, int npcID, int mapCode, int ToPosX, int ToPosY, bool isWordMap = false, int bossID = 0, int teleportId = 0, bool BAutoFindRode = false, bool BComeFromTTaskBoxMini = false)
    {

        // These fields are read through the static GlobalPlayZone, so the open view belongs to
        // GData.GlobalPlayZone's instance and not necessarily to this one.
        if (null == GlobalPlayZone.kuafuMapWindow)
        {
            GlobalPlayZone.kuafuMapWindow = U3DUtils.NEW<GChildWindow>();
            GlobalPlayZone.kuafuMapWindow.IsShowModal = true;
            InitChildWindow(GlobalPlayZone.kuafuMapWindow, "_kuafuMapWindow");
            GlobalPlayZone.kuafuMapWindow.ModalType = ChildWindowModalType.BlackBak;
            GData.GlobalPlayZone.Children.Add(GlobalPlayZone.kuafuMapWindow);

            // Closing the host window by its own close control runs the same teardown as an
            // explicit close.
            kuafuMapWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                CloseKuafuMapView(null, null);
                return true;
            };

            if (null == GlobalPlayZone.kuafuzhuxianMap)
            {
                GlobalPlayZone.kuafuzhuxianMap = U3DUtils.NEW<KuafuzhuxianMap>();
                GlobalPlayZone.kuafuzhuxianMap.BossID = bossID;
                GlobalPlayZone.kuafuzhuxianMap.TeleportID = teleportId;
                // The line id is fixed at 1 for every map opened here.
                GlobalPlayZone.kuafuzhuxianMap.MapLineID = 1;
                GlobalPlayZone.kuafuzhuxianMap.MapCode = mapCode;

                // Runs only when isWordMap is false. The VIP flag is true when the player's VIP
                // level is at least the integer value of the "VIPBossChuanSong" parameter. For
                // example, a parameter of 3 and VIP level 5 give true, and TansportPoint then also
                // asks for a transport.
                GlobalPlayZone.kuafuzhuxianMap.FindRoad = delegate(object s, DPSelectedItemEventArgs e)
                {
                    if (false == isWordMap)
                    {
                        string VIPBossChuanSongStr = ConfigSystemParam.GetSystemParamByName("VIPBossChuanSong");
                        bool bBossVIPChuanSong = Global.GetVIPLeve() >= System.Convert.ToInt32(VIPBossChuanSongStr);

                        // Opened from the task box mini with "RiChangOpen" equal to "1", only
                        // targetType 1 moves the player, and it is remapped to type 2 so the point
                        // is looked up as a monster. Other target types do nothing on this path.
                        if (GlobalPlayZone.kuafuzhuxianMap.BComeFromTTaskBoxMini == true &&
                            "1" == ConfigSystemParam.GetSystemParamByName("RiChangOpen"))
                        {
                            if (targetType == 1)
                            {
                                TansportPoint(2, taskID, npcID, mapCode, ToPosX, ToPosY, bBossVIPChuanSong);
                            }
                        }
                        else
                        {
                            TansportPoint(targetType, taskID, npcID, mapCode, ToPosX, ToPosY, bBossVIPChuanSong);
                        }
                    }
                    // Reset after every find-road so only the first action after opening from the
                    // task box mini takes the special path.
                    GlobalPlayZone.kuafuzhuxianMap.BComeFromTTaskBoxMini = false;

                };

                GlobalPlayZone.kuafuzhuxianMap.DPSelectItem = delegate(object s, DPSelectedItemEventArgs e)
                {
                    // Type -10 closes the whole view, which nulls the map field. The null check
                    // below is needed because of that.
                    if (e.Type == -10)
                    {
                        CloseKuafuMapView(s, e);
                    }
                    if (null != GlobalPlayZone.kuafuzhuxianMap)
                    {
                        GlobalPlayZone.kuafuzhuxianMap.BComeFromTTaskBoxMini = false;
                    }

                };

                GlobalPlayZone.kuafuMapWindow.SetContent(GlobalPlayZone.kuafuMapWindow.BodyPresenter, GlobalPlayZone.kuafuzhuxianMap);

            }
        }
        // Applied on every call, including when the view was already open.
        GlobalPlayZone.kuafuzhuxianMap.BAutoFindOneRode = BAutoFindRode;
        GlobalPlayZone.kuafuzhuxianMap.BComeFromTTaskBoxMini = BComeFromTTaskBoxMini;
    }

    /// <summary>
    /// Clears WaitingForMapChange even when no view is open, then destroys the map before closing
    /// and removing its host window.
    /// </summary>
    public void CloseKuafuMapView(object sender, DPSelectedItemEventArgs args)
    {
        Global.Data.WaitingForMapChange = false;
        if (null != GlobalPlayZone.kuafuzhuxianMap)
        {
            GlobalPlayZone.kuafuzhuxianMap.transform.parent = null;
            UnityEngine.Object.Destroy(GlobalPlayZone.kuafuzhuxianMap.gameObject);
            GlobalPlayZone.kuafuzhuxianMap = null;
        }

        if (null != GlobalPlayZone.kuafuMapWindow)
        {
            // This overload is given this instance's Children, while the removal below acts on
            // GData.GlobalPlayZone's children.
            CloseChildWindow(Children, GlobalPlayZone.kuafuMapWindow);
            GData.GlobalPlayZone.Children.Remove(GlobalPlayZone.kuafuMapWindow, true);
            GlobalPlayZone.kuafuMapWindow = null;
        }
    }

    /// <summary>
    /// Sets TargetNpcID for every type. Type 2 takes the monster point with that id on mapCode,
    /// type 3 the NPC point, and any other type the given coordinates. It returns true on both of
    /// its return paths.
    /// </summary>
    public bool TansportPoint(int type, int taskID,
                            int npcID, int mapCode,
                            int toPosX, int toPosY, bool forceTansport = false)
    {
        Global.Data.TargetNpcID = npcID;
        Point ToPoint;
        if (type == 2)
        {
            // The lookup uses Global.Data.TargetNpcID, which was set from npcID just above, so the
            // two must stay in this order.
            ToPoint = Global.GetMonsterPointByID(mapCode, Global.Data.TargetNpcID);
        }
        else if (type == 3)
        {
            ToPoint = Global.GetNPCPointByID(mapCode, Global.Data.TargetNpcID);
        }
        else
        {
            ToPoint = new Point(toPosX, toPosY);
        }

        // A -1 in either coordinate stops before any pathing. For example, type 1 with toPosX of
        // -1 shows the error box and returns without moving the player.
        if (ToPoint.X == -1 || ToPoint.Y == -1)
        {
            GGameInfocs.AddGameInfoMessage(GameInfoTypeIndexes.Error, ShowGameInfoTypes.ErrAndBox, Global.GetLang("路径信息格式错误 ,无法自动寻路").substitute(), 0);
            return true;
        }

        if (type == 2)
        {
            // Monster targets path to the point itself and request the kill-monster action, while
            // NPC targets pass 120 and the NPC-dialog action. Plain points use the two-argument
            // overload.
            Global.Data.GameScene.AutoFindRoad(mapCode, ToPoint, 0, ExtActionTypes.EXTACTION_KILLMONSTER);
        }
        else if (type == 3)
        {
            Global.Data.GameScene.AutoFindRoad(mapCode, ToPoint, 120, ExtActionTypes.EXTACTION_NPCDLG);
        }
        else
        {
            Global.Data.GameScene.AutoFindRoad(mapCode, ToPoint);
        }

        //元宝vip传送
        if (forceTansport && Super.CanTransport(mapCode, true, false))
        {
            // Asked for only after pathing has started, and only when forceTansport is set and
            // Super.CanTransport allows mapCode. It sends the resolved point, so type 2 and 3
            // transports use the looked-up coordinates.
            GameInstance.Game.SpriteTaskTransport(mapCode, ToPoint.X, ToPoint.Y, 0);
        }

        return true;
    }
    #endregion

    #region 时装部分
    /// <summary>
    /// When the window already exists it is only made visible again, and page is ignored. A page
    /// change applies only when the window is built.
    /// </summary>
    public void ShowShiPinPart(int page = 0)
    {
        if (null != m_ShiPinPartWindow)
        {
            m_ShiPinPartWindow.Visibility = true;
        }
        else
        {
            m_ShiPinPartWindow = U3DUtils.NEW<GChildWindow>();
            m_ShiPinPartWindow.ModalType = ChildWindowModalType.BlackBak;
            m_ShiPinPartWindow.IsShowModal = true;
            InitChildWindow(m_ShiPinPartWindow, Global.GetLang("ShiPinPartWindow"));
            Container.Children.Add(m_ShiPinPartWindow);

            // Does the same teardown as CloseShiPinPart, so closing from the window or from the
            // part leaves both fields null.
            m_ShiPinPartWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                if (null != m_ShiPinPartWindow)
                {
                    UnityEngine.Object.Destroy(m_ShiPinPart);
                    m_ShiPinPart = null;

                    CloseChildWindow(m_ShiPinPartWindow);
                    m_ShiPinPartWindow = null;
                }
                return true;
            };
            // A part left from an earlier window is destroyed before its replacement is made, so
            // only one part is kept.
            if (null != m_ShiPinPart)
            {
                UnityEngine.Object.Destroy(m_ShiPinPart);
            }
            m_ShiPinPart = U3DUtils.NEW<ShiPinPart>();
            m_ShiPinPartWindow.Body.Add(m_ShiPinPart);
            m_ShiPinPart.ShowPage(page);
            m_ShiPinPart.Hander = delegate(object s, DPSelectedItemEventArgs e)
            {
                // Only IDType 0 closes the window. Other events from the part leave it open.
                if (e.IDType == 0)
                {
                    CloseShiPinPart();
                }
            };
        }
    }

    /// <summary>
    /// Guarded on the host window only. The part and the host are both dropped, so the next
    /// ShowShiPinPart takes its build branch.
    /// </summary>
    public void CloseShiPinPart()
    {
        if (null != m_ShiPinPartWindow)
        {
            UnityEngine.Object.Destroy(m_ShiPinPart);
            m_ShiPinPart = null;

            CloseChildWindow(m_ShiPinPartWindow);
            m_ShiPinPartWindow = null;
        }
    }

    /// <summary>
    /// Returns before building anything when Global.IsOperateUnPermitInKuaFuMapCheck reports true.
    /// </summary>
    public void OpenAoYunDaTiWindow()
    {
        if (Global.IsOperateUnPermitInKuaFuMapCheck(bShow: true, isDangFu: true))
        {
            return;
        }

        if (null == AoYunDaTiWindow)
        {
            AoYunDaTiWindow = U3DUtils.NEW<GChildWindow>();
            AoYunDaTiWindow.IsShowModal = true;
            AoYunDaTiWindow.ModalType = ChildWindowModalType.Translucent;
            InitChildWindow(AoYunDaTiWindow, Global.GetLang("购买界面"));
            // Registered on GData.GlobalPlayZone's children, so CloseAoYunDaTiWindow removes it
            // from the same collection.
            GData.GlobalPlayZone.Children.Add(AoYunDaTiWindow);
        }

        if (null == aoYunDaTiPart)
        {
            aoYunDaTiPart = U3DUtils.NEW<AoYunDaTiPart>();
            // Any event the part raises closes the window. No IDType check is made here.
            aoYunDaTiPart.DPSHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseAoYunDaTiWindow();
            };
        }
        AoYunDaTiWindow.SetContent(AoYunDaTiWindow.BodyPresenter, aoYunDaTiPart);
    }

    public void CloseAoYunDaTiWindow()
    {
        if (null != aoYunDaTiPart)
        {
            aoYunDaTiPart.transform.parent = null;
            UnityEngine.Object.Destroy(aoYunDaTiPart.gameObject);
            aoYunDaTiPart = null;
        }


        if (null != AoYunDaTiWindow)
        {
            // Closes against this instance's Children but removes from GData.GlobalPlayZone's
            // children, matching where the opener added it.
            CloseChildWindow(Children, AoYunDaTiWindow);
            GData.GlobalPlayZone.Children.Remove(AoYunDaTiWindow, true);
            AoYunDaTiWindow = null;
        }
    }

    /// <summary>
    /// isTianshi and number reach the part only when it is built. A second call while the part
    /// exists keeps the earlier values and shows the same part again.
    /// </summary>
    public void OpenBuyWindow(bool isTianshi, int number)
    {
        if (null == BuyWindow)
        {
            BuyWindow = U3DUtils.NEW<GChildWindow>();
            BuyWindow.IsShowModal = true;
            BuyWindow.ModalType = ChildWindowModalType.Translucent;
            InitChildWindow(BuyWindow, Global.GetLang("购买界面"));
            GData.GlobalPlayZone.Children.Add(BuyWindow);
        }

        if (null == BuyPart)
        {
            BuyPart = U3DUtils.NEW<AoYunDaTiPart_Buy>();
            BuyPart.isTianshi = isTianshi;
            // The count is shown as its plain decimal text.
            BuyPart.xianyoucishuLab.text = number.ToString();
            BuyPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseBuyWindow();
            };
        }
        BuyWindow.SetContent(BuyWindow.BodyPresenter, BuyPart);
    }
    #endregion

    #region 神器系统

    /// <summary>
    /// The window's close control and the part's IDType 0 event both lead to CloseShenQiSystemPart,
    /// so either one nulls both fields.
    /// </summary>
    public void OpenShenQiSystemPart()
    {
        if (null == shenQiSystemWindow)
        {
            shenQiSystemWindow = U3DUtils.NEW<GChildWindow>();
            shenQiSystemWindow.ModalType = ChildWindowModalType.BlackBak;
            shenQiSystemWindow.IsShowModal = true;
            InitChildWindow(shenQiSystemWindow, Global.GetLang("ShenQiSystemWindow"));
            Container.Children.Add(shenQiSystemWindow);

            shenQiSystemWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                CloseShenQiSystemPart();
                return true;
            };
        }

        if (null == shenQiSystemPart)
        {
            shenQiSystemPart = U3DUtils.NEW<ShenQiSystemPart>();
            shenQiSystemWindow.Body.Add(shenQiSystemPart);
            shenQiSystemPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                if (e.IDType == 0)
                {
                    CloseShenQiSystemPart();
                }
            };
        }
    }

    /// <summary>
    /// Guarded on the window only. The part is dropped with it, so the next open rebuilds the pair.
    /// </summary>
    private void CloseShenQiSystemPart()
    {
        if (null != shenQiSystemWindow)
        {
            UnityEngine.Object.Destroy(shenQiSystemPart);
            shenQiSystemPart = null;

            CloseChildWindow(shenQiSystemWindow);
            shenQiSystemWindow = null;
        }
    }

    /// <summary>
    /// IsShow receives type, titleName, count and content only when the part is built. No
    /// ChildWindowClose handler is set here, so closing goes through the part's IDType 0 callback.
    /// </summary>
    public void OpenShenQiPropertyPart(ShenQiPropertyType type, string titleName, int count, string content)
    {
        if (null == shenQiPropertyWindow)
        {
            shenQiPropertyWindow = U3DUtils.NEW<GChildWindow>();
            shenQiPropertyWindow.ModalType = ChildWindowModalType.Translucent;
            shenQiPropertyWindow.IsShowModal = true;
            InitChildWindow(shenQiPropertyWindow, Global.GetLang("ShenQiPropertyWindow"));
            Container.Children.Add(shenQiPropertyWindow);
        }

        if (null == shenQiPropertyPart)
        {
            shenQiPropertyPart = U3DUtils.NEW<ShenQiProperty>();
            shenQiPropertyPart.IsShow(type, titleName, count, content);
            shenQiPropertyWindow.Body.Add(shenQiPropertyPart);

            shenQiPropertyPart.CloseCallback = delegate(object s, DPSelectedItemEventArgs e)
            {
                if (e.IDType == 0)
                {
                    CloseShenQiPropertyPart();
                }
            };
        }
    }

    /// <summary>
    /// Clears both property fields so the next open shows the newly passed values.
    /// </summary>
    private void CloseShenQiPropertyPart()
    {
        if (null != shenQiPropertyWindow)
        {
            UnityEngine.Object.Destroy(shenQiPropertyPart);
            shenQiPropertyPart = null;

            CloseChildWindow(shenQiPropertyWindow);
            shenQiPropertyWindow = null;
        }
    }

    #endregion

    #region 军团采集活动

    /// <summary>
    /// Same lazy build as the other windows. Both the window's close control and the part's IDType
    /// 0 event lead to CloseArmyCaiJiPart.
    /// </summary>
    public void OpenArmyCaiJiActivityWindow()
    {
        if (null == armyCaiJiActivityWindow)
        {
            armyCaiJiActivityWindow = U3DUtils.NEW<GChildWindow>();
            armyCaiJiActivityWindow.ModalType = ChildWindowModalType.BlackBak;
            armyCaiJiActivityWindow.IsShowModal = true;
            InitChildWindow(armyCaiJiActivityWindow, Global.GetLang("AmyCaiJiActivityWindow"));
            Container.Children.Add(armyCaiJiActivityWindow);


            armyCaiJiActivityWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                CloseArmyCaiJiPart();
                return true;
            };
        }

        if (null == armyCaiJiPart)
        {
            armyCaiJiPart = U3DUtils.NEW<ArmyCaiJiPart>();
            armyCaiJiActivityWindow.Body.Add(armyCaiJiPart);

            armyCaiJiPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                if (e.IDType == 0)
                {
                    CloseArmyCaiJiPart();
                }
            };
        }
    }

    /// <summary>
    /// Closing the window and nulling both fields lets the next OpenArmyCaiJiActivityWindow start
    /// from an empty state.
    /// </summary>
    private void CloseArmyCaiJiPart()
    {
        if (null != armyCaiJiActivityWindow)
        {
            UnityEngine.Object.Destroy(armyCaiJiPart);
            armyCaiJiPart = null;

            CloseChildWindow(armyCaiJiActivityWindow);
            armyCaiJiActivityWindow = null;
        }
    }

    #endregion

    #region 战盟红包

    /// <summary>
    /// True from the moment OpenZhanMengHongBaoWindow builds the part until
    /// CloseZhanMengHongBaoPart clears it.
    /// </summary>
    public bool IsExistZhanMengHongBao()
    {
        if (null != mZhanMengHongBaoPart)
        {
            return true;
        }

        return false;
    }

    public void OpenZhanMengHongBaoWindow(bool isFirstOpen)
    {
        // Tears down any open window first, so each call builds a new part that receives this
        // call's isFirstOpen, unlike the windows above that reuse their part.
        CloseZhanMengHongBaoPart();

        if (null == mZhanMengHongBaoWindow)
        {
            mZhanMengHongBaoWindow = U3DUtils.NEW<GChildWindow>();
            mZhanMengHongBaoWindow.ModalType = ChildWindowModalType.BlackBak;
            mZhanMengHongBaoWindow.IsShowModal = true;
            InitChildWindow(mZhanMengHongBaoWindow, Global.GetLang("ZhanMengHongBaoWindow"));
            Container.Children.Add(mZhanMengHongBaoWindow);

            mZhanMengHongBaoWindow.ChildWindowClose = delegate(object s, EventArgs e)
                {
                    CloseZhanMengHongBaoPart();
                    return true;
                };
        }

        if (null == mZhanMengHongBaoPart)
        {
            mZhanMengHongBaoPart = U3DUtils.NEW<ZhanMengHongBaoPart>();
            mZhanMengHongBaoWindow.Body.Add(mZhanMengHongBaoPart);
            // Set right after the part is added and before the close handler is wired.
            mZhanMengHongBaoPart.SetIsFirstOpenHongBaoWindow(isFirstOpen);
            mZhanMengHongBaoPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
                {
                    if (e.IDType == 0)
                    {
                        CloseZhanMengHongBaoPart();
                    }
                };
        }
    }

    /// <summary>
    /// Unlike the earlier Close methods, the part is destroyed only when it is non-null, though
    /// clearing still depends on the window being open.
    /// </summary>
    private void CloseZhanMengHongBaoPart()
    {
        if (null != mZhanMengHongBaoWindow)
        {
            if (null != mZhanMengHongBaoPart)
            {
                UnityEngine.Object.Destroy(mZhanMengHongBaoPart);
                mZhanMengHongBaoPart = null;
            }

            CloseChildWindow(mZhanMengHongBaoWindow);
            mZhanMengHongBaoWindow = null;
        }
    }

    /// <summary>
    /// Closes any open window first, so every call shows a part built from this call's data. data
    /// defaults to null and is still handed on.
    /// </summary>
    public void OpenChaiHongBaoWindow(ShowHongBaoData data = null)
    {
        CloseChaiHongBaoPart();

        if (null == mChaiHongBaoPartWindow)
        {
            mChaiHongBaoPartWindow = U3DUtils.NEW<GChildWindow>();
            mChaiHongBaoPartWindow.ModalType = ChildWindowModalType.Translucent;
            mChaiHongBaoPartWindow.IsShowModal = true;
            InitChildWindow(mChaiHongBaoPartWindow, Global.GetLang("ChaiHongBaoPartWindow"));
            Container.Children.Add(mChaiHongBaoPartWindow);

            mChaiHongBaoPartWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                CloseChaiHongBaoPart();
                return true;
            };
        }

        if (null == mChaiHongBaoPart)
        {
            mChaiHongBaoPart = U3DUtils.NEW<ChaiHongBaoPart>();
            mChaiHongBaoPartWindow.Body.Add(mChaiHongBaoPart);
            // Server data is pushed into the new part before its close handler is attached.
            mChaiHongBaoPart.NotifyInitDataByServerData(data);
            mChaiHongBaoPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                if (e.IDType == 0)
                {
                    CloseChaiHongBaoPart();
                }
            };
        }
    }

    private void CloseChaiHongBaoPart()
    {
        if (null != mChaiHongBaoPartWindow)
        {
            if (null != mChaiHongBaoPart)
            {
                UnityEngine.Object.Destroy(mChaiHongBaoPart);
                mChaiHongBaoPart = null;
            }

            CloseChildWindow(mChaiHongBaoPartWindow);
            mChaiHongBaoPartWindow = null;
        }
    }

    /// <summary>
    /// Same rebuild-on-every-open pattern as OpenChaiHongBaoWindow, with data passed to
    /// NotifyInitDataByServerData even when it is null.
    /// </summary>
    public void OpenHongBaoDetailsPartWindow(HongBaoDeatilsData data = null)
    {
        CloseHongBaoDetailsPart();

        if (null == mHongBaoDetailsPartWindow)
        {
            mHongBaoDetailsPartWindow = U3DUtils.NEW<GChildWindow>();
            mHongBaoDetailsPartWindow.ModalType = ChildWindowModalType.Translucent;
            mHongBaoDetailsPartWindow.IsShowModal = true;
            InitChildWindow(mHongBaoDetailsPartWindow, Global.GetLang("HongBaoDetailsPartWindow"));
            Container.Children.Add(mHongBaoDetailsPartWindow);

            mHongBaoDetailsPartWindow.ChildWindowClose = delegate(object s, EventArgs e)
            {
                CloseHongBaoDetailsPart();
                return true;
            };
        }

        if (null == mHongBaoDetailsPart)
        {
            mHongBaoDetailsPart = U3DUtils.NEW<HongBaoDetailsPart>();
            mHongBaoDetailsPartWindow.Body.Add(mHongBaoDetailsPart);
            mHongBaoDetailsPart.NotifyInitDataByServerData(data);
            mHongBaoDetailsPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                if (e.IDType == 0)
                {
                    CloseHongBaoDetailsPart();
                }
            };
        }
    }

    /// <summary>
    /// Destroys the details part only if present, then closes and forgets its window.
    /// </summary>
    private void CloseHongBaoDetailsPart()
    {
        if (null != mHongBaoDetailsPartWindow)
        {
            if (null != mHongBaoDetailsPart)
            {
                UnityEngine.Object.Destroy(mHongBaoDetailsPart);
                mHongBaoDetailsPart = null;
            }

            CloseChildWindow(mHongBaoDetailsPartWindow);
            mHongBaoDetailsPartWindow = null;
        }
    }
    #endregion

    #region 子窗口
    /// <summary>
    /// The kuafu map methods read and write their window fields through this instance rather than
    /// through this.
    /// </summary>
    public static PlayZone GlobalPlayZone
    {
        get { return GData.GlobalPlayZone; }
    }

    public GameTaskBoxMini GameTaskBoxMini;
    /// <summary>
    /// Each window field pairs with the part field after it. Null means closed: Open methods build
    /// on null and Close methods set both back to null.
    /// </summary>
    protected GChildWindow kuafuMapWindow;
    protected KuafuzhuxianMap kuafuzhuxianMap;
    protected GChildWindow FightOverResultWindow;
    protected FightOverResult fightOverResult;
    protected GChildWindow m_ShiPinPartWindow;
    protected ShiPinPart m_ShiPinPart;
    protected GChildWindow AoYunDaTiWindow;
    protected AoYunDaTiPart aoYunDaTiPart;
    protected GChildWindow BuyWindow;
    protected AoYunDaTiPart_Buy BuyPart;
    protected GChildWindow shenQiSystemWindow;
    protected ShenQiSystemPart shenQiSystemPart;
    protected GChildWindow shenQiPropertyWindow;
    protected ShenQiProperty shenQiPropertyPart;
    protected GChildWindow armyCaiJiActivityWindow;
    protected ArmyCaiJiPart armyCaiJiPart;
    /// <summary>
    /// These three pairs are always torn down at the start of their Open method, so they never
    /// carry state from one opening to the next.
    /// </summary>
    protected GChildWindow mZhanMengHongBaoWindow;
    protected ZhanMengHongBaoPart mZhanMengHongBaoPart;
    protected GChildWindow mChaiHongBaoPartWindow;
    protected ChaiHongBaoPart mChaiHongBaoPart;
    protected GChildWindow mHongBaoDetailsPartWindow;
    protected HongBaoDetailsPart mHongBaoDetailsPart;

    /// <summary>
    /// Detaches and destroys the part before closing the host, and nulls both so OpenBuyWindow
    /// picks up new isTianshi and number values.
    /// </summary>
    public void CloseBuyWindow()
    {
        if (null != BuyPart)
        {
            BuyPart.transform.parent = null;
            UnityEngine.Object.Destroy(BuyPart.gameObject);
            BuyPart = null;
        }

        if (null != BuyWindow)
        {
            CloseChildWindow(Children, BuyWindow);
            GData.GlobalPlayZone.Children.Remove(BuyWindow, true);
            BuyWindow = null;
        }
    }

    /// <summary>
    /// The batch-use choice for the goods with this dbID: use one, use all, or cancel.
    /// </summary>
    public void ToShowUI(int dbID)
    {
        // An unknown dbID returns before any prompt is shown.
        var gd = Global.GetGoodsDataByDbID(dbID);
        if (null == gd)
        {
            return;
        }
        // The prompt shows the goods name and the count held when it opened. Buttons are indexed
        // 0, 1 and 2 in list order.
        MessageBox.ShowBox(Global.GetLang("批量使用") + " " + Global.GetGoodsNameByID(gd.GoodsID) + " x" + gd.GCount,
            new List<string> { Global.GetLang("使用1个"), Global.GetLang("全部使用"), Global.GetLang("取消") }, 2, 0, 0,
            delegate(int index)
            {
                if (index < 2)
                {
                    // Index 0 uses one item and index 1 uses the captured count. For example, with
                    // GCount 5, choosing the second button sends a use of 5. Index 2 and above
                    // send nothing.
                    GameInstance.Game.SpriteUseGoods(gd.Id, gd.GoodsID, 0 == index ? 1 : gd.GCount);
                }
            }, null, 0, false, "");
    }

    /// <summary>
    /// Opens the window a goods' GlUI id names; ids naming no window only tell the player.
    /// </summary>
    public void ToShowUI(int uiID, int goodsID)
    {
        // Falls back to 0 when ServerData or LastServer is null. Only cases 4 and 5 use the value.
        int serverID = Global.Data.ServerData?.LastServer?.nServerID ?? 0;
        switch (uiID)
        {
            case 1: //荣耀殿堂
                ShowGloryHallPart();
                break;
            case 2: //跨服夺宝
                ShowKuaFuPlunderPart();
                break;
            case 3: //夺宝服务器列表
                ShowKuaFuPlunderSeverListPart();
                break;
            case 4: //投注
                ShowKuaFuPlunderBiddingPart(serverID);
                break;
            case 5: //服务器信息
                ShowKuaFuPlunderServerInFPart(serverID);
                break;
            case 6: //饰品预览
                // goodsID is used only by this case. The other ids ignore it.
                ShowActivityCommonShiPinPreviewPart(new ActivityCommonSaiShipPinPart.SpecialOrnament { GoodsID = goodsID });
                break;
            case 7: //账户绑定
                OpenIDBindingWindow();
                break;
            default:
                // Any id from 8 upward, or 0 and below, opens nothing and shows only this hint.
                Super.HintMainText(Global.GetLang("该界面暂未开放"), 10, 3);
                break;
        }
    }
    #endregion
}

/*
 * Gives PlayZone open and close methods for a set of child windows, each held as a GChildWindow
 * field plus a content part field. An open method builds the window with U3DUtils.NEW, sets its
 * modal style, titles it through InitChildWindow with a localized string, and adds it to
 * Root.Children (the fashion window goes to Container). It then creates the part, routes the
 * part's close event back to the matching close method, and places the part with SetContent or
 * Body.Add. A close method destroys the part, closes and removes the window, and sets both fields
 * to null, so the next open builds everything again. The null checks in the close methods make a
 * repeated close do nothing.
 */
using System;
using UnityEngine;
using ClientTools;
using Server.Data;
using AldaRix.GameEngine.Logic;
using AldaRix.GameFramework.Logic;
using AldaRix.Tools.AssetLoader;

public partial class PlayZone : BasePlayZone,ISystemHelpPart
{
    #region 主体副本狮驼城激怒夺宝领奖界面
    //主体副本狮驼城-等级礼包
    protected                GChildWindow                            m_ZhuTiFuShiLianJiangLiWindow;
    /// <summary>
    /// Holds the content part shown inside m_ZhuTiFuShiLianJiangLiWindow; closing that window sets
    /// this field to null.
    /// </summary>
    public                   ZhuTiFuBOSSLingJiangPart                m_ZhuTiFuShiLianJiangLiPart;
    /// <summary>
    /// Tears down the level-gift window; it does nothing while the window field is null.
    /// </summary>
    public void CloseZhuTiFuShiLianJiangLiPartWindow()
    {
        if (null != m_ZhuTiFuShiLianJiangLiWindow)
        {
            // The part field is only set to null here and is not destroyed on its own; it goes
            // away with the window removal below.
            m_ZhuTiFuShiLianJiangLiPart = null;
            m_ZhuTiFuShiLianJiangLiWindow.Visibility = false;
            CloseChildWindow(m_ZhuTiFuShiLianJiangLiWindow);
            // The true argument is passed on each Remove call in this class, and the window field
            // is set to null next so a later open starts over.
            Root.Children.Remove(m_ZhuTiFuShiLianJiangLiWindow, true);
            m_ZhuTiFuShiLianJiangLiWindow = null;
        }
    }
    #endregion

    #region 多人副本激怒寻宝界面
    /// <summary>
    /// The hint window and its part are created together and cleared together by
    /// CloseFuBenTiShiPartWindow.
    /// </summary>
    protected            GChildWindow            m_FuBenTiShiWindow;
    public               FuBenTiShiPart          m_FuBenTiShiPart;

    //打开副本提示界面
    public void OpenFuBenTiShiPartWindow(int typeId, int zhanLi)
    {
        //关闭
        CloseFuBenTiShiPartWindow();
        // The close call above has already set both fields to null, so this branch runs on every
        // call and each open rebuilds the window with the current typeId and zhanLi.
        if (m_FuBenTiShiPart == null)
        {
            // BlackBak plus Modal and IsShowModal give this window a dark modal backdrop.
            m_FuBenTiShiWindow = U3DUtils.NEW<GChildWindow>();
            m_FuBenTiShiWindow.ModalType = ChildWindowModalType.BlackBak;
            m_FuBenTiShiWindow.Modal = true;
            m_FuBenTiShiWindow.IsShowModal = true;

            m_FuBenTiShiPart = U3DUtils.NEW<FuBenTiShiPart>();
            InitChildWindow(m_FuBenTiShiWindow, Global.GetLang("FuBenTiShiPart"));
            //载入部件
            Root.Children.Add(m_FuBenTiShiWindow);
            // The data arrives before the part is placed into the window by SetContent at the end.
            m_FuBenTiShiPart.GetData(typeId, zhanLi);
            //窗体关闭处理
            m_FuBenTiShiWindow.ChildWindowClose = delegate(object s, System.EventArgs e)
            {
                // The window's own close box and the part's dpsHandlerClose below both lead to the
                // same close method, so either one fully removes the window.
                CloseFuBenTiShiPartWindow();
                return true;
            };
            m_FuBenTiShiPart.dpsHandlerClose = delegate(System.Object s, DPSelectedItemEventArgs e)
            {
                CloseFuBenTiShiPartWindow();
            };
            // The part is attached to BodyPresenter only after both close delegates are in place.
            m_FuBenTiShiWindow.SetContent(m_FuBenTiShiWindow.BodyPresenter, m_FuBenTiShiPart, 0, 0, true);
        }
    }
    // 关闭副本提示界面
    public void CloseFuBenTiShiPartWindow()
    {
        // The part's GameObject is destroyed before the window is removed from Root, and each
        // field is checked on its own so a half-built state is still cleared.
        if (null != m_FuBenTiShiPart)
        {
            GameObject.Destroy(m_FuBenTiShiPart.gameObject);
            m_FuBenTiShiPart = null;
        }
        if (null != m_FuBenTiShiWindow)
        {
            m_FuBenTiShiWindow.Visibility = false;
            CloseChildWindow(m_FuBenTiShiWindow);
            Root.Children.Remove(m_FuBenTiShiWindow, true);
            m_FuBenTiShiWindow = null;
        }
    }
    #endregion

    /// <summary>
    /// 战盟联赛比赛伤害伤害
    /// </summary>
    public GChildWindow ZhanMengLianSaiCompetitionDamageTeXiaoWindow;

    /// <summary>
    /// 界面对象
    /// </summary>
    protected ZhanMengLianSaiCompetitionDamageTeXiao zhanMengLianSaiCompetitionDamageTeXiaoPart;

    #region 神域争霸赛界面

    /// <summary>
    /// Window and part for the Olympics screen; CloseOlympicsWindow checks only the window before
    /// clearing both.
    /// </summary>
    protected GChildWindow olympicsWindow;
    protected OlympicsPart olympicsPart;
    public void OpenOlympicsWindow()
    {
        // With the arguments true and false, a true result from the cross-server map check makes
        // the method return before anything is created.
        if (Global.IsOperateUnPermitInKuaFuMapCheck(true, false))
        {
            //跨服地图中，不允许操作
            return;
        }

        // No null check comes first, so each call assigns a new window to this field.
        olympicsWindow = U3DUtils.NEW<GChildWindow>();
        olympicsWindow.Modal = true;
        olympicsWindow.IsShowModal = true;
        InitChildWindow(olympicsWindow, Global.GetLang("Olympics"));
        Root.Children.Add(olympicsWindow);
        olympicsWindow.ChildWindowClose = delegate(object s, System.EventArgs e)
        {
            CloseOlympicsWindow();
            return true;
        };
        olympicsPart = U3DUtils.NEW<OlympicsPart>();
        // Of the part's selection events, only an ID of 0 closes the window; other IDs are left to
        // the part.
        olympicsPart.DPSelectedItem = delegate(object s, DPSelectedItemEventArgs e)
        {
            if (e.ID == 0)
            {
                CloseOlympicsWindow();
            }
        };
        // Cancels automatic path-finding on the current scene, read through the scene property,
        // while this screen is open.
        scene.CancelAutoFindRoad(true);
        olympicsWindow.SetContent(olympicsWindow.BodyPresenter, olympicsPart, 0, 0, true);
    }

    public void CloseOlympicsWindow()
    {
        if(olympicsWindow!=null)
        {
            // The shared Olympics data is cleared before the part is destroyed.
            OlympicsDataManage.Clear();
            // This part is released through its own Destroy method rather than GameObject.Destroy.
            olympicsPart.Destroy();
            olympicsPart = null;
            olympicsWindow.Visibility = false;
            CloseChildWindow(olympicsWindow);
            Root.Children.Remove(olympicsWindow, true);
            olympicsWindow = null;
        }
    }
    #endregion


    #region 竞技场战神殿

    protected GChildWindow zhanmengshendianWindow;
    protected ZhanMengShenDianPart zhanmengshendianPart;

    /// <summary>
    /// Window and part are created lazily and separately, so a second open reuses both and sets the
    /// same content again.
    /// </summary>
    public void OpenShenDianWindow()
    {
        if (zhanmengshendianWindow == null)
        {
            zhanmengshendianWindow = U3DUtils.NEW<GChildWindow>();
            zhanmengshendianWindow.IsShowModal = true;
            InitChildWindow(zhanmengshendianWindow, Global.GetLang("战盟神殿"));
            // The modal type is set after InitChildWindow here, whereas some other opens set it
            // before.
            zhanmengshendianWindow.ModalType = ChildWindowModalType.BlackBak;
            Root.Children.Add(zhanmengshendianWindow);
        }

        if (zhanmengshendianPart == null)
        {
            zhanmengshendianPart = U3DUtils.NEW<ZhanMengShenDianPart>();
            // The part's CloseHandler is the only close route wired in this method.
            zhanmengshendianPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseShenDianWindow();
            };
           
        }

        zhanmengshendianWindow.SetContent(zhanmengshendianWindow.BodyPresenter, zhanmengshendianPart, 0, 0, true);
    }

    public void CloseShenDianWindow()
    {
        if (zhanmengshendianPart != null)
        {
            // Unity runs GameObject.Destroy at the end of the frame, so the part is detached first
            // to take it out of the window's hierarchy right away.
            zhanmengshendianPart.transform.parent = null;
            GameObject.Destroy(zhanmengshendianPart.gameObject);
            zhanmengshendianPart = null;
        }

        if (zhanmengshendianWindow != null)
        {
            // Unlike several other close methods, this one does not set Visibility to false before
            // CloseChildWindow.
            CloseChildWindow(zhanmengshendianWindow);
            Root.Children.Remove(zhanmengshendianWindow, true);
            zhanmengshendianWindow = null;
        }
    }
    #endregion
    #region 账户绑定
    /// <summary>
    /// The account-binding window and its part; CloseIDBindingWindow decides what to tear down by
    /// whether the part is set.
    /// </summary>
    protected GChildWindow IDBindingWindow;
    protected IdBingingPart m_IdBingingPart;
    //账户绑定界面
    private void OpenIDBindingWindow()
    {
        // Uses the window object's boolean conversion, so an existing window makes the call return
        // without building a second one.
        if (IDBindingWindow)
            return;
        // Runs the account-binding detection before the window is built.
        Global.DetectionIDBinding(); //账户绑定检测
        IDBindingWindow = U3DUtils.NEW<GChildWindow>();
        // TransBak is used here instead of the dark BlackBak backdrop used by most windows in this
        // class.
        IDBindingWindow.ModalType = ChildWindowModalType.TransBak;
        InitChildWindow(IDBindingWindow, Global.GetLang("IDBinding"));
        Root.Children.Add(IDBindingWindow);
        IDBindingWindow.ChildWindowClose = delegate(object s, System.EventArgs e)
        {
            CloseIDBindingWindow();
            return true;
        };
        m_IdBingingPart = U3DUtils.NEW<IdBingingPart>();
        // The part is added straight to Body rather than placed with SetContent.
        IDBindingWindow.Body.Add(m_IdBingingPart);
        // The binding state is read once here and decides BtnType at the end.
        var isBound = Global.IsBinding;

        // Three routes close this window: the window close box, a left mouse button release on the
        // part's close button, and the part's own ChildWindowClose.
        m_IdBingingPart.m_CloseBtn.MouseLeftButtonUp = delegate(object s, AldaRix.GameEngine.SilverLight.MouseEvent e)
        {
            CloseIDBindingWindow();
        };
        m_IdBingingPart.ChildWindowClose = delegate(object s, EventArgs e)
        {
            CloseIDBindingWindow();
            return true;
        };
        // A bound account gets BtnType 1 and an unbound one gets BtnType 0.
        if (isBound)
        {
            m_IdBingingPart.BtnType = 1;
        }
        else
        {
            m_IdBingingPart.BtnType = 0;
        }
    }

    public void CloseIDBindingWindow()
    {
        // Teardown depends on the part field; when the part is null the window is left as it is.
        if (m_IdBingingPart != null)
        {
            m_IdBingingPart.Destroy();
            m_IdBingingPart = null;

            IDBindingWindow.Visibility = false;
            CloseChildWindow(IDBindingWindow);
            Root.Children.Remove(IDBindingWindow, true);
            IDBindingWindow = null;
        }
    }

    /// <summary>
    /// Public fields, so other code can test whether the low-power window is open.
    /// </summary>
    public GChildWindow LowPowerWindow;
    public LowPowerPart lowPowerPart;
    /// <summary>
    /// The part's close button only forwards to the caller's handler; it does not close the window
    /// itself, so the caller must call CloseLowPower.
    /// </summary>
    public void OpenLowPowerPart(DPSelectedItemEventHandler CloseLowPowerHandler)
    {
        // A second open while the window exists does nothing and keeps the first handler.
        if (null == LowPowerWindow)
        {
            LowPowerWindow = U3DUtils.NEW<GChildWindow>();
            // Translucent is the modal type for this window.
            LowPowerWindow.ModalType = ChildWindowModalType.Translucent;
            InitChildWindow(LowPowerWindow, Global.GetLang("省电模式"));
            Root.Children.Add(LowPowerWindow);

            // The part is created with the name LowPowerPart passed to U3DUtils.NEW.
            lowPowerPart = U3DUtils.NEW<LowPowerPart>("LowPowerPart");
            lowPowerPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                // With a null handler, closing the part has no effect.
                if (null != CloseLowPowerHandler)
                {
                    CloseLowPowerHandler(s, e);
                }
            };
            LowPowerWindow.SetContent(LowPowerWindow.BodyPresenter, lowPowerPart, 0, 0, true);
        }
    }

    /// <summary>
    /// Teardown destroys the GameObjects directly and does not go through CloseChildWindow or
    /// Root.Children.Remove.
    /// </summary>
    public void CloseLowPower()
    {
        if (null != LowPowerWindow)
        {
            // The part is checked on its own inside the window check, so a missing part does not
            // stop the window from being destroyed.
            if (null != lowPowerPart)
            {
                GameObject.Destroy(lowPowerPart.gameObject);
                lowPowerPart = null;
            }
            GameObject.Destroy(LowPowerWindow.gameObject);
            LowPowerWindow = null;
        }
    }
    #endregion

    #region 时装橱窗钻石路径
    protected GChildWindow _FashionWardrobePartwindow;
    /// <summary>
    /// The wardrobe part is replaced on every call to ShowFashionWardrobePart, while the window is
    /// reused.
    /// </summary>
    protected       FashionWardrobePart       _FashionWardrobePart   = null;
    public void ShowFashionWardrobePart(int dbid = 0)
    {
        // With the arguments true and true, a true result from the cross-server map check stops
        // the wardrobe from opening.
        if (Global.IsOperateUnPermitInKuaFuMapCheck(true,true))
        {
            //跨服地图中，不允许操作
            return;
        }
        // An existing window is made visible again instead of being rebuilt.
        if (null != _FashionWardrobePartwindow)
        {
            _FashionWardrobePartwindow.Visibility = true;
        }
        else
        {
            _FashionWardrobePartwindow = U3DUtils.NEW<GChildWindow>();
            _FashionWardrobePartwindow.ModalType = ChildWindowModalType.BlackBak;
            _FashionWardrobePartwindow.IsShowModal = true;
            InitChildWindow(_FashionWardrobePartwindow, Global.GetLang("FashionWardrobePart"));
            // The new window is added to Container, not Root.
            Container.Children.Add(_FashionWardrobePartwindow);
        }
        // Any earlier part is destroyed so that each call starts with a fresh part for the chosen
        // type.
        if (null != _FashionWardrobePart)
            GameObject.Destroy(_FashionWardrobePart.gameObject);
        _FashionWardrobePart = U3DUtils.NEW<FashionWardrobePart>();
        // The tab type starts at 0 and changes only when dbid names an item the player holds; for
        // example, an item in category 25 gives type 2.
        byte type = 0;
        if (dbid != 0)
        {
            GoodsData gd = Global.GetGoodsDataByDbID(dbid);
            if (gd != null)
            {
                // Categories map as 8 to 1, 24 to 0, 25 to 2 and 26 to 3; any other category, a
                // missing item or a dbid of 0 keeps type 0.
                int categoriy = Global.GetCategoriyByGoodsID(gd.GoodsID);
                if (categoriy == 8)
                    type = 1;
                else if (categoriy == 24)
                    type = 0;
                else if (categoriy == 25)
                    type = 2;
                else if (categoriy == 26)
                    type = 3;
            }
        }
        // The type is set before the part is added to the window body.
        _FashionWardrobePart.SetType(type);
        _FashionWardrobePartwindow.Body.Add(_FashionWardrobePart);
        // The close event of the part removes both the part and the window.
        _FashionWardrobePart.Hander = delegate(object s, DPSelectedItemEventArgs e)
        {
           CloseFashionWardrobePart();
        };
    }

    public void CloseFashionWardrobePart()
    {
        // Teardown depends on the part field; when only the window exists, nothing happens.
        if (null != _FashionWardrobePart)
        {
            GameObject.Destroy(_FashionWardrobePart.gameObject);
            _FashionWardrobePart = null;
            _FashionWardrobePartwindow.Visibility = false;
            CloseChildWindow(_FashionWardrobePartwindow);
            Root.Children.Remove(_FashionWardrobePartwindow, true);
            _FashionWardrobePartwindow = null;
        }
    }
    #endregion
    #region 锦标赛战场
    protected GChildWindow PKLoversWindow;
    protected PKLoversPart pkLoversPart;

    /// <summary>
    /// Window and part are built lazily and reused across opens.
    /// </summary>
    public void OpenPKLoversWindow()
    {
        if (PKLoversWindow == null)
        {
            PKLoversWindow = U3DUtils.NEW<GChildWindow>();
            PKLoversWindow.IsShowModal = true;
            InitChildWindow(PKLoversWindow, Global.GetLang("夫妻竞技场"));
            PKLoversWindow.ModalType = ChildWindowModalType.BlackBak;
            Root.Children.Add(PKLoversWindow);


        }

        if (pkLoversPart == null)
        {
            pkLoversPart = U3DUtils.NEW<PKLoversPart>();
            pkLoversPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                ClosePKLoversWindow();
            };
            // The part's item event opens the exchange window with type 4 and page 0 on top of
            // this one, leaving this window open.
            pkLoversPart.ItemHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                ShowMuDuiHuanWindow(4, 0);
            };
        }

        PKLoversWindow.SetContent(PKLoversWindow.BodyPresenter, pkLoversPart, 0, 0, true);
    }

    public void ClosePKLoversWindow()
    {
        if (pkLoversPart != null)
        {
            // The part is detached before the deferred Destroy so it leaves the window's hierarchy
            // at once.
            pkLoversPart.transform.parent = null;
            GameObject.Destroy(pkLoversPart.gameObject);
            pkLoversPart = null;
        }

        if (PKLoversWindow != null)
        {
            CloseChildWindow(PKLoversWindow);
            Root.Children.Remove(PKLoversWindow, true);
            PKLoversWindow = null;
        }
    }

    protected GChildWindow PKLoversXunZhaoDuiShouWindow;
    protected PKLoversPartXunZhaoDuiShou pkLoversPartXunZhaoDuiShou;

    /// <summary>
    /// Builds the find-opponent window the same lazy way, with a translucent backdrop, and the
    /// part's only close route calls ClosePKLoversXunZhaoDuiShouWindow.
    /// </summary>
    public void OpenPKLoversXunZhaoDuiShouWindow()
    {
        if (PKLoversXunZhaoDuiShouWindow == null)
        {
            PKLoversXunZhaoDuiShouWindow = U3DUtils.NEW<GChildWindow>();
            PKLoversXunZhaoDuiShouWindow.IsShowModal = true;
            InitChildWindow(PKLoversXunZhaoDuiShouWindow, Global.GetLang("夫妻竞技场寻找对手"));
            PKLoversXunZhaoDuiShouWindow.ModalType = ChildWindowModalType.Translucent;
            Root.Children.Add(PKLoversXunZhaoDuiShouWindow);


        }

        if (pkLoversPartXunZhaoDuiShou == null)
        {
            pkLoversPartXunZhaoDuiShou = U3DUtils.NEW<PKLoversPartXunZhaoDuiShou>();
            pkLoversPartXunZhaoDuiShou.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                ClosePKLoversXunZhaoDuiShouWindow();
            };
        }

        PKLoversXunZhaoDuiShouWindow.SetContent(PKLoversXunZhaoDuiShouWindow.BodyPresenter, pkLoversPartXunZhaoDuiShou,
            0, 0, true);
    }

    public void ClosePKLoversXunZhaoDuiShouWindow()
    {
        if (pkLoversPartXunZhaoDuiShou != null)
        {
            // The part is detached before Destroy runs at the end of the frame, then the window is
            // closed and removed.
            pkLoversPartXunZhaoDuiShou.transform.parent = null;
            GameObject.Destroy(pkLoversPartXunZhaoDuiShou.gameObject);
            pkLoversPartXunZhaoDuiShou = null;
        }

        if (PKLoversXunZhaoDuiShouWindow != null)
        {
            CloseChildWindow(PKLoversXunZhaoDuiShouWindow);
            Root.Children.Remove(PKLoversXunZhaoDuiShouWindow, true);
            PKLoversXunZhaoDuiShouWindow = null;
        }
    }

    protected GChildWindow PKLoversResultWindow;
    protected PKLoversPartResult pkLoversPartResult;

    /// <summary>
    /// The result data is handed over only when the part is created, so a call while the part still
    /// exists shows the earlier result.
    /// </summary>
    public void OpenPKLoversResultWindow(CoupleArenaPkResultData pkResultData)
    {
        if (PKLoversResultWindow == null)
        {
            PKLoversResultWindow = U3DUtils.NEW<GChildWindow>();
            PKLoversResultWindow.IsShowModal = true;
            InitChildWindow(PKLoversResultWindow, Global.GetLang("夫妻竞技场战斗结果"));
            PKLoversResultWindow.ModalType = ChildWindowModalType.Translucent;
            Root.Children.Add(PKLoversResultWindow);


        }

        if (pkLoversPartResult == null)
        {
            pkLoversPartResult = U3DUtils.NEW<PKLoversPartResult>();
            // The server result goes in before the close handler is wired and before SetContent.
            pkLoversPartResult.DisposeServerData(pkResultData);
            pkLoversPartResult.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                ClosePKLoversResultWindow();
            };
        }

        PKLoversResultWindow.SetContent(PKLoversResultWindow.BodyPresenter, pkLoversPartResult, 0, 0, true);
    }

    /// <summary>
    /// The part is destroyed first, then the window is closed and removed, and both fields are set
    /// to null so the next result builds new ones.
    /// </summary>
    public void ClosePKLoversResultWindow()
    {
        if (pkLoversPartResult != null)
        {
            pkLoversPartResult.transform.parent = null;
            GameObject.Destroy(pkLoversPartResult.gameObject);
            pkLoversPartResult = null;
        }

        if (PKLoversResultWindow != null)
        {
            CloseChildWindow(PKLoversResultWindow);
            Root.Children.Remove(PKLoversResultWindow, true);
            PKLoversResultWindow = null;
        }
    }
    #endregion

    #region 夫妻祝福榜
    protected GChildWindow LoversWishPartWindow;
    protected LoversWishPart loversWishPart;
    //活动祝福榜界面
    public void OpenLoversWishPartWindow()
    {
        // Window and part are built lazily and reused; the part's DPSelectItem is its close route.
        if (LoversWishPartWindow == null)
        {
            LoversWishPartWindow = U3DUtils.NEW<GChildWindow>();
            LoversWishPartWindow.IsShowModal = true;
            InitChildWindow(LoversWishPartWindow, Global.GetLang("夫妻祝福榜"));
            LoversWishPartWindow.ModalType = ChildWindowModalType.BlackBak;
            Root.Children.Add(LoversWishPartWindow);


        }

        if (loversWishPart == null)
        {
            loversWishPart = U3DUtils.NEW<LoversWishPart>();
            loversWishPart.DPSelectItem = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseLoversWishPartWindow();
            };
        }

        LoversWishPartWindow.SetContent(LoversWishPartWindow.BodyPresenter, loversWishPart, 0, 0, true);
    }

    //关闭祝福榜界面
    public void CloseLoversWishPartWindow()
    {
        // The part is detached, then destroyed, and the window is closed and removed afterwards.
        if (loversWishPart != null)
        {
            loversWishPart.transform.parent = null;
            GameObject.Destroy(loversWishPart.gameObject);
            loversWishPart = null;
        }

        if (LoversWishPartWindow != null)
        {
            CloseChildWindow(LoversWishPartWindow);
            Root.Children.Remove(LoversWishPartWindow, true);
            LoversWishPartWindow = null;
        }
    }

    protected GChildWindow LoversWishSendWishWindow;
    protected LoversWishPart_SendWish loversWishPart_SendWish;
    /// <summary>
    /// 祝福界面
    /// </summary>
    public void OpenLoversWishPartSendWishWindow( bool iskuafu=false, string rolemanname=null,string rolewomanname=null,int dbcoupleId = 0)
    {
        // Builds the send-wish window with a translucent backdrop on first use and reuses it
        // afterwards.
        if (LoversWishSendWishWindow == null)
        {
            LoversWishSendWishWindow = U3DUtils.NEW<GChildWindow>();
            LoversWishSendWishWindow.IsShowModal = true;
            InitChildWindow(LoversWishSendWishWindow, Global.GetLang("夫妻祝福榜送祝福"));
            LoversWishSendWishWindow.ModalType = ChildWindowModalType.Translucent;
            Root.Children.Add(LoversWishSendWishWindow);

        }

        if (loversWishPart_SendWish == null)
        {
            loversWishPart_SendWish = U3DUtils.NEW<LoversWishPart_SendWish>();
            // Each selection event of the part closes this window.
            loversWishPart_SendWish.DPSelectItem = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseLoversWishPartSendWishWindow();
            };
        }

        LoversWishSendWishWindow.SetContent(LoversWishSendWishWindow.BodyPresenter, loversWishPart_SendWish, 0, 0, true);
        // The wish target is set after SetContent, so it is applied to the part even when the
        // window and part are reused.
        if (loversWishPart_SendWish != null)
        {
            // The cross-server path passes both names and the couple ID; the local path passes
            // only rolemanname, so rolewomanname and dbcoupleId are not used there.
            if (iskuafu)
            {
                loversWishPart_SendWish.KuaFuZhuFu(rolemanname, rolewomanname, dbcoupleId);
            }
            else
            {
                loversWishPart_SendWish.BenDiZhuFu(rolemanname);
            }
        }

    }

    public void CloseLoversWishPartSendWishWindow()
    {
        // The part is detached before its deferred destroy, then the window is closed, removed and
        // set to null.
        if (loversWishPart_SendWish != null)
        {
            loversWishPart_SendWish.transform.parent = null;
            GameObject.Destroy(loversWishPart_SendWish.gameObject);
            loversWishPart_SendWish = null;
        }

        if (LoversWishSendWishWindow != null)
        {
            CloseChildWindow(LoversWishSendWishWindow);
            Root.Children.Remove(LoversWishSendWishWindow, true);
            LoversWishSendWishWindow = null;
        }
    }

    /// <summary>
    /// 战盟联赛比赛伤害伤害界面打开
    /// </summary>
    public void OpenZhanMengLianSaiCompetitionDamageTeXiao()
    {
        // An existing window is closed first, so the check below always passes and each open
        // rebuilds both window and part.
        if (ZhanMengLianSaiCompetitionDamageTeXiaoWindow != null)
        {
            CloseZhanMengLianSaiCompetitionDamageTeXiaoWindow();
        }

        if (ZhanMengLianSaiCompetitionDamageTeXiaoWindow == null)
        {
            ZhanMengLianSaiCompetitionDamageTeXiaoWindow = U3DUtils.NEW<GChildWindow>();
            ZhanMengLianSaiCompetitionDamageTeXiaoWindow.IsShowModal = true;
            InitChildWindow(ZhanMengLianSaiCompetitionDamageTeXiaoWindow, Global.GetLang("战盟联赛比赛伤害特效"));
            // ModalType None is used for this effect window.
            ZhanMengLianSaiCompetitionDamageTeXiaoWindow.ModalType = ChildWindowModalType.None;
            Root.Children.Add(ZhanMengLianSaiCompetitionDamageTeXiaoWindow);
        }

        if (zhanMengLianSaiCompetitionDamageTeXiaoPart == null)
        {
            zhanMengLianSaiCompetitionDamageTeXiaoPart = U3DUtils.NEW<ZhanMengLianSaiCompetitionDamageTeXiao>();
            // Miaoshu is set to the string "4".
            zhanMengLianSaiCompetitionDamageTeXiaoPart.Miaoshu = 4.ToString();
        }

        // The part is placed into the body after its Miaoshu value is set.
        ZhanMengLianSaiCompetitionDamageTeXiaoWindow.SetContent(ZhanMengLianSaiCompetitionDamageTeXiaoWindow.BodyPresenter
            , zhanMengLianSaiCompetitionDamageTeXiaoPart, 0, 0, true);
    }

    /// <summary>
    /// 战盟联赛比赛伤害伤害界面关闭
    /// </summary>
    public void CloseZhanMengLianSaiCompetitionDamageTeXiaoWindow()
    {
        // The part is detached before its destroy, then the window is closed and removed, and both
        // fields are set to null.
        if (zhanMengLianSaiCompetitionDamageTeXiaoPart != null)
        {
            zhanMengLianSaiCompetitionDamageTeXiaoPart.transform.parent = null;
            GameObject.Destroy(zhanMengLianSaiCompetitionDamageTeXiaoPart.gameObject);
            zhanMengLianSaiCompetitionDamageTeXiaoPart = null;
        }

        if (ZhanMengLianSaiCompetitionDamageTeXiaoWindow != null)
        {
            CloseChildWindow(ZhanMengLianSaiCompetitionDamageTeXiaoWindow);
            Root.Children.Remove(ZhanMengLianSaiCompetitionDamageTeXiaoWindow, true);
            ZhanMengLianSaiCompetitionDamageTeXiaoWindow = null;
        }
    }

    //向玩家发送祝福界面-登录弹出祝福
    public GChildWindow LoversWishPart_TeXiaoWishWindow;
    /// <summary>
    /// The effect-wish part shown in LoversWishPart_TeXiaoWishWindow.
    /// </summary>
    protected LoversWishPart_TeXiaoWish loversWishPart_TeXiaoWish;

    /// <summary>
    /// 向玩家发送特效祝福
    /// </summary>
    public void OpenLoversWishWindow()
    {
        // Builds the window lazily with ModalType None and reuses it on later calls.
        if (LoversWishPart_TeXiaoWishWindow == null)
        {
            LoversWishPart_TeXiaoWishWindow = U3DUtils.NEW<GChildWindow>();
            LoversWishPart_TeXiaoWishWindow.IsShowModal = true;
            InitChildWindow(LoversWishPart_TeXiaoWishWindow, Global.GetLang("夫妻祝福榜特效寄语"));
            LoversWishPart_TeXiaoWishWindow.ModalType = ChildWindowModalType.None;
            Root.Children.Add(LoversWishPart_TeXiaoWishWindow);
        }
        if (loversWishPart_TeXiaoWish == null)
        {
            // This method attaches no close delegate to the part; CloseLoversWishWindow tears both
            // down.
            loversWishPart_TeXiaoWish = U3DUtils.NEW<LoversWishPart_TeXiaoWish>();
        }

        LoversWishPart_TeXiaoWishWindow.SetContent(LoversWishPart_TeXiaoWishWindow.BodyPresenter
            , loversWishPart_TeXiaoWish, 0, 0, true);
    }

    /// <summary>
    /// 关闭特效祝福界面
    /// </summary>
    public void CloseLoversWishWindow()
    {
        // The part is detached and destroyed before the window is closed and removed.
        if (loversWishPart_TeXiaoWish != null)
        {
            loversWishPart_TeXiaoWish.transform.parent = null;
            GameObject.Destroy(loversWishPart_TeXiaoWish.gameObject);
            loversWishPart_TeXiaoWish = null;
        }

        if (LoversWishPart_TeXiaoWishWindow != null)
        {
            CloseChildWindow(LoversWishPart_TeXiaoWishWindow);
            Root.Children.Remove(LoversWishPart_TeXiaoWishWindow, true);
            LoversWishPart_TeXiaoWishWindow = null;
        }
    }

    //通天塔提示界面
    protected GChildWindow CompeteCityPartTishiWindow;
    /// <summary>
    /// The hint part that CompeteCityPartTishiWindow shows.
    /// </summary>
    protected CompeteCityPartTishi competeCityPartTishi; 

    //打开提示界面
    public void OpenCompeteCityTiShiPartWindow()
    {
        // The window is built lazily with a dark backdrop and reused on later calls.
        if (CompeteCityPartTishiWindow == null)
        {
            CompeteCityPartTishiWindow = U3DUtils.NEW<GChildWindow>();
            CompeteCityPartTishiWindow.IsShowModal = true;
            InitChildWindow(CompeteCityPartTishiWindow, Global.GetLang("夫妻祝福榜"));
            CompeteCityPartTishiWindow.ModalType = ChildWindowModalType.BlackBak;
            Root.Children.Add(CompeteCityPartTishiWindow);


        }

        if (competeCityPartTishi == null)
        {
            competeCityPartTishi = U3DUtils.NEW<CompeteCityPartTishi>();
            // The part's CloseHandler routes to CloseCompeteCityTiShiPartWindow.
            competeCityPartTishi.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
            {
                CloseCompeteCityTiShiPartWindow();
            };
        }

        CompeteCityPartTishiWindow.SetContent(CompeteCityPartTishiWindow.BodyPresenter, competeCityPartTishi, 0, 0, true);
    }
    #endregion



    #region 兑换界面
    /// <summary>
    /// The exchange window and its one label are built together and reused on every later call.
    /// </summary>
    protected GChildWindow MuDuiHuanWindow;
    protected UILabel MuDuiHuanLabel;

    /// <summary>
    /// Reads Global.Data.GameScene on each access, so it always reflects the current scene.
    /// </summary>
    protected AldaRix.GameEngine.Scene.GScene scene
    {
        get { return Global.Data.GameScene; }
    }

    /// <summary>
    /// Opens the exchange window on the given type and page; the window's own close removes it.
    /// </summary>
    public void ShowMuDuiHuanWindow(int type, int page)
    {
        // The window and label are built only on the first call; later calls just update the text.
        if (null == MuDuiHuanWindow)
        {
            MuDuiHuanWindow = U3DUtils.NEW<GChildWindow>();
            MuDuiHuanWindow.IsShowModal = true;
            MuDuiHuanWindow.ModalType = ChildWindowModalType.BlackBak;
            InitChildWindow(MuDuiHuanWindow, Global.GetLang("兑换"));
            Root.Children.Add(MuDuiHuanWindow);
            MuDuiHuanLabel = GGameInfocs.NewLabel("Label", "");
            MuDuiHuanWindow.Body.Add(MuDuiHuanLabel);
        }
        // The label shows the arguments, so ShowMuDuiHuanWindow(4, 0) sets the text to "Type 4
        // Page 0".
        MuDuiHuanLabel.text = "Type " + type + " Page " + page;
    }
    #endregion
}

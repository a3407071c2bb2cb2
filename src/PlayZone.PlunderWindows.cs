/*
 * Opens and closes a set of modal child windows on the play zone, each held as a GChildWindow
 * field paired with a content part field. An Open or Show method creates the window or reuses it,
 * creates or replaces the part, puts the part into the window body and wires the part's close
 * event back to the matching Close method. A Close method destroys the part's GameObject, closes
 * the window and nulls both fields, so the next Open rebuilds from scratch. Awake builds the chat
 * box, task box and hint-queue icon, and the IsShowGuaJi and IsShowHintQueueIcon setters toggle
 * the icons. Windows are attached to GlobalPlayZone.Children, to Root.Children or through
 * WindowManage.AddWindows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Server.Data;
using AldaRix.Network.AssetStreamingLib;
using AldaRix.GameEngine.Logic;
using AldaRix.GameFramework.Logic;
using AldaRix.GameEngine.Spr;

public partial class PlayZone : BasePlayZone, ISystemHelpPart
{
    /// <summary>
	/// 微端战盟联赛观战界面
	/// </summary>
	public void OpenZhanMengLianSaiGuanZhanWindow(BangHuiMatchMainInfo data, bool isLastRound = false)
	{
		// Closing first means every call starts with both fields null, so the checks below always
		// build a new window and part; InitData runs only when the part is created, so without
		// this a second call with new data would keep showing the old part.
		CloseZhanMengLianSaiGuanZhanWindow();
		if (null == mZhanMengLianSaiGuanZhanWindow)
		{
			this.mZhanMengLianSaiGuanZhanWindow = U3DUtils.NEW<GChildWindow>();
			this.mZhanMengLianSaiGuanZhanWindow.IsShowModal = true;
			this.mZhanMengLianSaiGuanZhanWindow.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.Translucent;
			Super.InitChildWindow(this.mZhanMengLianSaiGuanZhanWindow, Global.GetLang("战盟联赛观看界面"));
			// The window is added to GlobalPlayZone.Children, and
			// CloseZhanMengLianSaiGuanZhanWindow removes it from that same collection.
			Super.GData.GlobalPlayZone.Children.Add(this.mZhanMengLianSaiGuanZhanWindow);
			// Closing the window frame and the part's own CloseHandler both lead to the same
			// teardown, so either route clears both fields.
			mZhanMengLianSaiGuanZhanWindow.ChildWindowClose = (s, e) =>
			{
				CloseZhanMengLianSaiGuanZhanWindow();
				return true;
			};
		}
		if (null == mZhanMengLianSaiGuanZhanPart)
		{
			this.mZhanMengLianSaiGuanZhanPart = U3DUtils.NEW<ZhanMengLianSaiGuanZhan>();
			// The data and isLastRound flag reach the part only here, at creation.
			mZhanMengLianSaiGuanZhanPart.InitData(data, isLastRound);
			mZhanMengLianSaiGuanZhanPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
			{
				CloseZhanMengLianSaiGuanZhanWindow();
			};
		}
		// SetContent places the part in the window's BodyPresenter and runs on every call,
		// including when both objects were reused.
		mZhanMengLianSaiGuanZhanWindow.SetContent(mZhanMengLianSaiGuanZhanWindow.BodyPresenter, mZhanMengLianSaiGuanZhanPart);
	}

	public void CloseZhanMengLianSaiGuanZhanWindow()
	{
		// The part is torn down before the window. Clearing its parent detaches it from the window
		// hierarchy at once, because GameObject.Destroy only takes effect at the end of the frame.
		if (null != this.mZhanMengLianSaiGuanZhanPart)
		{
			this.mZhanMengLianSaiGuanZhanPart.transform.parent = null;
			GameObject.Destroy(this.mZhanMengLianSaiGuanZhanPart.gameObject);
			this.mZhanMengLianSaiGuanZhanPart = null;
		}
		if (null != this.mZhanMengLianSaiGuanZhanWindow)
		{
			// Nulling each field after teardown makes this method safe to call repeatedly: a
			// second call finds both null and does nothing, which matters because it is reached
			// from Open, from the window close and from the part's CloseHandler.
			Super.CloseChildWindow(Children, this.mZhanMengLianSaiGuanZhanWindow);
			Super.GData.GlobalPlayZone.Children.Remove(this.mZhanMengLianSaiGuanZhanWindow, true);
			this.mZhanMengLianSaiGuanZhanWindow = null;
		}
	}
	/// <summary>
	/// 是否显示挂机icon
	/// </summary>
	public bool IsShowGuaJi
	{
		set
		{
			// Write-only and not stored: if GameChatBoxMini is still null, as it is before Awake,
			// the value is dropped and not applied later.
			if ( GameChatBoxMini != null )
			{
				GameChatBoxMini.IsShowGuaJiIcon = value;
			}
		}
	}
	/// <summary>
	/// 是否显示队列icon
	/// </summary>
	public bool IsShowHintQueueIcon
	{
		set {
			// Same rule as IsShowGuaJi; the icon is created hidden in Awake, so this setter is
			// what makes it visible.
			if( GameHintQueueIcon != null )
			{
				GameHintQueueIcon.Visibility = value;
			}
		}
	}

	/// <summary>
	/// 打开神识界面
	/// </summary>
	public void OpenShenShiPartWindow(){
        // These start at zero because they are passed by ref; IsGongNengOpened fills in the
        // opening requirements.
        int level = 0;
        int zhuanZhi = 0;
        int vipLevel = 0;
        // When the feature is not open, the level, zhuanZhi and vipLevel returned by the check are
        // shown as the open condition and no window is created.
        if (!GongnengYugaoMgr.IsGongNengOpened(GongNengIDs.ShenShi, ref level, ref zhuanZhi, ref vipLevel))
        {
            UIHelper.HintGongNengOpenCondition(GongNengIDs.ShenShi, level, zhuanZhi, vipLevel, true);
            return;
        }
        // There is no close first here, so a repeated call reuses the existing window and part and
        // only calls SetContent again.
        if (null == ShenShiPartWindow)
		{
			ShenShiPartWindow = U3DUtils.NEW<GChildWindow>();
			ShenShiPartWindow.IsShowModal = true;
			InitChildWindow(ShenShiPartWindow, Global.GetLang("神识系统"));
			ShenShiPartWindow.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			// Added to Root.Children; CloseShenShiPartWindow removes it from the same collection.
			this.Root.Children.Add(ShenShiPartWindow);
			ShenShiPartWindow.ChildWindowClose = (s, e) =>
			{
				CloseShenShiPartWindow();
				return true;
			};
		}

		if (null == shenshiPart)
		{
			shenshiPart = U3DUtils.NEW<ShenShiPart>();
			shenshiPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
			{
				CloseShenShiPartWindow();
			};
		}
		ShenShiPartWindow.SetContent(ShenShiPartWindow.BodyPresenter, shenshiPart);
	}
	
	/// <summary>
	/// 关闭神识界面
	/// </summary>
	public void CloseShenShiPartWindow(){
		// Same teardown order as the other Close methods: detach and destroy the part, then close
		// and remove the window, then null both fields.
		if (shenshiPart != null)
		{
			shenshiPart.transform.parent=null;
			GameObject.Destroy(shenshiPart.gameObject);
			shenshiPart = null;
		}
		if (ShenShiPartWindow != null)
		{
			CloseChildWindow(ShenShiPartWindow);
			this.Root.Children.Remove(ShenShiPartWindow,true);
			ShenShiPartWindow=null;
		}
	}

	/// <summary>
	/// 打开获得神识界面
	/// </summary>
	public void OpenShenShiPartGetShenShiWindow(string goodid){
		if (null == ShenShiPartGetShenShiWindow)
		{
			ShenShiPartGetShenShiWindow = U3DUtils.NEW<GChildWindow>();
			ShenShiPartGetShenShiWindow.IsShowModal = true;
			InitChildWindow(ShenShiPartGetShenShiWindow, Global.GetLang("获得神识系统"));
			ShenShiPartGetShenShiWindow.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			this.Root.Children.Add(ShenShiPartGetShenShiWindow);
			ShenShiPartGetShenShiWindow.ChildWindowClose = (s, e) =>
			{
				CloseShenShiPartGetShenShiWindow();
				return true;
			};
		}
		
		// The part is created once and reused; only the data set by SetServerData below changes
		// between calls.
		if (null == shenshiPartGetShenShi)
		{
			shenshiPartGetShenShi = U3DUtils.NEW<ShenShiPartGetShenShi>();
			shenshiPartGetShenShi.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
				{
					// Only an event with ID 22 opens the ShenShi view; any other ID just closes
					// this window.
					if(e.ID==22)
					{
						// Uses Unity's bool conversion, which is false both for null and for a
						// destroyed object. With a ShenShi part present, its
						// OpenPeiDaiShenShiWindow is called; otherwise the full ShenShi window is
						// opened, which also runs the feature-open check.
						if(shenshiPart)
							shenshiPart.OpenPeiDaiShenShiWindow();
						else
							OpenShenShiPartWindow();
					}
					// Closing runs after the branch above, so the get window is gone whichever
					// path was taken.
					CloseShenShiPartGetShenShiWindow();
				};
		}
		ShenShiPartGetShenShiWindow.SetContent(ShenShiPartGetShenShiWindow.BodyPresenter, shenshiPartGetShenShi);
		// Runs on every call after SetContent, so a reused part still receives the new goodid.
		shenshiPartGetShenShi.SetServerData(goodid);
	}
	
	/// <summary>
	/// 关闭获得神识界面
	/// </summary>
	public void CloseShenShiPartGetShenShiWindow(){
		if (shenshiPartGetShenShi != null)
		{
			shenshiPartGetShenShi.transform.parent=null;
			GameObject.Destroy(shenshiPartGetShenShi.gameObject);
			shenshiPartGetShenShi = null;
		}
		if (ShenShiPartGetShenShiWindow != null)
		{
			CloseChildWindow(ShenShiPartGetShenShiWindow);
			this.Root.Children.Remove(ShenShiPartGetShenShiWindow,true);
			ShenShiPartGetShenShiWindow=null;
		}
	}

	/// <summary>
	/// 打开觉醒界面
	/// </summary>
	public void OpenJueXingPartWindow(){
		// Same lazy pattern as the ShenShi window: window and part are built once and reused until
		// CloseJueXingPartWindow nulls them.
		if (null == JueXingPartWindow)
		{
			JueXingPartWindow = U3DUtils.NEW<GChildWindow>();
			JueXingPartWindow.IsShowModal = true;
			InitChildWindow(JueXingPartWindow, Global.GetLang("觉醒系统"));
			JueXingPartWindow.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			this.Root.Children.Add(JueXingPartWindow);
			JueXingPartWindow.ChildWindowClose = (s, e) =>
			{
				CloseJueXingPartWindow();
				return true;
			};
		}
		
		if (null == juexingPart)
		{
			juexingPart = U3DUtils.NEW<JueXingPart>();
			juexingPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
			{
				CloseJueXingPartWindow();
			};
		}
		JueXingPartWindow.SetContent(JueXingPartWindow.BodyPresenter, juexingPart);
	}
	
	/// <summary>
	/// 关闭觉醒界面
	/// </summary>
	public void CloseJueXingPartWindow(){
		if (juexingPart != null)
		{
			juexingPart.transform.parent=null;
			GameObject.Destroy(juexingPart.gameObject);
			juexingPart = null;
		}
		if (JueXingPartWindow != null)
		{
			CloseChildWindow(JueXingPartWindow);
			this.Root.Children.Remove(JueXingPartWindow,true);
			JueXingPartWindow=null;
		}
	}

	/// <summary>
	/// 打开神魂附体界面
	/// </summary>
	public void OpenShenHunPartWindow(ShenHunType type= ShenHunType.FuTi){
		// The window is added to Root.Children and is reused while the field is non-null.
		if (null == ShenHunWindow)
		{
			ShenHunWindow = U3DUtils.NEW<GChildWindow>();
			ShenHunWindow.IsShowModal = true;
			InitChildWindow(ShenHunWindow, Global.GetLang("神魂附体系统"));
			ShenHunWindow.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			this.Root.Children.Add(ShenHunWindow);
		}
		
		if (null == shenHunPart)
		{
			shenHunPart = U3DUtils.NEW<ShenHunPartMain>();
			// SetState runs only when the part is created, so a later call with a different type
			// while the part exists keeps the earlier state.
			shenHunPart.SetState(type);
			shenHunPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
			{
				CloseShenHunPartWindow();
			};
		}
		ShenHunWindow.SetContent(ShenHunWindow.BodyPresenter, shenHunPart);
	}
	
	/// <summary>
	/// 关闭神魂附体界面
	/// </summary>
	public void CloseShenHunPartWindow(){
		// Destroys the part, then closes the window and removes it from Root.Children, and nulls
		// both so the next open rebuilds them.
		if (shenHunPart != null)
		{
			shenHunPart.transform.parent=null;
			GameObject.Destroy(shenHunPart.gameObject);
			shenHunPart = null;
		}
		if (ShenHunWindow != null)
		{
			CloseChildWindow(ShenHunWindow);
			this.Root.Children.Remove(ShenHunWindow,true);
			ShenHunWindow=null;
		}
	}

	/// <summary>
	/// The window is kept and only made visible again if it exists, and a new hall part replaces
	/// the old one in its Body on every call.
	/// </summary>
	void ShowGloryHallPart()
	{
		if ( null!=mZhanMengLianSaiGloryhallPartWind )
		{
			mZhanMengLianSaiGloryhallPartWind.Visibility=true;
		}else{
			mZhanMengLianSaiGloryhallPartWind = U3DUtils.NEW<GChildWindow>();
			// Parented to this play zone's transform with worldPositionStays false, so it takes
			// local layout under the play zone; it is registered through WindowManage.AddWindows
			// rather than added to Root.Children.
			mZhanMengLianSaiGloryhallPartWind.transform.SetParent(transform, false);
			mZhanMengLianSaiGloryhallPartWind.Modal = true;
			mZhanMengLianSaiGloryhallPartWind.IsShowModal = false;
			// Closing the window frame destroys both GameObjects and nulls both fields, so the
			// next call takes the create branch.
			mZhanMengLianSaiGloryhallPartWind.ChildWindowClose = (s, e) =>
			{
				GameObject.Destroy(mZhanMengLianSaiGloryhallPart.gameObject);
				GameObject.Destroy(mZhanMengLianSaiGloryhallPartWind.gameObject);
				mZhanMengLianSaiGloryhallPart=null;
				mZhanMengLianSaiGloryhallPartWind = null;
				return true;
			};
			WindowManage.AddWindows(mZhanMengLianSaiGloryhallPartWind, false);
		}
		
		// The old part is destroyed before its replacement is created, so the body never holds two
		// hall parts.
		if ( null!=mZhanMengLianSaiGloryhallPart )
			GameObject.Destroy(mZhanMengLianSaiGloryhallPart.gameObject);
		mZhanMengLianSaiGloryhallPart=U3DUtils.NEW<ZhanMengLianSaiGloryhallPart>();
		mZhanMengLianSaiGloryhallPartWind.Body.Add(mZhanMengLianSaiGloryhallPart);
		// Only a non-null event with Type 0 acts: it destroys the part, closes the window through
		// Super.CloseChildWindow and clears both fields.
		mZhanMengLianSaiGloryhallPart.Hander=delegate(object s, DPSelectedItemEventArgs e){
			if(e!=null&&e.Type==0){
				GameObject.Destroy(mZhanMengLianSaiGloryhallPart.gameObject);
				Super.CloseChildWindow(Children, mZhanMengLianSaiGloryhallPartWind);
				mZhanMengLianSaiGloryhallPart=null;
				mZhanMengLianSaiGloryhallPartWind=null;
			}
		};
	}

	#region 跨服夺宝界面

	protected void ShowKuaFuPlunderPart()
	{
		// A new plunder part replaces the old one in the window's Body on every call, even when
		// the window is reused.
		if ( null!=mKuaFuPlunderPartWind )
		{
			mKuaFuPlunderPartWind.Visibility=true;
		}
		else
		{
			mKuaFuPlunderPartWind = U3DUtils.NEW<GChildWindow>();
			InitChildWindow(mKuaFuPlunderPartWind, "KuaFuPlunderPartWind");
			mKuaFuPlunderPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			this.Root.Children.Add(mKuaFuPlunderPartWind);

			mKuaFuPlunderPartWind.Modal = true;
			mKuaFuPlunderPartWind.IsShowModal = false;
		}
		if ( null!=mKuaFuPlunderPart )
			GameObject.Destroy(mKuaFuPlunderPart.gameObject);
		mKuaFuPlunderPart =U3DUtils.NEW<KuaFuPlunderPart>();
		mKuaFuPlunderPartWind.Body.Add(mKuaFuPlunderPart);
		// A non-null event with Type 0 routes to CloseKuaFuPlunderPart; other event types are
		// ignored here.
		mKuaFuPlunderPart.Hander = delegate(object s, DPSelectedItemEventArgs e)
		{
			if (e != null && e.Type == 0)
			{
				CloseKuaFuPlunderPart();
			}
		};
	}

	protected void CloseKuaFuPlunderPart()
	{
		// Part first, then window; both fields are nulled so a later Show takes the create branch.
		if( null!= mKuaFuPlunderPart )
		{
			GameObject.Destroy(mKuaFuPlunderPart.gameObject);
			mKuaFuPlunderPart = null;
		}
		if ( null!=mKuaFuPlunderPartWind )
		{
			// This closes against Root, while the other plunder windows close against
			// Children.
			Super.CloseChildWindow( Root, mKuaFuPlunderPartWind);
			mKuaFuPlunderPartWind = null;
		}
	}

	protected void ShowKuaFuPlunderSeverListPart() 
	{
		// Unlike the other plunder windows, this one is never reused: any existing window
		// GameObject is destroyed and a new window is built on each call.
		if (null!= mKuaFuPlunderSeverListPartWind)
			GameObject.Destroy(mKuaFuPlunderSeverListPartWind.gameObject);
		
		mKuaFuPlunderSeverListPartWind = U3DUtils.NEW<GChildWindow>();
		mKuaFuPlunderSeverListPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
		this.Root.Children.Add(mKuaFuPlunderSeverListPartWind);
		
		mKuaFuPlunderSeverListPartWind.Modal = true;
		mKuaFuPlunderSeverListPartWind.IsShowModal = false;

		InitChildWindow(mKuaFuPlunderSeverListPartWind, "KuaFuPlunderSeverListPart");

		// The part is replaced too, so each call shows a new server list part.
		if ( null!=mKuaFuPlunderSeverListPart )
			GameObject.Destroy(mKuaFuPlunderSeverListPart.gameObject);
		
		mKuaFuPlunderSeverListPart =U3DUtils.NEW<KuaFuPlunderSeverListPart>();
		mKuaFuPlunderSeverListPartWind.Body.Add(mKuaFuPlunderSeverListPart);
		// A non-null event with Type 0 closes the list; other events are ignored here.
		mKuaFuPlunderSeverListPart.Hander = delegate(object s, DPSelectedItemEventArgs e)
		{
			if (e != null && e.Type == 0)
			{
				CloseKuaFuPlunderSeverListPart();
			}
		};
	}
	
	protected void CloseKuaFuPlunderSeverListPart()
	{
		// Destroys the part and closes the window against Children, nulling both fields.
		if( null!= mKuaFuPlunderSeverListPart )
		{
			GameObject.Destroy(mKuaFuPlunderSeverListPart.gameObject);
			mKuaFuPlunderSeverListPart = null;
		}
		if ( null!=mKuaFuPlunderSeverListPartWind )
		{
			Super.CloseChildWindow( Children, mKuaFuPlunderSeverListPartWind);
			mKuaFuPlunderSeverListPartWind = null;
		}
	}

	#region 投注界面

	protected void ShowKuaFuPlunderBiddingPart(int ServerID)
	{
		if ( null!=mKuaFuPlunderBiddingPartWind )
		{
			mKuaFuPlunderBiddingPartWind.Visibility=true;
		}
		else
		{
			mKuaFuPlunderBiddingPartWind = U3DUtils.NEW<GChildWindow>();
			InitChildWindow(mKuaFuPlunderBiddingPartWind, "KuaFuPlunderBiddingPart");
			mKuaFuPlunderBiddingPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.BlackBak;
			this.Root.Children.Add(mKuaFuPlunderBiddingPartWind);
			
			mKuaFuPlunderBiddingPartWind.Modal = true;
			mKuaFuPlunderBiddingPartWind.IsShowModal = false;
		}
		if ( null!=mKuaFuPlunderBiddingPart )
			GameObject.Destroy(mKuaFuPlunderBiddingPart.gameObject);
		mKuaFuPlunderBiddingPart =U3DUtils.NEW<KuaFuPlunderBiddingPart>();
		mKuaFuPlunderBiddingPartWind.Body.Add(mKuaFuPlunderBiddingPart);
		// The selected server is set on the new part after it is added to the body; the part is
		// recreated each call, so the ID always comes from this call.
		mKuaFuPlunderBiddingPart.SelectServerID = ServerID;
		mKuaFuPlunderBiddingPart.Hander = delegate(object s, DPSelectedItemEventArgs e)
		{
			if (e != null)
			{
				// Logging happens only when both e.ID and e.MyID are positive; it has no other
				// effect.
				if ( 0 < e.ID && 0 < e.MyID)
				{
					MUDebug.Log("<color=yellow>"+Global.GetLang("押注 = ")+e.ID + " serverID = "+e.MyID +"</color>");
				}
				// Checked independently of the logging above, so one event can both log and close
				// the window.
				if (e.Type == 0)
				{
					CloseKuaFuPlunderBiddingPart();
				}
			}
		};
	}
	
	protected void CloseKuaFuPlunderBiddingPart()
	{
		// Destroys the part, then closes the window against Children; nulling both fields lets
		// Show rebuild them.
		if( null!= mKuaFuPlunderBiddingPart )
		{
			GameObject.Destroy(mKuaFuPlunderBiddingPart.gameObject);
			mKuaFuPlunderBiddingPart = null;
		}
		
		if ( null!=mKuaFuPlunderBiddingPartWind )
		{
			Super.CloseChildWindow(Children, mKuaFuPlunderBiddingPartWind);
			mKuaFuPlunderBiddingPartWind = null;
		}
	}
	#endregion

	#region 计算ServerIn界面

	public void ShowKuaFuPlunderServerInFPart(int ServerID)
	{
		if ( null!=mKuaFuPlunderServerInFPartWind )
		{
			mKuaFuPlunderServerInFPartWind.Visibility=true;
		}
		else
		{
			mKuaFuPlunderServerInFPartWind = U3DUtils.NEW<GChildWindow>();
			// This window uses Translucent2 with IsShowModal true, where the other plunder windows
			// use BlackBak with IsShowModal false.
			mKuaFuPlunderServerInFPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.Translucent2;//更加半透明
			this.Root.Children.Add(mKuaFuPlunderServerInFPartWind);
			
			mKuaFuPlunderServerInFPartWind.IsShowModal = true;
			mKuaFuPlunderServerInFPartWind.Modal = true;
			
			InitChildWindow(mKuaFuPlunderServerInFPartWind, "KuaFuPlunderServerInFPart");
		}
		if ( null!=mKuaFuPlunderServerInFPart )
			GameObject.Destroy(mKuaFuPlunderServerInFPart.gameObject);
		mKuaFuPlunderServerInFPart =U3DUtils.NEW<KuaFuPlunderServerInFPart>();
		mKuaFuPlunderServerInFPartWind.Body.Add(mKuaFuPlunderServerInFPart);
		// ServerID is set on the new part, which is recreated on every call, so it always reflects
		// this call's argument.
		mKuaFuPlunderServerInFPart.ServerID = ServerID;
		mKuaFuPlunderServerInFPart.Hander = delegate(object s, DPSelectedItemEventArgs e)
		{
			// Only a non-null event with Type 0 closes the window.
			if (e != null && e.Type == 0)
			{
				CloseKuaFuPlunderServerInFPart();
			}
		};
	}

	protected void CloseKuaFuPlunderServerInFPart()
	{
		// Destroys the part, closes the window against Children and nulls both fields.
		if( null!= mKuaFuPlunderServerInFPart )
		{
			GameObject.Destroy(mKuaFuPlunderServerInFPart.gameObject);
			mKuaFuPlunderServerInFPart = null;
		}
		
		if ( null!=mKuaFuPlunderServerInFPartWind )
		{
			Super.CloseChildWindow(Children, mKuaFuPlunderServerInFPartWind);
			mKuaFuPlunderServerInFPartWind = null;
		}
	}

	#endregion
	#endregion

	#region 饰品预览界面
	void ShowActivityCommonShiPinPreviewPart(ActivityCommonSaiShipPinPart.SpecialOrnament SpecialOrnament)
	{
		if ( null!=mActivityCommonSaiShipPinPartWind )
		{
			mActivityCommonSaiShipPinPartWind.Visibility=true;
		}else{
			mActivityCommonSaiShipPinPartWind = U3DUtils.NEW<GChildWindow>();
			InitChildWindow(mActivityCommonSaiShipPinPartWind, "ActivityCommonSaiShipPinPart");
			mActivityCommonSaiShipPinPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.Translucent;
			this.Root.Children.Add(mActivityCommonSaiShipPinPartWind);
			mActivityCommonSaiShipPinPartWind.Modal = true;
			mActivityCommonSaiShipPinPartWind.IsShowModal = false;
		}
		// Assigned on every call, not only on creation, so a reused window also closes when its
		// modal background is clicked.
		mActivityCommonSaiShipPinPartWind.ChildWindowModalBakClick = (s,e)=>{
			CloseActivityCommonShiPinPreviewPart();
			return true;
		};
		if ( null!=mActivityCommonSaiShipPinPart )
			GameObject.Destroy(mActivityCommonSaiShipPinPart.gameObject);
		mActivityCommonSaiShipPinPart = U3DUtils.NEW<ActivityCommonSaiShipPinPart>();
		mActivityCommonSaiShipPinPartWind.Body.Add(mActivityCommonSaiShipPinPart);
		// The ornament is passed to the new part after it is in the window body.
		mActivityCommonSaiShipPinPart.RefreshInf(SpecialOrnament);
		mActivityCommonSaiShipPinPart.Hander= delegate(object s, DPSelectedItemEventArgs e){
			// Either Type 0 or ID 13 closes the preview; a null event or any other combination is
			// ignored.
			if(e!=null){
				if(e.Type == 0) CloseActivityCommonShiPinPreviewPart();
				else if(e.ID == 13) CloseActivityCommonShiPinPreviewPart();
			}
		};
	}

	void CloseActivityCommonShiPinPreviewPart()
	{
		// Here the window is closed before the part is destroyed, the reverse of the order used in
		// the other Close methods.
		if (null != mActivityCommonSaiShipPinPartWind) {
			Super.CloseChildWindow (Children, mActivityCommonSaiShipPinPartWind);
			mActivityCommonSaiShipPinPartWind = null;
		}
		if (null != mActivityCommonSaiShipPinPart) {
			GameObject.Destroy(mActivityCommonSaiShipPinPart.gameObject);
			mActivityCommonSaiShipPinPart = null;
		}
	}
	#endregion

	#region 跨服夺宝奖励界面

	public void OpenKuaFuPlunderAwardPart  (List<KuaFuLueDuoAwardsData>  result)
	{
		// An existing award window is fully closed first, so the window and part are always
		// rebuilt and show only this call's results.
		if (null != mKuaFuPlunderAwardPartWind) 
		{
			CloseKuaFuPlunderAwardPart ();
		}
		mKuaFuPlunderAwardPartWind = U3DUtils.NEW<GChildWindow>();
		InitChildWindow(mKuaFuPlunderAwardPartWind, "KuaFuPlunderAwardPart");
		mKuaFuPlunderAwardPartWind.ModalType = AldaRix.GameEngine.Logic.ChildWindowModalType.Translucent;
		this.Root.Children.Add(mKuaFuPlunderAwardPartWind);
		
		mKuaFuPlunderAwardPartWind.Modal = true;
		mKuaFuPlunderAwardPartWind.IsShowModal = false;
		
		mKuaFuPlunderAwardPart =U3DUtils.NEW<KuaFuPlunderAwardPart>();
		mKuaFuPlunderAwardPartWind.Body.Add(mKuaFuPlunderAwardPart);
		// The server results are handed to the part once, right after it is placed in the window
		// body.
		mKuaFuPlunderAwardPart.RefreshDataByServer (result);
		
		// Only a non-null event with Type 0 closes the award window.
		mKuaFuPlunderAwardPart.CloseHandler = delegate(object s, DPSelectedItemEventArgs e)
		{
			if (e != null && e.Type == 0)
			{
				CloseKuaFuPlunderAwardPart();
			}
		};
	}
	
	void CloseKuaFuPlunderAwardPart()
	{
		// Closes the window and removes it from GlobalPlayZone.Children, then detaches and
		// destroys the part; both fields are nulled so Open rebuilds them.
		if (null != this.mKuaFuPlunderAwardPartWind)
		{
			Super.CloseChildWindow(Children, this.mKuaFuPlunderAwardPartWind);
			Super.GData.GlobalPlayZone.Children.Remove(this.mKuaFuPlunderAwardPartWind, true);
			this.mKuaFuPlunderAwardPartWind = null;
		}
		if( null!= mKuaFuPlunderAwardPart )
		{
			mKuaFuPlunderAwardPart.transform.parent=null;
			GameObject.Destroy(mKuaFuPlunderAwardPart.gameObject);
			mKuaFuPlunderAwardPart = null;
		}
	}

	#endregion

	#region 主界面与子窗口
	/// <summary>
	/// Created in Awake and read by the IsShowGuaJi and IsShowHintQueueIcon setters, which skip the
	/// update while it is null.
	/// </summary>
	public GameChatBoxMini GameChatBoxMini;
	public SpriteSL GameHintQueueIcon;
	/// <summary>
	/// Each window and part pair is non-null only between its Open and its Close. The Open methods
	/// test these fields to decide whether to reuse or create, and the Close methods null them.
	/// </summary>
	protected GChildWindow mZhanMengLianSaiGuanZhanWindow;
	protected ZhanMengLianSaiGuanZhan mZhanMengLianSaiGuanZhanPart;
	protected GChildWindow ShenShiPartWindow;
	protected ShenShiPart shenshiPart;
	protected GChildWindow ShenShiPartGetShenShiWindow;
	protected ShenShiPartGetShenShi shenshiPartGetShenShi;
	protected GChildWindow JueXingPartWindow;
	protected JueXingPart juexingPart;
	protected GChildWindow ShenHunWindow;
	protected ShenHunPartMain shenHunPart;
	protected GChildWindow mZhanMengLianSaiGloryhallPartWind;
	protected ZhanMengLianSaiGloryhallPart mZhanMengLianSaiGloryhallPart;
	protected GChildWindow mKuaFuPlunderPartWind;
	protected KuaFuPlunderPart mKuaFuPlunderPart;
	protected GChildWindow mKuaFuPlunderSeverListPartWind;
	protected KuaFuPlunderSeverListPart mKuaFuPlunderSeverListPart;
	protected GChildWindow mKuaFuPlunderBiddingPartWind;
	protected KuaFuPlunderBiddingPart mKuaFuPlunderBiddingPart;
	protected GChildWindow mKuaFuPlunderServerInFPartWind;
	protected KuaFuPlunderServerInFPart mKuaFuPlunderServerInFPart;
	protected GChildWindow mActivityCommonSaiShipPinPartWind;
	protected ActivityCommonSaiShipPinPart mActivityCommonSaiShipPinPart;
	protected GChildWindow mKuaFuPlunderAwardPartWind;
	protected KuaFuPlunderAwardPart mKuaFuPlunderAwardPart;

	/// <summary>
	/// Builds the main screen's chat box, task box and hint-queue icon (hidden until a hint is queued).
	/// </summary>
	protected override void Awake()
	{
		// The base setup runs before any child is added to Root.
		base.Awake();
		GameChatBoxMini = U3DUtils.NEW<GameChatBoxMini>();
		Root.Children.Add(GameChatBoxMini);
		GameTaskBoxMini = U3DUtils.NEW<GameTaskBoxMini>();
		Root.Children.Add(GameTaskBoxMini);
		GameHintQueueIcon = U3DUtils.NEW<SpriteSL>("GameHintQueueIcon");
		// Starts hidden; only the IsShowHintQueueIcon setter changes its visibility in this code.
		GameHintQueueIcon.Visibility = false;
		Root.Children.Add(GameHintQueueIcon);
	}
	#endregion
}

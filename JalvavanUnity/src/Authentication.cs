/*
 * Runs the login scene's authentication step. Enter assigns the Gong platform listener callbacks
 * to this state's handlers, asks the SDK to log in, and refreshes the channel selection screen
 * when the result is -1. After a successful login, either the "login" banner is shown and
 * finishedBanner starts StartGame when it ends, or StartGame is started at once. StartGame waits
 * three seconds and then moves the state machine to resource patching or straight to patch
 * completion. The other handlers log each event and show message boxes for login failure, logout
 * and billing results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using JalvavanUnity;

public class Authentication : LoginState
{
	public Authentication(TStateManager<LoginSceneSeq> stateManager, LoginScene sceneManager)
		: base (stateManager, sceneManager)
	{
	}
	
	/// <summary>
	/// Reset on every Enter and cleared by finishedBanner, so only the first finished "login"
	/// banner starts StartGame.
	/// </summary>
	private bool isFirstBanner = true;

	public override void Enter ()
	{
		base.Enter ();

		isFirstBanner = true;

		// Plain assignment replaces any handler attached earlier, so after Enter these callbacks
		// reach this state's methods and no one else's.
		Gong.Platform.GPListener.onFinishedLogin        = new Gong.Platform.GPListener.FinishedLogin(this.finishedLogin);
		Gong.Platform.GPListener.onFailedLogin          = new Gong.Platform.GPListener.FailedLogin(this.failedLogin);
		Gong.Platform.GPListener.onFinishedLogout       = new Gong.Platform.GPListener.FinishedLogout(this.finishedLogout);
		Gong.Platform.GPListener.onFailedLogout         = new Gong.Platform.GPListener.FailedLogout(this.failedLogout);
		Gong.Platform.GPListener.onFinishedGetAccountLinkStatus = new Gong.Platform.GPListener.FinishedGetAccountLinkStatus(finishedGetAccountLinkStatus);
		Gong.Platform.GPListener.onFinishedLoginForLink = new Gong.Platform.GPListener.FinishedLoginForLink(finishedLoginForLink);
		Gong.Platform.GPListener.onFinishedBilling		= new Gong.Platform.GPListener.FinishedBilling(finishedBilling);
		
		Gong.Platform.GPListener.onTerminateApp         = new Gong.Platform.GPListener.TerminateApp(terminateApp);

		Gong.Platform.GPListener.onFinishedBanner       = new Gong.Platform.GPListener.FinishedBanner(finishedBanner);
		
		// 로그인 여부 파악
		platformType = Gong.Platform.GPSDK.Login(10000);
		
		// 비로그인이면 채널 선택 화면 갱신
		if (platformType == -1)
		{
			sceneUI.UpdateSelectChannel();
		}

		Gong.Platform.GPSDK.PushLog("[Authentication] Enter - platformType : " + platformType);
	}
	
	private IEnumerator StartGame()
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] StartGame");

		// There is a fixed 3-second pause before the state changes.
		yield return new WaitForSeconds(3f);

		// In patch mode the flow goes to PatchResources; otherwise it skips to PatchComplete.
		if (Config.isPatchMode)
		{
			ChangeState(LoginSceneSeq.PatchResources);
		}
		else
		{
			ChangeState(LoginSceneSeq.PatchComplete);
		}
	}
	
	#region Gong SDK
	
	private void terminateApp()
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] terminateApp");
	}
	
	private void finishedLogin()
	{
		// 배너 시스템이 설정되어있다면 실행
		if (Singleton<BannerSystem>.Inst.isShowBanner)
		{
			// Showing the banner defers StartGame to finishedBanner, which starts it once the
			// "login" banner finishes.
			Singleton<BannerSystem>.Inst.Set("login");
			Singleton<BannerSystem>.Inst.ShowBanner();
		}
		else
		{
			// With banners off, the game start is scheduled here directly.
			sceneMgr.StartCoroutine(StartGame());
		}
		
		// 채널 선택 UI 갱신
		UIUtil.SetActive(sceneUI.uiSelectChannel, false);
		
		Gong.Platform.GPSDK.PushLog("[Authentication] FinishedLogin");
		
		// 계정 연동 상태 체크
		Gong.Platform.GPSDK.GetAccountLinkStatus();

		// jalvavan 유저 정보 셋팅
		var	user = (Gong.Platform.GPUser)Gong.Platform.GPSDK.getUser();

		Gong.Platform.GPSDK.PushLog("[Authentication] Call Jalvavan.SetUserInfo - user.platformUID : " + user.platformUID);

		// The platform UID read from the SDK user becomes the Jalvavan user identity.
		Jalvavan.SetUserInfo(user.platformUID);
	}
	
	private void finishedLoginForLink()
	{
		Gong.Platform.GPSDK.PushLog("finishedLoginForLink");
		
		// The link status is queried again after a link-login completes.
		Gong.Platform.GPSDK.GetAccountLinkStatus();
	}
	
	private void failedLogin(string code)
	{
		WaitingUI.Active(false);
		
		Gong.Platform.GPSDK.PushLog("[Authentication] FailedLogin - code : " + code);
		
		sceneUI.UpdateStateMsg(string.Empty);
		
		// Code "100" gets its own message text. Every other code gets the generic failure text.
		if (code.Equals("100"))
		{
			MessageLogoBoxUI.Open(
				(if_id) =>
				{
					
				},
				MsgIconType.Alert,
				"로그인 실패",
				"해당 계정은 접속이 차단된 유저입니다. 다른 계정으로 로그인 하시기 바랍니다.(Code : " + code + ")",
				"확인"
			);
		}
		else
		{
			MessageLogoBoxUI.Open(
				null,
				MsgIconType.Alert,
				"로그인 실패",
				"로그인을 실패하였습니다.(Code : " + code + ")",
				"확인"
			);
		}
		
		// Channel selection is shown again so the user can retry the login.
		UIUtil.SetActive(sceneUI.uiSelectChannel, true);
	}
	
	private void finishedLogout()
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] finishedLogout");
		
		MessageLogoBoxUI.Open(
			(if_id) =>
			{
				// 씬 리로딩
				AppScene.Load (SceneType.LoginScene, true);
				
				// This runs only after the user confirms the box: the login scene reloads and the
				// state is forced back to CDNCheck.
				ChangeState(LoginSceneSeq.CDNCheck, true);
			},
			MsgIconType.Alert,
			"로그 아웃 성공",
			"로그 아웃을 성공하였습니다. 확인을 누르시면 초기 화면으로 이동합니다.",
			"확인"
		);
	}
	
	private void failedLogout()
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] failedLogout");
		
		MessageLogoBoxUI.Open(
			(if_id) =>
			{
				
			},
			MsgIconType.Alert,
			"경고",
			"로그 아웃 실패",
			"확인"
		);
	}
	
	private void finishedGetAccountLinkStatus()
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] finishedGetAccountLinkStatus");
	}

	private void finishedBilling(string state)
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] finishedBilling");

		WaitingUI.Active(false);

		// Only "0" counts as success. Then the previous exchange is reset, 60 cash is added and
		// the top money display is refreshed.
		if (state == "0")
		{
			Singleton<UserBase>.Inst.InitPrevExchange();
			Singleton<UserBase>.Inst.Cash_Add(60);

			MainTopUI.RefreshMyMoney();

			MessageLogoBoxUI.Open(
				(if_id) =>
				{
				},
				MsgIconType.Alert,
				"결제 완료",
				"60 다이아 구매를 성공하였습니다.",
				"확인"
			);
		}
		else
		{
			MessageLogoBoxUI.Open(
				(if_id) =>
				{
				},
				MsgIconType.Alert,
				"결제 실패",
				string.Format("60 다이아 구매를 실패하였습니다. (Code : " + state + ")"),
				"확인"
			);
		}
	}

	private void finishedBanner(string name)
	{
		Gong.Platform.GPSDK.PushLog("[Authentication] finishedBanner - name : " + name);

		// The first "login" banner completion starts the game, and a banner named "end"
		// force-quits the app.
		if (isFirstBanner && name.Equals("login"))
		{
			isFirstBanner = false;

			sceneMgr.StartCoroutine(StartGame());
		}
		else if (name.Equals("end"))
		{
			AppMaster.ForceQuit();
		}

		// ShowBanner is called after every finished banner, whichever branch ran above.
		Singleton<BannerSystem>.Inst.ShowBanner();
	}

	#endregion
}

/*
 * Drives the Login scene from sign-in onward and checks the login state machine, the message box
 * text and the money the user holds. Load clears the SDK's signed-in user, turns banners and patch
 * mode off and loads the scene through Host, so each test starts from the same point and turns one
 * of them on where it needs it. SDK events come in through the signin, signin-fail and signout
 * commands, or straight through the GPListener billing callback.
 */
using System.Reflection;
using Gong.Platform;
using RaldaVo;
using UnityEngine;
using Xunit;

public class LoginTests
{
	static LoginScene Scene()
	{
		return GameObject.Find("LoginScene").GetComponent<LoginScene>();
	}

	static string Message()
	{
		return GameObject.Find("MessageLogoBoxMessage").GetComponent<UILabel>().text;
	}

	// Nobody signed in, no banners, no patching.
	static void Load()
	{
		typeof(GPSDK).GetField("user", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Singleton<BannerSystem>.Inst.isShowBanner = false;
		Config.isPatchMode = false;
		Host.Load("Login");
	}

	[Fact]
	public void SigningInStartsTheSdkUserAndReachesPatchComplete()
	{
		Load();
		Assert.True(UHMainManager.Get.isStarted);
		Assert.Equal(LoginSceneSeq.Authentication, Scene().stateMgr.curState);
		Assert.NotNull(GameObject.Find("SelectChannel"));

		// After 2.8 seconds the state is still Authentication, and 0.1 more reaches PatchComplete,
		// so the switch falls in that gap.
		Host.Run("signin u1", "wait 2.8");
		Assert.Equal("u1", UHDataManager.Get.userId);
		Assert.Null(GameObject.Find("SelectChannel"));
		Assert.Equal(LoginSceneSeq.Authentication, Scene().stateMgr.curState);

		Host.Run("wait 0.1");
		Assert.Equal(LoginSceneSeq.PatchComplete, Scene().stateMgr.curState);
	}

	[Fact]
	public void PatchModeGoesOnToPatchResources()
	{
		Load();
		Config.isPatchMode = true;
		Host.Run("signin u1", "wait 3");
		Assert.Equal(LoginSceneSeq.PatchResources, Scene().stateMgr.curState);
	}

	[Fact]
	public void TheLoginBannerStartsTheGameAndTheEndBannerQuits()
	{
		Load();
		Singleton<BannerSystem>.Inst.isShowBanner = true;
		Host.Run("signin u1", "wait 3");
		Assert.Equal(LoginSceneSeq.PatchComplete, Scene().stateMgr.curState);
		Assert.False(Engine.quit);

		Singleton<BannerSystem>.Inst.Set("end");
		Singleton<BannerSystem>.Inst.ShowBanner();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AFailedSignInNamesTheBlockedAccountOrTheCode()
	{
		Load();
		Host.Run("signin u1", "signin-fail 100");
		Assert.StartsWith("해당 계정은 접속이 차단된 유저입니다.", Message());
		Assert.NotNull(GameObject.Find("SelectChannel"));

		Host.Run("click Btn_Ok", "signin-fail 7");
		Assert.Equal("로그인을 실패하였습니다.(Code : 7)", Message());
	}

	[Fact]
	public void SigningOutAndConfirmingReloadsTheLoginScene()
	{
		Load();
		Host.Run("signin u1", "signout");
		Assert.StartsWith("로그 아웃을 성공하였습니다.", Message());
		LoginScene before = Scene();

		Host.Run("click Btn_Ok", "wait 0.1");
		// Reloading destroys the old scene's objects, so a new LoginScene is found.
		Assert.NotSame(before, Scene());
		Assert.Equal(LoginSceneSeq.Authentication, Scene().stateMgr.curState);
	}

	[Fact]
	public void ABillingResultZeroAddsSixtyDiamonds()
	{
		Load();
		int cash = Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_CASH);
		GPListener.onFinishedBilling("0");
		Assert.Equal(cash + 60, Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_CASH));
		Assert.Equal("60 다이아 구매를 성공하였습니다.", Message());

		// Code "3" fails: cash stays where the first purchase left it, and the code is shown.
		GPListener.onFinishedBilling("3");
		Assert.Equal(cash + 60, Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_CASH));
		Assert.Equal("60 다이아 구매를 실패하였습니다. (Code : 3)", Message());
	}
}

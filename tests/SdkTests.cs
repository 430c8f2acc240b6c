/*
 * Boots the SDK against a hand-built two-screen scene and checks its session. It covers start and
 * quit, stored user settings, debug-gated logging, screen and object registration, screen naming,
 * tap recording, delayed captures and dev-mode unlocking. Every test calls Start, which resets the
 * engine, loads the Sdk scene built by SdkScene, starts the SDK and waits 0.3 s before any assert.
 * Session is read through the main manager singleton, so it always reflects the current session.
 */
using System.IO;
using System.Linq;
using JalvavanUnity;
using RaldaVo;
using UnityEngine;
using Xunit;

public class SdkTests
{
	static UHSessionManager Session
	{
		get { return UHMainManager.Get.SessionMgr; }
	}

	/// <summary>
	/// A null parent makes a root object. The position is local, so children sit relative to their
	/// panel.
	/// </summary>
	static GameObject Add(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent != null ? parent.transform : null;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// Two screens: Panel_A (400x200 at 300,300) with a button, a sprite, an empty object and two
	// elements; Panel_B with no UIRect.
	static void SdkScene()
	{
		Add("UICamera", null, 0, 0).AddComponent<Camera>().gameObject.AddComponent<UICamera>();
		GameObject panel = Add("Panel_A", null, 300, 300);
		UIPanel rect = panel.AddComponent<UIPanel>();
		rect.width = 400;
		rect.height = 200;
		UHScreenHandler handler = panel.AddComponent<UHScreenHandler>();
		GameObject btn = Add("Btn", panel, 0, 0);
		btn.AddComponent<Collider>().bounds = new Bounds(btn.transform.position, new Vector3(100, 50, 0));
		// The handler method name OnClickBtn becomes the last field of the button's objectId.
		btn.AddComponent<UIButton>().onClick.Add(new EventDelegate(handler, "OnClickBtn"));
		GameObject icon = Add("Icon", panel, 100, 0);
		icon.AddComponent<UISprite>();
		icon.AddComponent<Collider2D>().bounds = new Bounds(icon.transform.position, new Vector3(50, 50, 0));
		Add("Empty", panel, 0, 50);
		Add("Element", panel, -100, 0).AddComponent<UISprite>().gameObject.AddComponent<UHNguiPrefabHandler>();
		Add("Blank", panel, -100, 50).AddComponent<UHNguiPrefabHandler>();
		Add("Hidden", panel, -100, -50).AddComponent<UISprite>().gameObject.AddComponent<UHNguiPrefabHandler>();
		Add("Panel_B", null, 640, 360).AddComponent<UHScreenHandler>();
	}

	static void Start()
	{
		// Engine state is cleared so each test starts from a fresh scene table and objects.
		Engine.Reset();
		Engine.scenes["Sdk"] = SdkScene;
		Application.LoadLevel("Sdk");
		Jalvavan.Start();
		Host.Run("wait 0.3");
	}

	[Fact]
	public void StartMakesTheManagerOnceAndQuitEndsTheSession()
	{
		Start();
		GameObject go = GameObject.Find("Jalvavan");
		UHSessionManager session = Session;

		Assert.True(go.GetComponent<UHMainManager>().isStarted);
		Assert.Equal(SDK_STATUS.STARTED, Constants.SdkStatus);
		Assert.NotNull(go.GetComponent<UHNguiObjectSampler>());
		Assert.NotNull(session.refreshNguiScreenHandler);

		// A second Start keeps the same session, so the manager is made only once.
		Jalvavan.Start();
		Assert.Same(session, Session);

		Jalvavan.Quit();
		Assert.True(session.isEnded);
		Assert.False(UHMainManager.Get.isStarted);
	}

	[Fact]
	public void SettingsAreKeptAndLogPrintsOnlyInDebugMode()
	{
		Start();
		Jalvavan.SetUserInfo("u7", 1, 2, 30);
		Jalvavan.GetPhoneNumber(true);
		Jalvavan.SetContent("buy", "bat");
		Assert.Equal(new object[] { "u7", 1, 2, 30, true, "bat" },
			new object[] { UHDataManager.Get.userId, UHDataManager.Get.userType, UHDataManager.Get.gender, UHDataManager.Get.age, UHDataManager.Get.Use_TelephoneInfo, UHDataManager.Get.contents["buy"] });

		// Console output is redirected to capture the log lines. It is restored before asserting,
		// so later output goes to the real console.
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Jalvavan.SetDebug(false);
		UHLog.Log("quiet {0}", 1);
		Jalvavan.SetDebug(true);
		UHLog.Log("loud {0}", 2);
		System.Console.SetOut(console);
		// Only the line logged with debug on appears, with its prefix and formatted argument. The
		// \r characters are stripped so the check holds for either newline style.
		Assert.Equal("[Jalvavan] loud 2\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void ScreensRegisterWithTheirObjectsAndDisablingRecapturesTheOther()
	{
		Start();
		ScreenInfo a = Session.screens.First(s => s.name == "Panel_A");
		ScreenInfo b = Session.screens.First(s => s.name == "Panel_B");

		Assert.Equal(new[] { 400, 200, 100, 200 }, new[] { a.width, a.height, a.x, a.y });
		// Panel_B has no UIRect and gets 1280x720.
		Assert.Equal(new[] { 1280, 720 }, new[] { b.width, b.height });
		// Each id reads TYPE:name:screen:scene:handler. The panel's own screen field is empty, and
		// Hidden is listed because it is still active here.
		Assert.Equal(new[] { "PANEL:Panel_A::Sdk:", "BUTTON:Btn:Panel_A:Sdk:OnClickBtn", "SPRITE:Icon:Panel_A:Sdk:", "SPRITE:Element:Panel_A:Sdk:", "SPRITE:Hidden:Panel_A:Sdk:" },
			a.objects.Select(o => o.objectId));
		Assert.Equal(new[] { 100f, 50f }, new[] { a.objects[1].rect.width, a.objects[1].rect.height });

		int shown = Session.screens.Count;
		// Disabling Panel_A adds one screen entry and makes Panel_B current.
		GameObject.Find("Panel_A").SetActive(false);
		Assert.Equal(shown + 1, Session.screens.Count);
		Assert.Equal("Panel_B", Session.currentScreen.name);
	}

	[Fact]
	public void SetScreenNamesTheCurrentScreenForBothUITypes()
	{
		Start();
		Jalvavan.SetScreen(GameObject.Find("Panel_A"), "Lobby");
		Assert.Equal("Lobby", Session.currentScreen.name);
		Assert.Equal(5, Session.currentScreen.objects.Length);

		// In CANVAS mode the root needs UHCanvasEnableChecker and a short wait before SetScreen
		// can name it.
		UHDataManager.Get.configSO.ui_type = UIType.CANVAS;
		GameObject canvas = Add("Canvas", null, 0, 0);
		canvas.AddComponent<UHCanvasEnableChecker>();
		Host.Run("wait 0.1");
		Jalvavan.SetScreen(canvas, "Shop");
		Assert.Equal("Shop", Session.currentScreen.name);
	}

	[Fact]
	public void TapsRecordTheObjectUnderThePointer()
	{
		Start();
		// A tap at 5,5 hits no object and records an empty string.
		Host.Run("click Btn", "click Icon", "tap 5 5");
		Assert.Equal(new[] { "BUTTON:Btn:Panel_A:Sdk:OnClickBtn", "SPRITE:Icon:Panel_A:Sdk:", "" }, Session.taps);
	}

	[Fact]
	public void ElementsUnderAScreenAskForTheirCaptureASecondAfterAwake()
	{
		Start();
		// Hidden is disabled before any capture has a value.
		GameObject.Find("Hidden").SetActive(false);
		Assert.DoesNotContain(Session.captures, c => c.Value != null);

		// After a second only Element has a capture, since Blank has no sprite and Hidden was
		// disabled.
		Host.Run("wait 1");
		Assert.Equal(new[] { "Panel_A/SPRITE:Element:Panel_A:Sdk:" }, Session.captures.Where(c => c.Value != null).Select(c => c.Key.name + "/" + c.Value.objectId));
	}

	[Fact]
	public void DevModeNeedsThePasswordAndReachesAndroidOnlyThere()
	{
		Start();
		// Debug and dev flags are cleared first so the unlock can be observed.
		UHLog.SetDebugMode(false);
		UHNetwork.Get.isDevMode = false;
		GameObject dev = Add("Dev", null, 0, 0);
		// One component has a wrong password and the other has none. Neither unlocks dev mode or
		// adds a Collider to the manager object.
		UHDevMode wrong = dev.AddComponent<UHDevMode>();
		wrong.password = "secret";
		wrong.showCaptureUI = true;
		dev.AddComponent<UHDevMode>().showCaptureUI = true;
		Host.Run("wait 0.1");
		Assert.False(UHNetwork.Get.isDevMode);
		Assert.Null(GameObject.Find("Jalvavan").GetComponent<Collider>());

		// The right password turns on network dev mode, but off Android it leaves the Android
		// connector off.
		UHDevMode right = Add("Dev2", null, 0, 0).AddComponent<UHDevMode>();
		right.password = "DEV_MODE_PASSWORD";
		right.showCaptureUI = true;
		UHAndroidConnector.Get.isDevMode = false;
		Host.Run("wait 0.1");
		Assert.True(UHNetwork.Get.isDevMode);
		Assert.False(UHAndroidConnector.Get.isDevMode);

		int captures = Session.captures.Count;
		// Clicking the manager object adds one capture, keyed by the current screen.
		Host.Run("click Jalvavan");
		Assert.Equal(captures + 1, Session.captures.Count);
		Assert.Same(Session.currentScreen, Session.captures.Last().Key);

		// The platform is faked as Android for Dev3 and restored afterwards, so later code sees
		// LinuxPlayer.
		Application.platform = RuntimePlatform.Android;
		Add("Dev3", null, 0, 0).AddComponent<UHDevMode>().password = "DEV_MODE_PASSWORD";
		Host.Run("wait 0.1");
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.True(UHAndroidConnector.Get.isDevMode);
	}
}

// The scenes, built in code: the objects and components the game binds, a UI camera, and a
// collider wherever a click or tap should land.
using JalvavanUnity;
using RaldaVo;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Login"] = Login;
	}

	static GameObject Add(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static Bounds Box(GameObject go, float width, float height)
	{
		return new Bounds(go.transform.position, new Vector3(width, height, 0));
	}

	static T Label<T>(string name, GameObject parent, float x, float y) where T : Component, new()
	{
		return Add(name, parent, x, y).AddComponent<T>();
	}

	static UIButton Button(string name, GameObject parent, float x, float y, MonoBehaviour target, string method)
	{
		GameObject go = Add(name, parent, x, y);
		go.AddComponent<Collider>().bounds = Box(go, 160, 60);
		UIButton button = go.AddComponent<UIButton>();
		button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	static GameObject Screen(string name)
	{
		Add("UICamera", null, 0, 0).AddComponent<Camera>().gameObject.AddComponent<UICamera>();
		GameObject panel = Add(name, null, 640, 360);
		UIPanel rect = panel.AddComponent<UIPanel>();
		rect.width = 1280;
		rect.height = 720;
		panel.AddComponent<UHScreenHandler>();
		return panel;
	}

	public static void Login()
	{
		GameObject panel = Screen("Panel_Login");
		GameObject logo = Add("Logo", panel, 0, 200);
		logo.AddComponent<UISprite>();
		logo.AddComponent<Collider2D>().bounds = Box(logo, 400, 100);

		GameObject channel = Add("SelectChannel", panel, 0, 0);
		channel.AddComponent<UIWidget>();
		channel.SetActive(false);

		GameObject box = Add("MessageLogoBox", panel, 0, 0);
		MessageLogoBoxUI boxUI = box.AddComponent<MessageLogoBoxUI>();
		boxUI.title = Label<UILabel>("Title", box, 0, 100);
		boxUI.message = Label<UILabel>("Message", box, 0, 0);
		boxUI.button = Label<UILabel>("Label", Button("Btn_Ok", box, 0, -100, boxUI, "OnClickOk").gameObject, 0, 0);

		GameObject scene = Add("LoginScene", null, 0, 0);
		LoginSceneUI ui = scene.AddComponent<LoginSceneUI>();
		ui.uiSelectChannel = channel;
		ui.stateMsg = Label<UILabel>("StateMsg", panel, 0, -250);
		scene.AddComponent<LoginScene>().sceneUI = ui;

		UHDevMode devMode = Add("DevMode", null, 0, 0).AddComponent<UHDevMode>();
		devMode.password = "DEV_MODE_PASSWORD";
		devMode.showCaptureUI = true;
	}
}

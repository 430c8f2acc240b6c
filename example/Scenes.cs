// The scenes, built in code: the objects and components the game binds, a UI camera, and a
// collider wherever a click or tap should land.
using System.Collections.Generic;
using System.Reflection;
using JalvavanUnity;
using RaldaVo;
using TeamManage.Equip;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Each builder is registered under the name of the scene it builds; the host loads Login
		// unless its first argument names another.
		Engine.scenes["Login"] = Login;
		Engine.scenes["Combine"] = Combine;
		Engine.scenes["Roster"] = Roster;
		Engine.scenes["Stadium"] = Stadium;
		Engine.scenes["Match"] = Match;
	}

	// What the editor's serializer does for a private field.
	static void Bind(object target, string field, object value)
	{
		// Looks only for non-public instance fields; a name that isn't found makes GetField return
		// null, so the SetValue call throws a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static GameObject Add(string name, GameObject parent, float x, float y)
	{
		// The name given here is what GameObject.Find, and through it the host's click, call and
		// set commands, use to reach the object.
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// The position is relative to the parent when there is one; otherwise it is a world
		// position.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static Bounds Box(GameObject go, float width, float height)
	{
		// Centered on the world position, so it must be taken after Add has parented and placed
		// the object, as every caller here does.
		return new Bounds(go.transform.position, new Vector3(width, height, 0));
	}

	static T Label<T>(string name, GameObject parent, float x, float y) where T : Component, new()
	{
		return Add(name, parent, x, y).AddComponent<T>();
	}

	static T Button<T>(string name, GameObject parent, float x, float y, MonoBehaviour target, string method, object parameter = null) where T : UIButton, new()
	{
		GameObject go = Add(name, parent, x, y);
		// Every button gets a 160x60 collider, so UICamera's hit test and the host's click command
		// can reach it.
		go.AddComponent<Collider>().bounds = Box(go, 160, 60);
		T button = go.AddComponent<T>();
		// The handler is named by a string; any parameter is stored with the delegate and handed
		// to Engine.Call on each click.
		button.onClick.Add(new EventDelegate(target, method, parameter));
		return button;
	}

	static UIButton Button(string name, GameObject parent, float x, float y, MonoBehaviour target, string method, object parameter = null)
	{
		return Button<UIButton>(name, parent, x, y, target, method, parameter);
	}

	static T Popup<T>(string name, string ok) where T : MessageBoxUI, new()
	{
		GameObject box = Add(name, null, 640, 360);
		T ui = box.AddComponent<T>();
		ui.title = Label<UILabel>(name + "Title", box, 0, 100);
		ui.message = Label<UILabel>(name + "Message", box, 0, 0);
		// The OK button's object takes the given name, which is how Login finds it again; only the
		// Cancel button's object is stored in the UI.
		Button(ok, box, -100, -100, ui, "OnClickOk");
		ui.buttonCancel = Button(name + "Cancel", box, 100, -100, ui, "OnClickCancel").gameObject;
		return ui;
	}

	static GameObject Screen(string name)
	{
		// Every screen makes its own UICamera object; its Update is what sends OnClick to the
		// object under a mouse press.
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
		// The logo has only a 2D collider, which the hit test and the host's Center also accept.
		logo.AddComponent<Collider2D>().bounds = Box(logo, 400, 100);

		GameObject channel = Add("SelectChannel", panel, 0, 0);
		channel.AddComponent<UIWidget>();
		// Built inactive, so GameObject.Find, and with it the host's click command, cannot reach
		// it until something activates it.
		channel.SetActive(false);

		MessageLogoBoxUI box = Popup<MessageLogoBoxUI>("MessageLogoBox", "Btn_Ok");
		// Must come after Popup, because it looks the OK button up by name; the label is placed on
		// that button.
		box.button = Label<UILabel>("Label", GameObject.Find("Btn_Ok"), 0, 0);

		GameObject scene = Add("LoginScene", null, 0, 0);
		LoginSceneUI ui = scene.AddComponent<LoginSceneUI>();
		ui.uiSelectChannel = channel;
		ui.stateMsg = Label<UILabel>("StateMsg", panel, 0, -250);
		scene.AddComponent<LoginScene>().sceneUI = ui;

		UHDevMode devMode = Add("DevMode", null, 0, 0).AddComponent<UHDevMode>();
		devMode.password = "DEV_MODE_PASSWORD";
		devMode.showCaptureUI = true;
	}

	// The user's gear and money are what the game's server hands over at login.
	public static void Combine()
	{
		AppData.Initialize();
		int[] items = { 101, 102, 103, 104, 105, 107, 106 };
		List<EquipBase> equips = new List<EquipBase>();
		for (int i = 0; i < items.Length; i++)
		{
			// Seven pieces with unique ids 1 to 7; only the last one, item 106, has playerID 1,
			// and every other piece has playerID 0.
			equips.Add(new EquipBase { uniqueID = i + 1, itemID = items[i], playerID = (i == 6) ? 1 : 0 });
		}
		Singleton<EquipManager>.Inst.equips = equips;
		UserBase user = Singleton<UserBase>.Inst;
		// Passes the gap between 1000 and the points held: 250 held gives 750, and 1200 held gives
		// -200.
		user.AddMoney(E_GAME_MONEY.eGM_POINT, 1000 - user.GetMoney(E_GAME_MONEY.eGM_POINT));

		GameObject panel = Screen("Panel_EquipCombine");
		EquipCombineUI combine = Add("EquipCombine", panel, 0, 0).AddComponent<EquipCombineUI>();
		panel.AddComponent<EquipUpgrade>().uiCombine = combine;
		// These two labels keep no reference, so they are reached only through their object names.
		Label<UILabel>("Label_ClickConbine", combine.gameObject, 0, 300);
		Label<UILabel>("Label_ClickReset", combine.gameObject, 0, 250);
		UIButtonEx shop = Button<UIButtonEx>("Btn_Shop", combine.gameObject, -450, -300, combine, "OnClickBuy");
		shop.label = Label<UILabel>("Label_Shop", shop.gameObject, 0, 0);
		// The shop and combine buttons go into private fields by name; the reset button is kept
		// nowhere.
		Bind(combine, "buttonEx_OnShopMove", shop);
		Bind(combine, "buttonEx_OnCombine", Button<UIButtonEx>("Btn_Combine", combine.gameObject, -250, -300, combine, "OnCombine"));
		Button("Btn_Reset", combine.gameObject, -50, -300, combine, "OnClickReset");

		GameObject mainGo = Add("CombineMain", panel, -200, 100);
		EquipCombineMainUI main = combine.uiCombineMain = mainGo.AddComponent<EquipCombineMainUI>();
		Animation effect = Add("Effect", mainGo, 0, 0).AddComponent<Animation>();
		effect.clip = Resources.Load("Effect/Combine") as AnimationClip;
		Bind(main, "animation", effect);
		Bind(main, "endAniCheck", effect.gameObject.AddComponent<EffectAniCheck>());
		EquipCombineMainUI.EquipItemUI[] slots = new EquipCombineMainUI.EquipItemUI[3];
		for (int i = 0; i < 3; i++)
		{
			slots[i] = new EquipCombineMainUI.EquipItemUI();
			// Slots sit at x = 200*i - 200 inside CombineMain, that is -200, 0 and 200, with the
			// icon at y 50 and the none, name and stat labels at 0, -30 and -60.
			Bind(slots[i], "label_NoneSelect", Label<UILabel>("SlotNone" + i, mainGo, 200 * i - 200, 0));
			Unit.ItemIconUI icon = Label<Unit.ItemIconUI>("SlotIcon" + i, mainGo, 200 * i - 200, 50);
			icon.icon = icon.gameObject.AddComponent<UISprite>();
			Bind(slots[i], "unit_ItemIcon", icon);
			Bind(slots[i], "label_ItemName", Label<UILabel>("SlotName" + i, mainGo, 200 * i - 200, -30));
			Bind(slots[i], "label_ItemStat", Label<UILabel>("SlotStat" + i, mainGo, 200 * i - 200, -60));
		}
		Bind(main, "ui_EquipItems", slots);
		string[] ranks = { "C", "B", "A", "S" };
		UIToggle[] toggles = new UIToggle[4];
		for (int i = 0; i < 4; i++)
		{
			// Toggles Rank_C to Rank_S lie at x -150, -50, 50 and 150; they get no collider, so
			// only the host's set or call commands reach them.
			toggles[i] = Label<UIToggle>("Rank_" + ranks[i], mainGo, 100 * i - 150, -120);
		}
		Bind(main, "toggle_ExpectRanks", toggles);
		Unit.StringUIs statics = new Unit.StringUIs(9);
		for (int i = 0; i < 9; i++)
		{
			// Nine labels from x -400 to 400, 100 apart, in one row at y 150.
			statics.labels[i] = Label<UILabel>("Static" + i, mainGo, 100 * i - 400, 150);
		}
		Bind(main, "string_Static", statics);

		GameObject listGo = Add("EquipList", panel, 450, 250);
		EquipmentConbineListUI list = combine.uiCombineEquipList = listGo.AddComponent<EquipmentConbineListUI>();
		list.grid = Add("Grid", listGo, 0, 0).AddComponent<UIGrid>();
		list.item = Add("EquipItem", listGo, 0, 0);
		// The row object gets a 200x50 collider, an icon and a Select child, and is then made
		// inactive.
		list.item.AddComponent<Collider>().bounds = Box(list.item, 200, 50);
		list.item.AddComponent<UIButton>();
		Unit.ItemIconUI row = list.item.AddComponent<Unit.ItemIconUI>();
		row.icon = list.item.AddComponent<UISprite>();
		row.select = Add("Select", list.item, 0, 0);
		list.item.SetActive(false);
		list.filterBox = Add("FilterBox", listGo, -250, -150);
		list.sortBox = Add("SortBox", listGo, -250, -150);
		for (int i = 0; i < 3; i++)
		{
			// Buttons stack 70 apart downward (y 0, -70, -140); each carries its enum value as the
			// click parameter, and its name ends with that value's enum name.
			Button("Filter_" + (EquipFilterType)i, list.filterBox, 0, -70 * i, list, "OnClickFilter", (EquipFilterType)i);
			Button("Sort_" + (EquipSortType)(i % 2), list.sortBox, 0, -70 * i, list, "OnClickSort", (EquipSortType)(i % 2));
		}
		Button("Btn_Filter", combine.gameObject, 150, -300, list, "OnClickFilterBox");
		Button("Btn_Sort", combine.gameObject, 350, -300, list, "OnClickSortBox");

		Popup<MessageBoxUI>("MessageBox", "Btn_MsgOk");
		MessageItemBoxExUI result = Popup<MessageItemBoxExUI>("ItemBox", "Btn_ItemOk");
		result.icon = Label<Unit.ItemIconUI>("ItemIcon", result.gameObject, 0, 50);
		result.icon.icon = result.icon.gameObject.AddComponent<UISprite>();
		Add("ShopPopUp", null, 0, 0).AddComponent<ShopPopUp>();
	}

	// Players with none, two and five pieces of gear, one a row.
	public static void Roster()
	{
		AppData.Initialize();
		int[] owners = { 2, 2, 3, 3, 3, 3, 3 };
		int[] items = { 101, 104, 102, 103, 105, 106, 108 };
		Singleton<EquipManager>.Inst.equips = new List<EquipBase>();
		for (int i = 0; i < items.Length; i++)
		{
			// Ids run 1 to 7; the first two pieces go to player 2 and the other five to player 3.
			Singleton<EquipManager>.Inst.equips.Add(new EquipBase { uniqueID = i + 1, itemID = items[i], playerID = owners[i] });
		}

		GameObject panel = Screen("Panel_Roster");
		string[] names = { "Kim", "Lee", "Park" };
		for (int n = 1; n <= 3; n++)
		{
			// Rows sit at y 400 - 200n, so 200, 0 and -200, each with a 1000x150 collider.
			GameObject row = Add("Row_" + n, panel, 0, 400 - 200 * n);
			row.AddComponent<Collider>().bounds = Box(row, 1000, 150);
			PlayerListItem item = row.AddComponent<PlayerListItem>();
			row.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "OnClickSelect"));
			Bind(item, "sprite_select", Label<UISprite>("Select_" + n, row, 0, 0));
			// Deactivated by name right after creation, while Find can still see it; the row
			// number keeps each name unique.
			GameObject.Find("Select_" + n).SetActive(false);
			Bind(item, "label_noEquip", Label<UILabel>("NoEquip_" + n, row, 200, 0));
			GameObject[] groups = { Add("GroupA_" + n, row, 216, 0), Add("GroupB_" + n, row, 216, -30) };
			EnchantEquipItem[] icons = new EnchantEquipItem[6];
			for (int i = 0; i < 6; i++)
			{
				// i / 3 puts icons 0 to 2 in the first group and 3 to 5 in the second, 30 lower; i
				// % 3 sets x to 0, 60 and 120.
				icons[i] = Label<EnchantEquipItem>("Icon_" + n + "_" + i, groups[i / 3], 60 * (i % 3), 0);
				icons[i].sprite_icon = icons[i].gameObject.AddComponent<UISprite>();
				icons[i].label_grade = Label<UILabel>("Grade_" + n + "_" + i, icons[i].gameObject, 0, -20);
			}
			Bind(item, "equipmentGroup", groups);
			Bind(item, "equipmentItem", icons);
			PlayerBaseUI card = Label<PlayerBaseUI>("Card_" + n, row, -300, 0);
			card.label_name = Label<UILabel>("Name_" + n, card.gameObject, 0, -50);
			card.sprite_card = card.gameObject.AddComponent<UISprite>();
			Bind(item, "unit_PlayerBase", card);
			// Apply runs only after every field of the row is bound; the player's uniqueID is the
			// row number n, the same numbering the gear's playerID uses above.
			item.Apply(new PlayerBase { uniqueID = n, name = names[n - 1], cardIcon = "card_" + names[n - 1] });
		}
	}

	public static void Stadium()
	{
		GameObject panel = Screen("Panel_Stadium");
		StadiumViewer viewer = Add("StadiumViewer", null, 0, 0).AddComponent<StadiumViewer>();
		viewer.main = Add("Main", panel, 0, 0);
		viewer.grid = Add("Grid", viewer.main, -400, 250).AddComponent<UIGrid>();
		viewer.item = Add("StadiumItem", viewer.main, 0, 0);
		viewer.item.AddComponent<Collider>().bounds = Box(viewer.item, 300, 50);
		StadiumViewerItem item = viewer.item.AddComponent<StadiumViewerItem>();
		item.label_name = Label<UILabel>("Name", viewer.item, 0, 0);
		item.label_ID = Label<UILabel>("ID", viewer.item, -120, 0);
		viewer.item.SetActive(false);
		string[] quality = { "H", "M", "L" };
		viewer.graphicBG = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			// Quality buttons at x 0, 200 and 400 call OnClick_H, OnClick_M and OnClick_L; the
			// sprite added to each goes into graphicBG in the same order.
			viewer.graphicBG[i] = Button("Btn_" + quality[i], viewer.main, 200 * i, -250, viewer, "OnClick_" + quality[i]).gameObject.AddComponent<UISprite>();
		}
		Button("Btn_Back", viewer.main, 500, -250, viewer, "OnClick_Back");

		viewer.ingame = Add("InGame", panel, 0, 0);
		Button("Btn_Menu", viewer.ingame, 500, 300, viewer, "OnClick_Menu");
		viewer.camList = Add("CamList", viewer.ingame, 0, 0);
		viewer.grid_IG = Add("GridCam", viewer.camList, -400, 250).AddComponent<UIGrid>();
		viewer.item_IG = Add("CamItem", viewer.camList, 0, 0);
		viewer.item_IG.AddComponent<Collider>().bounds = Box(viewer.item_IG, 300, 50);
		viewer.item_IG.AddComponent<StadiumViewerCamItem>().label_name = Label<UILabel>("CamName", viewer.item_IG, 0, 0);
		viewer.item_IG.SetActive(false);
		viewer.toggle = Label<UIToggle>("Toggle_Cam", viewer.ingame, 100, 300);
		// Label adds no collider, so each toggle gets a 160x60 one here; a click flips the toggle
		// and calls the named method with the toggle itself as the parameter.
		viewer.toggle.gameObject.AddComponent<Collider>().bounds = Box(viewer.toggle.gameObject, 160, 60);
		viewer.toggle.onChange.Add(new EventDelegate(viewer, "Toggle_UI_Active", viewer.toggle));
		UIToggle colorToggle = Label<UIToggle>("Toggle_Color", viewer.ingame, 300, 300);
		colorToggle.gameObject.AddComponent<Collider>().bounds = Box(colorToggle.gameObject, 160, 60);
		colorToggle.onChange.Add(new EventDelegate(viewer, "Toggle_Color_Active", colorToggle));
		viewer.colorBlend = Add("ColorBlend", viewer.ingame, 0, -200);
		UISlider slider = Label<UISlider>("Slider", viewer.colorBlend, 0, 0);
		// The slider has no collider; "set Slider value 0.5" goes through its value property and
		// so calls OnValueChange.
		slider.onChange.Add(new EventDelegate(viewer, "OnValueChange", slider));
		viewer.blend = Label<UILabel>("Blend", viewer.colorBlend, 300, 0);
		viewer.colorBlend.SetActive(false);

		viewer.gameCamera = Add("GameCamera", null, 0, 0);
		viewer.gameCamera.AddComponent<Camera>();
		viewer.batter = Add("BatterModel", null, 0, 0);
		viewer.pitcher = Add("PitcherModel", null, 0, 0);
	}

	// A batter and runners on all three bases, and the developer hooks.
	public static void Match()
	{
		string[] names = { "Batter", "Runner1B", "Runner2B", "Runner3B" };
		for (int i = 0; i < 4; i++)
		{
			// Each role is the enum value at the name's index, so Batter gets 0 and Runner3B gets
			// 3.
			Add(names[i], null, 0, 0).AddComponent<Match.Player>().playerRole = (Match.E_PLAYER_POSITION)i;
		}
		Add("DevRunner", null, 0, 0).AddComponent<DevRunner>();
		Add("BatterTest", null, 0, 0).AddComponent<PlayerBatterTest>();
	}
}

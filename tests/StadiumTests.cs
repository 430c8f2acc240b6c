/*
 * Loads the Stadium scene at high graphics quality and drives StadiumViewer by clicks. It checks
 * the stadium list, loading and swapping stadiums, quality switching, camera presets and the
 * day/night blend slider. Mark reads a button sprite's colour, where a red value of 1 marks the
 * chosen quality.
 */
using System.Reflection;
using GAME;
using UnityEngine;
using Xunit;

public class StadiumTests
{
	static StadiumViewer Load()
	{
		// Quality is set before loading so the initial marks reflect High.
		GameSetting.gQuality = GameSetting.GrapicQuality.High;
		Host.Load("Stadium");
		return GameObject.Find("StadiumViewer").GetComponent<StadiumViewer>();
	}

	static Color Mark(string button)
	{
		return GameObject.Find(button).GetComponent<UISprite>().color;
	}

	[Fact]
	public void TheViewerListsLoadsAndSwapsStadiums()
	{
		StadiumViewer viewer = Load();
		// Items show a bracketed city before the name; Sajik is not listed, and the grid holds six
		// items.
		Assert.Equal("[Seoul] Jamsil", GameObject.Find("Jamsil").GetComponent<StadiumViewerItem>().label_name.text);
		Assert.Null(GameObject.Find("Sajik"));
		Assert.Equal(6, viewer.grid_IG.transform.childCount);
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { Mark("Btn_H").r, Mark("Btn_M").r, Mark("Btn_L").r });

		// Back before choosing a stadium loads no game view.
		Host.Run("click Btn_Back");
		Assert.Null(GameObject.Find("InGame"));
		Host.Run("click Jamsil");
		Assert.DoesNotContain(null, new[] { GameObject.Find("InGame"), GameObject.Find("BatterModel"), GameObject.Find("Stadium_Jamsil") });
		// Picking Low and then Munhak replaces the Jamsil model, sets gQuality to Low and marks
		// the third background red.
		Host.Run("click Btn_Menu", "click Btn_L", "click Munhak");
		Assert.Null(GameObject.Find("Stadium_Jamsil"));
		Assert.NotNull(GameObject.Find("Stadium_Munhak"));
		Assert.Equal(GameSetting.GrapicQuality.Low, GameSetting.gQuality);
		Assert.Equal(1f, viewer.graphicBG[2].color.r);

		// Opening the menu hides the pitcher model, and going back restores it.
		Host.Run("click Btn_Menu");
		Assert.Null(GameObject.Find("PitcherModel"));
		Host.Run("click Btn_Back");
		Assert.NotNull(GameObject.Find("PitcherModel"));
	}

	[Fact]
	public void CameraButtonsApplyThePresetOfTheirType()
	{
		StadiumViewer viewer = Load();
		Camera cam = GameObject.Find("GameCamera").GetComponent<Camera>();
		Host.Run("click Jamsil", "click Toggle_Cam", "click Batter");
		// The Batter preset places the camera at (0,2,-10) with pitch 5, field of view 45 and far
		// plane 800, then closes the list.
		Assert.Equal(new[] { 0f, 2, -10, 5, 45, 800 }, new[] { cam.transform.localPosition.x, cam.transform.localPosition.y, cam.transform.localPosition.z, cam.transform.localEulerAngles.x, cam.fieldOfView, cam.farClipPlane });
		Assert.Null(GameObject.Find("CamList"));

		Host.Run("click Toggle_Cam", "click Catcher");
		// Catcher plays a camera animation, and a later preset stops it.
		Assert.True(cam.GetComponent<Animation>().isPlaying);
		Host.Run("click Toggle_Cam", "click Pitcher");
		Assert.Equal(2, System.Math.Abs(cam.transform.localPosition.x));
		Assert.False(cam.GetComponent<Animation>().isPlaying);
		Host.Run("click Toggle_Cam", "click Infield");
		Assert.Equal(8, cam.transform.localPosition.z);

		// Types without a button are reached by calling ActiveCamera directly.
		viewer.ActiveCamera(CameraType.AutoReplay2);
		Assert.Equal(-10, cam.transform.localPosition.x);
		viewer.ActiveCamera(CameraType.AutoPlayCamera_End);
		Assert.Equal(-30, cam.transform.localPosition.z);
	}

	[Fact]
	public void TheBlendSliderSplitsDayAndNightAndTogglesShowOnePanel()
	{
		StadiumViewer viewer = Load();
		// stadiumMgr is private, so reflection reads it to check the blend state.
		StadiumManager stadium = (StadiumManager)typeof(StadiumViewer).GetField("stadiumMgr", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
		// Opening the colour panel closes the camera list.
		Host.Run("click Jamsil", "click Toggle_Cam", "click Toggle_Color");
		Assert.Null(GameObject.Find("CamList"));

		// A slider value of 0.5 gives Day with dayNight 1, and 0.75 gives Night with dayNight 0.5
		// and a label of 1.5.
		Host.Run("set Slider value 0.5");
		Assert.Equal(StadiumDayNightState.Day, stadium.dayNightState);
		Assert.Equal(1f, stadium.dayNight);
		Host.Run("set Slider value 0.75");
		Assert.Equal("1.5", GameObject.Find("Blend").GetComponent<UILabel>().text);
		Assert.Equal(StadiumDayNightState.Night, stadium.dayNightState);
		Assert.Equal(0.5f, stadium.dayNight);

		// Reopening the camera list closes the colour blend panel, so only one panel shows.
		Host.Run("click Toggle_Cam");
		Assert.Null(GameObject.Find("ColorBlend"));
	}
}

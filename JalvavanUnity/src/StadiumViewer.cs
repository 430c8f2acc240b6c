/*
 * Provides a viewer for browsing stadiums and camera setups. Start builds a button for each used
 * StadiumTBL row and for each non-replay CameraType, and loads camera data at level _02. A stadium
 * button calls Load, which swaps the main panel for the in-game panel, shows the batter and
 * pitcher, and reinitializes StadiumManager with that ID. A camera button calls SetCamera, which
 * closes the list and copies the stored CameraData onto gameCamera. The quality buttons and the
 * day/night slider change global settings and the stadium's lighting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GAME;

public class StadiumViewer : MonoBehaviour
{
    /// <summary>
    /// camData is indexed by (int)CameraType. Slots for auto types, and for types whose table
    /// lookup fails, stay null.
    /// </summary>
    ResourceCacheManager resourceMgr;
    StadiumManager stadiumMgr;

    public GameObject main;
    public GameObject ingame;
    public GameObject item;
    public UIGrid grid;

    public UISprite[] graphicBG;

    // camera
    ICameraData[] camData;
    /// <summary>
    /// autoCamData gets one entry for each auto camera type whose table lookup succeeds, in enum
    /// order. GetCameraData reads it by offset from AutoReplay1.
    /// </summary>
    List<ICameraData> autoCamData;
    CameraLevel camLevel = CameraLevel._02;

    public GameObject item_IG;
    public UIGrid grid_IG;
    public GameObject camList;
    public UIToggle toggle;

    public GameObject colorBlend;
    public UILabel blend;

    /// <summary>
    /// Load sets this flag. After that, OnClick_Back can return to the in-game view.
    /// </summary>
    bool isLoad = false;

    void Start()
    {
        // AppData.Initialize runs first, before the table reads in SetList and InitCamera.
        AppData.Initialize();

        this.resourceMgr = new ResourceCacheManager();
        this.stadiumMgr = new StadiumManager();

        RefreshQuality();

        SetList();
        SetList_Cam();

        InitCamera();

        main.SetActive(true);
        ingame.SetActive(false);

        if (null != batter)
            batter.SetActive(false);
        if (null != pitcher)
            pitcher.SetActive(false);
    }

    void Update()
    {
    }

    public void Load(int stadiumID)
    {
        main.SetActive(false);
        ingame.SetActive(true);

        if (null != batter)
            batter.SetActive(true);
        if (null != pitcher)
            pitcher.SetActive(true);

        // Every Load reuses the one StadiumManager built in Start, resetting and reinitializing it
        // for the new ID.
        stadiumMgr.devStadiumID = stadiumID;
        stadiumMgr.Reset();

        stadiumMgr.Initialize(true);

        isLoad = true;
    }

    public void SetList()
    {
        // Old grid children are only deactivated, not destroyed, before the new items are added.
        for (int i = 0; i < grid.transform.childCount; i++)
            grid.transform.GetChild(i).gameObject.SetActive(false);

        foreach (KeyValuePair<int, StadiumData> item in StadiumTBL.GetDicData())
        {
            // Rows whose isUsed is false get no button.
            if (false == item.Value.isUsed)
                continue;

            GameObject obj = Instantiate(this.item);
            if (null != obj)
            {
                obj.name = item.Value.name;

                obj.transform.parent = grid.transform;
                obj.transform.localScale = Vector3.one;

                StadiumViewerItem script = obj.GetComponent<StadiumViewerItem>();
                script.Initialize(this, item.Value);

                obj.SetActive(true);
            }

            // Asks the grid to lay out its children again. This is set once for each row added.
            grid.repositionNow = true;
        }
    }

    public void OnClick_H()
    {
        GameSetting.gQuality = GameSetting.GrapicQuality.High;
        RefreshQuality();
    }

    public void OnClick_M()
    {
        GameSetting.gQuality = GameSetting.GrapicQuality.Middle;
        RefreshQuality();
    }

    public void OnClick_L()
    {
        GameSetting.gQuality = GameSetting.GrapicQuality.Low;
        RefreshQuality();
    }

    public void OnClick_Back()
    {
        if (isLoad)
        {
            main.SetActive(false);
            ingame.SetActive(true);

            if (null != batter)
                batter.SetActive(true);
            if (null != pitcher)
                pitcher.SetActive(true);
        }
    }

    public void RefreshQuality()
    {
        for (int i = 0; i < graphicBG.Length; i++)
        {
            // Compares the quality's underlying integer with each index. For example, if the value
            // is 1, graphicBG[1] turns red and every other sprite turns blue.
            graphicBG[i].color = System.Convert.ToInt32(GameSetting.gQuality) == i ? Color.red : Color.blue;
        }
    }

    public void OnClick_Menu()
    {
        main.SetActive(true);
        ingame.SetActive(false);

        if (null != batter)
            batter.SetActive(false);
        if (null != pitcher)
            pitcher.SetActive(false);
    }

    /// <summary>
    /// The camera list and the blend panel exclude each other. This hides the blend panel even when
    /// the toggle is turned off.
    /// </summary>
    public void Toggle_UI_Active(UIToggle toggle)
    {
        camList.SetActive(toggle.value);
        colorBlend.SetActive(false);
    }

    public void Toggle_Color_Active(UIToggle toggle)
    {
        colorBlend.SetActive(toggle.value);
        camList.SetActive(false);
    }

    public void OnValueChange(UISlider slider)
    {
        // Maps the slider's 0–1 range onto 0–2. At 1 or below it is Day with blend = value; above
        // 1 it is Night with blend = value − 1. For example, slider 0.75 → 1.5 → Night, blend 0.5,
        // and slider 0.5 → 1.0 → Day, blend 1.0.
        float value = slider.value * 2;
        blend.text = value.ToString();
        stadiumMgr.SetDayNightState(value <= 1.0f ? StadiumDayNightState.Day : StadiumDayNightState.Night, true);
        stadiumMgr.SetDayNight(value <= 1.0f ? value : value - 1.0f);
    }

    public void SetList_Cam()
    {
        // Stops before AutoReplay1, so auto replay types and every later type get no button.
        for (CameraType i = CameraType.None; i < CameraType.AutoReplay1; i++)
        {
            GameObject obj = Instantiate(this.item_IG);
            if (null != obj)
            {
                obj.name = i.ToString();

                obj.transform.parent = grid_IG.transform;
                obj.transform.localScale = Vector3.one;

                StadiumViewerCamItem script = obj.GetComponent<StadiumViewerCamItem>();
                script.Initialize(this, i);

                obj.SetActive(true);
            }

            grid_IG.repositionNow = true;
        }
    }

    public void SetCamera(CameraType cam)
    {
        // Clears the toggle and hides both panels before the camera is applied.
        toggle.value = false;
        Toggle_UI_Active(toggle);
        ActiveCamera(cam);
    }

    public void InitCamera()
    {
        // The array is rebuilt and camLevel is reset to _02 on every call.
        camData = new ICameraData[(int)CameraType.Max];
        autoCamData = new List<ICameraData>();

        camLevel = CameraLevel._02;

        Animation gameCameraAnimation = gameCamera.GetComponent<Animation>();

        // Adds an Animation component if there is none, so clips can be added here and
        // ActiveCamera can Play or Stop.
        if (null == gameCameraAnimation)
            gameCameraAnimation = gameCamera.AddComponent<Animation>();

        List<CameraData> tmpCamData = new List<CameraData>();

        for (int i = 0; i < (int)CameraType.Max; i++)
        {
            // Types whose table lookup returns false get no entry.
            if (false == CameraDataTBL.GatherFromTBL((CameraType)i, camLevel, tmpCamData))
                continue;

            // Types from AutoReplay1 through AutoPlayCamera_End go to autoCamData, and all other
            // types go to camData[i].
            if ((int)CameraType.AutoReplay1 <= i && i <= (int)CameraType.AutoPlayCamera_End)
            {
                // Several rows are wrapped together in a CameraDataEx. A single row is stored as
                // it is.
                if (1 < tmpCamData.Count)
                {
                    autoCamData.Add(new CameraDataEx(tmpCamData));
                }
                else
                {
                    autoCamData.Add(tmpCamData[0]);
                }
            }
            else
            {
                if (1 < tmpCamData.Count)
                {
                    camData[i] = new CameraDataEx(tmpCamData);
                }
                else
                {
                    camData[i] = tmpCamData[0];
                }
            }

            // 애니메이션 설정
            foreach (CameraData data in tmpCamData)
            {
                // Each named clip is loaded once from Resources under "Camera/". It is skipped if
                // it is already attached or if loading fails.
                if (string.IsNullOrEmpty(data.animationClip))
                    continue;

                if (null == gameCameraAnimation.GetClip(data.animationClip))
                {
                    AnimationClip animClip = Resources.Load("Camera/" + data.animationClip) as AnimationClip;
                    if (null != animClip)
                        gameCameraAnimation.AddClip(animClip, data.animationClip);
                }
            }
        }
    }

    public CameraData curCameraData { get; private set; }

    /// <summary>
    /// If no data is found for the type, the camera stays unchanged. Otherwise position, rotation,
    /// field of view and clip planes are copied over, and then the data's clip plays or any running
    /// animation stops.
    /// </summary>
    public void ActiveCamera(CameraType type)
    {
        curCameraData = GetCameraData(type);

        if (null != curCameraData)
        {
            Camera gameCamera = this.gameCamera.GetComponent<Camera>();

            if (null != gameCamera)
            {
                gameCamera.transform.localPosition = curCameraData.position;
                gameCamera.transform.localEulerAngles = curCameraData.rotation;

                gameCamera.fieldOfView = curCameraData.fov;
                gameCamera.nearClipPlane = curCameraData.near;
                gameCamera.farClipPlane = curCameraData.far;

                if (!string.IsNullOrEmpty(curCameraData.animationClip))
                    gameCamera.gameObject.GetComponent<Animation>().Play(curCameraData.animationClip);
                else
                    gameCamera.gameObject.GetComponent<Animation>().Stop();
            }
        }
    }

    CameraData GetCameraData(CameraType camType)
    {
        ICameraData cameraData = null;

        // Types in [AutoReplay1, AutoReplay1 + AutoReplayType.Max) read autoCamData at their
        // offset; for example, AutoReplay1 + 2 reads index 2. AutoPlayCamera_End reads the last
        // entry, and every other type reads camData.
        if ((int)CameraType.AutoReplay1 <= (int)camType && (int)camType < (int)CameraType.AutoReplay1 + (int)AutoReplayType.Max)
        {
            cameraData = autoCamData[(int)camType - (int)CameraType.AutoReplay1];
        }
        else if (CameraType.AutoPlayCamera_End == camType)
        {
            cameraData = autoCamData[autoCamData.Count - 1];
        }
        else
        {
            cameraData = camData[(int)camType];
        }

        if (null == cameraData)
            return null;

        // getData turns the ICameraData, whether plain or wrapped, into the CameraData to apply.
        return cameraData.getData;
    }

    /// <summary>
    /// batter and pitcher are checked for null before every use. gameCamera is used without a check
    /// in InitCamera.
    /// </summary>
    public GameObject batter;
    public GameObject pitcher;
    public GameObject gameCamera;
}

/*
 * Describes a UI screen to the session. UHScreenManager keeps a root object, optional child views
 * and the screen's size and position. SetScreenData turns these into a fresh ScreenInfo, takes its
 * objects from the dele callback, and hands it to the session, which makes it the current screen.
 * UHRect, ObjectInfo and ScreenInfo only carry that record. UHMainManager.init must have run
 * first, since SetScreenData, Remove and CaptureObjectImage all go through its SessionMgr.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaldaVo
{
    public enum UI_OBJECT_TYPE
    {
        UNDEFINED,
        BUTTON,
        GRID,
        POPUP_LIST,
        SCROLLBAR,
        SLIDER,
        PROGRESSBAR,
        TABLE,
        TOGGLE,
        PANEL,
        SPRITE,
        SPRITE_2D,
        TEXTURE,
        LABEL,
        WIDGET
    }

    public class UHRect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public UHRect()
        {
        }

        public UHRect(Rect rect)
        {
            x = rect.x;
            y = rect.y;
            width = rect.width;
            height = rect.height;
        }
    }

    public class ObjectInfo
    {
        public string objectType;
        public string objectId;
        public UHRect rect;
    }

    public class ScreenInfo
    {
        public string name;
        public int width;
        public int height;
        public int x;
        public int y;
        public bool isHud;
        public ObjectInfo[] objects;
    }

    public class UHScreenManager
    {
        public delegate ObjectInfo[] GetChildObjectsDele(GameObject[] parents);
        public GetChildObjectsDele dele;

        private GameObject screenObject;
        /// <summary>
        /// Empty rather than null, so SetScreenData works before SetChildViews is called; passing
        /// null to SetChildViews makes the next SetScreenData throw.
        /// </summary>
        private GameObject[] childViews = new GameObject[0];
        private ScreenInfo screenInfo;
        private string screenName;
        private int width;
        private int height;
        private int x;
        private int y;
        private bool isHud;

        public UHScreenManager(GameObject screenObject, MonoBehaviour handler, int width, int height, int x, int y, bool isHud, string customViewName)
        {
            this.screenObject = screenObject;
            // A screen with no size of its own takes the whole screen's.
            this.width = width > 0 ? width : Screen.width;
            this.height = height > 0 ? height : Screen.height;
            this.x = x;
            this.y = y;
            this.isHud = isHud;
            // A null or empty custom name falls back to the root object's name.
            screenName = string.IsNullOrEmpty(customViewName) ? screenObject.name : customViewName;
        }

        public void SetChildViews(GameObject[] views)
        {
            childViews = views;
        }

        /// <summary>
        /// Each call builds a new ScreenInfo, so the session's screens list grows by one per call;
        /// an empty name keeps the previous one.
        /// </summary>
        public void SetScreenData(string name, bool capture)
        {
            if (!string.IsNullOrEmpty(name))
            {
                screenName = name;
            }

            List<GameObject> parents = new List<GameObject>(childViews);
            // The root goes first: with two child views, dele receives [screenObject, view0,
            // view1].
            parents.Insert(0, screenObject);

            screenInfo = new ScreenInfo();
            screenInfo.name = screenName;
            screenInfo.width = width;
            screenInfo.height = height;
            screenInfo.x = x;
            screenInfo.y = y;
            screenInfo.isHud = isHud;
            screenInfo.objects = dele != null ? dele(parents.ToArray()) : new ObjectInfo[0];

            UHMainManager.Get.SessionMgr.ShowScreen(screenInfo, capture);
        }

        public void Remove()
        {
            // Clears the session's current screen only if it is the very ScreenInfo this manager
            // last built; nothing is removed from the screens list.
            UHMainManager.Get.SessionMgr.RemoveScreenManager(this);
        }

        public ScreenInfo GetScreenInfo()
        {
            return screenInfo;
        }

        public void CaptureObjectImage(ScreenInfo screen, ObjectInfo obj)
        {
            UHMainManager.Get.SessionMgr.Capture(screen, obj);
        }
    }
}

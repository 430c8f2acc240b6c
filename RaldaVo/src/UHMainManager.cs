/*
 * Owns the SDK's lifetime. Get lazily builds one persistent GameObject that carries this
 * component. init creates the data manager and a fresh UHSessionManager, then marks the SDK
 * started, and Quit ends that session. Other classes reach the session through Get.SessionMgr, so
 * init must run before anything records screens, taps or captures.
 */
using UnityEngine;

namespace RaldaVo
{
    public class UHMainManager : MonoBehaviour
    {
        private static UHMainManager instance = null;

        public static UHMainManager Get
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("Jalvavan");
                    // Kept across scene loads, so the same manager and its session outlive each
                    // Application.LoadLevel.
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<UHMainManager>();
                }

                return instance;
            }
        }

        public bool isStarted { get; private set; }
        public UHSessionManager SessionMgr { get; private set; }

        public void init()
        {
            UHDataManager.Get = new UHDataManager();
            SessionMgr = new UHSessionManager();
            Constants.SdkStatus = SDK_STATUS.STARTED;
            isStarted = true;
            UHLog.Log("session start");
        }

        public void Quit()
        {
            // Throws if init never ran, because SessionMgr is still null.
            SessionMgr.End();
            Constants.SdkStatus = SDK_STATUS.STOPPED;
            isStarted = false;
        }

        public void SetScreen(UHScreenManager manager, string screenName)
        {
            if (manager != null)
            {
                manager.SetScreenData(screenName, false);
            }
        }

        // The capture button: a box in the screen's top right corner.
        public void ShowCaptureUI()
        {
            Collider button = gameObject.AddComponent<Collider>();
            // On a 1280x720 screen the box spans x 1180 to 1280 and y 670 to 720.
            button.bounds = new Bounds(new Vector3(Screen.width - 50, Screen.height - 25, 0), new Vector3(100, 50, 0));
        }

        void OnClick()
        {
            // Reached through SendMessage when UICamera's hit test lands on this object's
            // collider.
            if (SessionMgr != null && SessionMgr.currentScreen != null)
            {
                SessionMgr.Capture(SessionMgr.currentScreen, null);
            }
        }
    }
}

/*
 * Sets up a full-screen screen manager for this object only when Constants.SdkStatus is STARTED
 * and the config's UI type is CANVAS, and registers it with the session manager. Otherwise
 * GetScreenManager returns null.
 */
using UnityEngine;

namespace RaldaVo
{
    public class UHCanvasEnableChecker : MonoBehaviour
    {
        private UHScreenManager manager;

        void Start()
        {
            if (Constants.SdkStatus != SDK_STATUS.STARTED || UHDataManager.Get.configSO.ui_type != UIType.CANVAS)
            {
                return;
            }

            manager = new UHScreenManager(gameObject, this, Screen.width, Screen.height, 0, 0, false, string.Empty);
            UHMainManager.Get.SessionMgr.AddScreenManager(manager);
        }

        public UHScreenManager GetScreenManager()
        {
            return manager;
        }
    }
}

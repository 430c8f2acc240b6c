/*
 * When its password matches a fixed string, enables debug logging and the network singleton's dev
 * flag, optionally shows the capture UI, and on Android notifies the native connector.
 */
using UnityEngine;
using JalvavanUnity;

namespace RaldaVo
{
    public class UHDevMode : MonoBehaviour
    {
        public string password = "";
        public bool showCaptureUI = false;

        /// <summary>
        /// Runs once when the object loads, so both fields must be set in the Inspector beforehand;
        /// changing them later does nothing.
        /// </summary>
        private void Awake()
        {
            if (password == "DEV_MODE_PASSWORD")
            {
                UHLog.SetDebugMode(true);
                UHNetwork.Get.isDevMode = true;

                if (showCaptureUI)
                    UHMainManager.Get.ShowCaptureUI();

                if (Application.platform == RuntimePlatform.Android)
                {
                    UHAndroidConnector.Get.SetDevMode();
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {

                }
            }
        }
    }
}

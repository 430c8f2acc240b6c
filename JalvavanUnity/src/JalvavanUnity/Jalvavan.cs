/*
 * Static entry points that start, stop and configure the SDK by forwarding each call to the UH
 * manager singletons; Start must run first, since later calls rely on what init sets up.
 */
using UnityEngine;
using RaldaVo;

namespace JalvavanUnity
{
    public class Jalvavan
    {
        public static void Start()
        {
            // Returning early keeps a repeated Start from re-running init and setting up the NGUI
            // sampler twice.
            if (UHMainManager.Get.isStarted)
            {
                return;
            }

            UHMainManager.Get.init();
            
            if (UHDataManager.Get.configSO.ui_type == UIType.NGUI)
            {
                UHNguiObjectSampler.Get.init(UHMainManager.Get.gameObject);
            }
        }

        public static void Quit()
        {
            UHMainManager.Get.Quit();
        }

        public static void SetDebug(bool flag)
        {
            UHLog.SetDebugMode(flag);
        }

        public static void SetUserInfo(string userId, int userType = 0, int gender = 0, int age = 0)
        {
            UHDataManager.Get.SetUserInfo(userId, userType, gender, age);
        }


        public static void GetPhoneNumber(bool flag)
        {
            UHDataManager.Get.Use_TelephoneInfo = flag;
        }


        public static void SetScreen(GameObject parent, string screenName)
        {
            UHScreenManager sm = null;

            // The parent must carry the component for the configured UI type, or GetComponent
            // yields null and this throws; with any other UI type sm stays null and is passed on.
            if (UHDataManager.Get.configSO.ui_type == UIType.NGUI)
            {
                sm = parent.GetComponent<UHScreenHandler>().GetScreenManager();
            }
            else if (UHDataManager.Get.configSO.ui_type == UIType.CANVAS)
            {
                sm = parent.GetComponent<UHCanvasEnableChecker>().GetScreenManager();
            }

            UHMainManager.Get.SetScreen(sm, screenName);
        }

        public static void SetContent(string actionName, string content)
        {
            UHDataManager.Get.SetContent(actionName, content);
        }
    }
}

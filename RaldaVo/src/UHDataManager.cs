/*
 * SDK enums and state. Constants.SdkStatus starts at NONE. UHDataManager holds the config and the
 * user's id, type, gender and age, plus content text per action name. Get has an internal setter
 * and stays null until it is assigned.
 */
using System.Collections.Generic;

namespace RaldaVo
{
    public enum UIType
    {
        NGUI,
        CANVAS
    }

    public enum SDK_STATUS
    {
        NONE,
        STARTED,
        STOPPED
    }

    public class Constants
    {
        public static SDK_STATUS SdkStatus = SDK_STATUS.NONE;
    }

    public class UHConfigSO
    {
        /// <summary>
        /// Defaults to NGUI, so the canvas checker does nothing until this is set to CANVAS.
        /// </summary>
        public UIType ui_type = UIType.NGUI;
    }

    public class UHDataManager
    {
        public static UHDataManager Get { get; internal set; }

        public UHConfigSO configSO = new UHConfigSO();
        public bool Use_TelephoneInfo;
        public string userId;
        public int userType;
        public int gender;
        public int age;
        public Dictionary<string, string> contents = new Dictionary<string, string>();

        public void SetUserInfo(string userId, int userType, int gender, int age)
        {
            this.userId = userId;
            this.userType = userType;
            this.gender = gender;
            this.age = age;
            UHLog.Log("user {0}", userId);
        }

        public void SetContent(string actionName, string content)
        {
            // A repeated action name replaces its earlier content.
            contents[actionName] = content;
        }
    }
}

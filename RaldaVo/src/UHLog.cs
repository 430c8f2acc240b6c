/*
 * Writes debug messages to Unity's console, each formatted with string.Format and given a fixed
 * prefix, but only after SetDebugMode(true) has been called.
 */
using UnityEngine;

namespace RaldaVo
{
    public class UHLog
    {
        private static bool isDebug = false;

        public static void SetDebugMode(bool flag)
        {
            isDebug = flag;
        }

        public static void Log(string format, params object[] args)
        {
            if (isDebug)
            {
                Debug.Log("[Jalvavan] " + string.Format(format, args));
            }
        }
    }
}

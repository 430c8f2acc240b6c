/*
 * Helpers for identifying objects: a colon-joined id, and a control's corner worked out from its
 * center.
 */
using UnityEngine;

namespace RaldaVo
{
    public class UHUtil
    {
        public static string GetObjectID(string objectType, string objectName, string parentName, string sceneName, string methodName)
        {
            return string.Join(":", objectType, objectName, parentName, sceneName, methodName);
        }

        // The control's lower left corner on the screen.
        public static Vector2 GetControlPos(Transform transform, int width, int height)
        {
            // A center of (400, 300) with width 200 and height 100 gives (300, 250); dividing by
            // 2f keeps the half pixel of an odd size.
            return new Vector2(transform.position.x - width / 2f, transform.position.y - height / 2f);
        }
    }
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RaldaVo;

namespace JalvavanUnity
{
    public class UHScreenHandler : MonoBehaviour
    {
        public bool isHudUI;
        public string CustomViewName = string.Empty;
        public List<GameObject> childViews = new List<GameObject>();

        [HideInInspector]
        public UIRect mUIRect;
        [HideInInspector]
        public int width;
        [HideInInspector]
        public int height;
        [HideInInspector]
        public Vector2 ControlPos;
        [HideInInspector]
        public string[] objectIds;

        private string UI_TYPE_NONE = UI_OBJECT_TYPE.UNDEFINED.ToString();

        private UHScreenManager manager;

        private void Start()
        {
            StartCoroutine(WaitInit());
        }

        IEnumerator WaitInit()
        {
            while(UHDataManager.Get == null)
            {
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();

            init();
        }

        void init()
        {
            if (Constants.SdkStatus != SDK_STATUS.STARTED) return;
            if (UHDataManager.Get.configSO.ui_type != UIType.NGUI) return;
            
            
            if (mUIRect == null)
            {
                mUIRect = this.GetComponent<UIRect>();
            }
            
            if (mUIRect == null)
            {
                ControlPos = UHUtil.GetControlPos(transform, Screen.width, Screen.height);
            }
            else
            {
                GetSize(mUIRect.worldCorners, ref width, ref height);
                ControlPos = UHUtil.GetControlPos(transform, width, height);
            }
            
            manager = new UHScreenManager(this.gameObject, this, width, height, (int)ControlPos.x, (int)ControlPos.y, isHudUI, CustomViewName);
            manager.SetChildViews(childViews.ToArray());
            manager.dele += GetChildObjects;

            if (UHMainManager.Get != null && UHMainManager.Get.SessionMgr != null)
            {
                UHMainManager.Get.SessionMgr.AddScreenManager(manager);
            }
        }

        void GetSize(Vector3[] coners, ref int w, ref int h)
        {
            Vector3 p0 = UICamera.mainCamera.WorldToScreenPoint(coners[0]);
            Vector3 p1 = UICamera.mainCamera.WorldToScreenPoint(coners[1]);
            Vector3 p2 = UICamera.mainCamera.WorldToScreenPoint(coners[2]);
            Vector3 p3 = UICamera.mainCamera.WorldToScreenPoint(coners[3]);

            w = (int)(p3.x - p0.x);
            h = (int)(p2.y - p3.y);
            
        }

        public void AddChildView(GameObject child)
        {
            if (!childViews.Contains(child))
            {
                childViews.Add(child);
            }
        }

        public bool Capture()
        {
            if (manager != null)
            {
                manager.SetScreenData(string.Empty,true);
                return true;
            }
            return false;
        }

        ObjectInfo[] GetChildObjects(GameObject[] parents)
        {
            List<ObjectInfo> objectList = new List<ObjectInfo>();
            foreach (var parent in parents)
            {
                List<Transform> children = new List<Transform>(parent.GetComponentsInChildren<Transform>());
                foreach (var item in children)
                {
                    ObjectInfo objectInfo = new ObjectInfo();
                    UHRect rect = new UHRect();

                    string objectName = item.gameObject.name;

                    UI_OBJECT_TYPE obectType = UHNguiUtil.GetObjectType(item.gameObject, ref rect);
                    objectInfo.objectType = obectType.ToString();

                    string methodName = string.Empty;

                    if (obectType == UI_OBJECT_TYPE.BUTTON)
                    {
                        methodName = UHNguiUtil.GetTargetMethodName(item.gameObject);
                    }
                    
                    string parentName = item.gameObject.transform.parent != null
                                                ? item.gameObject.transform.parent.name
                                                : string.Empty;

                    objectInfo.objectId = UHUtil.GetObjectID(
                        objectInfo.objectType,
                        objectName,
                        parentName,
#if UNITY_5
                        UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
#else
                        Application.loadedLevelName,
#endif
                        methodName);
                    objectInfo.rect = rect;

                    if (item.gameObject.active && !objectInfo.objectType.Equals(UI_TYPE_NONE))
                    {
                        objectList.Add(objectInfo);
                    }
                    
                }
            }

            return objectList.ToArray();
        }

        public UHScreenManager GetScreenManager()
        {
            return manager;
        }

        void OnDisable()
        {
            if (manager != null)
            {
                manager.Remove();
                if (UHMainManager.Get != null && UHMainManager.Get.SessionMgr != null)
                {
                    UHMainManager.Get.SessionMgr.RefreshScreenData();
                }
            }
        }
    }
}

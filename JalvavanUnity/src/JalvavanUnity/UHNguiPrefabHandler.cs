using UnityEngine;
using RaldaVo;


namespace JalvavanUnity
{
	/// <summary>
	/// Reports this NGUI element's details to the Jalvavan screen manager for image capture.
	/// </summary>
	public class UHNguiPrefabHandler : MonoBehaviour 
	{
		// Use this for initialization
		void Awake()
		{
			Debug.Log("[UHNguiPrefabHandler] Awake");
			// Delayed by one second, giving the parent screen handler and layout time to be set
			// up.
			Invoke("init", 1.0f);
		}
		  
		/// <summary>
		/// Needs a UHScreenHandler on the direct parent; any missing link in the chain skips
		/// capture silently.
		/// </summary>
		void init()
		{
			Debug.Log("[UHNguiPrefabHandler] init 1");
			if (null != transform.parent) {
				UHScreenHandler screenHandler = transform.parent.GetComponent<UHScreenHandler>();
				if (null != screenHandler) {
					Debug.Log("[UHNguiPrefabHandler] init 2 ");
					UHScreenManager sm = screenHandler.GetScreenManager();
					if (null != sm) {
						Debug.Log("[UHNguiPrefabHandler] init 3 ");
						ScreenInfo si = sm.GetScreenInfo();
						ObjectInfo oi = GetObjectInfo();

						if (null != si && null != oi) {
							Debug.Log("[UHNguiPrefabHandler] init 4 ");
							sm.CaptureObjectImage(si, oi);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null for inactive objects or those of type UNDEFINED, so no capture is requested for
		/// them.
		/// </summary>
		private ObjectInfo GetObjectInfo()
		{
			ObjectInfo objInfo = new ObjectInfo();
			UHRect rect = new UHRect();
			
			string objectName = gameObject.name;
			UI_OBJECT_TYPE ot = UHNguiUtil.GetObjectType(gameObject, ref rect);
			
			objInfo.objectType = ot.ToString();
			
			string targetMethodName = string.Empty;
			
			// Only buttons add their target method name to the ID, keeping buttons with the same
			// name apart.
			if (ot == UI_OBJECT_TYPE.BUTTON) { 
				targetMethodName = UHNguiUtil.GetTargetMethodName(gameObject);
			}

			string parentName = (null != gameObject.transform.parent) ? gameObject.transform.parent.name : string.Empty;
			
			// ID is built from type, name, parent name and scene name, so renaming any of them
			// changes the ID.
			objInfo.objectId = RaldaVo.UHUtil.GetObjectID(objInfo.objectType, objectName, parentName, Application.loadedLevelName, targetMethodName);
			objInfo.rect = rect;
			
			//비어있는 오브젝트는 캡쳐한 이미지도 없을 가능성이 매우 높으므로 리턴하지않음 
			if(gameObject.active) {
				if(!objInfo.objectType.Equals(UI_OBJECT_TYPE.UNDEFINED.ToString())) {
					return objInfo;
				}
			}
			
			return null;
		}
	}
}

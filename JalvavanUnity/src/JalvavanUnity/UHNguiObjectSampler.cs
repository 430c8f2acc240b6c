/*
 * Finds which NGUI object is under the mouse and publishes its ID to a sampling handler. init
 * stores the handler and assigns ShotRaycast to its shotRaycast delegate and RefeshScreenHandler
 * to the session manager's refresh delegate, so other code makes both calls. ShotRaycast tries a
 * 2D hit at the mouse's world point first, then falls back to the UI camera's last 3D hit. It
 * builds an ID from the object's type, name, parent, scene and button target, or clears the
 * selection when nothing is hit.
 */
using System;
using UnityEngine;
using RaldaVo;

namespace JalvavanUnity
{
	public class UHNguiObjectSampler : MonoBehaviour
	{
		public static UHNguiObjectSampler Get
		{
			get
			{
				// Needs a scene GameObject named "Jalvavan" to attach to on first access.
				if ( instance == null )
				{
					instance = GameObject.Find ("Jalvavan").AddComponent<UHNguiObjectSampler> ();
				}

				return instance;
			}
		}
		private UHObjectSampleHandler handler;
		private static UHNguiObjectSampler instance = null;


		public void init(GameObject o)
		{

			// If no singleton exists yet, a new component is added to o and becomes it, but the
			// handler wiring below still binds to this instance.
			if ( UHNguiObjectSampler.instance == null )
			{
				UHNguiObjectSampler.instance = o.AddComponent<UHNguiObjectSampler>();
			}
			
			handler = UHObjectSampleHandler.Get;
			handler.shotRaycast = new UHObjectSampleHandler.ShotRaycastDele(this.ShotRaycast);
			handler.init( this );
			UHMainManager.Get.SessionMgr.refreshNguiScreenHandler = new UHSessionManager.RefreshNguiScreenHandler ( RefeshScreenHandler );
		}

		void ShotRaycast()
		{
			if ( UICamera.Raycast(Input.mousePosition) )
			{
				Vector2 origin = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
				// A zero direction makes this report only a collider overlapping the point itself.
				RaycastHit2D hit = Physics2D.Raycast( origin, Vector2.zero );
				// Set by the UICamera.Raycast call just above.
				RaycastHit hit3D = UICamera.lastHit;
				GameObject hitGo = null;
				
				if ( hit.collider != null )
				{
					hitGo = hit.collider.gameObject;
					UHLog.Log( "hit2d : {0}", hit.collider.gameObject.name );
				}
				else if ( hit3D.collider != null )
				{
					hitGo = hit3D.collider.gameObject;
					UHLog.Log( "hit : {0}", hit3D.collider.gameObject.name );
				}
				
				if ( hitGo != null )
				{
					ObjectInfo info = new ObjectInfo();
					UHRect hitObjRect = new UHRect();
					string name = hitGo.name;
					UI_OBJECT_TYPE type	= UHNguiUtil.GetObjectType( hitGo, ref hitObjRect ); 

					info.objectType = type.ToString();
					string targetMethodName = string.Empty;
					if ( type == UI_OBJECT_TYPE.BUTTON )
					{
						targetMethodName = UHNguiUtil.GetTargetMethodName( hitGo );
					}

					// Root objects use an empty parent name in the ID.
					string parentName = hitGo.transform.parent != null ? hitGo.transform.parent.name : string.Empty;
					info.objectId = UHUtil.GetObjectID( info.objectType, name, parentName, Application.loadedLevelName, targetMethodName );
					info.rect = hitObjRect;
					
					handler.selectObjectId = info.objectId;

					UHLog.Log ( "Hit Object = {0} / Type = {1} / Id = {2}", hitGo.name, info.objectType, info.objectId );
				}
				else
				{
					// Clearing here keeps an earlier selection from surviving a miss.
					handler.selectObjectId = string.Empty;
					UHLog.Log( "Non Hit Object 1" );
				}
			}
			else 
			{
				handler.selectObjectId = string.Empty;
				UHLog.Log( "Non Hit Object 2" );
			}
		}

		void RefeshScreenHandler()
		{
			UHScreenHandler[] screenHandlers = FindObjectsOfType<UHScreenHandler>();

			foreach ( var screenHandler in screenHandlers )
			{
				if ( screenHandler.gameObject.activeSelf == true )
				{
					// Capture stops at the first active handler that reports success, so later
					// handlers are skipped.
					if ( screenHandler.Capture() == true )
					{
						break;
					}
				}
			}
		}
	}

}

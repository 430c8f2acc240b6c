/*
 * Classifies a GameObject by its NGUI component and measures where it sits on screen.
 * GetObjectType fills the caller's rect from a collider or renderer, projected by
 * BoundsToScreenRect. It then maps the component's exact runtime type to a UI_OBJECT_TYPE.
 * GetTargetMethodName returns the method bound to a button's first click handler.
 */
using System;
using UnityEngine;
using RaldaVo;

namespace JalvavanUnity
{
	public class UHNguiUtil
	{
		public UHNguiUtil ()
		{
		}
		
		public static UI_OBJECT_TYPE GetObjectType( GameObject obj, ref UHRect rect )
		{
			UI_OBJECT_TYPE type =  UI_OBJECT_TYPE.UNDEFINED;

			Collider2D collider = obj.GetComponent<Collider2D>();
			Collider collider3D = obj.GetComponent<Collider>();
			Renderer renderer;

			if ( collider3D != null )
			{
				rect = new UHRect( BoundsToScreenRect( collider3D.bounds ) ) ;
			}

			// A 2D collider overrides a rect taken from a 3D one. Without a 2D collider, a
			// renderer's bounds also replace a 3D collider's rect. With none of these components,
			// rect keeps whatever the caller passed in.
			if (collider != null)
			{
				rect = new UHRect( BoundsToScreenRect( collider.bounds ) ) ;
			}
			else
			{
				renderer = obj.GetComponent<Renderer>();
				if ( renderer != null )
				{
					rect = new UHRect( BoundsToScreenRect( renderer.bounds ) ) ;
				}
			}

			UIWidgetContainer widContainer = obj.GetComponent<UIWidgetContainer>();
			UIRect uiRect = obj.GetComponent<UIRect>();

			// Types are compared with ==, so a subclass of UIButton or UIPanel matches no branch
			// and stays UNDEFINED. A widget container always takes precedence over a UIRect.
			if ( widContainer != null )
			{
				System.Type widType = widContainer.GetType();

				if ( widType == typeof( UIButton ) )
				{
					type = UI_OBJECT_TYPE.BUTTON;
				}
				else if ( widType == typeof( UIGrid ) )
				{
					type = UI_OBJECT_TYPE.GRID;
				}
				else if ( widType == typeof( UIPopupList ) )
				{
					type = UI_OBJECT_TYPE.POPUP_LIST;
				}
				else if ( widType == typeof( UIScrollBar ) )
				{
					type = UI_OBJECT_TYPE.SCROLLBAR;
				}
				else if ( widType == typeof( UISlider ) )
				{
					type = UI_OBJECT_TYPE.SLIDER;
				}
				else if ( widType == typeof( UIProgressBar ) )
				{
					type = UI_OBJECT_TYPE.PROGRESSBAR;
				}
				else if ( widType == typeof( UITable ) )
				{
					type = UI_OBJECT_TYPE.TABLE;
				}
				else if ( widType == typeof( UIToggle ) )
				{
					type = UI_OBJECT_TYPE.TOGGLE;
				}
			}
			else if ( uiRect != null )
			{
				System.Type rectType = uiRect.GetType();

				if ( rectType== typeof( UIPanel ) )
				{
					type = UI_OBJECT_TYPE.PANEL;
				}
				else if ( rectType== typeof( UISprite ) )
				{
					type = UI_OBJECT_TYPE.SPRITE;
				}
				else if ( rectType== typeof( UI2DSprite ) )
				{
					type = UI_OBJECT_TYPE.SPRITE_2D;
				}
				else if ( rectType== typeof( UITexture ) )
				{
					type = UI_OBJECT_TYPE.TEXTURE;
				}
				else if ( rectType== typeof( UILabel ) )
				{
					type = UI_OBJECT_TYPE.LABEL;
				}
				else if ( rectType== typeof( UIWidget ) )
				{
					type = UI_OBJECT_TYPE.WIDGET;
				}
			}

			return type;
		}

		private static Rect BoundsToScreenRect(Bounds bounds)
		{
			var poscam = UICamera.mainCamera;
			// Only the x and y of the min and max corners are projected, at z 0. For example,
			// screen points (100,50) and (300,90) give Rect(100,50,200,40).
			Vector3 minPos = poscam.WorldToScreenPoint( new Vector3( bounds.min.x, bounds.min.y, 0 ));
			Vector3 maxPos = poscam. WorldToScreenPoint( new Vector3( bounds.max.x, bounds.max.y, 0 ) );
			
			float width, height;
			width = maxPos.x - minPos.x;
			height = maxPos.y - minPos.y;
			
			return new Rect( minPos.x, minPos.y, width, height );
		}

		public static string GetTargetMethodName ( GameObject o )
		{
			UIButton uiBtn = o.GetComponent<UIButton>();

			if ( uiBtn != null )
			{
				int listSize = uiBtn.onClick.Count;

				if ( listSize > 0 )
				{
					// Only the first onClick entry is used. Any further handlers are ignored.
					return uiBtn.onClick[0].methodName;
				}
			}

			// Empty when there is no UIButton or it has no click handlers.
			return string.Empty;
		}
	}
}

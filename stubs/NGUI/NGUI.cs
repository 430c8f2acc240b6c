// Stand-in for the NGUI kit (global namespace, as NGUI has it): the widgets the game and the SDK
// name, with NGUI's inheritance, and UICamera's hit test and click. A label "draws" by printing.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
	static GameObject hovered;

	public static Camera mainCamera
	{
		get
		{
			UICamera[] cams = FindObjectsOfType<UICamera>();
			return cams.Length > 0 ? cams[0].GetComponent<Camera>() : null;
		}
	}

	public static bool Raycast(Vector3 inPos)
	{
		hovered = Engine.TopAt(inPos, go => go.GetComponent<Collider>()?.bounds ?? go.GetComponent<Collider2D>()?.bounds);
		lastHit = new RaycastHit { collider = hovered != null ? hovered.GetComponent<Collider>() : null };
		return hovered != null;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && Raycast(Input.mousePosition))
		{
			hovered.SendMessage("OnClick");
		}
	}
}

public class UIRect : MonoBehaviour
{
	public int width;
	public int height;

	// Bottom-left, top-left, top-right, bottom-right, as NGUI orders them.
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 p = transform.position;
			float w = width / 2f;
			float h = height / 2f;
			return new Vector3[] { new Vector3(p.x - w, p.y - h, p.z), new Vector3(p.x - w, p.y + h, p.z), new Vector3(p.x + w, p.y + h, p.z), new Vector3(p.x + w, p.y - h, p.z) };
		}
	}
}

public class UIWidget : UIRect
{
}

public class UISprite : UIWidget
{
}

public class UI2DSprite : UIWidget
{
}

public class UITexture : UIWidget
{
}

public class UILabel : UIWidget
{
	string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value;
			Debug.Log("[" + name + "] " + value);
		}
	}
}

public class UIPanel : UIRect
{
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButton : UIWidgetContainer
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		foreach (EventDelegate del in onClick.ToArray())
		{
			del.Execute();
		}
	}
}

public class UIGrid : UIWidgetContainer
{
}

public class UITable : UIWidgetContainer
{
}

public class UIPopupList : UIWidgetContainer
{
}

public class UIToggle : UIWidgetContainer
{
}

public class UIProgressBar : UIWidgetContainer
{
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		Engine.Call(target, methodName);
	}
}

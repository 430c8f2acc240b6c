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
	public Color color = new Color(1, 1, 1);
}

public class UISprite : UIWidget
{
	public Object atlas;
	string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set
		{
			mSpriteName = value;
			Debug.Log("[" + name + "] sprite " + value);
		}
	}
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
	public bool isEnabled = true;

	void OnClick()
	{
		if (isEnabled)
		{
			EventDelegate.Execute(onClick);
		}
	}
}

// Lays its active children out in a column, one cell apart.
public class UIGrid : UIWidgetContainer
{
	public bool repositionNow;
	public float cellHeight = 60;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			int n = 0;
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf)
				{
					transform.GetChild(i).localPosition = new Vector3(0, -cellHeight * n++, 0);
				}
			}
		}
	}
}

public class UITable : UIWidgetContainer
{
}

public class UIPopupList : UIWidgetContainer
{
}

public class UIToggle : UIWidgetContainer
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mValue;

	public bool value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	/// <summary>
	/// NGUI fires onChange only when the state actually changes; this stub runs it on every call
	/// with notify true, even when the value stays the same.
	/// </summary>
	public void Set(bool state, bool notify)
	{
		if (mValue != state)
		{
			Debug.Log("[" + name + "] " + (state ? "on" : "off"));
		}
		mValue = state;
		if (notify)
		{
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick()
	{
		value = !mValue;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	public float value
	{
		get { return mValue; }
		// NGUI clamps this to 0..1 and notifies only on a change; this stub stores any number and
		// always runs onChange.
		set
		{
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}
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
	public object parameter;

	public EventDelegate(MonoBehaviour target, string methodName, object parameter = null)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameter = parameter;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
		{
			Engine.Call(del.target, del.methodName, del.parameter);
		}
	}
}

/*
 * Null-tolerant helpers for showing objects and setting labels. The id variants resolve text
 * through Manage.Utility.GetString.
 */
using UnityEngine;

public class UIUtil
{
	public static void SetActive(GameObject go, bool active)
	{
		if (go != null)
		{
			go.SetActive(active);
		}
	}

	public static void SetActive(Component component, bool active)
	{
		if (component != null)
		{
			component.gameObject.SetActive(active);
		}
	}

	public static void SetLabel(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}

	public static void SetLabel(UILabel label, int stringID)
	{
		SetLabel(label, Manage.Utility.GetString(stringID));
	}

	public static void SetLabel(Transform parent, string name, int stringID)
	{
		// Without includeInactive only active labels are found, and every active label with that
		// name is set.
		foreach (UILabel label in parent.GetComponentsInChildren<UILabel>())
		{
			if (label.name == name)
			{
				SetLabel(label, stringID);
			}
		}
	}

	public static void SetButton(UIButtonEx button, bool enable, int stringID = 0)
	{
		if (button != null)
		{
			button.isEnabled = enable;

			// A stringID of 0 or below leaves the button label unchanged.
			if (0 < stringID)
			{
				SetLabel(button.label, stringID);
			}
		}
	}
}

public class UIButtonEx : UIButton
{
	public UILabel label;
}

/// <summary>
/// Gives subclasses empty Init and Clear hooks to override.
/// </summary>
public class UIBase : MonoBehaviour
{
	public virtual void Init()
	{
	}

	public virtual void Clear()
	{
	}
}

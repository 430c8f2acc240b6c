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
}

/*
 * Shows or hides the last WaitingUI that awoke, and ignores calls made before any has.
 */
using UnityEngine;

public class WaitingUI : MonoBehaviour
{
	private static WaitingUI inst = null;

	void Awake()
	{
		inst = this;
	}

	public static void Active(bool active)
	{
		if (inst != null)
		{
			inst.gameObject.SetActive(active);
		}
	}
}

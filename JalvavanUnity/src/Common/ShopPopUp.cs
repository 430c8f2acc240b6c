/*
 * A shop window that registers itself and hides on Awake. Open records the tab and item, shows the
 * window and logs both. Calling it before Awake throws.
 */
using UnityEngine;

public class ShopPopUp : MonoBehaviour
{
	public const int TAB_GOLD = 1;

	public int tab;
	public int item;

	private static ShopPopUp inst = null;

	void Awake()
	{
		inst = this;
		gameObject.SetActive(false);
	}

	public static void Open(int tab, int item)
	{
		inst.tab = tab;
		inst.item = item;
		inst.gameObject.SetActive(true);
		Debug.Log(string.Format("[ShopPopUp] tab {0}, item {1}", tab, item));
	}
}

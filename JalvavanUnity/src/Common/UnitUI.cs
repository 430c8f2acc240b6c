/*
 * Item icon and label-array helpers. Apply shows or hides the icon object and sets its sprite to
 * the item's icon column.
 */
using UnityEngine;

namespace Unit
{
	public class ItemIconUI : MonoBehaviour
	{
		public UISprite icon;
		public GameObject select;

		public void Apply(int itemID, bool isActive)
		{
			UIUtil.SetActive(gameObject, isActive);
			// An item id missing from the table gives null and throws here.
			icon.spriteName = Manage.Utility.GetItemData(itemID).icon;
		}
	}

	[System.Serializable]
	public class StringUIs
	{
		public UILabel[] labels;

		public StringUIs(int count)
		{
			labels = new UILabel[count];
		}

		public static void SetLabel(StringUIs uis, int index, int stringID)
		{
			// Throws IndexOutOfRangeException when index is not below the labels array length.
			UIUtil.SetLabel(uis.labels[index], stringID);
		}
	}
}

/*
 * Static lookups over the string and item tables that AppData.Initialize fills. An unknown id
 * gives empty text or null instead of throwing.
 */
using System.Collections.Generic;

namespace Manage
{
	public class Utility
	{
		public static Dictionary<int, string> strings = new Dictionary<int, string>();
		public static Dictionary<int, ItemTBLData> items = new Dictionary<int, ItemTBLData>();

		public static string GetString(int id)
		{
			string text;
			return strings.TryGetValue(id, out text) ? text : string.Empty;
		}

		public static ItemTBLData GetItemData(int itemID)
		{
			ItemTBLData data;
			items.TryGetValue(itemID, out data);
			return data;
		}

		public static bool GetEquipData(int itemID, out PlayerEquipData data)
		{
			ItemTBLData item = GetItemData(itemID);
			// An item's effValue is its key into EquipListTBL. The method returns false when the
			// item or that equipment row is missing.
			data = (item != null) ? EquipListTBL.GetData(item.effValue) : null;
			return data != null;
		}

		public static string GetAddStatName(StatType type)
		{
			return type.ToString();
		}

		public static string GetItemName(ItemUnit unit, bool withCount)
		{
			// Throws when the item id is not in the table.
			string name = GetItemData(unit.itemID).GetItemName();
			// With withCount the result is formatted as "<name> x<count>", so a count of 3 adds "
			// x3".
			return withCount ? string.Format("{0} x{1}", name, unit.count) : name;
		}
	}
}

namespace Manage.App
{
	public class CallBackMsg
	{
		public static void OnChangeGoldShopScene(MsgID id)
		{
			// Only Ok opens the shop on its gold tab, and Cancel does nothing.
			if (id == MsgID.Ok)
			{
				ShopPopUp.Open(ShopPopUp.TAB_GOLD, 0);
			}
		}
	}
}

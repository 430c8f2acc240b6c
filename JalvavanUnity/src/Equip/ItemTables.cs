/*
 * Table row types and static lookups filled by AppData. An item's effValue keys EquipListTBL.
 * ItemCostsTBL gives each grade a mix value, and the sum over the pieces keys ItemMixTBL for the
 * reachable grades and the cost.
 */
using System.Collections.Generic;

public enum StatType
{
	Contact,
	Power,
	Eye,
	Speed,
	Defense
}

public class ItemTBLData
{
	public int itemID;
	public string name;
	public string icon;
	public int effValue;

	public string GetItemName()
	{
		return name;
	}
}

public class ItemUnit
{
	public int itemID;
	public int count;

	public ItemUnit(int itemID, int count)
	{
		this.itemID = itemID;
		this.count = count;
	}
}

public class PlayerEquipData
{
	public class AddStat
	{
		public StatType statType;
		public int statValue;
	}

	public int grade;
	/// <summary>
	/// The int value of an EquipType.
	/// </summary>
	public int equipType;
	public AddStat[] addStat;
}

// grade: which ranks, C up, the combine can reach.
public class itemMixGuaranteed
{
	/// <summary>
	/// Index i matches PlayerEquipData.grade i, so {false, true, true} reaches grades 1 and 2 only.
	/// </summary>
	public bool[] grade;
	public int money;
	public int cash;
}

public class EquipListTBL
{
	/// <summary>
	/// Keyed by an item's effValue. A missing key gives null.
	/// </summary>
	public static Dictionary<int, PlayerEquipData> datas = new Dictionary<int, PlayerEquipData>();

	public static PlayerEquipData GetData(int id)
	{
		PlayerEquipData data;
		datas.TryGetValue(id, out data);
		return data;
	}
}

public class ItemCostsTBL
{
	public static Dictionary<int, int> mixValues = new Dictionary<int, int>();

	public static int GetItemMixValue(int grade)
	{
		int value;
		// A grade with no row counts as 0.
		mixValues.TryGetValue(grade, out value);
		return value;
	}
}

public class ItemMixTBL
{
	public static Dictionary<int, itemMixGuaranteed> datas = new Dictionary<int, itemMixGuaranteed>();

	public static itemMixGuaranteed GetData(int total)
	{
		itemMixGuaranteed data;
		datas.TryGetValue(total, out data);
		return data;
	}

	public static void GetMixCost(int total, out int money, out int cash)
	{
		itemMixGuaranteed data = GetData(total);
		// A total with no row costs nothing.
		money = (data != null) ? data.money : 0;
		cash = (data != null) ? data.cash : 0;
	}
}

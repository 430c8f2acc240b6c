/*
 * Holds the user's gear pieces, and Combine turns a set of them into one new piece.
 */
using System.Collections.Generic;

public class EquipManager
{
	public List<EquipBase> equips = new List<EquipBase>();

	private System.Random random = new System.Random();

	public List<EquipBase> GetNoneEquips()
	{
		return equips.FindAll(e => e.playerID == 0);
	}

	// Uses up the pieces, pays the mix cost and adds a piece of a rank the mix table marks reachable.
	public EquipBase Combine(List<int> uniqueIDs)
	{
		// The new uniqueID is the highest existing id plus one, taken before any removal. For
		// example, ids 4, 7 and 9 give 10.
		int total = 0;
		int uniqueID = 0;

		foreach (EquipBase equip in equips)
		{
			uniqueID = System.Math.Max(uniqueID, equip.uniqueID);
		}

		foreach (int id in uniqueIDs)
		{
			// An id that matches no piece gives null, which throws on the next line.
			EquipBase equip = equips.Find(e => e.uniqueID == id);
			// The total is the sum of each piece's grade mix value. For example, pieces of grades
			// 0, 0 and 1 with values 1, 1 and 2 give a total of 4.
			total += ItemCostsTBL.GetItemMixValue(equip.equipData.grade);
			equips.Remove(equip);
		}

		int money;
		int cash;
		// The total picks both the cost and the mix row. When no row exists, the cost is zero.
		ItemMixTBL.GetMixCost(total, out money, out cash);
		Singleton<UserBase>.Inst.AddMoney(E_GAME_MONEY.eGM_POINT, -money);
		Singleton<UserBase>.Inst.AddMoney(E_GAME_MONEY.eGM_CASH, -cash);

		// Throws when the mix table has no row for this total.
		bool[] ranks = ItemMixTBL.GetData(total).grade;
		List<int> itemIDs = new List<int>();

		foreach (ItemTBLData item in Manage.Utility.items.Values)
		{
			PlayerEquipData data = EquipListTBL.GetData(item.effValue);
			// Grades beyond the length of the flag array are never candidates.
			if (data != null && data.grade < ranks.Length && ranks[data.grade])
			{
				itemIDs.Add(item.itemID);
			}
		}

		// Each candidate item is equally likely. With no candidates, the index throws
		// ArgumentOutOfRangeException.
		EquipBase result = new EquipBase { uniqueID = uniqueID + 1, itemID = itemIDs[random.Next(itemIDs.Count)] };
		equips.Add(result);
		return result;
	}
}

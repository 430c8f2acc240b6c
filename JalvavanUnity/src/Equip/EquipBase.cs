// Batter gear first, pitcher gear from PitcherGoggles on.
public enum EquipType
{
	Bat,
	BatterGoggles,
	BatterGlove,
	BatterDefGlove,
	BatterGuard,
	BatterSpikes,
	BatterNecklace,
	ElbowGuard,
	AnkleGuard,
	PitcherGoggles,
	PitcherGlove,
	PitcherRosinbag,
	PitcherSpikes,
	PitcherBubblegum,
	PitcherNecklace
}

namespace TeamManage.Equip
{
	/// <summary>
	/// Batter and Pitcher split EquipType at PitcherGoggles. Every type below it counts as batter
	/// gear, including ElbowGuard and AnkleGuard.
	/// </summary>
	public enum EquipFilterType
	{
		All,
		Batter,
		Pitcher
	}

	public enum EquipSortType
	{
		HighGrade,
		LowGrade
	}
}

public class EquipBase
{
	public int uniqueID;
	public int itemID;
	/// <summary>
	/// 0 means the piece is not worn, which GetNoneEquips relies on.
	/// </summary>
	public int playerID;

	public int itemEffValue
	{
		// Throws when itemID is not in the item table.
		get { return Manage.Utility.GetItemData(itemID).effValue; }
	}

	public PlayerEquipData equipData
	{
		// Null when the item's effValue has no equipment row.
		get { return EquipListTBL.GetData(itemEffValue); }
	}
}

/*
 * Drives the Combine scene through the example's commands and checks what the screen shows,
 * reading labels, toggles, buttons and grid rows by object name. Each test starts with Host.Load,
 * which resets the engine and rebuilds the scene. It then issues clicks, calls and waits through
 * Host.Run and asserts on the result. The helpers look objects up with GameObject.Find, which
 * skips inactive ones, so a missing or hidden object makes them throw. The tests cover picking and
 * combining pieces, re-choosing and resetting, filtering and sorting the list, and running short
 * of gold.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombineTests
{
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	static string[] Rows()
	{
		Transform grid = GameObject.Find("Grid").transform;
		return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name).ToArray();
	}

	static string Ranks()
	{
		// With only C and B lit this gives "CB--"; "----" means no rank is lit.
		return string.Concat(new[] { "C", "B", "A", "S" }.Select(r => GameObject.Find("Rank_" + r).GetComponent<UIToggle>().value ? r : "-"));
	}

	static bool CombineEnabled()
	{
		return GameObject.Find("Btn_Combine").GetComponent<UIButton>().isEnabled;
	}

	[Fact]
	public void ChoosingThreePiecesAndCombiningMakesANewPiece()
	{
		Host.Load("Combine");
		Assert.Equal("Choose three pieces to combine", Text("Label_ClickConbine"));
		Assert.Equal("Buy", Text("Label_Shop"));
		Assert.Equal(new[] { "Equip_5", "Equip_6", "Equip_3", "Equip_4", "Equip_1", "Equip_2" }, Rows());
		Assert.NotNull(GameObject.Find("SlotNone2"));
		Assert.Equal("----", Ranks());
		Assert.False(CombineEnabled());

		Host.Run("click Equip_1", "click Equip_2", "click Equip_3");
		Assert.Equal(new[] { "Wood Bat", "Batting Goggles", "Batting Spikes" }, new[] { Text("SlotName0"), Text("SlotName1"), Text("SlotName2") });
		Assert.Null(GameObject.Find("SlotNone2"));
		// The row's first child turns on when its piece is chosen.
		Assert.True(GameObject.Find("Equip_3").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("CB--", Ranks());
		Assert.True(CombineEnabled());

		Host.Run("click Btn_Combine");
		Assert.Equal("Combine for 20 cash and 400 gold?", Text("MessageBoxMessage"));
		Host.Run("click Btn_MsgOk", "wait 0.1");
		Assert.False(GameObject.Find("CombineMain").GetComponent<EquipCombineMainUI>().isEffectPlay);
		EquipBase made = Singleton<EquipManager>.Inst.equips.Last();
		Assert.Equal(8, made.uniqueID);
		Assert.InRange(made.equipData.grade, 0, 1);
		// With the 400 gold of the prompt, 600 left means the scene starts at 1000; the gold
		// test's -801 then leaves 199, short of 400.
		Assert.Equal(600, Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_POINT));
		Assert.Equal(Manage.Utility.GetItemData(made.itemID).name + " x1 was made!", Text("ItemBoxMessage"));
		// Sorted, since only which rows remain is checked: the three used pieces go and the new
		// Equip_8 joins.
		Assert.Equal(new[] { "Equip_4", "Equip_5", "Equip_6", "Equip_8" }, Rows().OrderBy(n => n));
		Assert.Equal("----", Ranks());
		Assert.NotNull(GameObject.Find("SlotNone0"));
	}

	[Fact]
	public void RanksStatsReChoosingAndResetFollowTheChoice()
	{
		Host.Load("Combine");
		Host.Run("click Equip_3", "click Equip_5", "click Equip_6");
		Assert.Equal("Speed +4", Text("SlotStat0"));
		Assert.Equal("Power +5 / Eye +2", Text("SlotStat1"));
		Assert.Equal("--AS", Ranks());

		// The assertions expect the second Equip_5 click to drop it, and Equip_2 to be left out,
		// its first child staying off.
		Host.Run("click Equip_5", "click Equip_1", "click Equip_2");
		Assert.Equal("Wood Bat", Text("SlotName2"));
		Assert.Equal("Power +3", Text("SlotStat2"));
		Assert.Equal("-BA-", Ranks());
		Assert.False(GameObject.Find("Equip_2").transform.GetChild(0).gameObject.activeSelf);

		Host.Run("click Btn_Reset");
		Assert.Equal("----", Ranks());
		Assert.False(CombineEnabled());
		Assert.NotNull(GameObject.Find("SlotNone0"));

		Host.Run("call CombineMain OnSelectEquip 102", "call CombineMain OnSelectEquip 103");
		Assert.Equal(new[] { "Batting Goggles", "Batting Spikes" }, new[] { Text("SlotName0"), Text("SlotName1") });
		Assert.NotNull(GameObject.Find("SlotNone2"));
	}

	[Fact]
	public void FilterAndSortReListTheGear()
	{
		Host.Load("Combine");
		Host.Run("click Btn_Filter", "click Filter_Pitcher");
		Assert.Equal(new[] { "Equip_5", "Equip_6", "Equip_4" }, Rows());
		Assert.Null(GameObject.Find("FilterBox"));

		Host.Run("click Btn_Sort", "click Sort_LowGrade");
		Assert.Equal(new[] { "Equip_4", "Equip_5", "Equip_6" }, Rows());
		GameObject row = GameObject.Find("Equip_4");
		Host.Run("click Btn_Sort", "click Sort_LowGrade");
		// Sorting the same way again keeps the existing row object rather than making a new one.
		Assert.Same(row, GameObject.Find("Equip_4"));
	}

	[Fact]
	public void TooLittleGoldOffersTheGoldShopAndBuyOpensTheShop()
	{
		Host.Load("Combine");
		Singleton<UserBase>.Inst.AddMoney(E_GAME_MONEY.eGM_POINT, -801);
		Host.Run("click Equip_1", "click Equip_2", "click Equip_3", "click Btn_Combine");
		Assert.Equal("Not enough gold. Go to the gold shop?", Text("MessageBoxMessage"));
		Host.Run("click MessageBoxCancel");
		Assert.Null(GameObject.Find("ShopPopUp"));
		// Cancelling leaves all seven pieces in place and opens no shop.
		Assert.Equal(7, Singleton<EquipManager>.Inst.equips.Count);

		Host.Run("click Btn_Combine", "click Btn_MsgOk");
		Assert.Equal(ShopPopUp.TAB_GOLD, GameObject.Find("ShopPopUp").GetComponent<ShopPopUp>().tab);

		Host.Run("click Btn_Shop");
		ShopPopUp shop = GameObject.Find("ShopPopUp").GetComponent<ShopPopUp>();
		Assert.Equal(new[] { 3, 1 }, new[] { shop.tab, shop.item });
	}
}

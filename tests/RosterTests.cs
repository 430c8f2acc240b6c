/*
 * Loads the Roster scene and checks list rows by object name: which equipment groups and icons
 * each row shows, their sprites, grade labels and group offsets. It then checks that clicking a
 * row toggles its highlight and reports the player, and that SetSelect highlights only a matching
 * uniqueID.
 */
using UnityEngine;
using Xunit;

public class RosterTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so a hidden row part reads as false here.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void RowsShowOneIconAPieceInOneOrTwoGroups()
	{
		Host.Load("Roster");
		// Row 1 shows only the no-equipment marker, but its card sprite still has an atlas.
		Assert.True(Shown("NoEquip_1"));
		Assert.False(Shown("GroupA_1") || Shown("GroupB_1"));
		Assert.NotNull(GameObject.Find("Card_1").GetComponent<UISprite>().atlas);

		// Row 2 uses one group with a single icon.
		Assert.False(Shown("NoEquip_2") || Shown("GroupB_2") || Shown("Icon_2_2"));
		Assert.Equal("TM_ICON_003", GameObject.Find("Icon_2_1").GetComponent<UISprite>().spriteName);
		Assert.Equal("B_Rank", GameObject.Find("Grade_2_1").GetComponent<UILabel>().text);
		Assert.Equal(-0.9f, GameObject.Find("GroupA_2").transform.localPosition.y);

		// Row 3 fills both groups with four icons. Its GroupA y is 15.3, against -0.9 in row 2.
		Assert.True(Shown("GroupB_3") && Shown("Icon_3_4") && !Shown("Icon_3_5"));
		Assert.Equal("TM_ICON_009", GameObject.Find("Icon_3_4").GetComponent<UISprite>().spriteName);
		Assert.Equal(15.3f, GameObject.Find("GroupA_3").transform.localPosition.y);
	}

	[Fact]
	public void ClickingTogglesTheHighlightAndSetSelectMatchesByUniqueID()
	{
		Host.Load("Roster");
		PlayerListItem row = GameObject.Find("Row_2").GetComponent<PlayerListItem>();
		PlayerBase told = null;
		// The bool argument is ignored, so only the reported player is kept.
		row.onEnchantPlayer = (player, on) => told = player;
		Host.Run("click Row_2");
		Assert.True(row.isSelect && Shown("Select_2"));
		Assert.Equal("Lee", told.name);
		Host.Run("click Row_2");
		Assert.False(row.isSelect || Shown("Select_2"));

		// A uniqueID of 2 matches row 2 and a uniqueID of 3 clears it; null leaves the row
		// unselected.
		row.SetSelect(new PlayerBase { uniqueID = 2 });
		Assert.True(Shown("Select_2"));
		row.SetSelect(new PlayerBase { uniqueID = 3 });
		Assert.False(Shown("Select_2"));
		row.SetSelect(null);
		Assert.False(row.isSelect);
	}
}

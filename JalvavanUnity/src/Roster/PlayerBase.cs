/*
 * Roster enums, the player record, and the UI parts that show players and their gear. A player's
 * gear is not stored on the player but found through EquipManager by id. The card atlas helper
 * points every card sprite at one loaded atlas.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TeamManage
{
	public enum PlayerSortType
	{
		HighOverall,
		LowOverall
	}

	public enum PlayerFilterType
	{
		PosAll,
		PosPitcher,
		PosBatter
	}

	public enum RosterType
	{
		RosterA,
		RosterB
	}
}

public class PlayerBase
{
	public int uniqueID;
	public string name;
	public string cardIcon;

	// The player's gear is what the equipment manager holds under the player's id.
	public List<EquipUnit> GetEquipList()
	{
		// Each call builds new EquipUnit objects that share the pieces' equipment rows.
		return Singleton<EquipManager>.Inst.equips.FindAll(e => e.playerID == uniqueID).ConvertAll(e => new EquipUnit { equipData = e.equipData });
	}
}

public class EquipUnit
{
	public PlayerEquipData equipData;
}

public class PlayerBaseUI : MonoBehaviour
{
	public UILabel label_name;
	public UISprite sprite_card;

	public void Apply(PlayerBase player)
	{
		UIUtil.SetLabel(label_name, player.name);
		// A null label is skipped, but a null sprite throws.
		sprite_card.spriteName = player.cardIcon;
	}
}

public class EnchantEquipItem : MonoBehaviour
{
	public UISprite sprite_icon;
	public UILabel label_grade;

	public void SettingEquipIcon(string spriteName, int grade)
	{
		sprite_icon.spriteName = spriteName;
		// A grade with no matching RankGradeType name prints as its number.
		UIUtil.SetLabel(label_grade, ((EquipCombineMainUI.RankGradeType)grade).ToString());
	}
}

namespace Card
{
	public class Utility
	{
		// Every card sprite under the object draws from the player-card icon atlas.
		public static void AllSetPlayerCardIconAtlas(GameObject go)
		{
			// Loaded once and given to every sprite.
			Object atlas = Resources.Load("Atlas/PlayerCardIcon");

			foreach (PlayerBaseUI card in go.GetComponentsInChildren<PlayerBaseUI>())
			{
				// Includes the card's own sprite, because GetComponentsInChildren also searches
				// the object itself.
				foreach (UISprite sprite in card.GetComponentsInChildren<UISprite>())
				{
					sprite.atlas = atlas;
				}
			}
		}
	}
}

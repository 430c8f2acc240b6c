/*
 * Draws one player row: the player's card through PlayerBaseUI, a selection highlight, and
 * equipment icons laid out in one or two groups. Apply must first receive a non-null player,
 * because SetSelect and OnClickSelect both read playerBase. A click toggles the highlight locally
 * and reports the player to onEnchantPlayer.
 */
using System.Collections.Generic;
using UnityEngine;
using Card;
using Unit;

public class PlayerListItem : UIBase
{
	private PlayerBase playerBase;

	/// <summary>
	/// Two layout positions for group 0: index 0 when only that group is shown, index 1 when both
	/// are shown.
	/// </summary>
	private Vector3[] GroupOneposition = new Vector3[2];

	public bool isSelect { get; private set; }
	
	[SerializeField]
	private UISprite sprite_select;
	
	[SerializeField]
	private UILabel label_noEquip;
	
	[SerializeField]
	private GameObject[] equipmentGroup;
	
	[SerializeField]
	private EnchantEquipItem[] equipmentItem;
	
	[SerializeField]
	private PlayerBaseUI unit_PlayerBase;
	
	public System.Action<PlayerBase, bool> onEnchantPlayer;

	/// <summary>
	/// A null player is ignored, so the row keeps the player and display it had before.
	/// </summary>
	public void Apply(PlayerBase data)
	{
		if (data != null)
		{
			playerBase = data;
		}
		else
		{
			return;
		}
		
		this.SetUI();
		
		unit_PlayerBase.Apply(playerBase);
		Utility.AllSetPlayerCardIconAtlas(base.gameObject);
	}

	private void SetUI()
	{
		GroupOneposition[0] = new Vector3(216.28f, -0.9f, 0);
		GroupOneposition[1] = new Vector3(216.28f, 15.3f, 0);
		
		// 가지고있는 장비
		List<EquipUnit> listEquipment = playerBase.GetEquipList();
		
		UIUtil.SetLabel(label_noEquip, 929064);
		// With no equipment, only the "no equipment" label is shown and every group is hidden.
		if (listEquipment.Count == 0)
		{
			UIUtil.SetActive(this.label_noEquip, true);
			
			for (int i = 0; i < this.equipmentGroup.Length; i++)
			{
				this.equipmentGroup[i].SetActive(false);
			}
		}
		else
		{
			UIUtil.SetActive(this.label_noEquip, false);
			
			// More than three items shows every group and moves group 0 to its second position.
			// For example, four items show both groups, while two items show only group 0 at the
			// first position.
			if (listEquipment.Count > 3)
			{
				for (int i = 0; i < this.equipmentGroup.Length; i++)
				{
					this.equipmentGroup[i].SetActive(true);
				}
				this.equipmentGroup[0].transform.localPosition = GroupOneposition[1];
			}
			else
			{
				this.equipmentGroup[0].SetActive(true);
				this.equipmentGroup[1].SetActive(false);
				this.equipmentGroup[0].transform.localPosition = GroupOneposition[0];
			}
			
			// Icon i is shown only when the player has at least i + 1 items; items beyond the icon
			// array get no icon.
			for (int i = 0; i < this.equipmentItem.Length; i++)
			{
				if (listEquipment.Count > i)
				{
					UIUtil.SetActive(this.equipmentItem[i], true);
					this.equipmentItem[i].SettingEquipIcon(this.GetIconSprite((EquipType)listEquipment[i].equipData.equipType), listEquipment[i].equipData.grade);
				}
				else
				{
					UIUtil.SetActive(this.equipmentItem[i], false);
				}
			}
		}
	}

	public void SetSelect(PlayerBase selectPlayerBase)
	{
		if (selectPlayerBase != null)
		{
			// The row is selected when the player's unique ID matches the given player's.
			this.isSelect = selectPlayerBase.uniqueID == this.playerBase.uniqueID;
		}
		else
		{
			this.isSelect = false;
		}
		UIUtil.SetActive(this.sprite_select, this.isSelect);
	}

	public void OnClickSelect()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		
		this.isSelect = !this.isSelect;
		UIUtil.SetActive(this.sprite_select, this.isSelect);
		
		if (this.onEnchantPlayer != null)
		{
			// The callback always gets false as its second argument here, whatever the new
			// highlight state is.
			this.onEnchantPlayer(this.playerBase, false);
		}
	}

	/// <summary>
	/// Maps the equipment type to a sprite name, with several types sharing an icon. Any other type
	/// logs an error and returns an empty string.
	/// </summary>
	private string GetIconSprite(EquipType eType)
	{
		switch (eType)
		{
			case EquipType.BatterGoggles:
			case EquipType.PitcherGoggles:
				return "TM_ICON_001";
			case EquipType.BatterGlove:
				return "TM_ICON_002";
			case EquipType.BatterDefGlove:
			case EquipType.PitcherGlove:
				return "TM_ICON_003";
			case EquipType.Bat:
				return "TM_ICON_004";
			case EquipType.PitcherRosinbag:
				return "TM_ICON_005";
			case EquipType.ElbowGuard:
			case EquipType.AnkleGuard:
			case EquipType.BatterGuard:
				return "TM_ICON_006";
			case EquipType.BatterSpikes:
			case EquipType.PitcherSpikes:
				return "TM_ICON_007";
			case EquipType.PitcherBubblegum:
				return "TM_ICON_009";
			case EquipType.BatterNecklace:
			case EquipType.PitcherNecklace:
				return "TM_ICON_010";
		}
		
		Debug.LogErrorFormat("ERROR  getIconSprite{0}", eType);
		return string.Empty;
	}
}

/*
 * Shows the equipment-combine panel: three slots for the chosen items, the range of result ranks
 * those items can give, and the combine animation. Apply takes the selection state, fills the
 * slots in order and works out the rank range from the summed mix values of the selected items'
 * grades. OnCombinePlay stores the resulting equipment and starts the animation. When the
 * end-of-animation event calls OnEndCombinePlay, a dialog names the new item and onEndCombinePlay
 * is raised. equipData and isEffectPlay carry the state between those two calls.
 */
using System;
using System.Text;
using UnityEngine;

public class EquipCombineMainUI : UIBase
{
	public enum RankGradeType
	{
		C_Rank,
		B_Rank,
		A_Rank,
		S_Rank,
		SS_Rank,
	}
	
	/// <summary>
	/// One selection slot: Apply shows either the placeholder label or the icon, name and stat
	/// labels, switching the other set off.
	/// </summary>
	[Serializable]
	public class EquipItemUI
	{
		[SerializeField]
		private UILabel label_NoneSelect;
		
		[SerializeField]
		private Unit.ItemIconUI unit_ItemIcon;
		
		[SerializeField]
		private UILabel label_ItemName;
		
		[SerializeField]
		private UILabel label_ItemStat;
		
		/// <summary>
		/// A slot counts as empty only while its placeholder label is assigned and active, so a
		/// slot with no placeholder is never picked by OnSelectEquip.
		/// </summary>
		public bool isEmpty
		{
			get
			{
				return label_NoneSelect != null && label_NoneSelect.gameObject.activeSelf;
			}
		}
		
		/// <summary>
		/// Fills the slot only when itemID is positive and both the item and equip data are found.
		/// Otherwise, including an itemID of 0, it falls through and shows the placeholder; Reset
		/// and the slot Apply calls pass 0 to clear a slot.
		/// </summary>
		public void Apply(int itemID)
		{
			if (0 < itemID)
			{
				ItemTBLData dataItem = Manage.Utility.GetItemData(itemID);
				PlayerEquipData dataEquip = null;
				Manage.Utility.GetEquipData(itemID, out dataEquip);
				
				if (dataItem != null && dataEquip != null)
				{
					UIUtil.SetActive(label_NoneSelect, false);
					UIUtil.SetActive(unit_ItemIcon, true);
					UIUtil.SetActive(label_ItemName, true);
					UIUtil.SetActive(label_ItemStat, true);
					
					if (unit_ItemIcon != null)
					{
						unit_ItemIcon.Apply(itemID, true);
					}
					
					if (label_ItemName != null)
					{
						UIUtil.SetLabel(label_ItemName, dataItem.GetItemName());
					}
					
					if (label_ItemStat != null)
					{
						StringBuilder sb = new StringBuilder();
						
						sb.Length = 0;
						// Only stats with a positive value are listed, joined by " / ". For
						// example, values 5, 0 and 3 give "X +5 / Z +3", with the names taken from
						// GetAddStatName.
						for (int i = 0; i < dataEquip.addStat.Length; i++)
						{
							if (0 < dataEquip.addStat[i].statValue)
							{
								if (0 < sb.Length)
								{
									sb.Append(" / ");
								}
								sb.AppendFormat("{0} +{1}", Manage.Utility.GetAddStatName(dataEquip.addStat[i].statType), dataEquip.addStat[i].statValue);
							}
						}
						UIUtil.SetLabel(label_ItemStat, sb.ToString());
					}
					// Leaves before the placeholder branch below once the slot is filled.
					return;
				}
			}
			
			UIUtil.SetActive(label_NoneSelect, true);
			UIUtil.SetActive(unit_ItemIcon, false);
			UIUtil.SetActive(label_ItemName, false);
			UIUtil.SetActive(label_ItemStat, false);
		}
	}
	
	public EquipBase equipData { get; private set; }
	
	public int combineUID
	{
		get
		{
			return (equipData == null) ? 0 : equipData.uniqueID;
		}
	}
	
	public bool isEffectPlay { get; private set; }
	
	[SerializeField]
	private Animation animation;
	
	[SerializeField]
	private EffectAniCheck endAniCheck;
	
	/// <summary>
	/// Slots filled in index order by Apply and OnSelectEquip.
	/// </summary>
	[SerializeField]
	private EquipItemUI[] ui_EquipItems = new EquipItemUI[3];
	
	/// <summary>
	/// Toggle i is lit when rank index i lies in the range SetExpectRank(min, max) receives.
	/// </summary>
	[SerializeField]
	private UIToggle[] toggle_ExpectRanks = new UIToggle[4];
	
	[SerializeField]
	private Unit.StringUIs string_Static = new Unit.StringUIs(9);
	
	public System.Action onEndCombinePlay;

	public override void Init()
	{
		base.Init();

		Unit.StringUIs.SetLabel(string_Static, 0, 929024);
		Unit.StringUIs.SetLabel(string_Static, 1, 929032);
		Unit.StringUIs.SetLabel(string_Static, 2, 929124);
		Unit.StringUIs.SetLabel(string_Static, 3, 929124);
		Unit.StringUIs.SetLabel(string_Static, 4, 929124);
		Unit.StringUIs.SetLabel(string_Static, 5, 929126);
		Unit.StringUIs.SetLabel(string_Static, 6, 929127);
		Unit.StringUIs.SetLabel(string_Static, 7, 929128);
		Unit.StringUIs.SetLabel(string_Static, 8, 929125);
		
		if (null != this.endAniCheck)
		{
			// Registers OnEndCombinePlay by name so the animation's end event reaches it; Clear
			// empties these events again.
			this.endAniCheck.AddEvent(this, "OnEndCombinePlay");
		}
	}
	
	public override void Clear()
	{
		this.Reset();

		if (null != this.endAniCheck)
		{
			this.endAniCheck.onEvent.Clear();
		}
		
		base.Clear();
	}
	
	private void Reset()
	{
		for (int i = 0; i < ui_EquipItems.Length; i++)
		{
			SetEquipItem(i, 0);
		}
	}
	
	public void OnCombinePlay(EquipBase _equipData)
	{
		// Kept until the animation ends so that OnEndCombinePlay can name the resulting item.
		equipData = _equipData;
		
		if (null != this.animation)
		{
			this.animation.Play();
		}

		// Stays true until OnEndCombinePlay runs.
		this.isEffectPlay = true;
	}
	
	public void OnEndCombinePlay()
	{
		this.isEffectPlay = false;

		// 장비 조합 메시지 팝업 //
		if (equipData != null)
		{
			int itemID = equipData.itemID;
			
			PlayerEquipData itemData = EquipListTBL.GetData(equipData.itemEffValue);

			// The message is built from a format string and the item's name for a quantity of 1.
			string message = string.Format(Manage.Utility.GetString(929085), Manage.Utility.GetItemName(new ItemUnit(itemID, 1), true));
			MessageItemBoxExUI.OpenDialog(MessageItemBoxExUI.TYPE.Item,
				itemID,
				1,
				MsgType.Ok,
				null,
				NotiType.Notification,
				null,
				message);
		}



		// Raised after the dialog opens; EquipCombineUI uses it to clear the selection and redraw.
		if (this.onEndCombinePlay != null)
		{
			this.onEndCombinePlay();
		}
	}
	
	/// <summary>
	/// Puts the item into the first empty slot; when every slot is filled the call changes nothing.
	/// </summary>
	public void OnSelectEquip(int itemID)
	{
		if (ui_EquipItems == null)
		{
			return;
		}
		
		for (int i = 0; i < ui_EquipItems.Length; i++)
		{
			if (ui_EquipItems[i].isEmpty)
			{
				SetEquipItem(i, itemID);
				return;
			}
		}
	}

	private void SetEquipItem(int slotID, int itemID)
	{
		// A slot index beyond the array is ignored.
		if (ui_EquipItems == null || ui_EquipItems.Length <= slotID)
		{
			return;
		}

		ui_EquipItems[slotID].Apply(itemID);
	}
	
	/// <summary>
	/// Fills slots 0 to 2 from the first selItemCount selected items and clears the rest; i
	/// advances only when an item is taken. For example, with two items selected, slots 0 and 1
	/// show them and slot 2 gets 0 and shows its placeholder.
	/// </summary>
	public void Apply(EquipUpgrade.SetInfo setInfo)
	{
		int i = 0;
		SetEquipItem(0, (i < setInfo.selItemCount) ? setInfo.selItemDatas[i++].itemID : 0);
		SetEquipItem(1, (i < setInfo.selItemCount) ? setInfo.selItemDatas[i++].itemID : 0);
		SetEquipItem(2, (i < setInfo.selItemCount) ? setInfo.selItemDatas[i++].itemID : 0);

		SetExpectRank(setInfo);
	}
	
	/// <summary>
	/// Sums the mix value of each selected item's grade, then looks up the mix entry for that
	/// total. Items without equip data add nothing, and a total of 0 clears every toggle. When no
	/// entry is found, the toggles keep their previous state.
	/// </summary>
	private void SetExpectRank(EquipUpgrade.SetInfo setInfo)
	{
		int totalCost = 0;
		
		for (int i = 0; i < setInfo.selItemDatas.Count; i++)
		{
			PlayerEquipData itemData = EquipListTBL.GetData(setInfo.selItemDatas[i].itemEffValue);
			
			if (itemData != null)
			{
				totalCost += ItemCostsTBL.GetItemMixValue(itemData.grade);
			}
		}
		
		if (0 < totalCost)
		{
			itemMixGuaranteed itemMix = ItemMixTBL.GetData(totalCost);
			
			if (itemMix != null)
			{
				int min = 0;
				int max = 0;
				
				if (itemMix != null)
				{
					// Finds the lowest grade flag that is set and then the highest. For example,
					// flags false, true, true, false give min 1 and max 2; if no flag is set, both
					// stay 0.
					for (int i = 0; i < itemMix.grade.Length; i++)
					{
						if (itemMix.grade[i])
						{
							min = i;
							break;
						}
					}
					for	(int i = (itemMix.grade.Length - 1); i >= 0; i--)
					{
						if (itemMix.grade[i])
						{
							max = i;
							break;
						}
					}
					
					SetExpectRank(min, max);
				}
			}
		}
		else
		{
			ResetExpentRank();
		}
	}
	
	/// <summary>
	/// Lights each toggle whose index lies in min..max inclusive, so min 1 and max 2 light only
	/// toggles 1 and 2.
	/// </summary>
	private void SetExpectRank(int min, int max)
	{
		int i = 0;
		toggle_ExpectRanks[i++].Set(min <= 0 && 0 <= max, true);
		toggle_ExpectRanks[i++].Set(min <= 1 && 1 <= max, true);
		toggle_ExpectRanks[i++].Set(min <= 2 && 2 <= max, true);
		toggle_ExpectRanks[i++].Set(min <= 3 && 3 <= max, true);
	}
	
	private void ResetExpentRank()
	{
		for (int i = 0; i < toggle_ExpectRanks.Length; i++)
		{
			toggle_ExpectRanks[i].Set(false, true);
		}
	}
}

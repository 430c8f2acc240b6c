/*
 * Shows the gear handed over by Apply, filtered and sorted according to SetInfo. Every refresh
 * destroys the rows and builds them again from the item prefab. Clicks on rows and on the filter
 * and sort buttons are forwarded through the public actions. The owner must set those actions
 * before the first click, and it changes SetInfo and calls RefreshFilter or SetSelected to redraw.
 * Selection marks come from SetInfo and not from the rows themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using TeamManage.Equip;
using Unit;

// The list of unequipped gear, with its filter and sort boxes.
public class EquipmentConbineListUI : MonoBehaviour
{
	public System.Action<EquipBase> onSelectEquip;
	public System.Action onClickFilterBox;
	public System.Action onClickSortBox;
	public System.Action<EquipFilterType> onFilterType;
	public System.Action<EquipSortType> onSortType;

	public UIGrid grid;
	public GameObject item;
	public GameObject filterBox;
	public GameObject sortBox;

	private List<EquipBase> equips = new List<EquipBase>();
	/// <summary>
	/// Maps each shown piece to its row so rows can be destroyed and marked later.
	/// </summary>
	private Dictionary<EquipBase, ItemIconUI> rows = new Dictionary<EquipBase, ItemIconUI>();

	public void Init()
	{
		UIUtil.SetActive(filterBox, false);
		UIUtil.SetActive(sortBox, false);
	}

	public void OpenFilterBox(EquipUpgrade.SetInfo setInfo)
	{
		UIUtil.SetActive(filterBox, true);
	}

	public void OpenSortBox(EquipUpgrade.SetInfo setInfo)
	{
		UIUtil.SetActive(sortBox, true);
	}

	public void Apply(EquipUpgrade.SetInfo setInfo, List<EquipBase> list)
	{
		// Keeps the caller's list itself, not a copy.
		equips = list;
		RefreshFilter(setInfo);
	}

	public void RefreshFilter(EquipUpgrade.SetInfo setInfo)
	{
		foreach (ItemIconUI row in rows.Values)
		{
			Destroy(row.gameObject);
		}
		rows.Clear();

		EquipFilterType filter = setInfo.equipFilterType;
		// Pitcher keeps pieces whose type is PitcherGoggles or higher, and Batter keeps the rest.
		// For example, ElbowGuard stays under Batter and PitcherGlove under Pitcher.
		List<EquipBase> list = equips.FindAll(e => filter == EquipFilterType.All || (filter == EquipFilterType.Pitcher) == (e.equipData.equipType >= (int)EquipType.PitcherGoggles));
		int order = (setInfo.equipSortType == EquipSortType.HighGrade) ? -1 : 1;
		// Grade descends for HighGrade and ascends for LowGrade, and ties fall back to ascending
		// uniqueID. For example, grades 2, 0 and 2 with ids 5, 3 and 1 give the order 1, 5, 3
		// under HighGrade.
		list.Sort((a, b) => (a.equipData.grade != b.equipData.grade) ? order * (a.equipData.grade - b.equipData.grade) : a.uniqueID - b.uniqueID);

		foreach (EquipBase equip in list)
		{
			GameObject obj = Instantiate(item);
			obj.name = "Equip_" + equip.uniqueID;
			obj.transform.parent = grid.transform;
			// Each row's click calls OnClickEquip for its own piece.
			obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickEquip", equip));
			rows[equip] = obj.GetComponent<ItemIconUI>();
			rows[equip].Apply(equip.itemID, true);
		}

		// The grid lays out the new rows on its next update.
		grid.repositionNow = true;
		SetSelected(setInfo);
	}

	public void SetSelected(EquipUpgrade.SetInfo setInfo)
	{
		foreach (KeyValuePair<EquipBase, ItemIconUI> row in rows)
		{
			// The select marker is shown only on pieces in the current selection.
			UIUtil.SetActive(row.Value.select, setInfo.selItemDatas.Contains(row.Key));
		}
	}

	private void OnClickEquip(EquipBase equip)
	{
		// Throws if the owner has not set this action.
		onSelectEquip(equip);
	}

	public void OnClickFilterBox()
	{
		onClickFilterBox();
	}

	public void OnClickSortBox()
	{
		onClickSortBox();
	}

	private void OnClickFilter(EquipFilterType type)
	{
		// The box closes before the choice is forwarded.
		UIUtil.SetActive(filterBox, false);
		onFilterType(type);
	}

	private void OnClickSort(EquipSortType type)
	{
		UIUtil.SetActive(sortBox, false);
		onSortType(type);
	}
}

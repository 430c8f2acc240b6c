using System.Collections.Generic;
using UnityEngine;
using TeamManage.Equip;

// The screen that owns the combine view: it opens it and combines what it hands over.
public class EquipUpgrade : MonoBehaviour
{
	public class SetInfo
	{
		public List<EquipBase> selItemDatas = new List<EquipBase>();

		private int maxCount;

		public SetInfo(bool isCombine)
		{
			maxCount = isCombine ? 3 : 1;
		}

		public EquipFilterType equipFilterType { get; private set; }

		public EquipSortType equipSortType { get; private set; }

		public int selItemCount
		{
			get { return selItemDatas.Count; }
		}

		public bool isCombineSet
		{
			get { return selItemCount == maxCount; }
		}

		public bool isEnableCombine
		{
			get { return isCombineSet; }
		}

		public void SetEquipFilterType(EquipFilterType type)
		{
			equipFilterType = type;
		}

		public void SetEquipSortType(EquipSortType type)
		{
			equipSortType = type;
		}

		// A chosen piece is taken out again; a full set takes no more.
		public void SetSelectEquip(EquipBase equip)
		{
			if (!selItemDatas.Remove(equip) && selItemCount < maxCount)
			{
				selItemDatas.Add(equip);
			}
		}

		public void ResetSelectEquip()
		{
			selItemDatas.Clear();
		}
	}

	public EquipCombineUI uiCombine;

	void Start()
	{
		uiCombine.onClickCombine = OnClickCombine;
		uiCombine.Init();
		uiCombine.Apply();
	}

	private void OnClickCombine(List<int> uniqueIDs)
	{
		uiCombine.OnCombinePlay(Singleton<EquipManager>.Inst.Combine(uniqueIDs));
	}
}

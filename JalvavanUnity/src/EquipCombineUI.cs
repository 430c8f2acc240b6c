/*
 * Runs the equipment-combine screen: it owns the selection state setInfo, wires up the main panel
 * and the equipment list, and handles selection, filter, sort, reset, shop and combine actions.
 * Each selection change goes through setInfo and is then pushed to both child views by SetSelected
 * or Apply; both also enable the combine button from setInfo.isEnableCombine. A combine request is
 * checked against the player's points, confirmed in a message box and handed to onClickCombine as
 * unique IDs. When the animation that OnCombinePlay starts comes to an end, the selection is
 * cleared and the view is redrawn.
 */
using UnityEngine;

using System.Collections.Generic;
using Unit;
using TeamManage.Equip;

public class EquipCombineUI : UIBase
{
	[SerializeField]
    private UIButtonEx buttonEx_OnShopMove;
	
    [SerializeField]
    private UIButtonEx buttonEx_OnCombine;
	
	public System.Action onEndCombinePlay;
	
	public System.Action onClickReset;
	
	public System.Action<List<int>> onClickCombine;
	
	public EquipCombineMainUI uiCombineMain;
	
	public EquipmentConbineListUI uiCombineEquipList;

	public EquipUpgrade.SetInfo setInfo;
	
	/// <summary>
	/// Static, so it is created once and then shared by all instances.
	/// </summary>
	private static dgMsgInvoke goldShopCallback = null;
	
	public EquipManager equipMgr
	{
		get
		{
			return Singleton<EquipManager>.Inst;
		}
	}

	/// <summary>
	/// Creates setInfo only when none is assigned. Refresh, Apply and the handlers read setInfo, so
	/// Init must run before them.
	/// </summary>
	public override void Init()
	{
		if (setInfo == null)
		{
			setInfo = new EquipUpgrade.SetInfo(true);
		}
		
        if (null != this.uiCombineMain)
        {
            this.uiCombineMain.Init();
			this.uiCombineMain.onEndCombinePlay = EndCombinePlay;
        }

        if (null != this.uiCombineEquipList)
        {
			this.uiCombineEquipList.Init();
            this.uiCombineEquipList.onSelectEquip = OnSelectEquip;
			this.uiCombineEquipList.onClickFilterBox = OnOpenEquipFilterBox;
			this.uiCombineEquipList.onClickSortBox = OnOpenEquipSortBox;
			this.uiCombineEquipList.onFilterType = OnClickEquipFilter;
			this.uiCombineEquipList.onSortType = OnClickEquipSort;
        }

		this.SetStaticUI();
	}
	
	public override void Clear()
	{
		base.Clear();
	}
	
	private void SetStaticUI()
	{
		UIUtil.SetLabel(base.transform, "Label_ClickConbine", 929136);
		UIUtil.SetLabel(base.transform, "Label_ClickReset", 929137);
		
		UIUtil.SetButton(buttonEx_OnShopMove, true, 925257);
	}
	
	/// <summary>
	/// Drops the whole selection and redraws both views, including a reload of the equipment list.
	/// </summary>
	public void Refresh()
	{
		setInfo.selItemDatas.Clear();
		
		Apply();
	}
	
	private void OnOpenEquipFilterBox()
	{
		this.uiCombineEquipList.OpenFilterBox(setInfo);
	}
	
	private void OnOpenEquipSortBox()
	{
		this.uiCombineEquipList.OpenSortBox(setInfo);
	}
	
	/// <summary>
	/// A click on the current filter is ignored; otherwise the filter is stored and the list is
	/// filtered again. OnClickEquipSort works the same way for sorting.
	/// </summary>
	private void OnClickEquipFilter(EquipFilterType type)
	{
		if (setInfo.equipFilterType == type)
		{
			return;
		}
		
		setInfo.SetEquipFilterType(type);
		this.uiCombineEquipList.RefreshFilter(setInfo);
	}
	
	private void OnClickEquipSort(EquipSortType type)
	{
		if (setInfo.equipSortType == type)
		{
			return;
		}
		
		setInfo.SetEquipSortType(type);
		this.uiCombineEquipList.RefreshFilter(setInfo);
	}
	
	public void OnCombinePlay(EquipBase equipData)
	{
		this.uiCombineMain.OnCombinePlay(equipData);
	}
	
	/// <summary>
	/// Wired to the main panel's end-of-animation callback, so the used items are dropped from the
	/// selection and the list is reloaded.
	/// </summary>
	public void EndCombinePlay()
	{
		setInfo.selItemDatas.Clear();

		Apply();
	}

    /// <summary>
    /// Redraws after a selection change without reloading the list contents; Apply below also
    /// passes the unequipped items from GetNoneEquips.
    /// </summary>
    public void SetSelected(EquipUpgrade.SetInfo setInfo)
	{
		this.uiCombineMain.Apply(setInfo);
		
		this.uiCombineEquipList.SetSelected(setInfo);
		
		UIUtil.SetButton(buttonEx_OnCombine, setInfo.isEnableCombine);
	}

    public void Apply()
	{
		this.uiCombineMain.Apply(setInfo);
		
		this.uiCombineEquipList.Apply(setInfo, equipMgr.GetNoneEquips());

		UIUtil.SetActive(buttonEx_OnShopMove, true);

		UIUtil.SetButton(buttonEx_OnCombine, setInfo.isEnableCombine);
		
	}
	
	/// <summary>
	/// A null equipment from the list is ignored.
	/// </summary>
	private void OnSelectEquip(EquipBase _eqBase)
	{
		if (_eqBase != null)
		{
			setInfo.SetSelectEquip(_eqBase);
			this.SetSelected(setInfo);
		}
    }
	
	public void OnClickReset()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		
		setInfo.ResetSelectEquip();
		this.SetSelected(setInfo);
    }
	
	public void OnClickBuy()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		ShopPopUp.Open(3, 1);
	}

    /// <summary>
    /// Acts only when setInfo reports a full set. It sums the mix values of the selected items'
    /// grades, asks ItemMixTBL for the money and cash cost of that total, and compares the money
    /// cost with the player's points.
    /// </summary>
    public void OnCombine()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

        if (setInfo.isCombineSet)
        {
			int totalCost = 0;
			
			int i = 0;
			PlayerEquipData itemData;
			
			for (i = 0; i < setInfo.selItemDatas.Count; i++)
			{
				itemData = EquipListTBL.GetData(setInfo.selItemDatas[i].itemEffValue);
				if (itemData != null)
				{
					totalCost += ItemCostsTBL.GetItemMixValue(itemData.grade);
				}
			}

			int needMoney = 0;
			int needCash = 0;
			
			ItemMixTBL.GetMixCost(totalCost, out needMoney, out needCash);

			// When points are short, the player is asked to go to the gold shop instead of being
			// asked to combine.
			if (needMoney > Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_POINT))
			{
				if (goldShopCallback == null)
				{
					goldShopCallback = Manage.App.CallBackMsg.OnChangeGoldShopScene;
				}

				MessageBoxUI.Open(MsgType.OkCancel, goldShopCallback, NotiType.Question, 0, 900306, 0, 0);
			}
			else
			{
				// The confirmation shows both the cash and the money needed and answers through
				// OnMsgCombine.
				MessageBoxUI.Open(MsgType.OkCancel, OnMsgCombine, NotiType.Question, 929022, 929033, 0, 0, needCash, needMoney);
			}
        }
	}

	/// <summary>
	/// On Ok, collects the unique IDs of the first selItemCount selected items and passes them to
	/// onClickCombine; any other answer does nothing.
	/// </summary>
	private void OnMsgCombine(MsgID id)
	{
		if (id == MsgID.Ok)
		{
			List<int> selectUIDs = new List<int>();
			for (int i = 0; i < this.setInfo.selItemCount; i++)
			{
				selectUIDs.Add(this.setInfo.selItemDatas[i].uniqueID);
			}
			
			if (this.onClickCombine != null)
			{
				this.onClickCombine(selectUIDs);
			}
		}
	}
}

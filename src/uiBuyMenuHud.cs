/*
 * Runs a shop menu that lists either the shop's current stock (buy) or the character's backpack
 * (sell). Show subscribes to the stock's change event and Hide unsubscribes. That event, tab
 * switches and Refresh only set a dirty flag, and Update rebuilds the list from it. Icons are
 * styled by cost and affordability; clicks open an item menu, hovering shows the item card, and
 * buying sends an RPC to the shop's owner. The selection is kept as both an icon and an item ID so
 * it survives rebuilds.
 */
using Google2u;
using GridEditor;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiBuyMenuHud : GeneralMenuBase, IuiItemContainerList, ILocationSubMenu
{
	private static uiBuyMenuHud guiBuyMenuHud;

	public Text m_HeaderTitle;

	public Text m_LocationTitle;

	public Text m_PlayerGoldText;

	public Transform m_ItemGrid;

	public Text m_ShopPlayerGoldValue;

	public Button m_OkayButton;

	public Button m_BuyTab;

	public Button m_SellTab;

	public Color m_ActiveTabColor = Color.white;

	public Color m_InactiveTabColor = Color.gray;

	/// <summary>
	/// Shop whose stock is shown; set in Show from the location hex and used for costs, counts and
	/// RPCs.
	/// </summary>
	private MiniHexInfo m_ShopPOI;

	/// <summary>
	/// Dirty flag read by Update, the only caller of the list rebuild.
	/// </summary>
	[System.NonSerialized]
	public bool m_IsStockListChanged;

	public uiItemIcon m_CurrentItem;

	public FTK_itembase.ID m_CurrentItemID;

	public ISeller m_Seller;

	public ScrollRect m_ScrollRect;

	/// <summary>
	/// True between Show and Hide; gates the per-frame gold text refresh.
	/// </summary>
	private bool m_Update;

	[System.NonSerialized]
	public bool m_IsSellingToShop;

	public static uiBuyMenuHud Instance
	{
		get
		{
			if (guiBuyMenuHud == null)
			{
				guiBuyMenuHud = Object.FindObjectOfType<uiBuyMenuHud>();
			}
			return guiBuyMenuHud;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		guiBuyMenuHud = this;
		m_OnClickHandler = OnItemClickBuy;
		m_CurrentItem = null;
		m_CurrentItemID = FTK_itembase.ID.None;
		m_PointerHandler = PointerHandlerFunc;
		m_InputMode = FTKInput.InputMode.InGameUI;
		m_SelectableParent = m_ItemGrid;
		m_Cancel = DisableMenu;
	}

	public override void SetItemAppearance(uiItemIcon _itemIcon)
	{
		base.SetItemAppearance(_itemIcon);
		int itemCost = 0;
		// In sell mode every item shows a cost of 1; otherwise it shows the database cost for this
		// character and shop.
		itemCost = ((!m_IsSellingToShop) ? GetShopItemCost(_itemIcon.m_ItemName) : 1);
		bool _greyVisual = uiLocationMenuDisplay.Instance.m_IsPeep;
		// Everything is greyed while peeking, and a boat is also greyed when the shop's hex has no
		// vacant water neighbour.
		if (_itemIcon.m_ItemInfo.m_ID == FTK_itembase.ID.boat.ToString() && !m_ThisHex.m_HexLand.HasVacantWaterNeighbor())
		{
			_greyVisual = true;
		}
		FTKUI.CostTextDisplay costDisplay = FTKUI.GetCostDisplay(m_CurrentCow, itemCost, _greyVisual, m_IsSellingToShop);
		_itemIcon.m_NameText.color = costDisplay.m_Color;
		_itemIcon.m_CostText.color = costDisplay.m_Color;
		_itemIcon.m_NameText.fontStyle = costDisplay.m_Style;
		_itemIcon.m_CostText.text = itemCost.ToString();
		if (m_IsSellingToShop)
		{
			_itemIcon.m_CountText.text = m_CurrentCow.m_PlayerInventory.m_ContainerBackpack.GetItemCount(_itemIcon.m_ItemName).ToString();
		}
		else
		{
			_itemIcon.m_CountText.text = m_ShopPOI.m_ShopItemStockCurrent.GetItemCount(_itemIcon.m_ItemName).ToString();
		}
		_itemIcon.m_NameText.text = _itemIcon.m_ItemInfo.GetLocalizedName();
		_itemIcon.m_Image.sprite = FTKHub.Instance.m_ItemIconTable[_itemIcon.m_ItemName];
	}

	public Transform GetListRootTransform()
	{
		return m_ItemGrid;
	}

	public void StockItemChanged(ItemContainer _ic)
	{
		m_IsStockListChanged = true;
	}

	public override void EnableMenu(string _header, ContinueFSM _cfsm, MiniHexInfo _hex, FTKPlayerID _fid)
	{
		base.EnableMenu(_header, _cfsm, _hex, _fid);
		m_Seller = _hex;
		m_IsSellingToShop = false;
		// Only a real visit (not a peek) by a local player updates the remote info text; a real
		// visit to a town also resets its new-shop counter.
		if (!uiLocationMenuDisplay.Instance.m_IsPeep && m_CurrentCow.m_FTKPlayerID.IsLocal())
		{
			m_CurrentCow.UpdateRemoteInfoText(CharacterOverworld.RemoteInfoText.Shop);
		}
		if (!uiLocationMenuDisplay.Instance.m_IsPeep && _hex.m_MiniHexType == MiniHexInfo.MiniHexType.Town)
		{
			MiniHexTown miniHexTown = (MiniHexTown)(object)_hex;
			miniHexTown.m_NewShopCounter = 0;
		}
	}

	/// <summary>
	/// Weapons are priced from the weapon stats database; any other ID goes to the general items
	/// database.
	/// </summary>
	public int GetShopItemCost(FTK_itembase.ID _item)
	{
		if (FTK_weaponStats2DB.GetDB().IsContain(_item))
		{
			return FTK_weaponStats2DB.GetDB().GetEntry(_item).GetCost(m_CurrentCow, m_ShopPOI);
		}
		return FTK_itemsDB.GetDB().GetEntry(_item).GetCost(m_CurrentCow, m_ShopPOI);
	}

	public void UpdateStockValue(FTK_itembase.ID _item, uiItemIcon _icon)
	{
		_icon.m_CountText.text = m_ShopPOI.m_ShopItemStockCurrent.GetItemCount(_item).ToString();
	}

	protected override void Update()
	{
		// Rebuilding waits for a shop, so a change flagged before Show stays pending.
		if (m_IsStockListChanged && m_ShopPOI)
		{
			m_IsStockListChanged = false;
			UpdateStockListDisplay();
			CheckUpdate();
		}
		base.Update();
		if (m_Update)
		{
			m_PlayerGoldText.text = m_CurrentCow.m_CharacterStats.m_Gold.ToString();
		}
	}

	private void UpdateStockListDisplay()
	{
		if (m_IsSellingToShop)
		{
			GenerateListChild(m_CurrentCow.m_PlayerInventory.m_ContainerBackpack, true);
		}
		else
		{
			GenerateListChild(m_ShopPOI.m_ShopItemStockCurrent, true);
		}
		bool found = false;
		if (m_CurrentItem)
		{
			found = true;
		}
		uiItemIcon previousItem = m_CurrentItem;
		// After a rebuild the old icon is stale, so the new icon with the same item ID is found
		// and highlighted, skipping the old instance. If none matches, or nothing was selected,
		// the selection and item card are cleared. An icon with ID None is left as is.
		if (found && m_CurrentItemID != FTK_itembase.ID.None)
		{
			found = false;
			foreach (Transform child in m_ItemGrid)
			{
				uiItemIcon itemIcon = child.GetComponent<uiItemIcon>();
				if (itemIcon && itemIcon != previousItem && itemIcon.m_ItemName == m_CurrentItemID)
				{
					m_CurrentItem = itemIcon;
					m_CurrentItem.SetHighLight(true);
					found = true;
					break;
				}
			}
		}
		if (!found)
		{
			NoItemSelected();
		}
	}

	public void NoItemSelected()
	{
		m_CurrentItem = null;
		m_CurrentItemID = FTK_itembase.ID.None;
		// Closes the item card only when this menu opened it.
		if (FTKUI.Instance.m_ItemCardDisplay.m_LastOwner == base.transform)
		{
			FTKUI.Instance.m_ItemCardDisplay.Close();
		}
	}

	public void OnItemClickBuy(uiItemIcon _itemIcon, PointerEventData _eventData)
	{
		// Clicks do nothing while peeking.
		if (!uiLocationMenuDisplay.Instance.m_IsPeep)
		{
			if (m_CurrentItem)
			{
				m_CurrentItem.SetHighLight(false);
			}
			m_CurrentItem = _itemIcon;
			m_CurrentItem.SetHighLight(true);
			m_CurrentItemID = m_CurrentItem.m_ItemName;
			uiItemMenu.Show(this, _eventData.position, m_CurrentCow, _itemIcon);
		}
	}

	public void PointerHandlerFunc(uiItemIcon _itemIcon, bool _enter)
	{
		if (_enter)
		{
			DeselectCurrentItem();
			SetCurrentItem(_itemIcon);
			SelectCurrentItem();
		}
		else
		{
			FTKUI.Instance.m_ItemCardDisplay.Close();
		}
	}

	public void SetCurrentItem(uiItemIcon _itemIcon)
	{
		m_CurrentItem = _itemIcon;
	}

	/// <summary>
	/// Needs m_CurrentItem set first, as PointerHandlerFunc does; it also scrolls the icon into
	/// view.
	/// </summary>
	public void SelectCurrentItem()
	{
		m_CurrentItem.SetHighLight(true);
		m_CurrentItemID = m_CurrentItem.m_ItemName;
		FTKUI.Instance.m_ItemCardDisplay.Show(m_CurrentItem.m_ItemName, base.transform, m_CurrentCow, uiItemDetail.Mode.Shop);
		FTKUI.Instance.CheckItemInScrollRect(m_CurrentItem.transform, m_ScrollRect, m_CurrentItem.transform.parent);
	}

	public void DeselectCurrentItem()
	{
		if (m_CurrentItem)
		{
			m_CurrentItem.SetHighLight(false);
		}
	}

	public void BuyCurrentItem()
	{
		// Affordability is checked locally before asking the owner to buy, and service use is
		// recorded either way. The last argument (equip) is the only difference from
		// BuyAndEquipCurrentItem.
		int shopItemCost = GetShopItemCost(m_CurrentItem.m_ItemName);
		if (m_CurrentCow.m_CharacterStats.CanAfford(shopItemCost))
		{
			m_ShopPOI.RPCOwner("BuyItemRPC", m_CurrentCow.m_FTKPlayerID, m_CurrentItem.m_ItemName, shopItemCost, false);
		}
		m_CurrentCow.OnServiceUse();
	}

	public void BuyAndEquipCurrentItem()
	{
		int shopItemCost = GetShopItemCost(m_CurrentItem.m_ItemName);
		if (m_CurrentCow.m_CharacterStats.CanAfford(shopItemCost))
		{
			m_ShopPOI.RPCOwner("BuyItemRPC", m_CurrentCow.m_FTKPlayerID, m_CurrentItem.m_ItemName, shopItemCost, true);
		}
		m_CurrentCow.OnServiceUse();
	}

	public override void Show(ContinueFSM _cfsm)
	{
		base.Show(_cfsm);
		m_Update = true;
		m_ShopPOI = m_ThisHex;
		// Each Show adds the handler and Hide removes it, so the two calls should alternate.
		m_ShopPOI.m_ShopItemStockCurrent.ChangeEvent += StockItemChanged;
		m_LocationTitle.text = m_ShopPOI.GetPOIDisplayValue();
		m_HeaderTitle.text = m_ShopPOI.GetBuyMenuDisplayTitle();
		// Forces a rebuild on the next Update, starting in buy mode with nothing selected.
		m_IsStockListChanged = true;
		m_IsSellingToShop = false;
		NoItemSelected();
		m_OkayButton.gameObject.SetActive(true);
	}

	public override void Hide()
	{
		base.Hide();
		m_Update = false;
		if (m_ShopPOI)
		{
			m_ShopPOI.m_ShopItemStockCurrent.ChangeEvent -= StockItemChanged;
		}
		NoItemSelected();
	}

	public void OnSwitchToSell()
	{
		// Switching tabs only flips the mode and marks the list dirty; Update does the rebuild.
		m_IsSellingToShop = true;
		m_IsStockListChanged = true;
	}

	public void OnSwitchToBuy()
	{
		m_IsSellingToShop = false;
		m_IsStockListChanged = true;
	}

	public override void Refresh()
	{
		m_IsStockListChanged = true;
	}
}

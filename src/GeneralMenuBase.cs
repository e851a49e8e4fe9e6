using System;
using UnityEngine;
using UnityEngine.EventSystems;
using GridEditor;

/// <summary>
/// Base of the menus a location opens (shop, services, fast travel, quests): EnableMenu takes the
/// POI and the hero (the current hero when the player ID is Null) and shows the menu; DisableMenu
/// hides it and lets the ContinueFSM it was opened with go on. Item lists are built from an
/// ItemContainer as uiItemIcon rows (GenerateListChild).
/// </summary>
public class GeneralMenuBase : FTKInputFocus, ILocationSubMenu
{
	public delegate void OnClickHandler(uiItemIcon _itemIcon, PointerEventData _eventData);
	public delegate void PointerHandler(uiItemIcon _itemIcon, bool _enter);

	/// <summary>The row prefab GenerateListChild clones.</summary>
	public uiItemIcon m_ItemIconPrefab;

	[NonSerialized]
	public OnClickHandler m_OnClickHandler;
	[NonSerialized]
	public PointerHandler m_PointerHandler;
	[NonSerialized]
	public CharacterOverworld m_CurrentCow;
	[NonSerialized]
	public MiniHexInfo m_ThisHex;
	[NonSerialized]
	public ContinueFSM m_ContinueFSM;
	[NonSerialized]
	public string m_Header;
	[NonSerialized]
	public bool m_IsShowing;

	protected virtual void Awake()
	{
	}

	protected virtual void Update()
	{
	}

	public virtual void EnableMenu(string _header, ContinueFSM _cfsm, MiniHexInfo _hex, FTKPlayerID _fid)
	{
		m_Header = _header;
		m_ThisHex = _hex;
		m_CurrentCow = _fid == FTKPlayerID.Null ? GameLogic.Instance.GetCurrentCOW() : FTKHub.Instance.GetCharacterOverworldByFID(_fid);
		Show(_cfsm);
	}

	public virtual void Show(ContinueFSM _cfsm)
	{
		m_ContinueFSM = _cfsm;
		m_IsShowing = true;
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		m_IsShowing = false;
		gameObject.SetActive(false);
	}

	/// <summary>Closes the menu and goes on with the ContinueFSM it was opened with.</summary>
	public void DisableMenu()
	{
		Hide();
		ContinueFSM cfsm = m_ContinueFSM;
		m_ContinueFSM = null;
		if (cfsm != null)
		{
			cfsm.Continue(null);
		}
	}

	public virtual void Refresh()
	{
	}

	/// <summary>Kinds fill in the texts of a row; the base sets nothing beyond the item.</summary>
	public virtual void SetItemAppearance(uiItemIcon _itemIcon)
	{
	}

	/// <summary>
	/// Rebuilds the list under the list root: one row per item held in _container (with _clear, the
	/// old rows go first).
	/// </summary>
	public void GenerateListChild(ItemContainer _container, bool _clear)
	{
		Transform root = ((IuiItemContainerList)this).GetListRootTransform();
		if (_clear)
		{
			// Taken off the list at once (Destroy only acts at the end of the frame).
			System.Collections.Generic.List<Transform> old = new System.Collections.Generic.List<Transform>();
			foreach (Transform child in root)
			{
				old.Add(child);
			}
			foreach (Transform child in old)
			{
				child.SetParent(null, false);
				Destroy(child.gameObject);
			}
		}
		foreach (FTK_itembase.ID id in _container.m_CountDictionary.Keys)
		{
			uiItemIcon icon = Instantiate(m_ItemIconPrefab);
			icon.transform.SetParent(root, false);
			icon.name = id.ToString();
			icon.m_ItemName = id;
			icon.m_ItemInfo = FTK_itembase.GetItemBase(id);
			icon.m_Owner = this;
			SetItemAppearance(icon);
		}
	}

	/// <summary>Re-applies the row texts (prices and counts change with gold and stock).</summary>
	public void CheckUpdate()
	{
		IuiItemContainerList list = this as IuiItemContainerList;
		if (list == null)
		{
			return;
		}
		foreach (Transform child in list.GetListRootTransform())
		{
			uiItemIcon icon = child.GetComponent<uiItemIcon>();
			if (icon)
			{
				SetItemAppearance(icon);
			}
		}
	}
}

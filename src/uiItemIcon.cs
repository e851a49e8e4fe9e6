using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GridEditor;

/// <summary>
/// One item row of a menu list (GeneralMenuBase.GenerateListChild): the item, its texts and icon.
/// Pointer events go to the owning menu's handlers.
/// </summary>
public class uiItemIcon : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	public FTK_itembase.ID m_ItemName = FTK_itembase.ID.None;
	[System.NonSerialized]
	public FTK_itembase m_ItemInfo;
	public Text m_NameText;
	public Text m_CostText;
	public Text m_CountText;
	public Image m_Image;
	public GameObject m_HighLight;
	[System.NonSerialized]
	public GeneralMenuBase m_Owner;

	/// <summary>A direction of controller navigation between selectables.</summary>
	public enum NavDir
	{
		up,
		down,
		left,
		right,
	}

	/// <summary>
	/// Makes the selectable on _from move to the selectable on _to (none when _to is null) in
	/// direction _dir; the navigation becomes explicit, its other directions stay as they were.
	/// </summary>
	public static void SetNavigate(Transform _from, NavDir _dir, Transform _to)
	{
		Selectable from = _from ? _from.GetComponent<Selectable>() : null;
		if (from == null)
		{
			return;
		}
		Selectable to = _to ? _to.GetComponent<Selectable>() : null;
		Navigation nav = from.navigation;
		nav.mode = Navigation.Mode.Explicit;
		switch (_dir)
		{
			case NavDir.up:
				nav.selectOnUp = to;
				break;
			case NavDir.down:
				nav.selectOnDown = to;
				break;
			case NavDir.left:
				nav.selectOnLeft = to;
				break;
			case NavDir.right:
				nav.selectOnRight = to;
				break;
		}
		from.navigation = nav;
	}

	/// <summary>_up leads down to _down and _down leads up to _up (to nothing when _up is null).</summary>
	public static void SetNavigatePairUpDown(Transform _up, Transform _down)
	{
		SetNavigate(_up, NavDir.down, _down);
		SetNavigate(_down, NavDir.up, _up);
	}

	/// <summary>_left leads right to _right and _right leads left to _left.</summary>
	public static void SetNavigatePairLeftRight(Transform _left, Transform _right)
	{
		SetNavigate(_left, NavDir.right, _right);
		SetNavigate(_right, NavDir.left, _left);
	}

	public void SetHighLight(bool _on)
	{
		if (m_HighLight)
		{
			m_HighLight.SetActive(_on);
		}
	}

	public void OnPointerClick(PointerEventData _eventData)
	{
		if (m_Owner && m_Owner.m_OnClickHandler != null)
		{
			m_Owner.m_OnClickHandler(this, _eventData);
		}
	}

	public void OnPointerEnter(PointerEventData _eventData)
	{
		if (m_Owner && m_Owner.m_PointerHandler != null)
		{
			m_Owner.m_PointerHandler(this, true);
		}
	}

	public void OnPointerExit(PointerEventData _eventData)
	{
		if (m_Owner && m_Owner.m_PointerHandler != null)
		{
			m_Owner.m_PointerHandler(this, false);
		}
	}
}

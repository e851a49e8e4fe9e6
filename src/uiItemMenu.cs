using UnityEngine;

/// <summary>
/// The small menu a shop opens on an item it lists: it shows at the click position for that item
/// and hero, and its buttons buy the item, or buy and equip it, through the shop menu, then close.
/// The component sits on an active object (so it is found); m_Panel is what opens and closes.
/// </summary>
public class uiItemMenu : MonoBehaviour
{
	static uiItemMenu gInstance;

	public static uiItemMenu Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiItemMenu>();
			}
			return gInstance;
		}
	}

	public GameObject m_Panel;
	[System.NonSerialized]
	public uiBuyMenuHud m_Owner;
	[System.NonSerialized]
	public CharacterOverworld m_Cow;
	[System.NonSerialized]
	public uiItemIcon m_ItemIcon;

	public static void Show(uiBuyMenuHud _owner, Vector2 _position, CharacterOverworld _cow, uiItemIcon _itemIcon)
	{
		uiItemMenu menu = Instance;
		menu.m_Owner = _owner;
		menu.m_Cow = _cow;
		menu.m_ItemIcon = _itemIcon;
		menu.m_Panel.transform.position = new Vector3(_position.x, _position.y, 0f);
		menu.m_Panel.SetActive(true);
	}

	public void OnBuy()
	{
		m_Owner.BuyCurrentItem();
		m_Panel.SetActive(false);
	}

	public void OnBuyAndEquip()
	{
		m_Owner.BuyAndEquipCurrentItem();
		m_Panel.SetActive(false);
	}
}

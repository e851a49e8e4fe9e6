using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small menu a shop opens on an item it lists: it shows at the click position for that item
/// and hero. In buy mode its buttons buy the item, or buy and equip it, through the shop menu; in
/// sell mode its button sells one from the hero's backpack for the price the row shows. Then it closes.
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
	public Button m_BuyButton;
	public Button m_BuyAndEquipButton;
	public Button m_SellButton;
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
		bool selling = _owner.m_IsSellingToShop;
		if (menu.m_BuyButton)
		{
			menu.m_BuyButton.gameObject.SetActive(!selling);
		}
		if (menu.m_BuyAndEquipButton)
		{
			menu.m_BuyAndEquipButton.gameObject.SetActive(!selling);
		}
		if (menu.m_SellButton)
		{
			menu.m_SellButton.gameObject.SetActive(selling);
		}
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

	/// <summary>One of the item leaves the backpack and the row's price (its cost text) is paid to the hero.</summary>
	public void OnSell()
	{
		m_Cow.RemoveItemFromBackpack(m_ItemIcon.m_ItemName);
		m_Cow.m_CharacterStats.ChangeGold(int.Parse(m_ItemIcon.m_CostText.text), true, true);
		m_Cow.OnServiceUse();
		m_Owner.Refresh();
		m_Panel.SetActive(false);
	}
}

using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry (button) of the location menu: the POI method it runs and whether it can be clicked.
/// </summary>
public class uiLocationMenuEntry : MonoBehaviour
{
	public MethodInfo m_MethodInfo;
	public Button m_Button;
	public Text m_Text;
	public uiLocationMenuDisplay m_Owner;

	// The menu table's label of each POI method (by method name).
	static readonly Dictionary<string, string> gLabels = new Dictionary<string, string>
	{
		{ "OnVisitShop", "STR_buttonShop" }, { "OnGetQuest", "STR_buttonSideQuests" }, { "OnTownService", "STR_buttonServices" },
		{ "OnFastTravel", "STR_buttonFastTravel" }, { "OnRest", "STR_buttonRest" }, { "OnMeditate", "STR_buttonMeditate" },
		{ "OnDevote", "STR_buttonDevote" }, { "OnPayTribute", "STR_buttonTribute" }, { "OnEnterPortal", "STR_buttonEnter" },
		{ "OnEnterPool", "STR_buttonEnter" }, { "OnEnterNightMarket", "STR_buttonEnter" }, { "OnLoadParty", "STR_buttonEnterParty" },
		{ "OnLaunch", "STR_buttonLaunch" }, { "OnLand", "STR_buttonLand" }, { "OnRepairBoat", "STR_buttonRepair" },
		{ "OnFight", "STR_buttonFight" }, { "OnPurchaseBoat", "STR_buttonBuy" }, { "OnUseStoneTable", "STR_buttonUse" },
		{ "OnReadInscription", "STR_buttonDecipher" }, { "OnActivateKrakenWard", "STR_buttonUse" }, { "OnLoadPartyAndLaunch", "STR_buttonLaunch" },
	};

	public void Initialize(uiLocationMenuDisplay _owner, MethodInfo _method)
	{
		m_Owner = _owner;
		m_MethodInfo = _method;
		m_Text = gameObject.AddComponent<Text>();
		// The method's label; a method without one gets a key composed from its name, which shows as
		// itself when the menu table lacks it.
		string key;
		if (!gLabels.TryGetValue(_method.Name, out key))
		{
			key = "STR_" + _method.Name;
		}
		// A boat or airship is boarded; only the dungeon's party enters.
		if (_method.Name == "OnLoadParty" && _method.DeclaringType != typeof(MiniHexDungeon))
		{
			key = "STR_buttonEmbark";
		}
		m_Text.text = FTKHub.Localized<Google2u.TextMenu>(key) ?? key;
		m_Button = gameObject.AddComponent<Button>();
		m_Button.onClick.AddListener(OnClick);
	}

	public bool IsEnabled()
	{
		return m_Button.interactable;
	}

	public void DisableButton()
	{
		m_Button.interactable = false;
		m_Text.color = Color.gray;
	}

	void OnClick()
	{
		m_Owner.OnEntryClicked(this);
	}
}

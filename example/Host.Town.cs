using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Towns and their menus beyond the location menus (Host.Poi.cs): the service prices the town manager
/// held, the clicks the scene wired on the service, shop and fast-travel buttons, the shop's item menu
/// (buy, buy and equip, sell), the fast-travel button and quest-board row prefabs and the skill texts of the choose-reward
/// menu. The player's clicks on a shop row and on a reward option are here too.
/// </summary>
public partial class Host
{
	public const int InnCost = 10;
	public const int HealerCost = 15;
	public const int MeditationCost = 8;
	public const int PriestCost = 20;

	void BuildTownMenus()
	{
		TownManager towns = GameLogic.Instance.m_TownManager;
		towns.m_BaseInnCost = InnCost;
		towns.m_BaseHealerCost = HealerCost;
		towns.m_BaseMeditationCost = MeditationCost;
		towns.m_BasePriestCost = PriestCost;

		uiTownServiceMenu services = uiTownServiceMenu.Instance;
		services.m_InnRoot.GetComponent<Button>().onClick.AddListener(services.OnInn);
		services.m_HealerRoot.GetComponent<Button>().onClick.AddListener(services.OnHealer);
		services.m_MeditationRoot.GetComponent<Button>().onClick.AddListener(services.OnMeditation);
		services.m_BlessingRoot.GetComponent<Button>().onClick.AddListener(services.OnBlessing);
		services.m_PipeSmithRoot.GetComponent<Button>().onClick.AddListener(services.OnPipeSmith);

		uiBuyMenuHud buy = uiBuyMenuHud.Instance;
		buy.m_BuyTab.onClick.AddListener(buy.OnSwitchToBuy);
		buy.m_SellTab.onClick.AddListener(buy.OnSwitchToSell);
		buy.m_OkayButton.onClick.AddListener(buy.DisableMenu);
		buy.m_ItemIconPrefab.m_HighLight = Child<RectTransform>(buy.m_ItemIconPrefab.gameObject, "HighLight").gameObject;

		GameObject canvas = FTKUI.Instance.m_MainCanvas.gameObject;
		uiItemMenu itemMenu = Child<uiItemMenu>(canvas, "ItemMenu");
		itemMenu.m_Panel = Child<RectTransform>(itemMenu.gameObject, "Panel").gameObject;
		itemMenu.m_BuyButton = Child<Button>(itemMenu.m_Panel, "Buy");
		itemMenu.m_BuyButton.onClick.AddListener(itemMenu.OnBuy);
		itemMenu.m_BuyAndEquipButton = Child<Button>(itemMenu.m_Panel, "BuyAndEquip");
		itemMenu.m_BuyAndEquipButton.onClick.AddListener(itemMenu.OnBuyAndEquip);
		itemMenu.m_SellButton = Child<Button>(itemMenu.m_Panel, "Sell");
		itemMenu.m_SellButton.onClick.AddListener(itemMenu.OnSell);
		itemMenu.m_Panel.SetActive(false);

		// The button prefabs the menus clone are assets: active, outside the scene's canvas.
		GameObject travelGo = new GameObject("TravelButton", typeof(RectTransform));
		travelGo.AddComponent<Button>();
		uiTravelButton travel = travelGo.AddComponent<uiTravelButton>();
		travel.m_HighLight = Child<Image>(travelGo, "HighLight");
		travel.m_LocationText = Child<Text>(travelGo, "Location");
		travel.m_PriceText = Child<Text>(travelGo, "Price");
		uiFastTravelMenu.Instance.m_TravelButtonPrefab = travel;
		Button questRow = new GameObject("QuestRow", typeof(RectTransform)).AddComponent<Button>();
		Child<Text>(questRow.gameObject, "Text");
		uiGetQuestMenu.Instance.m_QuestRowPrefab = questRow;

		Dictionary<FTK_weaponStats2.SkillType, string> skills = FTKUI.Instance.m_SkillReward;
		skills[FTK_weaponStats2.SkillType.toughness] = "STR_rewardStrength";
		skills[FTK_weaponStats2.SkillType.fortitude] = "STR_rewardIntelligence";
		skills[FTK_weaponStats2.SkillType.awareness] = "STR_rewardAwareness";
		skills[FTK_weaponStats2.SkillType.vitality] = "STR_rewardVitality";
		skills[FTK_weaponStats2.SkillType.quickness] = "STR_rewardSpeed";
		skills[FTK_weaponStats2.SkillType.talent] = "STR_rewardTalent";
	}

	/// <summary>The rows the open shop lists.</summary>
	public List<uiItemIcon> ShopRows()
	{
		List<uiItemIcon> rows = new List<uiItemIcon>();
		foreach (Transform child in uiBuyMenuHud.Instance.m_ItemGrid)
		{
			rows.Add(child.GetComponent<uiItemIcon>());
		}
		return rows;
	}

	/// <summary>The player clicks the shop row of _item (the item menu opens on it).</summary>
	public void ClickShopRow(FTK_itembase.ID _item)
	{
		uiItemIcon row = ShopRows().Find(r => r.m_ItemName == _item);
		row.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(100f, 100f) });
		Run(1);
	}

	/// <summary>The player clicks the option of the open choose-reward menu whose text is _text.</summary>
	public void ClickReward(string _text)
	{
		foreach (Transform child in FTKUI.Instance.m_ChooseRewardMenu.transform)
		{
			uiChooseRewardButton button = child.GetComponent<uiChooseRewardButton>();
			if (button && button.m_Info.m_Display == _text)
			{
				button.GetComponent<Button>().onClick.Invoke();
				Run(1);
				return;
			}
		}
		throw new System.InvalidOperationException("No reward option " + _text);
	}

	/// <summary>The texts of the options the open choose-reward menu shows.</summary>
	public List<string> RewardOptions()
	{
		List<string> texts = new List<string>();
		foreach (Transform child in FTKUI.Instance.m_ChooseRewardMenu.transform)
		{
			uiChooseRewardButton button = child.GetComponent<uiChooseRewardButton>();
			if (button)
			{
				texts.Add(button.m_Text.text);
			}
		}
		return texts;
	}
}

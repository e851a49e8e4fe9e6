using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests
{
	static MiniHexTown Town(FTK_realm.ID _realm)
	{
		return GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town).Cast<MiniHexTown>().First(t => t.m_HexLand.GetRealm() == _realm);
	}

	static Button ServiceButton(RectTransform _root)
	{
		return _root.GetComponent<Button>();
	}

	// J49: on round 0 every town of the current act stocks its staples and shop items and gets its side quests; a
	// later act's town is left empty; a tier rise restocks (fresh stock) and refreshes the quests once.
	[Fact]
	public void MarketRestocksOnRoundZeroAndTierRise()
	{
		Host host = Host.StartNewGame();
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		Assert.Equal(1, town.m_MarketRefreshHistory);
		Assert.Equal(1, town.m_ShopItemStockCurrent.GetItemCount(FTK_itembase.ID.herbPanax1));
		Assert.Equal(1, town.m_ShopItemStockCurrent.GetItemCount(FTK_itembase.ID.bladeCursed));
		Assert.Equal(GameDefinition.Instance.m_TownProperties.m_SideQuestsAvailable, town.m_QuestList.Count);
		MiniHexTown later = Town(FTK_realm.ID.Harazuel);
		Assert.Equal(0, later.m_MarketRefreshHistory);
		Assert.True(later.m_ShopItemStockCurrent.IsEmpty());
		Assert.Empty(later.m_QuestList);

		town.m_ShopItemStockCurrent.Remove(FTK_itembase.ID.bladeCursed, 1);
		GameFlow.Instance.m_RoundCount = 10;
		GameLogic.Instance.UpdateTurn(true);
		host.Run(2);
		Assert.Equal(2, town.m_MarketRefreshHistory);
		Assert.Equal(2, town.m_QuestRefreshHistory);
		Assert.Equal(1, town.m_ShopItemStockCurrent.GetItemCount(FTK_itembase.ID.bladeCursed));
		Assert.Equal((int)FTK_progressionTier.ID.Tier2, GameDefinition.Instance.m_GameDefData.m_ProgressionTier);
		GameLogic.Instance.UpdateTurn(true);
		host.Run(2);
		Assert.Equal(2, town.m_MarketRefreshHistory);
	}

	// J49: a quest refresh with a use cap stops once the town's quests were taken that often; the market goes on.
	[Fact]
	public void QuestRefreshStopsAtItsUseCap()
	{
		Host host = Host.StartNewGame();
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		GameDefinition.Instance.m_QuestRefresh.m_MaxUse = 1;
		town.RemoveQuest(town.m_QuestList[0]);
		Assert.Empty(town.m_QuestList);
		GameFlow.Instance.m_RoundCount = 10;
		GameLogic.Instance.UpdateTurn(true);
		host.Run(2);
		Assert.Equal(2, town.m_MarketRefreshHistory);
		Assert.Equal(1, town.m_QuestRefreshHistory);
		Assert.Empty(town.m_QuestList);
	}

	// J49, J15 (issue 27): the quest board shows a row per offered quest; taking a delivery makes it the party's side
	// quest (its item handed over at the next stop); delivering it raises the side-quest statistic.
	[Fact]
	public void SideQuestTakenFromTheBoardIsCarriedOut()
	{
		Host host = Host.StartNewGame();
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		host.OpenLocationMenu(host.m_Hero, town, true);
		host.ClickEntry("OnGetQuest");
		uiGetQuestMenu board = uiGetQuestMenu.Instance;
		Assert.Equal(town.m_QuestList.Count, board.m_Rows.Count);
		int index = board.m_Quests.FindIndex(id => GameLogic.Instance.m_QuestTable[id].m_Type == Quest.Type.Delivery);
		Quest quest = GameLogic.Instance.m_QuestTable[board.m_Quests[index]];
		HexLand dest = quest.m_Destination.GetHexLand();
		Assert.Equal("Delivery: " + dest.m_POI.GetPOIDisplayValue(), board.m_Rows[index].GetComponentInChildren<Text>().text);
		board.m_Rows[index].onClick.Invoke();
		host.Run(1);
		Assert.Equal(new[] { quest.m_QuestID }, GameEventManager.Instance.m_SideQuestIDs);
		Assert.Equal("1", uiGameTrackerHUD.Instance.m_SideQuestText.text);
		host.StopAtHex(host.FreeLandNear(host.m_Hero.m_HexLand));
		Assert.True(host.m_Hero.HasInventoryItem(quest.m_DeliveryItem));
		int done = StatsAchievements.FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_SIDE_QUESTS_COMPLETED).Value;
		host.StopAtHex(dest);
		Assert.Empty(GameEventManager.Instance.m_SideQuestIDs);
		Assert.Equal(done + 1, StatsAchievements.FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_SIDE_QUESTS_COMPLETED).Value);
	}

	// J49 (issue 30): the side-quest tracker follows the quests that end: one carried out and one expired leave it at 0.
	[Fact]
	public void SideQuestTrackerDropsCompletedAndExpiredQuests()
	{
		Host host = Host.StartNewGame();
		host.OpenLocationMenu(host.m_Hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnGetQuest");
		uiGetQuestMenu board = uiGetQuestMenu.Instance;
		int index = board.m_Quests.FindIndex(id => GameLogic.Instance.m_QuestTable[id].m_Type == Quest.Type.Delivery);
		HexLand dest = GameLogic.Instance.m_QuestTable[board.m_Quests[index]].m_Destination.GetHexLand();
		board.m_Rows[index].onClick.Invoke();
		host.StopAtHex(host.FreeLandNear(host.m_Hero.m_HexLand));
		host.StopAtHex(dest);
		Assert.Equal("0", uiGameTrackerHUD.Instance.m_SideQuestText.text);
		MiniHexTown town = Town(FTK_realm.ID.PoisonBog);
		host.EnterHex(host.m_Hero, town.m_HexLand);
		host.OpenLocationMenu(host.m_Hero, town, true);
		host.ClickEntry("OnGetQuest");
		board.m_Rows[0].onClick.Invoke();
		Assert.Equal("1", uiGameTrackerHUD.Instance.m_SideQuestText.text);
		GameFlow.Instance.m_RoundCount = GameLogic.Instance.m_SideQuestLifeTime - 1;
		host.EndTurn();
		Assert.Equal("0", uiGameTrackerHUD.Instance.m_SideQuestText.text);
	}

	// J50: the service menu prices each service for the town and enables what the hero can afford; healer, meditation,
	// blessing and pipe smith take their price and heal, fill focus, lift curses, give the next pipe.
	[Fact]
	public void TownServicesArePaidAndApplied()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		CharacterStats stats = hero.m_CharacterStats;
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		uiTownServiceMenu menu = uiTownServiceMenu.Instance;
		stats.m_HealthCurrent = 1;
		stats.m_FocusPoints = 0;
		stats.SetNewCurse(CharacterStats.CurseType.Feeble);
		host.OpenLocationMenu(hero, town, true);
		host.ClickEntry("OnTownService");
		Assert.Equal(Host.InnCost.ToString(), menu.m_InnCost.text);
		Assert.Equal(Host.HealerCost.ToString(), menu.m_HealerCost.text);
		Assert.Equal(Host.MeditationCost.ToString(), menu.m_MeditationCost.text);
		Assert.Equal(Host.PriestCost.ToString(), menu.m_BlessingCost.text);
		Assert.Equal("100", menu.m_PipeSmithCost.text);
		Assert.Equal(FTK_itembase.ID.pipe02, menu.m_PipeSmithRoot.GetComponent<ServiceButton>().m_AssociatedItem);
		Assert.True(ServiceButton(menu.m_InnRoot).interactable);
		Assert.Equal(stats.m_Gold.ToString(), menu.m_PlayerGoldText.text);
		int gold = stats.m_Gold;

		ServiceButton(menu.m_HealerRoot).onClick.Invoke();
		host.Run(1);
		Assert.False(menu.m_IsShowing);
		Assert.Equal(stats.MaxHealth, stats.m_HealthCurrent);
		host.ClickEntry("OnTownService");
		ServiceButton(menu.m_MeditationRoot).onClick.Invoke();
		Assert.Equal(stats.MaxFocus, stats.m_FocusPoints);
		host.ClickEntry("OnTownService");
		ServiceButton(menu.m_BlessingRoot).onClick.Invoke();
		Assert.False(stats.HasCurse(CharacterStats.CurseType.Feeble));
		host.ClickEntry("OnTownService");
		ServiceButton(menu.m_PipeSmithRoot).onClick.Invoke();
		Assert.Equal(FTK_pipe.ID.pipe2, stats.m_Pipe);
		Assert.Equal(gold - Host.HealerCost - Host.MeditationCost - Host.PriestCost - 100, stats.m_Gold);
		Assert.Equal(4, hero.m_ServicesUsed);
	}

	// J50: the inn takes its price, books the night and ends the hero's turn; its next turn, the night, is passed over,
	// and at that turn's end the hero is healed fully; then the hero plays on.
	[Fact]
	public void InnEndsTheTurn()
	{
		Host host = Host.StartNewGame();
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		int gold = stats.m_Gold;
		int round = GameFlow.Instance.m_RoundCount;
		stats.m_HealthCurrent = 1;
		host.OpenLocationMenu(host.m_Hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnTownService");
		ServiceButton(uiTownServiceMenu.Instance.m_InnRoot).onClick.Invoke();
		host.Run(3);
		Assert.Equal(gold - Host.InnCost, stats.m_Gold);
		Assert.Equal(round + 1, GameFlow.Instance.m_RoundCount);
		Assert.Contains("endTurn", host.m_Hero.m_TurnEngage.SentEvents);
		host.RunSeconds(2f);
		Assert.Equal(stats.MaxHealth, stats.m_HealthCurrent);
		Assert.Equal(0, stats.m_InnQue);
		Assert.Equal(round + 2, GameFlow.Instance.m_RoundCount);
		Assert.Equal("Continue", host.m_Hero.m_TurnEngage.SentEvents.Last());
	}

	// J50: a service the hero can't afford is shown greyed and disabled; the last pipe hides the pipe smith; a peek
	// disables everything and a click does nothing.
	[Fact]
	public void ServicesRefusedWithoutGoldOrWhilePeeking()
	{
		Host host = Host.StartNewGame();
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		uiTownServiceMenu menu = uiTownServiceMenu.Instance;
		stats.ChangeGold(Host.MeditationCost - stats.m_Gold);
		stats.m_Pipe = FTK_pipe.ID.pipe4;
		host.OpenLocationMenu(host.m_Hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnTownService");
		Assert.True(ServiceButton(menu.m_MeditationRoot).interactable);
		Assert.False(ServiceButton(menu.m_InnRoot).interactable);
		Assert.False(ServiceButton(menu.m_HealerRoot).interactable);
		Assert.False(ServiceButton(menu.m_BlessingRoot).interactable);
		Assert.Equal(FTKUI.GetCostDisplay(host.m_Hero, Host.InnCost, false).m_Color, menu.m_InnRoot.GetComponentInChildren<Text>().color);
		Assert.False(menu.m_PipeSmithRoot.gameObject.activeSelf);

		uiLocationMenuDisplay.Instance.m_IsPeep = true;
		menu.Refresh();
		Assert.False(ServiceButton(menu.m_MeditationRoot).interactable);
		menu.OnMeditation();
		Assert.Equal(Host.MeditationCost, stats.m_Gold);
		Assert.True(menu.m_IsShowing);
	}

	// J51: the shop lists its stock (cost, count, name, icon); a row click opens the item menu; buying pays the price,
	// puts the item in the backpack and takes it from the stock (its row goes); an item the hero can't afford is refused.
	[Fact]
	public void ShopBuysWhatTheHeroCanAfford()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		host.OpenLocationMenu(hero, town, true);
		host.ClickEntry("OnVisitShop");
		host.Run(1);
		List<uiItemIcon> rows = host.ShopRows();
		Assert.Equal(town.m_ShopItemStockCurrent.m_CountDictionary.Keys.OrderBy(k => k), rows.Select(r => r.m_ItemName).OrderBy(k => k));
		uiItemIcon blade = rows.First(r => r.m_ItemName == FTK_itembase.ID.bladeCursed);
		int price = uiBuyMenuHud.Instance.GetShopItemCost(FTK_itembase.ID.bladeCursed);
		Assert.Equal(price.ToString(), blade.m_CostText.text);
		Assert.Equal("1", blade.m_CountText.text);
		Assert.Equal(blade.m_ItemInfo.GetLocalizedName(), blade.m_NameText.text);
		Assert.NotNull(blade.m_Image.sprite);
		Assert.Equal(hero.m_CharacterStats.m_Gold.ToString(), uiBuyMenuHud.Instance.m_PlayerGoldText.text);
		blade.OnPointerEnter(null);
		Assert.Equal(FTK_itembase.ID.bladeCursed, FTKUI.Instance.m_ItemCardDisplay.GetCurrentItemID());
		Assert.Equal(uiItemDetail.Mode.Shop, FTKUI.Instance.m_ItemCardDisplay.m_Mode);

		int gold = hero.m_CharacterStats.m_Gold;
		host.ClickShopRow(FTK_itembase.ID.bladeCursed);
		Assert.True(uiItemMenu.Instance.m_Panel.activeSelf);
		uiItemMenu.Instance.m_BuyButton.onClick.Invoke();
		host.Run(1);
		Assert.Equal(gold - price, hero.m_CharacterStats.m_Gold);
		Assert.True(hero.HasInventoryItem(FTK_itembase.ID.bladeCursed));
		Assert.Equal(0, town.m_ShopItemStockCurrent.GetItemCount(FTK_itembase.ID.bladeCursed));
		Assert.DoesNotContain(host.ShopRows(), r => r.m_ItemName == FTK_itembase.ID.bladeCursed);

		gold = hero.m_CharacterStats.m_Gold;
		Assert.True(uiBuyMenuHud.Instance.GetShopItemCost(FTK_itembase.ID.ancientStaff) > gold);
		host.ClickShopRow(FTK_itembase.ID.ancientStaff);
		uiItemMenu.Instance.m_BuyButton.onClick.Invoke();
		host.Run(1);
		Assert.Equal(gold, hero.m_CharacterStats.m_Gold);
		Assert.False(hero.HasInventoryItem(FTK_itembase.ID.ancientStaff));
		Assert.Equal(1, town.m_ShopItemStockCurrent.GetItemCount(FTK_itembase.ID.ancientStaff));
	}

	// J51: buy and equip puts the bought weapon in the hero's hand.
	[Fact]
	public void ShopBuyAndEquip()
	{
		Host host = Host.StartNewGame();
		host.OpenLocationMenu(host.m_Hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnVisitShop");
		host.Run(1);
		host.ClickShopRow(FTK_itembase.ID.bladeCursed);
		uiItemMenu.Instance.m_BuyAndEquipButton.onClick.Invoke();
		host.Run(1);
		Assert.Equal(FTK_itembase.ID.bladeCursed, host.m_Hero.m_WeaponID);
	}

	// J51: the sell tab lists the backpack at a price of 1; selling takes one from the backpack and pays 1; the buy
	// tab lists the stock again.
	[Fact]
	public void ShopSellsFromTheBackpack()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		hero.AddItemToBackpack(FTK_itembase.ID.herbGodsbeard1, true);
		host.OpenLocationMenu(hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnVisitShop");
		uiBuyMenuHud.Instance.m_SellTab.onClick.Invoke();
		host.Run(1);
		uiItemIcon herb = host.ShopRows().First(r => r.m_ItemName == FTK_itembase.ID.herbGodsbeard1);
		Assert.Equal("1", herb.m_CostText.text);
		Assert.Equal("1", herb.m_CountText.text);
		Assert.Equal(hero.m_PlayerInventory.m_ContainerBackpack.m_CountDictionary.Count, host.ShopRows().Count);
		int gold = hero.m_CharacterStats.m_Gold;
		host.ClickShopRow(FTK_itembase.ID.herbGodsbeard1);
		Assert.False(uiItemMenu.Instance.m_BuyButton.gameObject.activeSelf);
		uiItemMenu.Instance.m_SellButton.onClick.Invoke();
		host.Run(1);
		Assert.Equal(gold + 1, hero.m_CharacterStats.m_Gold);
		Assert.False(hero.HasInventoryItem(FTK_itembase.ID.herbGodsbeard1));
		Assert.DoesNotContain(host.ShopRows(), r => r.m_ItemName == FTK_itembase.ID.herbGodsbeard1);
		uiBuyMenuHud.Instance.m_BuyTab.onClick.Invoke();
		host.Run(1);
		Assert.Contains(host.ShopRows(), r => r.m_ItemName == FTK_itembase.ID.bladeCursed);
	}

	// J51: the "unarmed" placeholder a weapon replaces is no item: the sell tab doesn't list it.
	[Fact]
	public void UnarmedIsNotForSale()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		hero.EquipItem(FTK_itembase.ID.unarmed);
		hero.AddItemToBackpack(FTK_itembase.ID.bladeCursed, true);
		hero.EquipItem(FTK_itembase.ID.bladeCursed);
		host.OpenLocationMenu(hero, FTKHub.Instance.m_StartTown, true);
		host.ClickEntry("OnVisitShop");
		uiBuyMenuHud.Instance.m_SellTab.onClick.Invoke();
		host.Run(1);
		Assert.DoesNotContain(host.ShopRows(), r => r.m_ItemName == FTK_itembase.ID.unarmed);
	}

	// J51: a shop with no stock (a later act's town) lists nothing, and a stock count is read from the shop shown, not
	// the town the hero stands in; Okay closes the shop.
	[Fact]
	public void EmptyShopListsNothing()
	{
		Host host = Host.StartNewGame();
		MiniHexTown later = Town(FTK_realm.ID.Harazuel);
		later.OnVisitShop(host.m_Hero);
		host.Run(1);
		Assert.True(uiBuyMenuHud.Instance.m_IsShowing);
		Assert.Empty(host.ShopRows());
		uiItemIcon icon = Object.Instantiate(uiBuyMenuHud.Instance.m_ItemIconPrefab);
		uiBuyMenuHud.Instance.UpdateStockValue(FTK_itembase.ID.bladeCursed, icon);
		Assert.Equal("0", icon.m_CountText.text);
		uiBuyMenuHud.Instance.m_OkayButton.onClick.Invoke();
		Assert.False(uiBuyMenuHud.Instance.m_IsShowing);
	}

	// J52: fast travel lists the other towns someone has visited with the town's price; focus highlights a button; a
	// click pays and moves the hero there.
	[Fact]
	public void FastTravelToAVisitedTown()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexTown start = FTKHub.Instance.m_StartTown;
		MiniHexTown other = Town(FTK_realm.ID.PoisonBog);
		host.EnterHex(hero, other.m_HexLand);
		host.EnterHex(hero, start.m_HexLand);
		start.OnFastTravel(hero);
		uiFastTravelMenu menu = uiFastTravelMenu.Instance;
		uiTravelButton button = Assert.Single(menu.m_Buttons);
		int cost = FTKUtil.Price(menu.m_BaseCost, start.GetCostMultiplier(hero));
		Assert.Equal(other.GetPOIDisplayValue() ?? string.Empty, button.m_LocationText.text);
		Assert.Equal(cost.ToString(), button.m_PriceText.text);
		Assert.False(button.m_HighLight.gameObject.activeSelf);
		FTKInput.SetSelected(button);
		Assert.True(button.m_HighLight.gameObject.activeSelf);
		int gold = hero.m_CharacterStats.m_Gold;
		button.GetComponent<Button>().onClick.Invoke();
		host.Run(1);
		Assert.Same(other.m_HexLand, hero.m_HexLand);
		Assert.Equal(gold - cost, hero.m_CharacterStats.m_Gold);
		Assert.False(menu.m_IsShowing);
	}

	// J52: a button the hero can't afford shows but does nothing when clicked; focus leaving it drops the highlight.
	[Fact]
	public void UnaffordableTravelButtonDoesNothing()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexTown start = FTKHub.Instance.m_StartTown;
		Town(FTK_realm.ID.PoisonBog).m_VisitedBy.Add(hero.m_FTKPlayerID);
		hero.m_CharacterStats.ChangeGold(-hero.m_CharacterStats.m_Gold);
		start.OnFastTravel(hero);
		uiTravelButton button = Assert.Single(uiFastTravelMenu.Instance.m_Buttons);
		FTKInput.SetSelected(button);
		button.GetComponent<Button>().onClick.Invoke();
		host.Run(1);
		Assert.Same(start.m_HexLand, hero.m_HexLand);
		Assert.True(uiFastTravelMenu.Instance.m_IsShowing);
		FTKInput.SetSelected(null);
		Assert.False(button.m_HighLight.gameObject.activeSelf);
	}

	// J53: the skill trainer offers the six skills at +2%; a pick raises that skill by 0.02, closes the menu and goes on once.
	[Fact]
	public void SkillTrainerRaisesTheChosenSkill()
	{
		Host host = Host.StartNewGame();
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		int continued = 0;
		uiChooseRewardMenu menu = FTKUI.Instance.m_ChooseRewardMenu;
		menu.InitializeSkillTrainer("Train", host.m_Hero, true, new ContinueFSM(() => continued++, ContinueFSM.WaitClients.Self));
		host.Run(1);
		string strength = string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardStrength"), 2f);
		Assert.Equal(6, host.RewardOptions().Count);
		Assert.Contains(strength, host.RewardOptions());
		Assert.Equal("Train", menu.m_DisplayTitle.text);
		float before = stats.m_AugmentedToughness;
		host.ClickReward(strength);
		Assert.Equal(before + 0.02f, stats.m_AugmentedToughness, 4);
		Assert.Equal(1, continued);
		Assert.False(menu.gameObject.activeSelf);
		Assert.Empty(host.RewardOptions());
	}

	// J53: a table reward shows one button per option; the pick reaches the continuation, which applies it: an item
	// goes to the backpack, a life to the pool, a scourge is lifted; chaos is handed to the message coordinator.
	[Fact]
	public void DatabaseRewardGivesItemLifeOrScourge()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		uiChooseRewardMenu menu = FTKUI.Instance.m_ChooseRewardMenu;
		int continued = 0;
		ContinueFSM after = new ContinueFSM(() => continued++, ContinueFSM.WaitClients.Self);
		System.Func<ContinueFSM> accept = () => new ContinueFSM((object v) => uiChooseRewardMenu.AcceptChooseReward(v, after), ContinueFSM.WaitClients.Self);

		menu.InitializeFromDatabase("Fish", hero, FTK_chooseReward.ID.FishMarket, accept());
		Assert.Equal(FTK_chooseRewardDB.Get(FTK_chooseReward.ID.FishMarket).m_Choices.Length, host.RewardOptions().Count);
		host.ClickReward("+1 " + FTKHub.Instance.GetItemDisplayName(FTK_itembase.ID.herbGodsbeard1));
		Assert.True(hero.HasInventoryItem(FTK_itembase.ID.herbGodsbeard1));
		Assert.Equal(1, continued);

		int life = GameFlow.Instance.m_LifePool;
		menu.InitializeFromDatabase("Cult", hero, FTK_chooseReward.ID.CultDevice1, accept());
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardLife"), 1));
		Assert.Equal(life + 1, GameFlow.Instance.m_LifePool);
		Assert.Equal(2, continued);

		GameLogic.Instance.QueueEvent(GameLogic.EventType.Scourge, 3);
		int scourges = GameLogic.Instance.m_ScheduledEvents.Count(e => e.m_Type == GameLogic.EventType.Scourge);
		menu.InitializeFromDatabase("Cult", hero, FTK_chooseReward.ID.CultDevice1, accept());
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardScourge"), 1));
		Assert.Equal(scourges - 1, GameLogic.Instance.m_ScheduledEvents.Count(e => e.m_Type == GameLogic.EventType.Scourge));
		Assert.Equal(3, continued);

		menu.InitializeFromDatabase("Cult", hero, FTK_chooseReward.ID.CultDevice1, accept());
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardChaos"), -2));
		Assert.Equal(MessageCoordinator.MessageType.ChaosChange, MessageCoordinator.Instance.m_Shown.Last().m_Type);
		Assert.Equal(3, continued);
	}

	// J53: a fallen hero is offered the towns someone visited, the start town first (and cancel); the pick respawns it there at full health.
	[Fact]
	public void TownRespawnPutsTheHeroInTheChosenTown()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexTown town = Town(FTK_realm.ID.PoisonBog);
		host.EnterHex(hero, town.m_HexLand);
		host.EnterHex(hero, host.FreeLandNear(town.m_HexLand));
		hero.DieRPC();
		int continued = 0;
		FTKUI.Instance.m_ChooseRewardMenu.InitializeTownRespawn(hero, new ContinueFSM(() => continued++, ContinueFSM.WaitClients.Self));
		Assert.Equal(new[] { FTKHub.Instance.m_StartTown.GetPOIDisplayValue(), town.GetPOIDisplayValue(), FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel") }, host.RewardOptions());
		host.ClickReward(town.GetPOIDisplayValue());
		Assert.Same(town.m_HexLand, hero.m_HexLand);
		Assert.False(hero.m_WaitForRespawn);
		Assert.Equal(hero.m_CharacterStats.MaxHealth, hero.m_CharacterStats.m_HealthCurrent);
		Assert.Equal(1, continued);
	}

	// J19, J53 (issue 59): the walk onto the tile where an ally lies fallen (its player answered No) opens the revive
	// menu: Cancel walks on, the ally still fallen; the pick of the ally revives it there, and its next turn plays.
	// Issue 62: while the menu is up the End Turn click does nothing; the menu zooms in, then its sound and (once)
	// the Reviving tutorial.
	[Fact]
	public void ReviveAnAllyOrCancel()
	{
		Host host = Host.StartNewGame();
		PlayerPrefs.DeleteKey("Tutorial_Reviving");
		CharacterOverworld hero = host.m_Hero;
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		HexLand start = hero.m_HexLand;
		HexLand tile = host.FreeLandNear(start);
		host.EnterHex(ally, tile);
		ally.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		host.EndTurn();
		host.ClickChoice("No");
		host.RunUntil(() => uiEndTurnButton.Instance.interactable);
		Assert.Same(hero, GameLogic.Instance.GetCurrentCOW());

		host.EnterHex(hero, tile);
		Assert.Equal(new[] { "Ally", FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel") }, host.RewardOptions());
		host.ClickEndTurn();
		Assert.DoesNotContain(AkSoundEngine.PostedEvents, e => e.Name == "Play_gui_ex_choose_reward_menu");
		host.RunSeconds(0.3f);
		Assert.Same(hero, GameLogic.Instance.GetCurrentCOW());
		Assert.Equal(Vector3.one, FTKUI.Instance.m_ChooseRewardMenu.transform.localScale);
		Assert.Single(AkSoundEngine.PostedEvents, e => e.Name == "Play_gui_ex_choose_reward_menu");
		Assert.Single(FTKHelp.FTKTutorial.Instance.m_Shown, t => t == FTKHelp.FTKTutorial.Type.Reviving);
		host.ClickReward(FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel"));
		Assert.True(ally.m_WaitForRespawn);
		host.EnterHex(hero, start);
		Assert.Empty(host.RewardOptions());
		host.EnterHex(hero, tile);
		host.RunSeconds(0.3f);
		Assert.Equal(2, AkSoundEngine.PostedEvents.Count(e => e.Name == "Play_gui_ex_choose_reward_menu"));
		Assert.Single(FTKHelp.FTKTutorial.Instance.m_Shown, t => t == FTKHelp.FTKTutorial.Type.Reviving);
		host.ClickReward("Ally");
		Assert.False(ally.m_WaitForRespawn);
		Assert.Same(tile, ally.m_HexLand);
		Assert.Equal(ally.m_CharacterStats.MaxHealth, ally.m_CharacterStats.m_HealthCurrent);
		host.ClosePrompt();
		host.ClickEndTurn();
		host.RunUntil(() => GameLogic.Instance.GetCurrentCOW() == ally && uiEndTurnButton.Instance.interactable, 600);
		Assert.Same(ally, GameLogic.Instance.GetCurrentCOW());
		Assert.False(FTKUI.Instance.m_GlobalMessage.m_Root.activeSelf);
		Assert.True(uiEndTurnButton.Instance.interactable);
	}

	// J36: the town menu's entries read their TextMenu labels, in English and in French.
	[Fact]
	public void TownMenuEntriesReadTheirLabels()
	{
		Host host = Host.StartNewGame();
		host.OpenLocationMenu(host.m_Hero, FTKHub.Instance.m_StartTown, true);
		string[] entries = { "OnVisitShop", "OnGetQuest", "OnTownService" };
		Assert.Equal(new[] { "Shop", "Side Quests", "Services" }, entries.Select(e => host.MenuEntry(e).m_Text.text));
		FTKHub.Instance.m_Language = FTKHub.LanguageCode.fr;
		uiLocationMenuDisplay.Instance.Refresh();
		Assert.Equal(new[] { "Boutique", "Quêtes annexes", "Services" }, entries.Select(e => host.MenuEntry(e).m_Text.text));
	}
}

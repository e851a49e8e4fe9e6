using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using Xunit;

public class StartTests
{
	// J00: title screen -> configuration (offline room, a trophy per difficulty won) -> waiting room -> character
	// select -> new game: the hero of its class stands on the start town of the first act's start realm, and its
	// first turn has begun.
	[Fact]
	public void StartReachesTheFirstTurn()
	{
		Host host = Host.Start();
		StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(FTK_statistic.ID.STAT_GAMEWIN_KV_2, 1, true);
		host.SinglePlayer();
		Assert.Equal(new[] { false, true, false }, uiStartGame.Instance.m_GameConfig.m_Trophies.Select(t => t.m_Crown.gameObject.activeSelf));
		Assert.Equal("STR_preparingAdventure", host.m_TitleScreen.m_SoloText.text);
		Assert.Equal(string.Empty, GameLogic.gAction);
		Assert.True(uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
		Assert.Equal("Create Game", uiStartGame.Instance.m_GameConfig.m_CreateGameText.text);
		host.StartOfflineGame();
		Assert.True(PhotonNetwork.offlineMode);
		Assert.Equal("OfflineSinglePlayer", PhotonNetwork.room.Name);
		Assert.Equal(GameLogic.GameMode.SinglePlayer, GameLogic.Instance.m_GameMode);
		host.SelectCharacter();
		host.NewGame("Ada");

		Assert.True(GameFlowMC.Instance.m_IsMapReady);
		CharacterOverworld hero = host.m_Hero;
		Assert.Equal("Ada", hero.m_PlayerName);
		Assert.Equal(FTK_playerGameStart.ID.blacksmith, hero.m_CharacterStats.m_CharacterClass);
		Assert.True(hero.m_CharacterStats.MaxFocus >= 3);
		Assert.Equal(hero.m_CharacterStats.MaxFocus, hero.m_CharacterStats.m_FocusPoints);
		Assert.Equal(60 + FTK_gameDifficultyDB.GetDB().GetEntry(FTK_gameDifficulty.ID.Low).m_ExtraGold, hero.m_CharacterStats.m_Gold);
		Assert.True(hero.m_CharacterStats.m_HealthCurrent > 0);
		Assert.Equal(hero.m_CharacterStats.MaxHealth, hero.m_CharacterStats.m_HealthCurrent);
		Assert.Same(FTKHub.Instance.m_StartTown, hero.GetPOI());
		Assert.Equal(FTK_realm.ID.GuardianForest, hero.m_HexLand.GetRealm());
		Assert.Equal(hero.m_FTKPlayerID, GameFlowMC.Instance.m_PlayerCurrentTurn);
		Assert.Same(hero, GameLogic.Instance.GetCurrentCOW());
		Assert.Equal(0, GameFlow.Instance.m_RoundCount);
		Assert.False(GameFlow.Instance.m_SpectatorMode);
	}

	// J07: every realm of the definition gets its targets, tiles and town; the rest of the grid is ocean and the
	// border ring mountains; POIs stand on free land of their realm; the same seed gives the same map.
	[Fact]
	public void MapGenerationPlacesRealmsTownsAndPois()
	{
		Host host = Host.StartNewGame();
		GenerateHexGrid grid = GenerateHexGrid.Instance;
		GameFlowMC mc = GameFlowMC.Instance;
		Assert.Equal("Layout01", grid.m_CurrentLayout.name);
		foreach (FTK_realm.ID realm in Host.Realms)
		{
			Assert.Equal(6, GameLogic.Instance.m_BigHexInRealm[realm].Count);
			Assert.Single(GameLogic.Instance.m_BigHexInRealm[realm], h => h.m_TownID != FTK_townStats.ID.None);
			Assert.Single(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town), t => t.m_HexLand.GetRealm() == realm);
			Assert.Single(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Sanctum), t => t.m_HexLand.GetRealm() == realm);
		}
		Assert.Equal(18, mc.m_HexInfoLand.Count);
		Assert.Equal(mc.m_HexInfos.Count - 18, GameLogic.Instance.m_BigHexInRealm[FTK_realm.ID.Ocean].Count);
		Assert.NotEmpty(mc.m_BorderHexInfos);
		Assert.All(mc.m_HexInfoWater, h => Assert.All(h.m_HexLands, l => Assert.True(l.IsWater())));
		Assert.Equal(new[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.Harazuel }, GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Dungeon).Select(d => d.m_HexLand.GetRealm()));
		foreach (List<MiniHexInfo> pois in GameLogic.Instance.m_MiniHexList.Values)
		{
			Assert.All(pois, p => Assert.Same(p, p.m_HexLand.m_POI));
		}

		List<Vector3> first = mc.m_HexInfoLand.Select(h => h.transform.position).ToList();
		List<FTK_realm.ID> realms = mc.m_HexInfoLand.Select(h => h.m_Realm).ToList();
		Host.StartNewGame();
		Assert.Equal(first, GameFlowMC.Instance.m_HexInfoLand.Select(h => h.transform.position).ToList());
		Assert.Equal(realms, GameFlowMC.Instance.m_HexInfoLand.Select(h => h.m_Realm).ToList());
	}

	// J07: a definition whose mode no layout supports has no map to generate (the layout pick throws).
	[Fact]
	public void NoCompatibleLayoutGivesNoMap()
	{
		Host host = Host.Start();
		host.SinglePlayer();
		host.StartOfflineGame();
		host.SelectCharacter();
		GameDefinition.Instance.m_Mode = GameDefinition.Mode.DungeonCrawl;
		Assert.ThrowsAny<System.ArgumentException>(() => GenerateHexGrid.Instance.GenerateMap());
		Assert.False(GameFlowMC.Instance.m_IsMapReady);
	}

	// J12: the character select sets up the acts in order with their start realms; the new game starts the
	// definition's progress at the first act and quest, chaos empty and the life pool full, and the start town
	// offers side quests.
	[Fact]
	public void NewGameSetsUpStagesStartRealmsAndQuests()
	{
		Host host = Host.StartNewGame();
		GameDefinition def = GameDefinition.Instance;
		Assert.Equal(new[] { "ActI", "ActII" }, def.m_StagesArray.Select(s => s.name));
		Assert.Equal(new[] { 0, 1 }, def.m_StagesArray.Select(s => s.m_StageIndex));
		Assert.Equal(new[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.Harazuel }, def.m_PreferredStartRealms);
		Assert.Equal(new[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.PoisonBog, FTK_realm.ID.Harazuel }, def.m_Realms);
		Assert.Equal("ActIIQuest", def.m_NextStoryQuestID["ActIQuest"]);
		Assert.Equal("ActI", def.m_GameDefData.m_StageID);
		Assert.Equal("ActIQuest", def.m_GameDefData.m_StoryQuestID);
		Assert.Equal(new[] { false, false }, def.m_GameDefData.m_StageCompleted);
		Assert.Equal(new[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.PoisonBog }, def.m_StagesArray[0].m_ActualRealms);
		Assert.Same(def.m_GameDefData, GameEventManager.Instance.m_GameDefData);
		Assert.Equal(0, GameFlow.Instance.m_Chaos);
		Assert.Equal(GameFlow.Instance.MaxLifePool, GameFlow.Instance.m_LifePool);
		Assert.Equal("Start Game", GameEventManager.Instance.m_QuestLoopFSM.Fsm.SentEvents.Last());
		Assert.NotEmpty(FTKHub.Instance.m_StartTown.m_QuestList);
	}

	// J12: a stage without a realm that may start a game falls back to one of its realms (and logs it).
	[Fact]
	public void StageWithoutStartableRealmTakesOneOfItsRealms()
	{
		Host host = Host.Start();
		GameStage act2 = GameDefinition.Instance.m_Stages["ActII"];
		act2.m_PreferredStartRealm = FTK_realm.ID.None;
		GameDefinition.Instance.Initialize(null);
		Assert.Equal(FTK_realm.ID.Harazuel, act2.m_PreferredStartRealm);
		Assert.Equal(FTK_realm.ID.GuardianForest, GameDefinition.Instance.m_StagesArray[0].m_PreferredStartRealm);
	}

	// J13: ending the turn hands it back to the only hero and starts a new round; the turn and end-turn counts
	// grow by one each time, the hero's turn flag follows.
	[Fact]
	public void EndTurnAdvancesTurnAndRound()
	{
		Host host = Host.StartNewGame();
		GameFlowMC mc = GameFlowMC.Instance;
		Assert.True(host.m_Hero.m_CharacterStats.m_IsMyTurn);
		host.EndTurn();
		Assert.Equal(1, GameFlow.Instance.m_RoundCount);
		Assert.Equal(1, mc.m_TurnCount);
		Assert.Equal(1, mc.m_EndTurnCount);
		Assert.Equal(host.m_Hero.m_FTKPlayerID, mc.m_PlayerCurrentTurn);
		Assert.True(host.m_Hero.m_CharacterStats.m_IsMyTurn);
		host.EndTurn();
		Assert.Equal(2, GameFlow.Instance.m_RoundCount);
		Assert.Equal(2, mc.m_TurnCount);
	}

	// J07: a second game in one run starts with only its party's lore; the earlier party's goes when its game ends.
	[Fact]
	public void SecondGameStartsWithOnlyItsPartysLore()
	{
		Host host = Host.StartNewGame();
		FTK_loreItem pools = FTK_loreItemDB.Get(FTK_loreItem.ID.AlluringPools);
		int[] member = new int[GameLogic.Instance.m_SharedUnlocks.Length];
		member[(int)FTK_loreItem.ID.AlluringPools] = 1;
		GameLogic.Instance.RPCAllSelf("MergeSharedUnlocks", member);
		Assert.True(pools.IsUnlockShared());
		GameFlowMC.Instance.RestartGame();
		host.Run(2);
		Assert.True(uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
		LorePersistence.Instance.SetLore(100);
		FTK_loreItemDB.Get(FTK_loreItem.ID.Busker).Unlock();
		host.StartOfflineGame();
		host.SelectCharacter();
		host.NewGame("Second");
		Assert.False(pools.IsUnlockShared());
		Assert.True(FTK_loreItemDB.Get(FTK_loreItem.ID.Busker).IsUnlockShared());
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GridEditor;
using StartGameFE;
using StatsAchievements;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SaveTests
{
	// Each test starts with an empty save folder.
	public SaveTests()
	{
		Directory.Delete(uiStartGame.GetSavePathSlash(), true);
	}

	/// <summary>What a load must bring back: the hero, the round and turn, the big hexes, the POIs and the quests.</summary>
	static string Snapshot()
	{
		CharacterOverworld cow = FTKHub.Instance.m_CharacterOverworlds.Single();
		CharacterStats cs = cow.m_CharacterStats;
		return string.Join("\n",
			string.Format("{0} {1} gold {2} hp {3} xp {4} at {5}", cs.m_CharacterName, cs.m_CharacterClass, cs.m_Gold, cs.m_HealthCurrent, cs.m_PlayerXP, new HexLandID(cow.m_HexLand)),
			"round " + GameFlow.Instance.m_RoundCount + " turn " + GameFlowMC.Instance.m_PlayerCurrentTurn,
			string.Join(",", GameFlowMC.Instance.m_HexInfos.Select(h => h.name + h.transform.position + h.m_Realm)),
			string.Join(",", GameLogic.Instance.m_MiniHexList.SelectMany(kv => kv.Value).Select(p => p.m_MiniHexType + "@" + p.m_HexLand.m_ParentIndex + "/" + p.m_HexLand.m_Index).OrderBy(x => x)),
			string.Join(",", GameLogic.Instance.m_QuestTable.OrderBy(kv => kv.Key).Select(kv => kv.Key + ":" + kv.Value.m_StoryQuestID + ":" + kv.Value.m_Destination.m_BigIndex + "/" + kv.Value.m_Destination.m_SmallIndex)));
	}

	/// <summary>A game one turn in, the hero's gold and health changed, saved as save/_name.run.</summary>
	static string SaveAGame(string _name, out string _snapshot, float _duration = 0f)
	{
		Host host = Host.StartNewGame();
		host.EndTurn();
		host.m_Hero.m_CharacterStats.m_Gold = 345;
		host.m_Hero.m_CharacterStats.m_HealthCurrent = 7;
		GameLogic.Instance.m_Duration = _duration;
		_snapshot = Snapshot();
		// The game's own autosave is left out of the folder.
		File.Delete(uiStartGame.Instance.m_ResumeFilename);
		return host.SaveGame(_name);
	}

	// J54: a game in progress is written as gzip'd JSON under the save folder, its header read back; loaded in a
	// fresh world (as a new process would) the map, POIs, quests, round and the hero come back as they were.
	[Fact]
	public void SavedGameLoadsInAFreshWorld()
	{
		string before;
		string file = SaveAGame("j54", out before, 500f);
		byte[] bytes = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 0x1f, 0x8b }, bytes.Take(2).ToArray());
		Assert.Equal(uiStartGame.GetSavePathSlash(), Path.GetDirectoryName(file) + Path.DirectorySeparatorChar);
		GameSerialize.GameInfo info = GameSerialize.GetGameInfo(file);
		Assert.Equal(FTKVersion.Instance.GetVersion(), info.m_Version);
		Assert.Equal(GameDefinition.KILLVEXOR, info.m_GameDefinition);
		Assert.Equal(new[] { "Hero" }, info.m_PlayedWith);
		Assert.False(info.m_IsAutoSave);
		Assert.True(info.m_Duration > 500f);

		Host again = Host.Start();
		Assert.Empty(GameFlowMC.Instance.m_HexInfos);
		again.LoadGame(file);
		Assert.True(GameFlowMC.Instance.m_IsMapReady);
		Assert.Equal(before, Snapshot());
		Assert.Same(again.m_Hero, GameLogic.Instance.GetCurrentCOW());
		Assert.True(again.m_Hero.m_CharacterStats.m_IsMyTurn);
		Assert.Equal(info.m_Duration, GameLogic.Instance.m_Duration);
	}

	/// <summary>What the world managers and towns hold: the story quest and act, the side quests, the weather, every shop's stock.</summary>
	static string WorldSnapshot()
	{
		GameEventManager gem = GameEventManager.Instance;
		return string.Join("\n", gem.m_CurrentQuest.m_QuestID + " " + GameDefinition.Instance.StageID + " " + GameDefinition.Instance.StoryQuestID,
			string.Join(",", gem.m_SideQuestIDs), GameLogic.Instance.m_WeatherManager.m_CurrentGlobalWeather,
			string.Join(",", GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town).SelectMany(t => t.m_ShopItemStockCurrent.m_CountDictionary.Select(kv => t.GetIDString() + kv.Key + kv.Value))));
	}

	// J54, J49 (issue 35): the world managers' state is saved with the game: two heroes in Act II with a side quest (the
	// tracker at 1), in the rain, a town's stock bought from, load in a fresh world with the story quest, act, side quest
	// (the tracker at 1), rain and stock, and the quest loop and turns go on in Act II.
	[Fact]
	public void WorldManagersStateLoadsWithTheGame()
	{
		Host host = Host.StartFlowGame();
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		GameEventManager gem = GameEventManager.Instance;
		host.StopAtHex(gem.m_CurrentQuest.m_Destination.GetHexLand());
		host.RunSeconds(2f);
		gem.AcceptSideQuest(FTKHub.Instance.m_StartTown.m_QuestList[0]);
		Assert.Equal("1", uiGameTrackerHUD.Instance.m_SideQuestText.text);
		GameLogic.Instance.m_WeatherManager.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Rain, false);
		FTKHub.Instance.m_StartTown.m_ShopItemStockCurrent.Remove(FTK_itembase.ID.bladeCursed, 1);
		string before = WorldSnapshot();
		Assert.StartsWith(gem.m_CurrentQuest.m_QuestID + " ActII ActIIQuest\n", before);
		string file = host.SaveGame("world");

		Host again = Host.Start();
		again.LoadGame(file);
		Assert.Equal(2, FTKHub.Instance.m_CharacterOverworlds.Count);
		Assert.Equal(before, WorldSnapshot());
		Assert.Equal("1", uiGameTrackerHUD.Instance.m_SideQuestText.text);
		Assert.Equal("Load Game", GameEventManager.Instance.m_QuestLoopFSM.SentEvents.Last());
		again.EndTurn();
		again.EndTurn();
		Assert.Equal(1, GameFlow.Instance.m_RoundCount);
		Assert.Equal("ActII", GameDefinition.Instance.StageID);
	}

	/// <summary>The event belt, front to back as queued: type@slot.</summary>
	static string Belt()
	{
		return string.Join(",", GameLogic.Instance.m_ScheduledEvents.Select(e => e.m_Type + "@" + e.m_Slot));
	}

	// J54/J14/J41 (issue 35): a save made at a round's start loads with the event belt as saved, and the haunt
	// wakes on the round it would have without the load.
	[Fact]
	public void RoundStartSaveLoadsWithTheBeltAsSaved()
	{
		Host host = Host.StartNewGame();
		for (int i = 0; i < 10; i++)
		{
			host.EndTurn();
		}
		// A chaos rolled in the turn joins the scourge on the belt.
		GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, 2);
		Assert.Equal("Scourge@5,Chaos@2", Belt());
		string file = host.SaveGame("belt");

		Host again = Host.Start();
		again.LoadGame(file);
		Assert.Equal("Scourge@5,Chaos@2", Belt());
		MiniHexHaunt haunt = Host.Poi<MiniHexHaunt>(MiniHexInfo.MiniHexType.Haunt);
		while (GameFlow.Instance.m_RoundCount < 14)
		{
			again.EndTurn();
		}
		Assert.False(haunt.m_HauntActive);
		again.EndTurn();
		Assert.True(haunt.m_HauntActive);
	}

	// J54/J10/J9 (issue 35): a save made on the second hero's turn in the Morning loads in the Morning, with the
	// saved weather clock.
	[Fact]
	public void MorningSaveLoadsAtMorningWithItsWeatherClock()
	{
		Host host = Host.StartNewGame();
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		for (int i = 0; i < 5; i++)
		{
			host.EndTurn();
		}
		Assert.Equal(2, GameFlow.Instance.m_RoundCount);
		Assert.Equal("Second", GameLogic.Instance.GetCurrentCOW().m_CharacterStats.m_CharacterName);
		Assert.Equal(TimeOfDayProperties.TimeOfDay.Morning, FTKHub.Instance.m_TimeOfDayProperties.m_CurrentTOD);
		GameLogic.Instance.m_WeatherManager.m_GlobalWeatherClock = 11;
		string file = host.SaveGame("morning");

		Host again = Host.Start();
		again.LoadGame(file);
		Assert.Equal(TimeOfDayProperties.TimeOfDay.Morning, FTKHub.Instance.m_TimeOfDayProperties.m_CurrentTOD);
		Assert.Equal(2, FTKHub.Instance.m_TimeOfDayProperties.m_TimeIndex);
		Assert.Equal(11, GameLogic.Instance.m_WeatherManager.m_GlobalWeatherClock);
	}

	// J54/J09 (issue 38): a save made in the rain with the weather clock at 1 loads (its rain fading in again); an end
	// turn at once rolls sun, which takes over the fade: the end turn returns, the light settles on the round's sun and
	// the rain sound is stopped.
	[Fact]
	public void RainSaveTurnsToSunAtOnceAfterTheLoad()
	{
		Host host = Host.StartNewGame();
		GameLogic.Instance.m_WeatherManager.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Rain, false);
		host.RunSeconds(6f);
		GameLogic.Instance.m_WeatherManager.m_GlobalWeatherClock = 1;
		string file = host.SaveGame("rain");

		Host again = Host.Start();
		again.LoadGame(file);
		WeatherManager weather = GameLogic.Instance.m_WeatherManager;
		Assert.True(weather.m_TransitionAlpha < 1f);
		GameDefinition.Instance.m_ChanceOfRain = 0f;
		again.EndTurn();
		TimeOfDayProperties tod = FTKHub.Instance.m_TimeOfDayProperties;
		Assert.Equal(WeatherManager.GlobalWeatherType.Sun, weather.m_CurrentGlobalWeather);
		Assert.False(weather.IsInTransition());
		Assert.Equal(0f, weather.m_TransitionAlpha);
		Assert.Equal(tod.m_LightingValuesEachRound[tod.m_TimeIndex].Intensity, tod.m_Sun.intensity, 3);
		Assert.Equal(tod.m_LightingValuesEachRound[tod.m_TimeIndex].m_TownLightIntensity, tod.m_TownLightIntensity, 3);
		Assert.False(weather.m_IsRainSoundOn);
	}

	// J54/J09/J66 (issue 43): a game saved in the rain loads with its rain fading in again, at full volume once the fade ends.
	[Fact]
	public void RainSaveLoadsWithItsRainAtFullVolume()
	{
		Host host = Host.StartNewGame();
		GameLogic.Instance.m_WeatherManager.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Rain, false);
		host.RunSeconds(6f);
		string file = host.SaveGame("rain");

		Host again = Host.Start();
		again.LoadGame(file);
		again.RunSeconds(6f);
		Assert.False(GameLogic.Instance.m_WeatherManager.IsInTransition());
		Assert.True(GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn);
		Assert.Equal(100f, AkSoundEngine.RTPCValues["Amb_Rain_Volume"]);
	}

	// J54/J55/J31 (issue 38, 43): a game saved in the Crypt by two heroes loads knowing the dungeon and who entered it,
	// each hero once among the tile's players: its end turns go on in the dungeon (no new round), a bat room is fought
	// there paying each hero +20 XP, clearing the dungeon takes the party out, and a hero walking off leaves the tile.
	[Fact]
	public void GameSavedInTheCryptGoesOnInTheDungeon()
	{
		Host host = Host.StartNewGame();
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		host.EnterDungeon();
		string file = host.SaveGame("crypt");

		Host again = Host.Start();
		again.LoadGame(file);
		MiniHexDungeon d = again.m_Dungeon = Host.Poi<MiniHexDungeon>(MiniHexInfo.MiniHexType.Dungeon);
		Assert.Equal(FTKHub.Instance.m_CharacterOverworlds, d.m_HexLand.m_PlayersInHex);
		Assert.Same(d, GameFlow.Instance.m_DungeonEntered);
		Assert.Same(again.m_Hero, GameFlow.Instance.m_DungeonEnterCow);
		again.EndTurn();
		again.EndTurn();
		Assert.Equal(0, GameFlow.Instance.m_RoundCount);
		d.m_DungeonEncounters[0][0] = new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.Enemy, new[] { "batA" });
		int[] xp = FTKHub.Instance.m_CharacterOverworlds.Select(c => c.m_CharacterStats.m_PlayerXP + 20).ToArray();
		again.ScrollToCurrentRoom();
		Assert.True(again.FightToTheEnd());
		Assert.Equal(xp, FTKHub.Instance.m_CharacterOverworlds.Select(c => c.m_CharacterStats.m_PlayerXP));
		d.m_Level = d.MaxLevel;
		d.m_RoomIndex = d.m_DungeonEncounters[d.MaxLevel].Count - 1;
		d.ClearedRoom();
		d.RPCAllSelf("SetClear");
		again.Run(1);
		Assert.True(d.m_Deactivated);
		Assert.False(again.m_Hero.m_EnteredDungeon);
		CharacterOverworld second = FTKHub.Instance.m_CharacterOverworlds[1];
		again.EnterHex(second, again.FreeLandNear(d.m_HexLand));
		Assert.Equal(new[] { again.m_Hero }, d.m_HexLand.m_PlayersInHex);
		again.EndTurn();
		again.EndTurn();
		Assert.Equal(1, GameFlow.Instance.m_RoundCount);
	}

	// J54/J11 (issue 35): a fire whose timer ended at a turn's start is going out in that turn's autosave; loaded,
	// it goes out within its decay.
	[Fact]
	public void FireGoingOutWhenSavedIsGoneAfterTheLoad()
	{
		Host host = Host.StartNewGame();
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		FTKHub.Instance.NetworkInstantisateMiniHex("MMfire", hex.gameObject, new object[] { 1 });
		// The autosave at the next turn's start, before the round's lighting blend has run (while the fire goes out).
		GameFlow.Instance.EndTurn();
		host.RunUntil(() => GameLogic.Instance.GetCurrentCOW().m_CharacterStats.m_IsMyTurn);
		Assert.True(Assert.Single(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire)).m_Decaying);
		string auto = uiStartGame.Instance.m_ResumeFilename;

		Host again = Host.Start();
		again.LoadGame(auto);
		MiniHexInfo fire = Assert.Single(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire));
		HexLand tile = fire.m_HexLand;
		again.RunSeconds(MiniHexInfo.GetDecayTime(FTK_hexDecayTime.ID.Average));
		Assert.True(fire == null);
		Assert.Null(tile.GetPOI());
	}

	// J54/J19/J24 (issue 46): a hero devoted to a sanctum, saved fallen, loads lying down: Yes then Cancel in the town
	// menu, its end turn finishes, it is raised at the turn's end and the rounds go on.
	[Fact]
	public void FallenHeroSavedLoadsLyingDownAndIsRaised()
	{
		Host host = Host.StartNewGame();
		MiniHexSanctum sanctum = Host.Poi<MiniHexSanctum>(MiniHexInfo.MiniHexType.Sanctum);
		host.EnterHex(host.m_Hero, sanctum.m_HexLand);
		host.OpenLocationMenu(host.m_Hero, sanctum);
		host.ClickEntry("OnDevote");
		host.RunSeconds(1.5f);
		host.CloseMessages();
		host.m_Hero.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		string file = host.SaveGame("fallen");

		Host again = Host.Start();
		again.LoadGame(file);
		Assert.True(again.m_Hero.m_WaitForRespawn);
		again.ClickChoice("Yes");
		again.ClickReward(FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel"));
		int round = GameFlow.Instance.m_RoundCount;
		again.EndTurn();
		Assert.False(again.m_Hero.m_WaitForRespawn);
		Assert.Same(Host.Poi<MiniHexSanctum>(MiniHexInfo.MiniHexType.Sanctum), again.m_Hero.m_HexLand.GetPOI());
		again.EndTurn();
		Assert.Equal(round + 2, GameFlow.Instance.m_RoundCount);
	}

	// J54/J52/J53 (issue 46): towns visited before a save are visited after its load: fast travel and, once the hero
	// falls, the town-respawn menu offer them.
	[Fact]
	public void TownsVisitedBeforeASaveAreOfferedAfterItsLoad()
	{
		Host host = Host.StartNewGame();
		MiniHexInfo bog = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town).First(t => t.m_HexLand.GetRealm() == FTK_realm.ID.PoisonBog);
		host.EnterHex(host.m_Hero, bog.m_HexLand);
		host.EnterHex(host.m_Hero, FTKHub.Instance.m_StartTown.m_HexLand);
		string[] towns = { FTKHub.Instance.m_StartTown.GetPOIDisplayValue(), bog.GetPOIDisplayValue(), FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel") };
		string file = host.SaveGame("towns");

		Host again = Host.Start();
		again.LoadGame(file);
		MiniHexTown start = FTKHub.Instance.m_StartTown;
		start.OnFastTravel(again.m_Hero);
		Assert.Equal(towns[1], Assert.Single(uiFastTravelMenu.Instance.m_Buttons).m_LocationText.text);
		uiFastTravelMenu.Instance.DisableMenu();
		again.EnterHex(again.m_Hero, again.FreeLandNear(start.m_HexLand));
		again.m_Hero.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		again.EndTurn();
		again.ClickChoice("Yes");
		Assert.Equal(towns, again.RewardOptions());
	}

	// J45/J46/J54 (issue 53): heroes saved aboard a flying airship load aboard it, hidden and in the air, and Land shows
	// them; a hero saved on a landed airship loads aboard, and Load Party and Launch takes it up with the one beside;
	// a hero saved on a boat loads aboard it.
	[Fact]
	public void HeroesSavedAboardShipsLoadAboard()
	{
		Host host = Host.StartNewGame();
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		CharacterOverworld sailor = host.AddHero(FTK_playerGameStart.ID.minstrel, "Sailor");
		HexLand water = GameFlowMC.Instance.m_HexInfoWater[0].m_HexLands[0];
		GameFlowMC.Instance.SpawnBoatHex(water.m_ParentIndex, water.m_Index, (int)FTK_itembase.ID.boat, Color.blue);
		host.EnterHex(sailor, water);
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		host.EnterHex(host.m_Hero, hex);
		string landed = host.SaveGame("landed");
		host.OpenLocationMenu(host.m_Hero, hex.m_POI);
		host.ClickEntry("OnLoadPartyAndLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		string flying = host.SaveGame("flying");

		foreach (string file in new[] { landed, flying })
		{
			Host again = Host.Start();
			again.LoadGame(file);
			List<CharacterOverworld> cows = FTKHub.Instance.m_CharacterOverworlds;
			MiniHexAirShip ship = Host.Poi<MiniHexAirShip>(MiniHexInfo.MiniHexType.AirShip);
			Assert.Equal(new[] { cows[2] }, Host.Poi<MiniHexBoat>(MiniHexInfo.MiniHexType.Boat).m_CarryingPlayers);
			if (file == landed)
			{
				Assert.Equal(new[] { cows[0] }, ship.m_CarryingPlayers);
				again.OpenLocationMenu(cows[0], ship);
				again.ClickEntry("OnLoadPartyAndLaunch");
				again.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
			}
			Assert.Equal(new[] { cows[0], cows[1] }, ship.m_CarryingPlayers);
			Assert.All(ship.m_CarryingPlayers, cow => Assert.True(cow.IsInAir() && !cow.m_Avatar.gameObject.activeSelf));
			again.OpenLocationMenu(cows[0], ship);
			again.ClickEntry("OnLand");
			again.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
			Assert.All(ship.m_CarryingPlayers, cow => Assert.True(!cow.IsInAir() && cow.m_Avatar.gameObject.activeSelf));
		}
	}

	/// <summary>The resume browser shown on a fresh front end.</summary>
	static ResumeBrowser ShowBrowser(Host _host)
	{
		ResumeBrowser browser = _host.BuildSaveScene();
		browser.Show();
		_host.Run(1);
		return browser;
	}

	static ResumeEntry[] Rows(ResumeBrowser _browser)
	{
		return _browser.m_ResumeRoot.GetComponentsInChildren<ResumeEntry>(false);
	}

	// J55: the browser lists one row per readable *.run, newest first (a damaged file is left out), shows the
	// newest's details (play time past a day in whole hours, each hero's class) and screenshot with the focus on
	// Start; a click on the other row selects it; Start stores its settings and sends "ConfigResume", and the resume
	// path (configuration → OnResumeGame → waiting room) loads it in a fresh world.
	[Fact]
	public void ResumeBrowserListsSavesNewestFirstAndResumesTheChosenOne()
	{
		string older, newer;
		string olderFile = SaveAGame("older", out older);
		string newerFile = SaveAGame("newer", out newer, 90000f);
		Texture2D shot = new Texture2D(4, 3, TextureFormat.ARGB32, false);
		File.WriteAllBytes(newerFile.Replace(".run", ".png"), shot.EncodeToPNG());
		byte[] damaged = File.ReadAllBytes(olderFile);
		for (int i = 20; i < 200; i++)
		{
			damaged[i] = 0xff;
		}
		File.WriteAllBytes(uiStartGame.GetSavePathSlash() + "damaged.run", damaged);
		File.WriteAllText(uiStartGame.GetSavePathSlash() + "short.run", "not a save");
		Assert.Null(GameSerialize.GetGameInfo(uiStartGame.GetSavePathSlash() + "damaged.run"));
		Assert.Null(GameSerialize.GetGameInfo(uiStartGame.GetSavePathSlash() + "short.run"));

		Host host = Host.Start();
		ResumeBrowser browser = ShowBrowser(host);
		ResumeEntry[] rows = Rows(browser);
		Assert.Equal(new[] { newerFile, olderFile }, rows.Select(r => r.m_ResumeFile));
		Assert.Equal(newerFile, browser.m_RunInfo.m_Filename);
		Assert.True(rows[0].m_Selected.gameObject.activeSelf);
		Assert.Contains("Single Player", rows[0].m_MainText.text);
		Assert.Contains("Day 1 (Playtime: 25:00:", browser.m_InfoText.text);
		Assert.Contains("\nHero - STR_blacksmith, ", browser.m_InfoText.text);
		Assert.True(browser.m_Screenshot.gameObject.activeSelf);
		Assert.Equal(4, browser.m_Screenshot.texture.width);
		Assert.True(browser.m_StartButton.interactable);
		Assert.Same(browser.m_StartButton.gameObject, EventSystem.current.currentSelectedGameObject);

		rows[1].OnClick();
		Assert.Equal(olderFile, browser.m_RunInfo.m_Filename);
		Assert.False(rows[0].m_Selected.gameObject.activeSelf);
		Assert.True(rows[1].m_Selected.gameObject.activeSelf);
		Assert.False(browser.m_Screenshot.gameObject.activeSelf);

		PlayerPrefs.SetString("RoomMsg", "changed");
		browser.m_StartButton.onClick.Invoke();
		host.Run(1);
		Assert.Equal("ConfigResume", uiStartGame.Instance.m_FSM.SentEvents.Last());
		Assert.Equal(olderFile, uiStartGame.Instance.m_ResumeFilename);
		Assert.True(uiStartGame.Instance.m_GameConfig.m_IsResume);
		Assert.Equal(GameDefinition.KILLVEXOR, PlayerPrefs.GetString("GameDef"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("RoomMsg"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerCount"));
		Assert.Empty(Rows(browser));

		host.ResumeFromConfig();
		Assert.True(uiStartGame.Instance.m_IsResuming);
		Assert.Equal(older, Snapshot());
	}

	// J13/J55: a new game autosaves every turn into its own save/<name>.run, which the browser lists as an autosave
	// and resumes; a party wipe of the resumed game deletes it.
	[Fact]
	public void AutosaveIsListedResumedAndGoesWithAPartyWipe()
	{
		Host host = Host.StartNewGame();
		host.EndTurn();
		host.EndTurn();
		string auto = uiStartGame.Instance.m_ResumeFilename;
		Assert.Equal(uiStartGame.GetSavePathSlash(), Path.GetDirectoryName(auto) + Path.DirectorySeparatorChar);
		string before = Snapshot();

		Host again = Host.Start();
		ResumeBrowser browser = ShowBrowser(again);
		ResumeEntry row = Assert.Single(Rows(browser));
		Assert.Equal(auto, row.m_ResumeFile);
		Assert.EndsWith("Single Player (Auto Save)", row.m_MainText.text);
		browser.m_StartButton.onClick.Invoke();
		again.Run(1);
		again.ResumeFromConfig();
		Assert.Equal(before, Snapshot());

		again.m_Hero.DieRPC();
		GameFlow.Instance.RPCAllSelf("SetLifePool", 0);
		again.EndTurn();
		Assert.False(File.Exists(auto));
	}

	/// <summary>Rewrites a save's header version (a save from another version of the game).</summary>
	static void SetVersion(string _file, string _version)
	{
		GameSerialize gs = GameSerialize.GetGameSerialize(_file);
		gs.m_GameInfo.m_Version = _version;
		File.WriteAllBytes(_file, GameSerialize.Compress(FullInspector.SerializationHelpers.SerializeToContent<GameSerialize, FullInspector.FullSerializerSerializer>(gs)));
	}

	// J55: a 1.2.6 save is listed but cannot be started (Start off, the old-game notice shown); Delete asks first,
	// and on Yes the file goes and the selection moves to the row that takes its place; New starts a new game.
	[Fact]
	public void OldSavesCannotStartAndDeleteAsksFirst()
	{
		string snap;
		string current = SaveAGame("current", out snap);
		string old = SaveAGame("old", out snap);
		SetVersion(old, "1.2.6");

		Host host = Host.Start();
		ResumeBrowser browser = ShowBrowser(host);
		Assert.Equal(old, browser.m_RunInfo.m_Filename);
		Assert.False(browser.m_StartButton.interactable);
		Assert.True(browser.m_OldGameButton.gameObject.activeSelf);
		Assert.True(browser.m_DeleteButton.interactable);

		browser.m_DeleteButton.onClick.Invoke();
		host.Run(1);
		Assert.True(uiSystemDialog.Instance.m_DialogRoot.gameObject.activeInHierarchy);
		uiSystemDialog.Instance.m_ButtonNo.GetComponent<Button>().onClick.Invoke();
		host.Run(2);
		Assert.True(File.Exists(old));

		browser.m_DeleteButton.onClick.Invoke();
		host.Run(1);
		uiSystemDialog.Instance.m_ButtonYes.GetComponent<Button>().onClick.Invoke();
		host.Run(2);
		Assert.False(File.Exists(old));
		Assert.Single(Rows(browser));
		Assert.Equal(current, browser.m_RunInfo.m_Filename);
		Assert.True(browser.m_StartButton.interactable);
		Assert.False(browser.m_OldGameButton.gameObject.activeSelf);

		browser.OnNew();
		Assert.Equal("ConfigResume", uiStartGame.Instance.m_FSM.SentEvents.Last());
		Assert.Equal(string.Empty, uiStartGame.Instance.m_ResumeFilename);
		Assert.False(uiStartGame.Instance.m_GameConfig.m_IsResume);
	}
}

public class LoreTests
{
	// J56: lore points, counters, unlocks and act progress are kept as platform statistics (STAT_LU_*, stored to
	// Steam); a DLC lore item stays locked until its statistic is set or the DLC is owned; ResetLoreItem zeroes
	// every STAT_LU_ statistic.
	[Fact]
	public void LoreIsKeptAsPlatformStatistics()
	{
		Host host = Host.Start();
		LorePersistence lore = host.BuildLoreScene();
		Assert.Equal(1, PlayerPrefsElite.GetInt("lore_version"));
		lore.SetLore(120);
		Assert.Equal(120, lore.GetLore());
		Assert.Equal(120, SteamStandIn.Stats["STAT_LU_TOTAL_LORE"]);
		lore.SaveCounter(FTK_statistic.ID.STAT_LU_HOBO_CHARITY, 3);
		Assert.Equal(3, lore.GetCounterValue(FTK_statistic.ID.STAT_LU_HOBO_CHARITY));

		FTK_loreItem busker = FTK_loreItemDB.Get(FTK_loreItem.ID.Busker);
		Assert.False(lore.IsUnlock(busker));
		lore.Unlock(busker);
		Assert.True(lore.IsUnlock(busker));
		Assert.Equal(1, SteamStandIn.Stats["STAT_LU_BUSKER"]);

		FTK_loreItem helmet = FTK_loreItemDB.Get(FTK_loreItem.ID.HelmetKS);
		Assert.False(lore.IsUnlock(helmet));
		SteamStandIn.SetOwned(new AppId_t(FTK_dlcDB.Get(FTK_dlc.ID.Backer).m_AppID), true);
		Assert.True(lore.IsUnlock(helmet));
		SteamStandIn.SetOwned(new AppId_t(FTK_dlcDB.Get(FTK_dlc.ID.Backer).m_AppID), false);

		Assert.False(lore.IsUnlockProgress("ActI"));
		lore.UnlockProgress("ActI");
		Assert.True(lore.IsUnlockProgress("ActI"));
		Assert.Equal(FTK_statistic.ID.None, lore.GetStatsIDFromProgress("NoSuchAct"));
		lore.UnlockProgress("NoSuchAct");

		lore.SaveCounter(FTK_statistic.ID.STAT_PARTY_WIPES, 2);
		lore.ResetLoreItem();
		Assert.Equal(0, lore.GetLore());
		Assert.False(lore.IsUnlock(busker));
		Assert.False(lore.IsUnlockProgress("ActI"));
		Assert.Equal(0, SteamStandIn.Stats["STAT_LU_HOBO_CHARITY"]);
		Assert.Equal(2, lore.GetCounterValue(FTK_statistic.ID.STAT_PARTY_WIPES));
	}

	static void WriteLegacyLore(LorePersistence.LoreData _data)
	{
		string json = FullInspector.SerializationHelpers.SerializeToContent<LorePersistence.LoreData, FullInspector.FullSerializerSerializer>(_data);
		File.WriteAllBytes(uiStartGame.GetSavePathSlash() + "lore.bin", GameSerialize.Compress(json));
	}

	// J56: the legacy lore.bin is merged into the statistics (the larger of file and statistic kept; an item with no
	// statistic skipped), renamed to lore_old.bin so it runs once; SaveLoreData writes the data again as a gzip file
	// that reads back the same.
	[Fact]
	public void LegacyLoreFileIsMergedOnceAndWrittenBack()
	{
		Host host = Host.Start();
		LorePersistence lore = host.BuildLoreScene();
		string folder = uiStartGame.GetSavePathSlash();
		File.Delete(folder + "lore_old.bin");
		lore.SetLore(30);
		lore.SaveCounter(FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES, 9);
		LorePersistence.LoreData old = new LorePersistence.LoreData { m_LorePoints = 80 };
		old.m_UnlockedItems.Add("Busker");
		old.m_UnlockedItems.Add("NoSuchItem");
		old.m_UnlockedItems.Add("KrakenWards");
		old.m_UnlockedProgress.Add("ActI");
		old.m_Counters[LorePersistence.HOBO_CHARITY] = 4;
		old.m_Counters[LorePersistence.STONE_HERO_TRIBUTES] = 2;
		WriteLegacyLore(old);

		lore.MigrateOldLore();
		Assert.Equal(80, lore.GetLore());
		Assert.True(lore.IsUnlock(FTK_loreItemDB.Get(FTK_loreItem.ID.KrakenWards)));
		Assert.Equal(1, SteamStandIn.Stats["STAT_LU_BUSKER"]);
		Assert.True(lore.IsUnlockProgress("ActI"));
		Assert.Equal(4, lore.GetCounterValue(FTK_statistic.ID.STAT_LU_HOBO_CHARITY));
		Assert.Equal(9, lore.GetCounterValue(FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES));
		Assert.Equal(3, lore.GetCounterValue(FTK_statistic.ID.STAT_LORE_ENTRIES_UNLOCKED));
		Assert.False(File.Exists(folder + "lore.bin"));
		Assert.True(File.Exists(folder + "lore_old.bin"));

		// Written again, the renamed copy stops a second merge.
		lore.SaveLoreData();
		byte[] bytes = File.ReadAllBytes(folder + "lore.bin");
		Assert.Equal(new byte[] { 0x1f, 0x8b }, bytes.Take(2).ToArray());
		lore.SetLore(10);
		lore.MigrateOldLore();
		Assert.Equal(10, lore.GetLore());
		lore.LoadLoreData();
		Assert.Equal(80, lore.m_LoreDataOld.m_LorePoints);
		Assert.Equal(new[] { "Busker", "NoSuchItem", "KrakenWards" }, lore.m_LoreDataOld.m_UnlockedItems);
		Assert.Equal(4, lore.m_LoreDataOld.m_Counters[LorePersistence.HOBO_CHARITY]);
	}
}

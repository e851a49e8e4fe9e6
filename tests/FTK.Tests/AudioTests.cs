using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using Xunit;

public class AudioTests
{
	static uint Id(string _name)
	{
		return AkSoundEngine.GetIDFromString(_name);
	}

	static List<string> PostedNames(GameObject _on)
	{
		return AkSoundEngine.PostedEvents.Where(e => e.Target == _on).Select(e => e.Name).ToList();
	}

	/// <summary>The Music states the Wwise project has (AK.STATES, generated).</summary>
	static HashSet<uint> MusicStates()
	{
		return new HashSet<uint>(typeof(AK.STATES.MUSIC.STATE).GetFields().Select(f => (uint)f.GetValue(null)));
	}

	static string Music()
	{
		return AkSoundEngine.States["Music"];
	}

	static IEnumerable<string> MusicCalls()
	{
		return AkSoundEngine.StateCalls.Where(s => s.Key == "Music").Select(s => s.Value);
	}

	// J62: the volumes come from the prefs (default 100), reach Wwise as RTPCs and are saved, then only a change is sent
	// and saved again; every realm has its tables; the start music plays.
	[Fact]
	public void VolumesComeFromPrefsAndAreSentOnlyOnChange()
	{
		Host host = Host.Start();
		PlayerPrefs.DeleteKey("Music_Volume");
		PlayerPrefs.SetFloat("FX_Volume", 40f);
		AudioManager audio = host.m_AudioManager;
		audio.LoadPreferences();
		host.Run(1);
		Assert.Equal(System.Enum.GetValues(typeof(FTK_realm.ID)).Length, audio.m_RealmHexDist.Count);
		Assert.Equal(0f, audio.m_RealmRTPC[FTK_realm.ID.Tundra]);
		Assert.Equal(100f, AkSoundEngine.RTPCValues["MUSIC_MASTER_VOLUME"]);
		Assert.Equal(40f, AkSoundEngine.RTPCValues["SFX_MASTER_VOLUME"]);
		Assert.Equal(100f, PlayerPrefs.GetFloat("Music_Volume", -1f));
		Assert.Contains(AkSoundEngine.PostedEvents, e => e.EventId == Id("Play_Music_Game_Start") && e.Target == audio.gameObject);
		int calls = AkSoundEngine.RTPCCalls.Count;
		host.Run(3);
		Assert.Equal(calls, AkSoundEngine.RTPCCalls.Count);
		audio.m_MusicVolume = 30f;
		host.Run(2);
		Assert.Equal(calls + 1, AkSoundEngine.RTPCCalls.Count);
		Assert.Equal(30f, AkSoundEngine.RTPCValues["MUSIC_MASTER_VOLUME"]);
		Assert.Equal(30f, PlayerPrefs.GetFloat("Music_Volume", -1f));
	}

	// J63: in-game music on, the realm's exploration state (Harazuel's too), night and full chaos over it, a dungeon's
	// and the credits' states; every state set is one of the Wwise project's Music states.
	[Fact]
	public void MusicStateFollowsRealmNightChaosAndDungeon()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		audio.SetInGameMusic(true);
		Assert.Equal("Play_Music", PostedNames(audio.gameObject).Last());
		Assert.Equal("new_game_start", Music());
		audio.ChangeRealm(FTK_realm.ID.PoisonBog);
		Assert.Equal("explore_poisonbog", Music());
		audio.ChangeRealm(FTK_realm.ID.Harazuel);
		Assert.Equal("explore_high_chaos", Music());
		FTKHub.Instance.m_TimeOfDayProperties.m_CurrentTOD = TimeOfDayProperties.TimeOfDay.Night;
		audio.ChangeRealm(FTK_realm.ID.GuardianForest);
		Assert.Equal("explore_nightfall", Music());
		FTK_gameDifficulty difficulty = GameFlow.Instance.GetGameDifficulty();
		int maxChaos = difficulty.m_MaxChaos;
		try
		{
			difficulty.m_MaxChaos = 3;
			uiStartGame.Instance.m_GameStarted = true;
			GameFlow.Instance.m_Chaos = 3;
			audio.PlayExplorationMusic();
			Assert.Equal("explore_high_chaos", Music());
		}
		finally
		{
			difficulty.m_MaxChaos = maxChaos;
		}
		EncounterSession.Instance.m_CurrentDungeon = FTK_dungeonEncounter.ID.SnowMountain;
		audio.PlayDungeonMusic();
		Assert.Equal("dungeon_snow_cave", Music());
		audio.PlayCreditMusic();
		Assert.Equal("endgame_credits", Music());
		HashSet<uint> known = MusicStates();
		Assert.All(AkSoundEngine.StateCalls, s => Assert.Contains(Id(s.Value), known));
	}

	// J63: stopping all sound stops the menu and game music, a playing boat loop, the rain (once) and the dioramas,
	// and silences the realm ambience.
	[Fact]
	public void StopAllSoundStopsEveryLoop()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		audio.PlayBoatMoveSound(true);
		GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn = true;
		audio.m_RealmRTPC[FTK_realm.ID.PoisonBog] = 60f;
		AkSoundEngine.PostedEvents.Clear();
		audio.StopAllSound();
		Assert.Equal(new[] { "Stop_menu_amb_plains_lp", "Stop_Music", "Stop_sfx_ship_travel", null, "Stop_all_diorama_sound" }, PostedNames(audio.gameObject));
		Assert.Equal(AK.EVENTS.STOP_AMB_EX_SPC_RAIN, AkSoundEngine.PostedEvents[3].EventId);
		Assert.False(GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn);
		Assert.Equal(0f, audio.m_RealmRTPC[FTK_realm.ID.PoisonBog]);
		audio.StopAllSound();
		Assert.Equal(8, AkSoundEngine.PostedEvents.Count);
	}

	// J64: a dungeon fight's music steps up low → med → high as the FSM updates it (enemy attacked, two rounds), ends
	// on the player's victory and goes back to the dungeon's music 5 s later.
	[Fact]
	public void CombatMusicStepsUpThenBackToDungeonMusic()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		EncounterSession session = EncounterSession.Instance;
		session.BeginSession(EncounterSessionMC.EncounterLocation.Dungeon, null, 1);
		session.m_CurrentDungeon = FTK_dungeonEncounter.ID.Crypt;
		audio.PlayEnemyEncounter();
		Assert.Equal("combat_2_encounter", Music());
		audio.StartCombatMusic();
		Assert.Equal("combat_2_low", Music());
		Assert.True(audio.m_CombatFSM.enabled);
		audio.CombatLowUpdate();
		Assert.Equal("combat_2_low", Music());
		session.m_HasEnemyAttacked = true;
		audio.CombatLowUpdate();
		Assert.Equal("combat_2_med", Music());
		session.m_CombatRoundCount = 2;
		audio.CombatMidUpdate();
		Assert.Equal("combat_2_high", Music());
		audio.SetCombatPlayerVictory();
		audio.CombatHiUpdate();
		Assert.Equal(new[] { "StepUp", "StepUp", "PlayerVictory" }, audio.m_CombatFSM.SentEvents);
		audio.CombatPlayerVictory();
		Assert.Equal("combat_2_end", Music());
		host.RunSeconds(4.8f);
		Assert.Equal("combat_2_end", Music());
		host.RunSeconds(0.3f);
		Assert.Equal("dungeon_flooded_crypt", Music());
	}

	// J64 (issues 31, 34, 39): an overworld fight sets the combat music as the combat graph did: the encounter's, then the
	// fight's, updated after each combat turn (the bat's attack on the hero steps it up); the graph's update tells the end:
	// won, "end"; lost with every hero of the game waiting to respawn, "end_total_defeat"; lost with a hero left (elsewhere),
	// "end_defeat"; then the realm's exploration music comes back.
	[Fact]
	public void OverworldFightSetsTheCombatMusic()
	{
		Host host = Host.StartNewGame();
		host.MeetEnemy("batA");
		AkSoundEngine.StateCalls.Clear();
		host.StartFight();
		Assert.Equal(new[] { "combat_2_encounter", "combat_2_low" }, MusicCalls());
		Assert.True(host.m_AudioManager.m_CombatFSM.enabled);
		Assert.True(host.FightToTheEnd());
		Assert.Equal(new[] { "combat_2_encounter", "combat_2_low", "combat_2_med", "combat_2_end", "explore_guardianforest" }, MusicCalls());
		LoseToABat(host);
		Assert.Equal(new[] { "combat_2_encounter", "combat_2_low", "combat_2_end_total_defeat", "explore_guardianforest" }, MusicCalls());
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally").SnapTo(GameLogic.Instance.m_AllLandHexes.Last(h => h.m_HexInfo != host.m_Hero.m_HexLand.m_HexInfo));
		host.m_Hero.RespawnRPC(new HexLandID(host.m_Hero.m_HexLand), CharacterOverworld.ResurrectionType.Normal, null);
		LoseToABat(host);
		Assert.Equal(new[] { "combat_2_encounter", "combat_2_low", "combat_2_med", "combat_2_end_defeat", "explore_guardianforest" }, MusicCalls());
	}

	// J64, J25 (issue 43): a 1-health hero slower than the bat falls to its opening turn: the fight's music, started
	// before the turns, ends on the total defeat (the hero alone), then the realm's; with an ally elsewhere, a Crypt
	// room's bat ends it on the defeat, then the Crypt's music.
	[Fact]
	public void HeroFelledByTheOpeningTurnsHearsTheDefeat()
	{
		Host host = Host.StartNewGame();
		host.m_Hero.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Lethargic);
		host.m_Hero.m_CharacterStats.m_HealthCurrent = 1;
		host.MeetEnemy("batA");
		AkSoundEngine.StateCalls.Clear();
		host.StartFight();
		Assert.False(EncounterSessionMC.Instance.m_IsInCombat);
		Assert.Equal(new[] { "combat_2_encounter", "combat_2_low", "combat_2_end_total_defeat", "explore_guardianforest" }, MusicCalls());
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally").SnapTo(GameLogic.Instance.m_AllLandHexes.Last(h => h.m_HexInfo != host.m_Hero.m_HexLand.m_HexInfo));
		host.m_Hero.RespawnRPC(new HexLandID(host.m_Hero.m_HexLand), CharacterOverworld.ResurrectionType.Normal, null);
		host.m_Hero.m_CharacterStats.m_HealthCurrent = 1;
		AkSoundEngine.StateCalls.Clear();
		host.EnterAndScrollTo(new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.Enemy, new[] { "batA" }));
		Assert.False(EncounterSessionMC.Instance.m_IsInCombat);
		host.RunSeconds(5.1f);
		Assert.Equal(new[] { "dungeon_flooded_crypt", "combat_2_low", "combat_2_end_defeat", "dungeon_flooded_crypt" }, MusicCalls());
	}

	static void LoseToABat(Host _host)
	{
		_host.m_Hero.m_CharacterStats.m_HealthCurrent = 1;
		_host.MeetEnemy("batA");
		AkSoundEngine.StateCalls.Clear();
		_host.StartFight();
		Assert.True(_host.FightToTheEnd());
	}

	// J64, J32, J34 (issue 39): a mimic chest's fight and the dungeon merchant's "Fight" (its bat) play the combat music
	// as an enemy room's: from low it steps up, ends on the victory's and hands back to the Crypt's music.
	[Fact]
	public void MimicAndMerchantFightsPlayTheCombatMusic()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.UnlockedChestMimic, new[] { "Regular" }));
		AkSoundEngine.StateCalls.Clear();
		host.m_Scroller.EncounterOpen(host.m_Hero.m_FTKPlayerID);
		host.RunSeconds(2f);
		Assert.Equal(new[] { "combat_2_low" }, MusicCalls());
		Assert.True(host.FightToTheEnd());
		host.RunSeconds(5.1f);
		Assert.Equal(new[] { "combat_2_low", "combat_2_med", "combat_2_high", "combat_2_end", "dungeon_flooded_crypt" }, MusicCalls());
		host.m_Dungeon.ClearedRoom();
		host.m_Dungeon.m_DungeonEncounters[0][1] = new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.DungeonMiniEncounter, new[] { "DungeonMerchant" });
		host.ScrollToCurrentRoom();
		DungeonEncounterReceiver receiver = FTKHub.Instance.GetDioramaDungeon().m_DungeonEncounter;
		receiver.m_SlotOutput = new uiSlotLegend.SlotOutput { m_Meaning = FTK_slotOutputMeaning.ID.Fight };
		AkSoundEngine.StateCalls.Clear();
		receiver.AttemptCallBack(host.m_Hero);
		Assert.Equal(new[] { "combat_2_low" }, MusicCalls());
		Assert.True(host.FightToTheEnd());
		host.RunSeconds(5.1f);
		Assert.Equal(new[] { "combat_2_low", "combat_2_med", "combat_2_end", "dungeon_flooded_crypt" }, MusicCalls());
	}

	// J64, J31 (issue 39): in the Crypt an ordinary room's fight (bats) plays the normal fight's music, the boss room's
	// (its boss set's scourge) the boss's.
	[Fact]
	public void CryptBossRoomPlaysTheBossMusic()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		host.EnterAndScrollTo(new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.Enemy, new[] { "batA" }));
		Assert.Equal("combat_2_low", Music());
		Assert.True(host.FightToTheEnd());
		host.RunSeconds(6f);
		d.m_Level = d.MaxLevel;
		d.m_RoomIndex = d.m_DungeonEncounters[d.MaxLevel].FindIndex(r => r.m_Context == (int)FTK_enemySet.ID.Haunt06);
		host.ScrollToCurrentRoom();
		Assert.Equal(new[] { "scourgeH" }, EncounterSession.Instance.m_EnemyDummies.Values.Select(e => e.m_EnemyType));
		Assert.Equal("combat_3_low", Music());
	}

	// J63, J31 (issues 39, 43, 50): entering the Crypt by its location menu plays its music before any fight; with an
	// ally outside (in the bog), each turn the player's click on End Turn ends plays the next hero's own music (the
	// ally's the bog's, the hero's the Crypt's); once the party has left (the dungeon cleared), the hero's turn brings the
	// realm's music back; the ally felled in the forest and respawned in the bog's town hears the bog's; night, then full
	// chaos, weigh in.
	[Fact]
	public void EachPlayedTurnPlaysItsHerosMusic()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		d.UnlockMiniHex();
		host.EnterHex(host.m_Hero, d.m_HexLand);
		host.OpenLocationMenu(host.m_Hero, d);
		host.ClickEntry("OnLoadParty");
		host.RunUntil(() => uiEndTurnButton.Instance.interactable);
		Assert.Equal("dungeon_flooded_crypt", Music());
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		MiniHexInfo bogTown = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town).First(t => t.m_HexLand.GetRealm() == FTK_realm.ID.PoisonBog);
		host.EnterHex(ally, bogTown.m_HexLand);
		host.EnterHex(ally, host.FreeLandNear(bogTown.m_HexLand));
		PlayNextTurn(host);
		Assert.Equal("explore_poisonbog", Music());
		PlayNextTurn(host);
		Assert.Equal("dungeon_flooded_crypt", Music());
		d.RPCAllSelf("SetClear");
		PlayNextTurn(host);
		host.EnterHex(ally, host.FreeLandNear(FTKHub.Instance.m_StartTown.m_HexLand));
		ally.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		PlayNextTurn(host);
		Assert.Same(host.m_Hero, GameLogic.Instance.GetCurrentCOW());
		Assert.Equal("explore_guardianforest", Music());
		host.ClickEndTurn();
		host.ClickChoice("Yes");
		host.ClickReward(bogTown.GetPOIDisplayValue());
		Assert.Same(bogTown.m_HexLand, ally.m_HexLand);
		Assert.Equal("explore_poisonbog", Music());
		while (!FTKHub.Instance.m_TimeOfDayProperties.IsItNight())
		{
			PlayNextTurn(host);
		}
		Assert.Equal("explore_nightfall", Music());
		GameFlow.Instance.m_Chaos = GameFlow.Instance.GetGameDifficulty().m_MaxChaos;
		PlayNextTurn(host);
		Assert.Equal("explore_high_chaos", Music());
	}

	/// <summary>The player clicks End Turn and closes what shows until the next hero's turn is theirs (its End Turn on).</summary>
	static void PlayNextTurn(Host _host)
	{
		_host.ClickEndTurn();
		Assert.True(_host.RunUntil(() => { _host.ClosePrompt(); return uiEndTurnButton.Instance.interactable; }, 600));
	}

	// J63, J54 (issue 43): a loaded game plays the music a new game starts with: an overworld save its realm's, a save
	// made in the Crypt the Crypt's.
	[Fact]
	public void LoadedGamePlaysItsMusic()
	{
		Host host = Host.StartNewGame();
		string field = host.SaveGame("field");
		host.EnterDungeon();
		string crypt = host.SaveGame("crypt");
		Host.Start().LoadGame(field);
		Assert.Equal("Play_Music", PostedNames(AudioManager.Instance.gameObject).Last());
		Assert.Equal(new[] { "new_game_start", "explore_guardianforest" }, MusicCalls());
		Host.Start().LoadGame(crypt);
		Assert.Equal(new[] { "new_game_start", "dungeon_flooded_crypt" }, MusicCalls());
	}

	// J64: an enemy victory while a hero still stands is EnemyVictory (with dungeon music later); with every hero
	// waiting to respawn it is TotalDefeat; outside a dungeon the defeat music stays.
	[Fact]
	public void CombatDefeatTellsEnemyVictoryFromTotalDefeat()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		CharacterOverworld hero = new GameObject("Hero").AddComponent<CharacterOverworld>();
		FTKHub.Instance.m_CharacterOverworlds.Add(hero);
		EncounterSession.Instance.BeginSession(EncounterSessionMC.EncounterLocation.Overworld, null, 1);
		audio.StartCombatMusic();
		audio.SetCombatEnemyVictory();
		audio.CombatLowUpdate();
		hero.m_WaitForRespawn = true;
		audio.CombatMidUpdate();
		Assert.Equal(new[] { "EnemyVictory", "TotalDefeat" }, audio.m_CombatFSM.SentEvents);
		audio.CombatTotalDefeat();
		Assert.Equal("combat_2_end_total_defeat", Music());
		audio.CombatEnemyVictory();
		host.RunSeconds(6f);
		Assert.Equal("combat_2_end_defeat", Music());
	}

	// J64 (fault): the Vexor kill battle (in Harazuel) ends on the one Vexor-defeated state the Wwise project has.
	[Fact]
	public void VexorKillBattleEndsOnAKnownState()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		EncounterSession.Instance.BeginSession(EncounterSessionMC.EncounterLocation.Dungeon, null, 1);
		EncounterSession.Instance.m_CurrentDungeon = FTK_dungeonEncounter.ID.Harazuel;
		audio.StartCombatMusic();
		audio.CombatPlayerVictory();
		Assert.Equal("combat_3_end_vexor_defeated", Music());
		host.RunSeconds(6f);
		Assert.Equal("combat_3_end_vexor_defeated", Music());
		HashSet<uint> known = MusicStates();
		Assert.All(AkSoundEngine.StateCalls, s => Assert.Contains(Id(s.Value), known));
	}

	// J65: the hexes in view share the ambience by nearness (water realms count as the sea), smoothed frame by frame
	// into the AMB_*_VOLUME RTPCs; the clouds RTPC follows the zoom.
	[Fact]
	public void AmbienceMixFollowsTheHexesInView()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		RtsCamera rts = OverworldCamera.Instance.m_RtsCamera;
		rts.LookAt = Vector3.zero;
		rts.Distance = rts.MaxDistance;
		host.BuildHex(FTK_realm.ID.PoisonBog, new Vector3(2f, 0f, 0f));
		host.BuildHex(FTK_realm.ID.Ocean, new Vector3(-6f, 0f, 0f));
		host.BuildHex(FTK_realm.ID.GuardianForest, new Vector3(0f, 0f, -500f));
		host.Run(1);
		host.RenderOverworldSound();
		Assert.Equal(2, audio.m_RealmHexDist.Values.Sum(l => l.Count));
		// shares 6.06-2 : 6.06-6 of 100, smoothed by 0.8 from 0
		Assert.Equal(0.8f * 100f * 4.06f / 4.12f, AkSoundEngine.RTPCValues["AMB_SWAMP_VOLUME"], 2);
		Assert.Equal(0.8f * 100f * 0.06f / 4.12f, AkSoundEngine.RTPCValues["AMB_SEA_VOLUME"], 2);
		Assert.Equal(0f, AkSoundEngine.RTPCValues["AMB_GUARDIAN_FOREST_VOLUME"]);
		Assert.Equal(9, AkSoundEngine.RTPCValues.Keys.Count(k => k.StartsWith("AMB_") && k != "AMB_HIGH_CLOUDS_VOLUME"));
		Assert.Equal(80f, AkSoundEngine.RTPCValues["AMB_HIGH_CLOUDS_VOLUME"], 3);
		host.RenderOverworldSound();
		Assert.Equal(96f * 4.06f / 4.12f, AkSoundEngine.RTPCValues["AMB_SWAMP_VOLUME"], 2);
		Assert.Equal(96f, AkSoundEngine.RTPCValues["AMB_HIGH_CLOUDS_VOLUME"], 3);
	}

	// J65 (fault): with no hex in view the mix fades to 0 instead of turning NaN for good.
	[Fact]
	public void AmbienceWithNoHexInViewFadesAndRecovers()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		audio.m_RealmRTPC[FTK_realm.ID.PoisonBog] = 50f;
		host.RenderOverworldSound();
		Assert.Equal(10f, AkSoundEngine.RTPCValues["AMB_SWAMP_VOLUME"], 3);
		Assert.Equal(0f, AkSoundEngine.RTPCValues["AMB_SEA_VOLUME"]);
		OverworldCamera.Instance.m_RtsCamera.LookAt = Vector3.zero;
		host.BuildHex(FTK_realm.ID.PoisonBog, new Vector3(1f, 0f, 0f));
		host.Run(1);
		host.RenderOverworldSound();
		Assert.Equal(82f, AkSoundEngine.RTPCValues["AMB_SWAMP_VOLUME"], 3);
	}

	// J66: one-off events go to the given object or the manager, by name, id or inspector event; the menu click, a loot
	// stinger, a switch; the boat loop is posted once per change.
	[Fact]
	public void OneOffSoundsArePostedOnTheirObject()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		GameObject chest = new GameObject("Chest");
		AkSoundEngine.PostedEvents.Clear();
		audio.AudioEvent("Play_sfx_chest_open", chest);
		audio.AudioEvent((int)Id("Play_sfx_coin"));
		audio.AudioEvent(Host.AkEvent("Play_sfx_gold"), chest);
		audio.MainMenuButtonClick();
		audio.PlayLootStinger(AudioManager.LootLevel.Big);
		Assert.Equal(new[] { chest, audio.gameObject, chest, audio.gameObject, audio.gameObject }, AkSoundEngine.PostedEvents.Select(e => e.Target));
		Assert.Equal(new[] { Id("Play_sfx_chest_open"), Id("Play_sfx_coin"), Id("Play_sfx_gold"), Id("Play_gui_main_menu_click"), Id("Play_stinger_loot_Big") },
			AkSoundEngine.PostedEvents.Select(e => e.EventId));
		audio.SetSwitch("Material", "Wood", chest);
		AKRESULT res;
		uint sw;
		audio.GetSwitch(Id("Material"), chest, out res, out sw);
		Assert.Equal(AKRESULT.AK_Success, res);
		Assert.Equal(Id("Wood"), sw);
		AkSoundEngine.PostedEvents.Clear();
		audio.PlayBoatMoveSound(true);
		audio.PlayBoatMoveSound(true);
		audio.PlayBoatMoveSound(false);
		audio.PlayBoatMoveSound(false);
		Assert.Equal(new[] { "Play_sfx_ship_travel", "Stop_sfx_ship_travel" }, PostedNames(audio.gameObject));
	}

	// J66 (fault): a two-handed weapon gets the two-handed impact sound (its stats row found by prefab), a one-handed
	// one the one-handed sound, and a weapon's own override wins.
	[Fact]
	public void WeaponImpactSoundFollowsHandsAndOverride()
	{
		Host host = Host.Start();
		AudioManager audio = host.m_AudioManager;
		Weapon staff = new GameObject("ancientStaff").AddComponent<Weapon>();
		staff.m_WeaponType = Weapon.WeaponType.magic;
		Weapon blade = new GameObject("bladeCursed").AddComponent<Weapon>();
		blade.m_WeaponType = Weapon.WeaponType.bladed;
		FTK_weaponStats2 staffRow = FTK_weaponStats2DB.GetDB().GetEntryByStringID("ancientStaff");
		FTK_weaponStats2 bladeRow = FTK_weaponStats2DB.GetDB().GetEntryByStringID("bladeCursed");
		GameObject staffPrefab = staffRow.m_Prefab;
		GameObject bladePrefab = bladeRow.m_Prefab;
		try
		{
			staffRow.m_Prefab = staff.gameObject;
			bladeRow.m_Prefab = blade.gameObject;
			audio.AssignWeaponImpactSound(staff);
			audio.AssignWeaponImpactSound(blade);
		}
		finally
		{
			staffRow.m_Prefab = staffPrefab;
			bladeRow.m_Prefab = bladePrefab;
		}
		Assert.Same(audio.m_WeaponImpactTwoHands[Weapon.WeaponType.magic], staff.m_ImpactSound);
		Assert.Same(audio.m_WeaponImpactOneHand[Weapon.WeaponType.bladed], blade.m_ImpactSound);
		staff.m_ImpactSoundOverride = Host.AkEvent("Play_sfx_staff_special");
		audio.AssignWeaponImpactSound(staff);
		Assert.Same(staff.m_ImpactSoundOverride, staff.m_ImpactSound);
	}

	// J67: work units with loading on are loaded last first, each bank once (a shared bank is not loaded again).
	[Fact]
	public void SoundBanksLoadEachBankOnce()
	{
		Host host = Host.Start();
		Assert.Equal(new[] { "Common", "Music", "Init" }, AkBankManager.LoadCalls);
		SoundBankBatch.Instance.LoadBanks();
		Assert.Equal(3, AkBankManager.LoadCalls.Count);
		Assert.False(AkBankManager.LoadedBanks.ContainsKey("Dev_Test"));
	}

	// J68 (issue 31): in the combat diorama, shown as a fight shows it, each new particle position gets an emitter there
	// posting the event once; a destroyed emitter's place is taken again by the next particle there.
	[Fact]
	public void ParticlesSpawnOneEmitterPerPosition()
	{
		Host host = Host.Start();
		host.m_CombatDiorama.gameObject.SetActive(true);
		ParticleSound sound = host.m_CombatDiorama.GetComponentInChildren<ParticleSound>();
		ParticleSystem ps = sound.GetComponent<ParticleSystem>();
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[2];
		particles[0].position = new Vector3(1f, 0f, 0f);
		particles[1].position = new Vector3(0f, 0f, 2f);
		ps.SetParticles(particles, 2);
		AkSoundEngine.PostedEvents.Clear();
		host.Run(3);
		Assert.Equal(2, AkSoundEngine.PostedEvents.Count);
		Assert.All(AkSoundEngine.PostedEvents, e => Assert.Equal(Id("Play_sfx_lava_bubble"), e.EventId));
		GameObject first = AkSoundEngine.PostedEvents[0].Target;
		Vector3 at = sound.transform.position + new Vector3(1f, 0f, 0f);
		Assert.Equal(at, first.transform.position);
		Assert.Equal(sound.transform.position + new Vector3(0f, 0f, 2f), AkSoundEngine.PostedEvents[1].Target.transform.position);
		Object.Destroy(first);
		host.Run(3);
		Assert.Equal(3, AkSoundEngine.PostedEvents.Count);
		Assert.Equal(at, AkSoundEngine.PostedEvents[2].Target.transform.position);
	}

	// J68 (issue 31, 35): an overworld fight shows the combat diorama and starts its ambience on it; the fight's end
	// stops it. Its follower emitter keeps to its followed enemy stand.
	[Fact]
	public void DioramaAmbienceAndFollowerEmitter()
	{
		Host host = Host.StartNewGame();
		GameObject diorama = host.m_CombatDiorama.gameObject;
		host.MeetEnemy("batA");
		AkSoundEngine.PostedEvents.Clear();
		host.StartFight();
		Assert.Equal(new[] { Id("Play_amb_diorama_forest") }, AkSoundEngine.PostedEvents.Where(e => e.Target == diorama).Select(e => e.EventId));
		Assert.True(host.FightToTheEnd());
		Assert.False(diorama.activeSelf);
		Assert.Equal(new[] { Id("Play_amb_diorama_forest"), Id("Stop_amb_diorama_forest") }, AkSoundEngine.PostedEvents.Where(e => e.Target == diorama).Select(e => e.EventId));
		host.m_CombatDiorama.gameObject.SetActive(true);
		FTKWwiseObject follower = host.m_CombatDiorama.GetComponentInChildren<FTKWwiseObject>();
		Transform stand = follower.m_FollowObject;
		stand.position = new Vector3(3f, 1f, 7f);
		host.Run(1);
		Assert.Equal(stand.position, follower.transform.position);
		follower.m_FollowObject = null;
		stand.position = Vector3.zero;
		host.Run(1);
		Assert.Equal(new Vector3(3f, 1f, 7f), follower.transform.position);
	}
}

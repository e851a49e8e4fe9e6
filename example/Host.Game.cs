using System;
using System.Collections.Generic;
using GridEditor;
using StartGameFE;
using UnityEngine;

/// <summary>
/// The way a player goes from the title screen to the first turn, as one call each (SinglePlayer,
/// StartOfflineGame, SelectCharacter, NewGame) or all at once (StartNewGame), plus the scene pieces of
/// the new game: the adventure definition (KillVexor: ActI GuardianForest + PoisonBog, ActII Harazuel),
/// the map generator with one layout, the big-hex tile prefabs of each realm, and the hero prefab.
/// Where a PlayMaker graph would move on, the host calls what the graph would.
/// </summary>
public partial class Host
{
	public const int Seed = 1234;

	public static readonly FTK_realm.ID[] Realms = { FTK_realm.ID.GuardianForest, FTK_realm.ID.PoisonBog, FTK_realm.ID.Harazuel };

	static readonly Dictionary<FTK_realm.ID, FTK_townStats.ID> gTowns = new Dictionary<FTK_realm.ID, FTK_townStats.ID>
	{
		{ FTK_realm.ID.GuardianForest, FTK_townStats.ID.ForestVillage01 },
		{ FTK_realm.ID.PoisonBog, FTK_townStats.ID.SwampTown01 },
		{ FTK_realm.ID.Harazuel, FTK_townStats.ID.BurningTown01 },
	};

	public CharacterOverworld m_Hero;

	/// <summary>Start(), then the whole way to the hero's first turn; an area's scene pieces go in before the game starts.</summary>
	public static Host StartNewGame(string _name = "Hero", Action<Host> _beforeGame = null)
	{
		Host host = Start();
		_beforeGame?.Invoke(host);
		host.SinglePlayer();
		host.StartOfflineGame();
		host.SelectCharacter();
		host.NewGame(_name);
		return host;
	}

	/// <summary>Title screen: Single Player. The restart it asks for opens the game configuration.</summary>
	public void SinglePlayer()
	{
		m_TitleScreen.OnSinglePlayer();
		Run(2);
	}

	/// <summary>Game configuration: Create Game with the chosen settings (single player: an offline room); then the waiting room.</summary>
	public void StartOfflineGame()
	{
		uiStartGame.Instance.m_GameConfig.m_CreateGame.onClick.Invoke();
		Run(1);
		uiStartGame.Instance.m_WaitingRoom.Show();
		Run(1);
	}

	/// <summary>Waiting room: Start Game; the character select sets up the adventure (start realms, stages, quests).</summary>
	public void SelectCharacter()
	{
		uiStartGame.Instance.m_WaitingRoom.m_StartGameButton.onClick.Invoke();
		uiStartGame.Instance.SetUniqueClients();
		GameDefinition.Instance.Initialize(null);
		Run(1);
	}

	/// <summary>New game: the map is generated, the hero created and put on the start town, the managers set going, the first turn begun, the music started and the first story quest shown.</summary>
	public void NewGame(string _name, int _seed = Seed)
	{
		GameFlow.Instance.m_RandomSeed = _seed;
		UnityEngine.Random.InitState(_seed);
		GameStart.Instance.CreateGameBoard();
		if (!RunUntil(() => GameFlowMC.Instance.m_IsMapReady))
		{
			throw new InvalidOperationException("The map was not generated.");
		}
		m_Hero = FTKHub.Instance.CreatePlayer(0, PhotonNetwork.player.ID, _name, 0, 0, 0, Color.white, Color.white, Color.white, false,
			FTK_playerGameStart.SkinType.None, FTK_customizeHelmet.ID.None, FTK_customizeBackpack.ID.None);
		uiStartGame.Instance.m_GameStarted = true;
		EnterHex(m_Hero, FTKHub.Instance.m_StartTown.m_HexLand);
		m_Dungeon = (MiniHexDungeon)GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Dungeon)[0];
		m_VoteButtons = m_Hero.GetComponentInChildren<VoteButtonContainer>(true);
		GameLogic.Instance.InitializeManagers(false);
		GameFlowMC.Instance.BeginGame(false);
		// The music graph at the start of play (the first turn's hero's music follows).
		AudioManager.Instance.SetInGameMusic(true);
		// The game-flow graph on "BeginNewGame": the first player's turn, then the board's first sync.
		GameFlowMC.Instance.RPCAllSelf("SetPlayerCurrentTurn", GameFlowMC.Instance.m_IngamePlayerIDs[GameFlow.Instance.m_StartTurnIndex]);
		GameFlowMC.Instance.SyncBoardFirst();
		Run(3);
		// The quest loop's graph on "Start Game": the first story quest.
		StartStory();
		CloseMessages();
	}

	/// <summary>The music graph: the exploration music of the realm the hero is in (chaos and night weigh in), or the music of the dungeon it entered (the session's).</summary>
	static void PlayRealmMusic(CharacterOverworld _cow)
	{
		if (!_cow.IsInDungeon())
		{
			AudioManager.Instance.ChangeRealm(_cow.m_HexLand.GetRealm());
		}
		else
		{
			EncounterSession.Instance.m_CurrentDungeon = GameFlow.Instance.m_DungeonEntered.m_ID;
			AudioManager.Instance.PlayDungeonMusic();
		}
	}

	/// <summary>Closes the messages the coordinator shows (the player's click on each).</summary>
	public void CloseMessages()
	{
		for (int i = 0; i < 20 && MessageCoordinator.Instance.m_Current != null; i++)
		{
			CloseMessage();
			Run(1);
		}
	}

	/// <summary>
	/// The player clicks the end-turn button once the turn is theirs (waiting, closing what shows meanwhile, while turns
	/// the graph passes over or end steps go by): its turn graph plays the end of the turn (class abilities, upkeep, a
	/// sanctum's resurrection), then the turn passes. A click on the button off (a fallen hero's respawn choice is up for
	/// the player) does nothing. The step waits the same way until a hero's turn is the player's, whose realm's music
	/// the music graph plays. A new round's lighting blends in over the time of day's transition (longer while the
	/// weather changes), as a player's turn lasts: the step runs it in the engine's longest frames. After a lost game's
	/// "NewGame" it waits for the game-flow graph's restart, up to the game configuration.
	/// </summary>
	public void EndTurn()
	{
		List<string> flow = GameFlowMC.Instance.m_GameFlowMCFSM.SentEvents;
		int sent = flow.Count;
		int round = GameFlow.Instance.m_RoundCount;
		RunUntil(() => { ClosePrompt(); return TurnPlayed(); }, 600);
		int turns = GameFlowMC.Instance.m_EndTurnCount;
		bool ends = uiEndTurnButton.Instance.interactable;
		ClickEndTurn();
		Func<bool> lost = () => flow.IndexOf("NewGame", sent) >= 0;
		RunUntil(() => { ClosePrompt(); return lost() || !ends || GameFlowMC.Instance.m_EndTurnCount != turns && TurnPlayed(); }, 600);
		CloseMessages();
		if (lost())
		{
			RunUntil(() => uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
			return;
		}
		if (GameFlow.Instance.m_RoundCount != round)
		{
			// The blend ends the frame after its time is up and the weather has settled.
			float end = Time.time + FTKHub.Instance.m_TimeOfDayProperties.m_Transition;
			while (Time.time <= end || GameLogic.Instance.m_WeatherManager.IsInTransition())
			{
				EngineLoop.Step(Time.maximumDeltaTime);
			}
			EngineLoop.Step(Time.maximumDeltaTime);
		}
	}

	/// <summary>The game-flow graph (an asset, not rebuilt): a lost game's "NewGame" (its failure message closed) restarts the game.</summary>
	class GameFlowGraph : MonoBehaviour
	{
		int m_Seen;

		void Update()
		{
			List<string> sent = GameFlowMC.Instance.m_GameFlowMCFSM.SentEvents;
			while (m_Seen < sent.Count)
			{
				if (sent[m_Seen++] == "NewGame")
				{
					GameFlowMC.Instance.RestartGame();
				}
			}
		}
	}

	// ---- scene pieces ----

	/// <summary>The prefabs the host's scene uses by name: the big hex tiles of each realm, the hero, the UI rows.</summary>
	static void RegisterGamePrefabs()
	{
		foreach (FTK_realm.ID realm in Realms)
		{
			FTK_realm.ID r = realm;
			Resources.RegisterPrefab("Hex" + r, () => BuildHexTile(r, FTK_townStats.ID.None, false));
			Resources.RegisterPrefab("Hex" + r + "Town", () => BuildHexTile(r, gTowns[r], false));
		}
		Resources.RegisterPrefab("HexOcean", () => BuildHexTile(FTK_realm.ID.Ocean, FTK_townStats.ID.None, true));
		Resources.RegisterPrefab("HexBorderMountain", BuildBorderMountain);
		Resources.RegisterPrefab("BigCloud", () => new GameObject("BigCloud").AddComponent<BigCloud>().gameObject);
		Resources.RegisterPrefab("CharacterOverworld", BuildHeroPrefab);
		Resources.RegisterPrefab("PoiNameTag", () => UIRow<uiPoiNameTag>("PoiNameTag", tag => tag.m_NameText = Child<UnityEngine.UI.Text>(tag.gameObject, "Name")));
		Resources.RegisterPrefab("PotentialPlayer", () => UIRow<uiPotentialPlayer>("PotentialPlayer", row =>
		{
			row.m_PlayerName = Child<UnityEngine.UI.Text>(row.gameObject, "Name");
			row.m_Toggle = Child<UnityEngine.UI.Toggle>(row.gameObject, "Toggle");
		}));
		Resources.RegisterPrefab("ChatBox", () => UIRow<uiChatBox>("ChatBox", box => box.m_Text = Child<UnityEngine.UI.Text>(box.gameObject, "Text")));
	}

	static GameObject UIRow<T>(string _name, Action<T> _fill) where T : Component
	{
		GameObject go = new GameObject(_name, typeof(RectTransform));
		_fill(go.AddComponent<T>());
		return go;
	}

	/// <summary>The small tiles' places in a big hex: the centre and two rings (19), 2*sqrt(3) apart, so that with HexInfo's
	/// 0.8333 scale the tiles of big hexes the grid puts next to each other (sqrt(19) tile steps, 15.1 * 0.83333 apart) touch.</summary>
	static Vector3[] HexMasterPositions()
	{
		List<Vector3> list = new List<Vector3>();
		const float s = 3.4641016f;
		for (int q = -2; q <= 2; q++)
		{
			for (int r = -2; r <= 2; r++)
			{
				if (Math.Abs(q + r) <= 2)
				{
					list.Add(new Vector3(s * (q + r * 0.5f), 0f, s * r * 0.8660254f));
				}
			}
		}
		return list.ToArray();
	}

	/// <summary>A big hex: HexInfo of the realm (a town at the centre for a town tile), its tile layout (all land, or all sea).</summary>
	static GameObject BuildHexTile(FTK_realm.ID _realm, FTK_townStats.ID _town, bool _sea)
	{
		GameObject go = new GameObject("Hex");
		go.AddComponent<PhotonView>();
		HexVector3Array layout = go.AddComponent<HexVector3Array>();
		Vector3[] targets = HexMasterPositions();
		for (int i = 0; i < targets.Length; i++)
		{
			targets[i].y = _sea ? -1f : 0f;
		}
		layout.m_mmHexArrayVector3 = targets;
		layout.m_mmTown_pos = Vector3.zero;
		go.AddComponent<MeshRenderer>();
		if (_town != FTK_townStats.ID.None)
		{
			Part(go, "nightLightHex").gameObject.AddComponent<Light>().enabled = false;
		}
		HexInfo hex = go.AddComponent<HexInfo>();
		hex.m_Realm = _realm;
		hex.m_TownID = _town;
		hex.m_RotateOn = true;
		return go;
	}

	static GameObject BuildBorderMountain()
	{
		GameObject go = new GameObject("HexBorderMountain");
		go.AddComponent<HexInfo>().m_IsBorder = true;
		return go;
	}

	/// <summary>The hero: CharacterOverworld, CharacterStats, a PhotonView, the turn graph (and the host's part of it), its HUD (portrait, vote buttons), navigator and avatar (with its portrait camera point).</summary>
	static GameObject BuildHeroPrefab()
	{
		GameObject go = new GameObject("CharacterOverworld");
		go.AddComponent<PhotonView>();
		PlayMakerFSM turn = go.AddComponent<PlayMakerFSM>();
		CharacterOverworld cow = go.AddComponent<CharacterOverworld>();
		cow.m_CharacterStats = go.AddComponent<CharacterStats>();
		cow.m_TurnEngage = turn;
		go.AddComponent<TurnGraph>().m_Cow = cow;
		cow.m_UIPlayMainHud = Child<uiPlayerMainHud>(go, "PlayerMainHud");
		cow.m_UIPlayMainHud.m_Cow = cow;
		BuildVoteButtons(cow.m_UIPlayMainHud);
		cow.m_OverworldDummyFX = go.AddComponent<DummyFX>();
		cow.m_InputFocus = go.AddComponent<FTKInputFocus>();
		cow.m_Avatar = Child<CharacterEventListener>(go, "Avatar");
		cow.m_Avatar.m_Animator = cow.m_Avatar.gameObject.AddComponent<Animator>();
		cow.m_Avatar.m_Animator.runtimeAnimatorController = new RuntimeAnimatorController();
		cow.m_Avatar.m_CharacterOverworld = cow;
		GameObject cameraRoot = CamChild(cow.m_Avatar.transform, "CameraRoot", Vector3.zero);
		CamChild(cameraRoot.transform, "Portrait", new Vector3(0f, 1.5f, 3f)).transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		cow.m_Navigator = Child<RectTransform>(go, "Navigator");
		cow.m_UIPlayMainHud.m_Portrait = Child<UnityEngine.UI.RawImage>(cow.m_UIPlayMainHud.gameObject, "Portrait");
		return go;
	}

	/// <summary>The map generator (one layout of three casters, stage 0, 0 and 1), the tile helpers and the realm rows' tiles.</summary>
	void BuildMapScene()
	{
		FTKHex hex = new GameObject("FTKHex").AddComponent<FTKHex>();
		hex.m_HexMasterPos = HexMasterPositions();
		hex.m_Clouds = Resources.Load<GameObject>("BigCloud");
		hex.m_ChaosRainFX = Blank("ChaosRainFX");
		hex.m_AmbientSnowFX = Blank("AmbientSnowFX");
		hex.m_RainPrefab = Blank("RainFX");
		hex.m_SnowPrefab = Blank("SnowFX");
		hex.m_StormPrefab = Blank("StormFX");
		hex.m_FxQuestLock = Blank("QuestLockFX");
		hex.m_FxHarazuelQuestLock = Blank("HarazuelQuestLockFX");
		hex.m_hauntFX = Blank("HauntFX");
		hex.m_BrokenSanctum = Blank("BrokenSanctum");
		hex.m_BrokenSanctumGrand = Blank("BrokenSanctumGrand");
		hex.m_DemisEnemyPlaceHolderPrefab = Blank("DemisEnemyPlaceHolder");
		hex.m_TrapDisarmFX = Blank("TrapDisarmFX");
		HexGenerator generator = new GameObject("HexGenerator").AddComponent<HexGenerator>();
		generator.m_BorderMountainPrefab = Resources.Load<GameObject>("HexBorderMountain");
		generator.m_AlluringPoolPrefab = Resources.Load<GameObject>("MMalluringpool");

		GameObject gridGo = new GameObject("GenerateHexGrid");
		gridGo.SetActive(false);
		GenerateHexGrid grid = gridGo.AddComponent<GenerateHexGrid>();
		grid.m_GenerateAtRuntime = true;
		GameObject layoutGo = new GameObject("Layout01");
		layoutGo.transform.SetParent(gridGo.transform, false);
		MapLayout layout = layoutGo.AddComponent<MapLayout>();
		layout.m_Modes = new List<GameDefinition.Mode> { GameDefinition.Mode.KillVexor };
		layout.m_MapSize = new Vector2(100f, 70f);
		AddCaster(layoutGo, new Vector3(-30f, 0f, -10f), 0);
		AddCaster(layoutGo, new Vector3(0f, 0f, 15f), 0);
		AddCaster(layoutGo, new Vector3(30f, 0f, -10f), 1);
		gridGo.SetActive(true);
		new GameObject("GameStart").AddComponent<GameStart>().m_GenerateHexGrid = grid;

		foreach (FTK_realm.ID realm in Realms)
		{
			FTK_realm row = FTK_realmDB.Get(realm);
			row.m_TownHexes = new HexInfo[] { Resources.Load<HexInfo>("Hex" + realm + "Town") };
			row.m_LandHexes = new HexInfo[] { Resources.Load<HexInfo>("Hex" + realm) };
		}
		FTK_realmDB.Get(FTK_realm.ID.Ocean).m_LandHexes = new HexInfo[] { Resources.Load<HexInfo>("HexOcean") };
		// The POIs' models (art assets the rows name).
		foreach (FTK_sanctumStats row in FTK_sanctumStatsDB.GetDB().GetArray())
		{
			row.m_ArtAsset = SanctumModel("Art" + row.m_ID);
			row.m_ArtAssetGrand = SanctumModel("ArtGrand" + row.m_ID);
		}
		foreach (FTK_stoneHero row in FTK_stoneHeroDB.GetDB().GetArray())
		{
			row.m_ArtAsset = SanctumModel("Art" + row.m_ID);
		}
		foreach (MiniHexStoneHero.StoneHeroType type in Enum.GetValues(typeof(MiniHexStoneHero.StoneHeroType)))
		{
			hex.m_StoneHeroMaterials[type] = new Material((Shader)null) { name = type.ToString() };
		}
		foreach (FTK_dungeonEncounter row in FTK_dungeonEncounterDB.GetDB().GetArray())
		{
			row.m_ArtAsset = Blank("Art" + row.m_ID);
		}
		foreach (FTK_utility row in FTK_utilityDB.GetDB().GetArray())
		{
			row.m_ArtAsset = Blank("Art" + row.m_ID);
		}
		foreach (FTK_deadAdventurer row in FTK_deadAdventurerDB.GetDB().GetArray())
		{
			row.m_ArtAsset = Blank("Art" + row.m_ID);
		}
		foreach (FTK_hauntStats row in FTK_hauntStatsDB.GetDB().GetArray())
		{
			row.m_ArtAsset = Blank("Art" + row.m_ID);
		}
	}

	/// <summary>A blank effect prefab (the art is not in the project).</summary>
	static GameObject Blank(string _name)
	{
		Resources.RegisterPrefab(_name, () => new GameObject(_name));
		return Resources.Load<GameObject>(_name);
	}

	/// <summary>A sanctum or stone hero model: a renderer with two blank materials (the second is tinted) and a light.</summary>
	static GameObject SanctumModel(string _name)
	{
		Resources.RegisterPrefab(_name, () =>
		{
			GameObject go = new GameObject(_name);
			go.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { new Material((Shader)null), new Material((Shader)null) };
			Child<Light>(go, "Light");
			return go;
		});
		return Resources.Load<GameObject>(_name);
	}

	static void AddCaster(GameObject _layout, Vector3 _pos, int _stage)
	{
		GameObject go = new GameObject("RealmCaster");
		go.transform.SetParent(_layout.transform, false);
		go.transform.localPosition = _pos;
		go.AddComponent<RealmCaster>().m_StageIndex = _stage;
	}

	/// <summary>The game definitions the scene held: KillVexor with two acts, each with a story quest.</summary>
	void BuildAdventures()
	{
		GameObject managerGo = new GameObject("GameDefManager");
		managerGo.SetActive(false);
		GameDefManager manager = managerGo.AddComponent<GameDefManager>();
		manager.m_GameDefPrefabs = new List<GameDefinition>();
		GameObject defGo = new GameObject(GameDefinition.KILLVEXOR);
		defGo.transform.SetParent(managerGo.transform, false);
		GameDefinition def = defGo.AddComponent<GameDefinition>();
		def.m_Mode = GameDefinition.Mode.KillVexor;
		def.m_ModeType = GameDefinition.ModeType.Story;
		def.m_DisplayName = "STR_gameDefNameFTK";
		def.m_GameInfoText = "STR_gameDefInfoFTK";
		def.m_Difficulties = new List<FTK_gameDifficulty.ID> { FTK_gameDifficulty.ID.Low, FTK_gameDifficulty.ID.Medium, FTK_gameDifficulty.ID.High };
		// The statistic a win at each difficulty counts (its trophy).
		def.m_DifficultyStat = new List<string> { "STAT_GAMEWIN_KV_1", "STAT_GAMEWIN_KV_2", "STAT_GAMEWIN_KV_3" };
		def.m_RealmProperties = new Dictionary<FTK_realm.ID, RealmProperties>();
		foreach (FTK_realm.ID realm in Realms)
		{
			def.m_RealmProperties[realm] = new RealmProperties();
		}
		def.m_RealmProperties[FTK_realm.ID.GuardianForest].m_MainDungeon = FTK_dungeonEncounter.ID.Crypt;
		def.m_OceanRealmProperties = new RealmProperties();
		def.m_StoneTables = 1;
		def.m_DungeonTypeProperties[MiniHexDungeon.DungeonType.Main] = new DungeonTypePropteries { m_Depth = 3 };
		def.m_DungeonTypeProperties[MiniHexDungeon.DungeonType.Mini] = new DungeonTypePropteries { m_Depth = 1 };
		def.m_TownProperties = new TownProperties();
		def.m_MarketRefresh = new RefreshProperties();
		def.m_QuestRefresh = new RefreshProperties();
		AddStage(defGo, "ActI", new[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.PoisonBog }, FTK_progressionTier.ID.Tier1, FTK_progressionTier.ID.Tier3);
		GameStage act2 = AddStage(defGo, "ActII", new[] { FTK_realm.ID.Harazuel }, FTK_progressionTier.ID.Tier3, FTK_progressionTier.ID.Tier5);
		act2.m_PreferredStartRealm = FTK_realm.ID.Harazuel;
		// A development start at Act II begins where Act I's rounds end.
		act2.m_CheatStartAtRoundCount = act2.m_AllocatedRounds;
		managerGo.SetActive(true);
	}

	static GameStage AddStage(GameObject _def, string _name, FTK_realm.ID[] _realms, FTK_progressionTier.ID _start, FTK_progressionTier.ID _end)
	{
		GameObject stageGo = new GameObject(_name);
		stageGo.transform.SetParent(_def.transform, false);
		GameStage stage = stageGo.AddComponent<GameStage>();
		stage.m_ProgressID = _name;
		stage.m_Realms = _realms;
		stage.m_ProgressionStart = _start;
		stage.m_ProgressionEnd = _end;
		stage.m_AllocatedRounds = 20;
		GameObject questGo = new GameObject(_name + "Quest");
		questGo.transform.SetParent(stageGo.transform, false);
		questGo.AddComponent<StoryQuest>().m_Data = new FTK_storyQuest();
		return stage;
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using FTKHelp;
using GridEditor;
using HutongGames.PlayMaker;
using Rewired;
using StartGameFE;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host that plays the engine's part: it builds the scene objects the Unity scenes held, with the
/// project's own classes, and steps the player loop. The example program and the tests share it.
/// Start() builds the main scene up to the title screen; the player's steps (Host.Game.cs) go on from there.
/// </summary>
public partial class Host
{
	public const float FrameTime = 1f / 30f;

	public GameObject m_MainCamera;

	public CameraShakeManager m_CameraShakeManager;

	public uiTitleScreen m_TitleScreen;

	/// <summary>Starts from an empty world and builds the first scene's objects (up to the title screen).</summary>
	public static Host Start()
	{
		EngineLoop.Reset();
		PhotonNetwork.LeaveRoom();
		SteamStandIn.Reset();
		AkSoundEngine.Reset();
		ReInput.Reset();
		PrefabRegistry.Register();
		RegisterGamePrefabs();
		GameLogic.gAction = string.Empty;
		Host host = new Host();
		gHost = host;
		SceneManager.sceneLoaded -= OnSceneLoaded;
		SceneManager.sceneLoaded += OnSceneLoaded;
		host.BuildScene();
		host.Run(1);
		return host;
	}

	static Host gHost;

	/// <summary>
	/// The engine loads the main scene anew (a new language, a game's restart): its objects go and the host builds
	/// them again; past the title, the front end's graph opens the game configuration once the platform's stats,
	/// which the new front end asked for, are there (as at the first start, where they come while the title shows).
	/// </summary>
	static void OnSceneLoaded(Scene _scene, LoadSceneMode _mode)
	{
		foreach (GameObject go in new List<GameObject>(EngineLoop.Scene))
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
		gHost.BuildScene();
		if (!uiStartGame.gIsFirstTime)
		{
			uiStartGame.Instance.StartCoroutine(ShowGameConfig());
		}
	}

	/// <summary>The game configuration opens once no platform callback (the stats asked for) is left to come.</summary>
	static IEnumerator ShowGameConfig()
	{
		yield return new WaitUntil(() => SteamStandIn.PendingCallbacks == 0);
		uiStartGame.Instance.m_GameConfig.Show();
	}

	/// <summary>A scene object holding a PhotonView (where the scene had one) and the component.</summary>
	static T Net<T>(string _name) where T : Component
	{
		GameObject go = new GameObject(_name);
		go.AddComponent<PhotonView>();
		return go.AddComponent<T>();
	}

	/// <summary>The same, with the object's PlayMaker graph added before the component wakes.</summary>
	static T NetFsm<T>(string _name) where T : Component
	{
		GameObject go = new GameObject(_name);
		go.AddComponent<PhotonView>();
		go.AddComponent<PlayMakerFSM>();
		return go.AddComponent<T>();
	}

	private void BuildScene()
	{
		m_MainCamera = new GameObject("Main Camera");
		m_MainCamera.tag = "MainCamera";
		m_MainCamera.AddComponent<Camera>();
		// The frame grabber (a dev tool), off until m_StartCapture.
		m_MainCamera.AddComponent<CaptureFrame>();
		m_MainCamera.transform.position = new Vector3(0f, 20f, -10f);
		new GameObject("CameraCutManager").AddComponent<CameraCutManager>();

		// The world managers come before GameLogic, which finds them on Awake.
		Net<WeatherManager>("WeatherManager");
		TownManager towns = Net<TownManager>("TownManager");
		towns.m_SimpleArmorTiers = new FTK_itembase.ID[10][];
		for (int i = 0; i < towns.m_SimpleArmorTiers.Length; i++)
		{
			// The simple armour the towns stock at each item level: light, then medium, then heavy.
			towns.m_SimpleArmorTiers[i] = new FTK_itembase.ID[] { i < 3 ? FTK_itembase.ID.armorCloak1 : i < 6 ? FTK_itembase.ID.armorMedium1 : FTK_itembase.ID.armorHeavy3 };
		}
		// Which kinds of item each shop sells.
		FTK_itembase.ObjectType[] gear = { FTK_itembase.ObjectType.weapon, FTK_itembase.ObjectType.shield, FTK_itembase.ObjectType.armor, FTK_itembase.ObjectType.helmet, FTK_itembase.ObjectType.boots };
		FTK_itembase.ObjectType[] magic = { FTK_itembase.ObjectType.trinket, FTK_itembase.ObjectType.necklace, FTK_itembase.ObjectType.orb, FTK_itembase.ObjectType.scroll };
		FTK_itembase.ObjectType[] consumables = { FTK_itembase.ObjectType.herb, FTK_itembase.ObjectType.candy, FTK_itembase.ObjectType.tool };
		towns.m_ShopDictionarys = new Dictionary<TownManager.ShopType, FTK_itembase.ObjectType[]>
		{
			{ TownManager.ShopType.Weapon, new[] { FTK_itembase.ObjectType.weapon } },
			{ TownManager.ShopType.Magic, magic },
			{ TownManager.ShopType.Armor, new[] { FTK_itembase.ObjectType.shield, FTK_itembase.ObjectType.armor, FTK_itembase.ObjectType.helmet, FTK_itembase.ObjectType.boots } },
			{ TownManager.ShopType.All, gear },
			{ TownManager.ShopType.Herbs, new[] { FTK_itembase.ObjectType.herb } },
			{ TownManager.ShopType.Scrolls, new[] { FTK_itembase.ObjectType.scroll } },
			{ TownManager.ShopType.Candy, new[] { FTK_itembase.ObjectType.candy } },
			{ TownManager.ShopType.Tools, new[] { FTK_itembase.ObjectType.tool } },
			{ TownManager.ShopType.Consumables, consumables },
			{ TownManager.ShopType.DropArmory, gear },
			{ TownManager.ShopType.DropAll, gear },
			{ TownManager.ShopType.DropMagic, magic },
			{ TownManager.ShopType.DropConsumables, consumables },
		};
		// The misc manager runs its POIs' turns before the volcanoes erupt, so a new fire is not counted in the turn it starts.
		Net<MiscManager>("MiscManager");
		Net<VolcanoManager>("VolcanoManager");
		Net<SanctumManager>("SanctumManager");
		GameObject events = new GameObject("GameEventManager");
		events.AddComponent<PhotonView>();
		GameEventManager gem = events.AddComponent<GameEventManager>();
		gem.m_QuestLoopFSM = events.AddComponent<PlayMakerFSM>();
		gem.m_CheckQuestStatusFSM = events.AddComponent<PlayMakerFSM>();
		Net<HauntManager>("HauntManager");
		Net<HazardHexManager>("HazardHexManager");
		Net<MiniEncounterManager>("MiniEncounterManager");
		Net<DayManager>("DayManager");

		GameLogic logic = Net<GameLogic>("GameLogic");
		logic.m_DamageCalculator = new GameObject("DamageCalculator").AddComponent<DamageCalculator>();
		BuildGameFlow();
		NetFsm<GameFlowMC>("GameFlowMC").gameObject.AddComponent<GameFlowGraph>();
		uiStartGame startGame = NetFsm<uiStartGame>("uiStartGame");
		startGame.m_FSM = startGame.GetComponent<PlayMakerFSM>();

		FTKHub hub = new GameObject("FTKHub").AddComponent<FTKHub>();
		m_CameraShakeManager = hub.gameObject.AddComponent<CameraShakeManager>();
		m_CameraShakeManager.m_CameraShakeLevels = new CameraShakeManager.CameraShakeInfo[]
		{
			new CameraShakeManager.CameraShakeInfo { m_Duration = 0.5f, m_Magnitude = 0.2f, m_Smooth = 0.1f },
			new CameraShakeManager.CameraShakeInfo { m_Duration = 1f, m_Magnitude = 0.5f, m_Smooth = 0.2f },
			new CameraShakeManager.CameraShakeInfo { m_Duration = 1.5f, m_Magnitude = 1f, m_Smooth = 0.3f }
		};
		hub.m_CameraShakeManager = m_CameraShakeManager;
		hub.m_TimeOfDayProperties = BuildTimeOfDay();
		Movement movement = new GameObject("Movement").AddComponent<PlayMakerFSM>().gameObject.AddComponent<Movement>();
		movement.m_MovementFSM = movement.GetComponent<PlayMakerFSM>();
		hub.m_Movement = movement.m_MovementFSM;
		GameObject owCam = new GameObject("OverworldCamera");
		owCam.AddComponent<Camera>();
		owCam.AddComponent<RtsCamera>();
		owCam.AddComponent<OverworldCamera>();
		hub.m_OverworldCamera = owCam.GetComponent<Camera>();
		hub.m_OverlayCamera = new GameObject("OverlayCamera").AddComponent<Camera>();
		hub.m_UIFXCamera = new GameObject("UIFXCamera").AddComponent<Camera>();
		new GameObject("HudTextManager").AddComponent<HudTextManager>();
		Net<EncounterSession>("EncounterSession");
		NetFsm<EncounterSessionMC>("EncounterSessionMC");
		new GameObject("LorePersistence").AddComponent<LorePersistence>();

		BuildMapScene();
		new GameObject("FTKVersion").AddComponent<FTKVersion>();
		new GameObject("GameCheat").AddComponent<GameCheat>().m_AdvanceRoundCount = 1;
		BuildAdventures();
		new GameObject("MessageCoordinator").AddComponent<MessageCoordinator>();
		new GameObject("FTKTutorial").AddComponent<FTKTutorial>();
		GameObject credits = new GameObject("CreditScreen");
		credits.SetActive(false);
		credits.AddComponent<CreditScreen>();
		BuildHud();
		BuildFrontEnd(startGame);
		// The rest of what the main scene held: weather and cloud data, sound, the hero's HUD pieces, combat,
		// dungeons, the location and town menus, the story's end-game pieces, the loader and resume browser,
		// the move-point HUD, button prompts, the message presenter, the cursor hider, the language screen, the sound banks.
		BuildMapWeather();
		BuildAudio();
		BuildCharacterScene();
		BuildCombatScene();
		BuildDungeonScene();
		BuildLocationMenus();
		BuildTownMenus();
		BuildFlowScene();
		BuildSaveScene();
		BuildOffscreenCameras();
		BuildActionPointHud();
		BuildButtonPrompts();
		BuildMessagePresenter();
		new GameObject("MouseVisibility").AddComponent<MouseVisibility>();
		BuildLanguageScreen();
		// The banks the game loads as it boots.
		BuildSoundBanks().LoadBanks();
	}

	/// <summary>GameFlow with the scene's design values.</summary>
	void BuildGameFlow()
	{
		GameFlow flow = Net<GameFlow>("GameFlow");
		flow.gameObject.AddComponent<PlayMakerArrayListProxy>();
		flow.m_MaxCharacterLevels = 10;
		flow.m_LevelXpValues = new int[] { 15, 40, 80, 135, 205, 290, 390, 505, 635, 780, 940 };
		flow.m_MaxGameLevels = 10;
		flow.m_MaxEnemyLevel = 10;
		flow.m_CharacterXpBaseValue = 10;
		flow.m_CharacterHpBaseValue = 3;
		flow.m_MinCharacterStat = 0.05f;
		flow.m_MaxCharacterStat = 0.95f;
		flow.m_MaxQuickItems = 3;
		flow.m_CritDmgPercent = 1.5f;
		flow.m_FrozenDmgPercent = 0.5f;
		flow.m_LuckPercentValue = 0.1f;
		flow.m_DefaultSlots = 3;
		flow.m_MaxSlots = 6;
		flow.m_MaxCharacterViewRadius = 30f;
		flow.m_MaxFortitudeDistance = 20f;
		// The rounds an alluring pool rests after a jump.
		flow.m_AlluringPoolCoolDownAmount = 3;
	}

	TimeOfDayProperties BuildTimeOfDay()
	{
		GameObject go = new GameObject("TimeOfDay");
		TimeOfDayProperties tod = go.AddComponent<TimeOfDayProperties>();
		tod.m_Sun = new GameObject("Sun").AddComponent<Light>();
		tod.m_MoonLight = new GameObject("Moon").AddComponent<Light>();
		tod.m_RealMoonLight = new GameObject("RealMoon").AddComponent<Light>();
		tod.m_TODLightingValues = new Dictionary<TimeOfDayProperties.TimeOfDay, TimeOfDayProperties.TODLightingValue>();
		foreach (TimeOfDayProperties.TimeOfDay time in Enum.GetValues(typeof(TimeOfDayProperties.TimeOfDay)))
		{
			bool night = time == TimeOfDayProperties.TimeOfDay.Night || time == TimeOfDayProperties.TimeOfDay.Dusk;
			tod.m_TODLightingValues[time] = new TimeOfDayProperties.TODLightingValue
			{
				m_LightingDuration = new TimeOfDayProperties.LightingDuration { TimeAmount = 1f },
				m_LightingValues = new TimeOfDayProperties.LightingValues { LightColor = Color.white, Intensity = night ? 0.2f : 1f, m_MoonIntensity = night ? 0.5f : 0f, AmbientIntensity = night ? 0.3f : 1f, DaySoundAmount = night ? 0f : 100f, m_TownLightIntensity = night ? 1f : 0f }
			};
		}
		return tod;
	}

	/// <summary>The overworld HUD pieces the game flow writes to.</summary>
	void BuildHud()
	{
		GameObject canvas = new GameObject("HudCanvas", typeof(RectTransform));
		uiGameTrackerHUD tracker = Child<uiGameTrackerHUD>(canvas, "GameTrackerHUD");
		tracker.m_ChaosText = Child<Text>(tracker.gameObject, "Chaos");
		tracker.m_LifeText = Child<Text>(tracker.gameObject, "Life");
		tracker.m_GoalsText = Child<Text>(tracker.gameObject, "Goals");
		tracker.m_LocationText = Child<Text>(tracker.gameObject, "Location");
		tracker.m_SideQuestText = Child<Text>(tracker.gameObject, "SideQuest");
		tracker.m_FlagAlert.m_Text = Child<Text>(tracker.gameObject, "FlagAlert");
		Child<uiHudButtonRoot>(canvas, "HudButtonRoot").m_ChatBoxTarget = canvas.transform;
		uiCanvasGroupGameMain main = Child<uiCanvasGroupGameMain>(canvas, "uiGameMain");
		main.m_CanvasGroup = main.gameObject.AddComponent<CanvasGroup>();
		Child<uiToolTipManager>(canvas, "ToolTipManager").gameObject.AddComponent<CanvasGroup>();
		uiToolTipChaosLevel chaosTip = tracker.m_ChaosText.gameObject.AddComponent<uiToolTipChaosLevel>();
		chaosTip.m_MoreToolTip = "STR_chaosMeterInfo";
	}

	static T Child<T>(GameObject _parent, string _name) where T : Component
	{
		GameObject go = new GameObject(_name, typeof(RectTransform));
		go.transform.SetParent(_parent.transform, false);
		return go.AddComponent<T>();
	}

	static uiFTKButton Button(GameObject _parent, string _name)
	{
		uiFTKButton button = Child<uiFTKButton>(_parent, _name);
		button.m_UnitySelectable = button.gameObject.AddComponent<Button>();
		return button;
	}

	static FTKInputFieldSelectable InputField(GameObject _parent, string _name)
	{
		GameObject holder = Child<RectTransform>(_parent, _name + "Root").gameObject;
		FTKInputFieldSelectable field = Child<FTKInputFieldSelectable>(holder, _name);
		field.m_UnitySelectable = field.gameObject.AddComponent<Selectable>();
		field.m_Text = Child<Text>(field.gameObject, "Text");
		field.m_TextButton = Child<Button>(field.gameObject, "TextButton");
		return field;
	}

	/// <summary>The front end under the main canvas: title screen, game configuration, waiting room, lobby, resume browser.</summary>
	void BuildFrontEnd(uiStartGame _startGame)
	{
		FTKInput input = new GameObject("FTKInput").AddComponent<FTKInput>();
		input.m_StandaloneInputModule = input.gameObject.AddComponent<Rewired.Integration.UnityUI.RewiredStandaloneInputModule>();
		FTKUI ui = new GameObject("FTKUI").AddComponent<FTKUI>();
		ui.m_MainCanvas = Child<RectTransform>(ui.gameObject, "MainCanvas");
		ui.m_MainCanvas.gameObject.AddComponent<CanvasGroup>();
		ui.m_SystemCanvas = Child<RectTransform>(ui.gameObject, "SystemCanvas").gameObject;
		ui.m_SystemCanvas.SetActive(false);
		ui.m_PoiNameTags = Child<RectTransform>(ui.gameObject, "PoiNameTags");
		ui.m_HexStatusOverworld = Child<uiHexStatusOverworld>(ui.m_MainCanvas.gameObject, "HexStatusOverworld");
		ui.m_PoiNameTagPrefab = Resources.Load<uiPoiNameTag>("PoiNameTag");
		new GameObject("VisualParams").AddComponent<VisualParams>();
		new GameObject("DiscordController").AddComponent<DiscordController>();
		GameObject canvas = ui.m_MainCanvas.gameObject;

		m_TitleScreen = Child<uiTitleScreen>(canvas, "TitleScreen");
		m_TitleScreen.m_SoloText = Child<Text>(m_TitleScreen.gameObject, "Solo");
		m_TitleScreen.m_SoloText.text = "Single Player";
		m_TitleScreen.m_OptionButton = Button(m_TitleScreen.gameObject, "Options").transform;
		m_TitleScreen.m_LeaveButton = Button(m_TitleScreen.gameObject, "Leave").transform;

		_startGame.m_RegionCodeLookup = new RegionCodeLookup();
		_startGame.m_GameConfig = BuildGameConfig(canvas);
		_startGame.m_WaitingRoom = BuildWaitingRoom(canvas);
		_startGame.m_Lobby = Inactive(Child<uiScreen>(canvas, "Lobby"));
		_startGame.m_ResumeBrowser = Inactive(Child<ResumeBrowser>(canvas, "ResumeBrowser"));
		_startGame.m_ChatBoxPrefab = Resources.Load<uiChatBox>("ChatBox");
	}

	static T Inactive<T>(T _c) where T : Component
	{
		_c.gameObject.SetActive(false);
		return _c;
	}

	GameConfig BuildGameConfig(GameObject _canvas)
	{
		GameObject go = Child<RectTransform>(_canvas, "GameConfig").gameObject;
		go.SetActive(false);
		GameConfig config = go.AddComponent<GameConfig>();
		config.m_GameDefRoot = Child<RectTransform>(go, "GameDefs");
		GameDefButton defButton = Child<GameDefButton>(config.m_GameDefRoot.gameObject, "GameDefButton");
		defButton.m_UnitySelectable = defButton.gameObject.AddComponent<Button>();
		defButton.m_GameDefNameText = Child<Text>(defButton.gameObject, "Text");
		config.m_GameDefButtonPrefab = defButton;
		config.m_Trophies = new GameConfig.Trophy[3];
		for (int i = 0; i < config.m_Trophies.Length; i++)
		{
			config.m_Trophies[i] = new GameConfig.Trophy { m_Back = Child<RectTransform>(go, "TrophyBack" + i), m_Crown = Child<RectTransform>(go, "TrophyCrown" + i) };
		}
		config.m_GameType = Child<Dropdown>(go, "GameType");
		config.m_Difficulty = Child<Dropdown>(go, "Difficulty");
		config.m_CreateGame = Child<Button>(go, "CreateGame");
		config.m_CreateGame.onClick.AddListener(config.OnStartGame);
		config.m_CreateGameText = Child<Text>(config.m_CreateGame.gameObject, "Text");
		config.m_BackButton = Child<Button>(go, "Back");
		config.m_RoomMessage = InputField(go, "RoomMessage");
		config.m_Password = InputField(go, "Password");
		config.m_Region = Child<Dropdown>(go, "Region");
		config.m_RegionRoot = Child<RectTransform>(Child<RectTransform>(go, "RegionHolder").gameObject, "RegionRoot").gameObject;
		config.m_CanvasGroup = go.AddComponent<CanvasGroup>();
		config.m_ErrorText = Child<Text>(go, "Error");
		config.m_InfoText = Child<Text>(go, "Info");
		config.m_ResumeScreen = Child<RawImage>(go, "ResumeScreen");
		config.m_GameDefTitleText = Child<Text>(go, "GameDefTitle");
		config.m_GameDefInfo1Text = Child<Text>(go, "GameDefInfo1");
		config.m_GameDefInfo2Text = Child<Text>(go, "GameDefInfo2");
		config.m_GameDiffTitleText = Child<Text>(go, "DiffTitle");
		config.m_GameDiffDescriptionText = Child<Text>(go, "DiffDescription");
		config.m_GameDiffDynamicText = Child<Text>(go, "DiffDynamic");
		config.m_CurrentGameDefText = Child<Text>(go, "CurrentGameDef");
		config.m_CurrentGameDefImage = Child<Image>(go, "CurrentGameDefImage");
		return config;
	}

	WaitingRoom BuildWaitingRoom(GameObject _canvas)
	{
		GameObject go = Child<RectTransform>(_canvas, "WaitingRoom").gameObject;
		go.SetActive(false);
		WaitingRoom room = go.AddComponent<WaitingRoom>();
		room.m_GameRoomName = Child<Text>(go, "RoomName");
		room.m_ListRoot = Child<RectTransform>(go, "Players");
		room.m_PlayerPrefab = Resources.Load<uiPotentialPlayer>("PotentialPlayer");
		room.m_StartGameButton = Child<Button>(go, "StartGame");
		room.m_StartGameButton.onClick.AddListener(room.OnCharacterSelect);
		room.m_BackButton = Child<Button>(go, "Back");
		room.m_RefreshButton = Button(go, "Refresh").GetComponent<Button>();
		room.m_DiscordButton = Child<uiDiscordPopup>(go, "Discord");
		room.m_GameDefTitleText = Child<Text>(go, "GameDefTitle");
		room.m_GameDefInfoText = Child<Text>(go, "GameDefInfo");
		room.m_GameDiffTitleText = Child<Text>(go, "DiffTitle");
		room.m_GameDiffInfoText = Child<Text>(go, "DiffInfo");
		return room;
	}

	/// <summary>Runs that many frames of the player loop.</summary>
	public void Run(int _frames)
	{
		for (int i = 0; i < _frames; i++)
		{
			EngineLoop.Step(FrameTime);
		}
	}

	/// <summary>Runs frames until that much game time has passed.</summary>
	public void RunSeconds(float _seconds)
	{
		Run((int)Math.Ceiling(_seconds / FrameTime));
	}

	/// <summary>Runs frames until the condition holds (at most _maxFrames); true when it does.</summary>
	public bool RunUntil(Func<bool> _done, int _maxFrames = 3000)
	{
		for (int i = 0; i < _maxFrames && !_done(); i++)
		{
			EngineLoop.Step(FrameTime);
		}
		return _done();
	}
}

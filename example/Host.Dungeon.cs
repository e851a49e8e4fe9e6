using System;
using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dungeons: the adventure's dungeon settings (rooms per floor, default shuffle bags, bosses; the fixed
/// Harazuel and SnowMountain), the dungeon dioramas (two rooms per diorama code, each with its traps,
/// mini-encounter spot, doors, stair and camera points), the dungeon scroller with its flow graph, the
/// room HUD (static message, slot legend, vote buttons) and the party's entry into the map's dungeon.
/// The dungeon graphs are not rebuilt: where the flow graph would move on, the host calls the next step.
/// </summary>
public partial class Host
{
	public static readonly string[] DungeonDioramaCodes = { "baseCR", "baseFC", "baseHZ", "baseSM" };

	public MiniHexDungeon m_Dungeon;
	public DungeonScroller m_Scroller;
	public PlayMakerFSM m_DungeonFlow;
	public VoteButtonContainer m_VoteButtons;

	/// <summary>The map's (first) dungeon, set at a new game.</summary>
	void BuildDungeonScene()
	{
		SetUpDungeonProperties(GameDefinition.Instance);
		BuildDioramas();
		GameObject flow = new GameObject("DungeonFlow");
		m_DungeonFlow = flow.AddComponent<PlayMakerFSM>();
		m_Scroller = flow.AddComponent<DungeonScroller>();
		m_Scroller.m_ScrollCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		GameLogic.Instance.m_DungeonFlow = m_DungeonFlow;
		GameLogic.Instance.m_DungeonScroller = m_Scroller;

		FTKHub.Instance.m_OverlayCamera.gameObject.AddComponent<FadeToColor>().enabled = false;
		new GameObject("HitEffectManager").AddComponent<HitEffectManager>().m_Fallback = new GameObject("HitEffect").AddComponent<HitEffect>();
		DefaultFXBundles fx = new GameObject("DefaultFXBundles").AddComponent<DefaultFXBundles>();
		fx.m_FXBundles["Death"] = new DefaultFXBundles.FXBundle();
		fx.m_FXBundles["DamagedHeavy"] = new DefaultFXBundles.FXBundle();
		// The chests' props (art): an opening chest with its animator.
		foreach (FTK_treasureChestSkins row in FTK_treasureChestSkinsDB.GetDB().GetArray())
		{
			string name = "Chest" + row.m_ID;
			Resources.RegisterPrefab(name, () =>
			{
				GameObject chest = new GameObject(name);
				chest.AddComponent<Animator>();
				return chest.AddComponent<EncounterChest>().gameObject;
			});
			row.m_Asset = Resources.Load<EncounterChest>(name);
		}
		BuildRoomHud();
	}

	/// <summary>
	/// The adventure's dungeons: main dungeons of 5 rooms a floor with a boss and boss door on the last floor
	/// and a royal chest at the end; mini dungeons of 4 rooms ending in the chaos generator. Every floor
	/// takes the default shuffle bag. Harazuel and SnowMountain have their own bosses.
	/// </summary>
	public static void SetUpDungeonProperties(GameDefinition _def)
	{
		DungeonTypePropteries main = _def.m_DungeonTypeProperties[MiniHexDungeon.DungeonType.Main];
		main.m_Rooms = 5;
		main.m_HasBoss = true;
		main.m_HasBossDoor = true;
		main.m_UseCustomBoss = true;
		main.m_CustomBossIndex = new FTK_enemySet.ID[] { FTK_enemySet.ID.Haunt06 };
		main.m_LastRoom = DungeonTypePropteries.DungeonSpecial.RoyalChest;
		main.ShuffleBagDefault();
		DungeonTypePropteries mini = _def.m_DungeonTypeProperties[MiniHexDungeon.DungeonType.Mini];
		mini.m_Rooms = 4;
		mini.m_LastRoom = DungeonTypePropteries.DungeonSpecial.Encounter;
		mini.ShuffleBagDefault();
		_def.m_DungeonOverride[FTK_dungeonEncounter.ID.Harazuel] = new DungeonTypePropteries
		{
			m_Depth = 2, m_Rooms = 2, m_HasBoss = true, m_UseCustomBoss = true,
			m_CustomBossIndex = new FTK_enemySet.ID[] { FTK_enemySet.ID.Haunt06, FTK_enemySet.ID.Haunt06, FTK_enemySet.ID.Haunt06 }
		};
		DungeonTypePropteries snow = new DungeonTypePropteries
		{
			m_Depth = 1, m_Rooms = 4, m_HasBoss = true, m_UseCustomBoss = true,
			m_CustomBossIndex = new FTK_enemySet.ID[] { FTK_enemySet.ID.Haunt06 }
		};
		snow.ShuffleBagDefault();
		_def.m_DungeonOverride[FTK_dungeonEncounter.ID.SnowMountain] = snow;
	}

	/// <summary>The dungeon dioramas: per code a SceneDiorama with its two rooms; the mini encounters' objects.</summary>
	void BuildDioramas()
	{
		DioramaManager manager = DioramaManager.Instance;
		GameObject managerGo = manager.gameObject;
		for (int i = 0; i < DungeonDioramaCodes.Length; i++)
		{
			GameObject sceneGo = new GameObject(DungeonDioramaCodes[i]);
			sceneGo.transform.SetParent(managerGo.transform, false);
			sceneGo.transform.position = new Vector3(0f, -100f * (i + 1), 0f);
			SceneDiorama scene = sceneGo.AddComponent<SceneDiorama>();
			bool harazuel = DungeonDioramaCodes[i] == "baseHZ";
			scene.m_Prefab = harazuel ? DungeonRoom<DioramaDungeonHarazuel>(sceneGo, "RoomA") : DungeonRoom<DioramaDungeon>(sceneGo, "RoomA");
			scene.m_Prefab2 = harazuel ? DungeonRoom<DioramaDungeonHarazuel2>(sceneGo, "RoomB") : DungeonRoom<DioramaDungeon>(sceneGo, "RoomB");
			// The manager is awake (the combat diorama's): the code is listed here as its Awake would.
			manager.m_DioramaTable[sceneGo.name] = scene.m_Prefab;
			scene.m_Prefab.m_SceneDiorama = scene;
			scene.m_Prefab2.m_SceneDiorama = scene;
		}
		GameObject top = new GameObject("MountainTop");
		top.transform.SetParent(managerGo.transform.Find("baseSM"), false);
		manager.m_MountainTop = DungeonRoom<DioramaDungeon>(top, "Summit");
		manager.m_MountainTop.m_SceneDiorama = top.transform.parent.GetComponent<SceneDiorama>();

		FTK_dungeonMiniEncounterDB.Get(FTK_dungeonMiniEncounter.ID.DungeonMerchant).m_EncounterObject = MiniEncounterObject<DungeonEncounterBase>("DungeonMerchantObject");
		FTK_dungeonMiniEncounterDB.Get(FTK_dungeonMiniEncounter.ID.VexorGenerator).m_EncounterObject = MiniEncounterObject<ChaosGeneratorDungeonEncounter>("ChaosGeneratorObject");
	}

	/// <summary>A mini encounter's object (prefab): its animator and, for the generator, its destruction effect.</summary>
	static T MiniEncounterObject<T>(string _name) where T : DungeonEncounterBase
	{
		GameObject go = new GameObject(_name);
		go.AddComponent<Animator>();
		T encounter = go.AddComponent<T>();
		ChaosGeneratorDungeonEncounter generator = encounter as ChaosGeneratorDungeonEncounter;
		if (generator != null)
		{
			generator.m_DestructionFX = new GameObject("DestructionFX");
			generator.m_DestructionFX.transform.SetParent(go.transform, false);
			generator.m_DestructionFX.SetActive(false);
		}
		return encounter;
	}

	/// <summary>
	/// One dungeon room: room, stair, end-room and exit pieces, three enemy stands, the camera points, two
	/// traps (Trap1 spikes, Trap2 axes), the mini-encounter spot and the two doors.
	/// </summary>
	static T DungeonRoom<T>(GameObject _scene, string _name) where T : DioramaDungeon
	{
		GameObject go = new GameObject(_name);
		go.transform.SetParent(_scene.transform, false);
		go.SetActive(false);
		T room = go.AddComponent<T>();
		room.m_Room = Part(go, "Room");
		room.m_Stair = Part(go, "Stair");
		room.m_EndRoom = Part(go, "EndRoom");
		room.m_ExitAsset = Part(go, "Exit");
		room.m_ExitTarget = Part(go, "ExitTarget");
		room.m_ExitTarget.localPosition = new Vector3(0f, 0f, -6f);
		for (int i = 0; i < 3; i++)
		{
			Transform stand = Part(go, "EnemyTarget" + i);
			stand.localPosition = new Vector3(i - 1f, 0f, -3f);
			room.m_EnemyTargets.Add(stand);
		}
		Transform shots = Part(go, "CameraShots");
		shots.gameObject.AddComponent<CameraShotManager>();
		Part(shots.gameObject, "Start").localPosition = new Vector3(0f, 2f, 4f);
		Part(shots.gameObject, "ScrollStart").localPosition = new Vector3(0f, 2f, 5f);
		Part(shots.gameObject, "StairStand").localPosition = new Vector3(0f, 1f, -4f);
		room.m_Traps[MiniHexDungeon.EncounterType.Trap1] = Trap(go, "SpikeTrap", FTK_dungeonTrap.ID.spikesGeneric);
		room.m_Traps[MiniHexDungeon.EncounterType.Trap2] = Trap(go, "AxeTrap", FTK_dungeonTrap.ID.axesGeneric);
		Transform spot = Part(go, "DungeonEncounter");
		spot.localPosition = new Vector3(0f, 0f, -3f);
		room.m_DungeonEncounter = spot.gameObject.AddComponent<DungeonEncounterReceiver>();
		room.m_Door = Door(go, "Door", DungeonDoor.DoorType.Wood);
		room.m_BossDoor = Door(go, "BossDoor", DungeonDoor.DoorType.Metal);
		DioramaDungeonHarazuel2 harazuel2 = room as DioramaDungeonHarazuel2;
		if (harazuel2 != null)
		{
			harazuel2.m_Portal = Part(go, "Portal");
		}
		return room;
	}

	static Transform Part(GameObject _parent, string _name)
	{
		GameObject go = new GameObject(_name);
		go.transform.SetParent(_parent.transform, false);
		return go.transform;
	}

	static DungeonTrap Trap(GameObject _room, string _name, FTK_dungeonTrap.ID _id)
	{
		Transform t = Part(_room, _name);
		Part(t.gameObject, "Model").gameObject.AddComponent<Animator>();
		t.gameObject.SetActive(false);
		DungeonTrap trap = t.gameObject.AddComponent<DungeonTrap>();
		trap.m_ID = _id;
		trap.m_ExtraAssets.Add(Part(_room, _name + "Extra").gameObject);
		trap.m_SoundObject = t.gameObject;
		return trap;
	}

	static DungeonDoor Door(GameObject _room, string _name, DungeonDoor.DoorType _type)
	{
		Transform t = Part(_room, _name);
		DungeonDoor door = t.gameObject.AddComponent<DungeonDoor>();
		door.m_Animator = t.gameObject.AddComponent<Animator>();
		door.m_DoorType = _type;
		door.m_BashOutput = FTK_slotOutput.ID.doorBash;
		door.m_SkilledBashOutput = FTK_slotOutput.ID.skilledDoorBash;
		return door;
	}

	/// <summary>The room HUD: static message, the fade and the vote focus.</summary>
	void BuildRoomHud()
	{
		GameObject canvas = FTKUI.Instance.m_MainCanvas.gameObject;
		uiStaticMessageHud hud = Child<uiStaticMessageHud>(canvas, "StaticMessage");
		hud.m_Root = hud.gameObject;
		hud.m_Message = Child<Text>(hud.gameObject, "Message");
		hud.m_SubMessage = Child<Text>(hud.gameObject, "SubMessage");
		FTKUI.Instance.m_InGameFade = Child<Image>(canvas, "InGameFade");
		FTKUI.Instance.m_InGameFade.gameObject.SetActive(false);
		EncounterSession.Instance.m_VoteInputFocus = Child<FTKInputFocus>(canvas, "VoteInputFocus");
	}

	/// <summary>The hero HUD's vote buttons (part of the hero prefab).</summary>
	static void BuildVoteButtons(uiPlayerMainHud _hud)
	{
		GameObject votes = new GameObject("VoteButtons", typeof(RectTransform));
		votes.SetActive(false);
		votes.transform.SetParent(_hud.transform, false);
		votes.AddComponent<Image>();
		foreach (VoteButton.VoteOption option in Enum.GetValues(typeof(VoteButton.VoteOption)))
		{
			GameObject b = new GameObject("Vote" + option, typeof(RectTransform));
			b.transform.SetParent(votes.transform, false);
			b.AddComponent<Button>();
			Child<Text>(b, "Label").text = option.ToString().ToUpper();
			VoteButton vote = b.AddComponent<VoteButton>();
			vote.m_Option = option;
			vote.m_CharacterAbilityMark = Child<RectTransform>(b, "AbilityMark").gameObject;
		}
		VoteButtonContainer container = votes.AddComponent<VoteButtonContainer>();
		container.m_PlayerHud = _hud;
		container.m_Prompt = Child<Text>(votes, "Prompt");
		votes.SetActive(true);
	}

	/// <summary>The hero stands on the dungeon's tile and the party goes in (what the location menu entry does); the dungeon's music plays.</summary>
	public void EnterDungeon()
	{
		EnterHex(m_Hero, m_Dungeon.m_HexLand);
		// The game-flow graph notes who went into which dungeon; the turn goes back to the enterer.
		GameFlow.Instance.m_DungeonEntered = m_Dungeon;
		GameFlow.Instance.m_DungeonEnterCow = m_Hero;
		GameFlowMC.Instance.m_JustEnderDungeon = true;
		m_Dungeon.OnLoadParty(m_Hero);
		Run(3);
	}

	/// <summary>The party goes in and the room at the party's place is set to _room (the test's layout); the scroll goes there.</summary>
	public void EnterAndScrollTo(MiniHexDungeon.RoomInfo _room)
	{
		EnterDungeon();
		m_Dungeon.m_DungeonEncounters[0][0] = _room;
		ScrollToCurrentRoom();
	}

	/// <summary>
	/// What the dungeon graph does on its way to the next room: the room's encounter starts (Encounter), the
	/// scroller is told the room and goes (PrepareScroll, StartScrolling), the scroll runs out ("scrollDone"),
	/// ScrollComplete and FinishScrolling; an enemy room's fight starts on arriving, and the combat music graph updates
	/// after the turns the enemies open with.
	/// </summary>
	public void ScrollToCurrentRoom(bool _playCameraCut = true)
	{
		m_Dungeon.Encounter(m_Hero.m_FTKPlayerID);
		Run(1);
		m_Scroller.m_CurrentPlayer = m_Hero.m_FTKPlayerID;
		m_Scroller.m_EncounterType = m_Dungeon.m_EncounterType;
		m_Scroller.m_EncounterContext = m_Dungeon.m_EncounterContext;
		m_Scroller.m_PlayStartCameraCut = _playCameraCut;
		if (m_Scroller.m_SectionCurrent == null)
		{
			m_Scroller.m_SectionCurrent = (DioramaDungeon)DioramaManager.Instance.m_DioramaTable[m_Dungeon.GetDioramaCode()];
			m_Scroller.m_SectionCurrent.gameObject.SetActive(true);
			m_Scroller.EnableFog();
		}
		m_Scroller.PrepareScroll();
		int sent = m_DungeonFlow.SentEvents.Count;
		m_Scroller.StartScrolling();
		RunUntil(() => m_DungeonFlow.SentEvents.Skip(sent).Any(e => e == "scrollDone" || e == "dontScroll"), 300);
		m_Scroller.ScrollComplete();
		m_Scroller.FinishScrolling();
		m_Scroller.TransitionComplete();
		Run(1);
		UpdateCombatMusic();
	}
}

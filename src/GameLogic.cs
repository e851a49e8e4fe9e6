using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GridEditor;
using UnityEngine;

/// <summary>
/// The game's logic hub on every client: the current player, the game mode, the world registries
/// (hexes per realm, POIs per type, quests), the event conveyor (chaos and scourge events that
/// move one slot per round) and the per-turn update of the world managers.
/// </summary>
public class GameLogic : FTKNetworkNonMC
{
	public enum GameMode
	{
		SinglePlayer,
		Multiplayer,
		LocalMultiplayer,
		ON,
		kNormal,
	}

	public enum EventType
	{
		Chaos,
		Scourge,
	}

	/// <summary>An event on the conveyor; it happens when its slot reaches 0.</summary>
	public class ScheduledEvent
	{
		public EventType m_Type;
		public int m_Slot;
	}

	public static string gAction = string.Empty;
	public static int gGamePlayed;

	static GameLogic gGameLogic;

	public GameMode m_GameMode = GameMode.SinglePlayer;
	[NonSerialized]
	public FTKPlayerID m_CurrentPlayer;
	public float m_Duration;
	[NonSerialized]
	public object m_PhotonDisconnectCause;
	[FTKSerialize]
	public Dictionary<int, Quest> m_QuestTable = new Dictionary<int, Quest>();
	[FTKSerialize]
	public List<ScheduledEvent> m_ScheduledEvents = new List<ScheduledEvent>();
	[FTKSerialize]
	public int[] m_SharedUnlocks = new int[1024];
	// Each world manager's own [FTKSerialize] state, by its type name; given back after the quest table.
	[FTKSerialize]
	public Dictionary<string, string> m_ManagerStates = new Dictionary<string, string>();

	public Dictionary<MiniHexInfo.MiniHexType, List<MiniHexInfo>> m_MiniHexList = new Dictionary<MiniHexInfo.MiniHexType, List<MiniHexInfo>>();
	public Dictionary<FTK_realm.ID, List<HexInfo>> m_BigHexInRealm = new Dictionary<FTK_realm.ID, List<HexInfo>>();
	public Dictionary<FTK_realm.ID, List<HexLand>> m_HexInRealm = new Dictionary<FTK_realm.ID, List<HexLand>>();
	public Dictionary<FTK_realm.ID, List<HexInfo>> m_StoryQuestRealmQueue = new Dictionary<FTK_realm.ID, List<HexInfo>>();
	public List<HexLand> m_AllLandHexes = new List<HexLand>();
	public List<HexLand> m_AllWaterHexes = new List<HexLand>();
	public List<HexLand> m_AllNonWalkableHexes = new List<HexLand>();

	// Tuning values (scene data).
	public int m_SideQuestLifeTime = 15;
	public float m_BoatHealth = 100f;
	public float m_BaseScavengeChance = 0.1f;
	public float m_CurseStatMultiplier = 0.8f;
	public int m_InnFocusGain = 1;
	public int m_LevelUpFocusGain = 1;
	public int m_PoisonDmgPerLvl = 1;
	public float m_PoisonStatPenalty = 0.05f;
	public int m_ReviveFocusGain = 1;
	public float m_ReviveMaxHealthGain = 0.5f;
	public float m_WeaponBaseCritChance = 0.05f;
	public float m_HexLandCloudRadius = 3f;
	public int m_CombatRadius = 1;
	public Dictionary<FTK_realm.ID, int> m_RealmCombatRadius = new Dictionary<FTK_realm.ID, int>();
	public List<ProficiencyBase.Category> m_LimitEnemyBehaviour = new List<ProficiencyBase.Category>();
	public List<FTK_itembase.ID> m_CantSellOrDiscardItems = new List<FTK_itembase.ID>();
	public bool InRangeShowing;

	// The world managers; found in the scene on Awake when not set.
	public WeatherManager m_WeatherManager;
	public TownManager m_TownManager;
	public VolcanoManager m_VolcanoManager;
	public HauntManager m_HauntManager;
	public MiscManager m_MiscManager;
	public HazardHexManager m_HazardHexManager;
	public MiniEncounterManager m_MiniEncounterManager;
	public DayManager m_DayManager;
	public DamageCalculator m_DamageCalculator;
	public DungeonScroller m_DungeonScroller;
	public PlayMakerFSM m_DungeonFlow;

	bool m_WaitRound;
	[NonSerialized]
	public bool m_NewLore;

	public static GameLogic Instance
	{
		get
		{
			if (gGameLogic == null)
			{
				gGameLogic = FindObjectOfType<GameLogic>();
			}
			return gGameLogic;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		gGameLogic = this;
		// Each load of the game scene is one game played; its statistics start here.
		FTKGameStats.Inst = new FTKGameStats();
		FTKGameStats.Inst.Initialize();
		foreach (FTK_realm.ID realm in Enum.GetValues(typeof(FTK_realm.ID)))
		{
			m_HexInRealm[realm] = new List<HexLand>();
			m_StoryQuestRealmQueue[realm] = new List<HexInfo>();
		}
		if (!m_WeatherManager) m_WeatherManager = FindObjectOfType<WeatherManager>();
		if (!m_TownManager) m_TownManager = FindObjectOfType<TownManager>();
		if (!m_VolcanoManager) m_VolcanoManager = FindObjectOfType<VolcanoManager>();
		if (!m_HauntManager) m_HauntManager = FindObjectOfType<HauntManager>();
		if (!m_MiscManager) m_MiscManager = FindObjectOfType<MiscManager>();
		if (!m_HazardHexManager) m_HazardHexManager = FindObjectOfType<HazardHexManager>();
		if (!m_MiniEncounterManager) m_MiniEncounterManager = FindObjectOfType<MiniEncounterManager>();
		if (!m_DayManager) m_DayManager = FindObjectOfType<DayManager>();
		if (!m_DungeonScroller) m_DungeonScroller = FindObjectOfType<DungeonScroller>();
	}

	public override void StateDataSerializePrepare()
	{
		base.StateDataSerializePrepare();
		m_ManagerStates.Clear();
		foreach (GameLogicManagerBase manager in GetManagers())
		{
			m_ManagerStates[manager.GetType().Name] = manager.StateDataSerialize(true);
		}
	}

	/// <summary>The quest table is back by now, so the managers' states (the story quest, side quests) can find their quests.</summary>
	public override void StateDataDeserializeDone()
	{
		base.StateDataDeserializeDone();
		foreach (GameLogicManagerBase manager in GetManagers())
		{
			string state;
			if (m_ManagerStates.TryGetValue(manager.GetType().Name, out state))
			{
				manager.StateDataDeserialize(state, true);
			}
		}
	}

	public static void DebugLog(FTKLog.LogGroup _group, string _text)
	{
		FTKLog.Log(_group, _text);
	}

	public bool IsMultiplayer()
	{
		return m_GameMode == GameMode.Multiplayer;
	}

	public bool IsSinglePlayer()
	{
		return m_GameMode == GameMode.SinglePlayer;
	}

	public bool IsLocalMultiplayer()
	{
		return m_GameMode == GameMode.LocalMultiplayer;
	}

	/// <summary>Starts the offline Photon room the single-player and local games run in.</summary>
	public void CreateOfflineRoom(string _roomName)
	{
		PhotonNetwork.offlineMode = true;
		PhotonNetwork.CreateRoom(_roomName);
	}

	public static void DeleteSaveFile(string _filename)
	{
		if (File.Exists(_filename))
		{
			File.Delete(_filename);
		}
	}

	public CharacterOverworld GetCurrentCOW()
	{
		return FTKHub.Instance.GetCharacterOverworldByFID(m_CurrentPlayer);
	}

	/// <summary>Calls Initialize on every world manager (game start or load); the game session starts here.</summary>
	public void InitializeManagers(bool _isLoadGame)
	{
		foreach (GameLogicManagerBase manager in GetManagers())
		{
			manager.Initialize(_isLoadGame);
		}
		FTKGameStats.Inst.SendStartSession();
	}

	List<GameLogicManagerBase> GetManagers()
	{
		GameLogicManagerBase.gManagers.RemoveAll(m => m == null);
		return new List<GameLogicManagerBase>(GameLogicManagerBase.gManagers);
	}

	/// <summary>
	/// Master: runs every manager's UpdateTurn in turn, waiting while one holds the round
	/// (SetWaitRound), then lets GameFlowMC go on.
	/// </summary>
	public void UpdateTurn(bool _isNewRound)
	{
		StartCoroutine(UpdateTurnCR(_isNewRound));
	}

	IEnumerator UpdateTurnCR(bool _isNewRound)
	{
		foreach (GameLogicManagerBase manager in GetManagers())
		{
			manager.UpdateTurn(_isNewRound);
			while (IsWaiting())
			{
				yield return null;
			}
		}
		GameFlowMC.Instance.m_GameLogicUpdating = false;
	}

	/// <summary>
	/// Every client: on a new round the time of day moves on and the event conveyor moves one slot;
	/// events reaching slot 0 happen (the master has chaos raised by the turn's chaos message or wakes a haunt). Then _cfsm continues.
	/// </summary>
	public void UpdateTurnLocal(bool _isNewRound, ContinueFSM _cfsm)
	{
		if (_isNewRound)
		{
			FTKHub.Instance.m_TimeOfDayProperties.SetTimeOfDay();
			List<ScheduledEvent> due = new List<ScheduledEvent>();
			foreach (ScheduledEvent e in m_ScheduledEvents)
			{
				e.m_Slot--;
				if (e.m_Slot <= 0)
				{
					due.Add(e);
				}
			}
			foreach (ScheduledEvent e in due)
			{
				m_ScheduledEvents.Remove(e);
				if (IsMasterClient)
				{
					FireEvent(e.m_Type);
				}
			}
		}
		_cfsm.Continue(null);
	}

	void FireEvent(EventType _type)
	{
		if (_type == EventType.Chaos)
		{
			// The chaos message shown at the turn's start applies the rise.
			GameFlowMC.Instance.m_ShowChaosIncr = true;
		}
		else
		{
			foreach (MiniHexHaunt haunt in m_HauntManager.m_HauntDictionary.Values)
			{
				if (haunt && !haunt.m_HauntActive && !haunt.m_HauntSealed)
				{
					haunt.ActivateHaunt();
					break;
				}
			}
		}
	}

	/// <summary>Puts an event on every client's conveyor, _slot rounds ahead.</summary>
	public void QueueEvent(EventType _type, int _slot, object _data = null)
	{
		RPCAllSelf("QueueEventRPC", _type, _slot);
	}

	[PunRPC]
	public void QueueEventRPC(EventType _type, int _slot)
	{
		m_ScheduledEvents.Add(new ScheduledEvent { m_Type = _type, m_Slot = _slot });
	}

	public bool ScheduleEventsHasEventType(EventType _type)
	{
		return m_ScheduledEvents.Exists(e => e.m_Type == _type);
	}

	/// <summary>Removes up to _count events of the type, nearest first.</summary>
	[PunRPC]
	public void RemoveEventOfType(EventType _type, int _count)
	{
		for (int i = 0; i < _count; i++)
		{
			ScheduledEvent nearest = null;
			foreach (ScheduledEvent e in m_ScheduledEvents)
			{
				if (e.m_Type == _type && (nearest == null || e.m_Slot < nearest.m_Slot))
				{
					nearest = e;
				}
			}
			if (nearest == null)
			{
				return;
			}
			m_ScheduledEvents.Remove(nearest);
		}
	}

	public void SetWaitRound()
	{
		m_WaitRound = true;
	}

	public void ResumeWaitRound()
	{
		m_WaitRound = false;
	}

	public bool IsWaiting()
	{
		return m_WaitRound;
	}

	public List<MiniHexInfo> GetPOIList(MiniHexInfo.MiniHexType _type)
	{
		List<MiniHexInfo> list;
		if (!m_MiniHexList.TryGetValue(_type, out list))
		{
			list = new List<MiniHexInfo>();
			m_MiniHexList[_type] = list;
		}
		return list;
	}

	/// <summary>After the map is built or loaded: drops POIs that no longer exist from the lists.</summary>
	public void InitializePOIMapData()
	{
		foreach (List<MiniHexInfo> list in m_MiniHexList.Values)
		{
			list.RemoveAll(p => p == null);
		}
	}

	public int GetCombatRadius(FTK_realm.ID _realm)
	{
		int radius;
		return m_RealmCombatRadius.TryGetValue(_realm, out radius) ? radius : m_CombatRadius;
	}

	public MiniHexDungeon GetRealmMainDungeon(FTK_realm.ID _realm)
	{
		foreach (MiniHexInfo poi in GetPOIList(MiniHexInfo.MiniHexType.Dungeon))
		{
			MiniHexDungeon dungeon = (MiniHexDungeon)poi;
			if (dungeon.m_HexLand.m_HexInfo.m_Realm == _realm && dungeon.GetDungeonType() == MiniHexDungeon.DungeonType.Main)
			{
				return dungeon;
			}
		}
		return null;
	}

	public MiniHexDungeon GetSpecificDungeon(FTK_dungeonEncounter.ID _id)
	{
		foreach (MiniHexInfo poi in GetPOIList(MiniHexInfo.MiniHexType.Dungeon))
		{
			if (((MiniHexDungeon)poi).m_ID == _id)
			{
				return (MiniHexDungeon)poi;
			}
		}
		return null;
	}

	/// <summary>Masked (Demis) encounters: the enemy codes are shuffled with the game's random.</summary>
	public void RandomizeEnemyEncounter(List<string> _enemyCodes, CharacterOverworld _cow)
	{
		_enemyCodes.Shuffle();
	}

	/// <summary>Removes the quests (and their ids from the side-quest list) on every client.</summary>
	public void RemoveQuests(int[] _ids, bool _completed)
	{
		RPCAllSelf("RemoveQuestsRPC", _ids, _completed);
	}

	[PunRPC]
	public void RemoveQuestsRPC(int[] _ids, bool _completed)
	{
		foreach (int id in _ids)
		{
			Quest quest;
			if (m_QuestTable.TryGetValue(id, out quest))
			{
				quest.m_IsCompleted |= _completed;
				quest.RemoveDestinationMarks();
				m_QuestTable.Remove(id);
			}
			// A side quest carried out counts on each player's statistic.
			if (GameEventManager.Instance.m_SideQuestIDs.Remove(id) && _completed)
			{
				StatsAchievements.FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_SIDE_QUESTS_COMPLETED, 1, true);
			}
		}
		uiGameTrackerHUD.Instance.RefreshSideQuestDisplay();
	}

	public void SyncQuestDestination(int _questID, HexLandID _destination, HexLandID _destination2)
	{
		RPCAllButSelf("SyncQuestDestinationRPC", _questID, _destination, _destination2);
	}

	[PunRPC]
	public void SyncQuestDestinationRPC(int _questID, HexLandID _destination, HexLandID _destination2)
	{
		Quest quest = m_QuestTable[_questID];
		quest.m_Destination = _destination;
		quest.m_Destination2 = _destination2;
		quest.MarkDestinations();
	}

	/// <summary>A quest made on the master arrives: into the quest table, its POIs list it.</summary>
	[PunRPC]
	public void AddQuestRPC(Quest _quest)
	{
		m_QuestTable[_quest.m_QuestID] = _quest;
		_quest.MarkDestinations();
	}

	/// <summary>
	/// The enemies of one dungeon room on floor _floor: one per hero (at most the combat cap), drawn
	/// with _rand among the ordinary enemies (no bosses, no scourges, not the mimic, which only a
	/// mimic chest's reveal fights: EncounterSessionMC.CommenceRevealBattle) whose level is nearest
	/// the floor's difficulty.
	/// </summary>
	public List<FTK_enemyCombat.ID> GetRandomDungeonEnemyEncounter(MiniHexDungeon _dungeon, int _floor, FTKRandom _rand)
	{
		int level = _dungeon.GetDungeonProperties().GetDifficulty(_dungeon, _floor);
		List<FTK_enemyCombat> candidates = new List<FTK_enemyCombat>();
		int bestGap = int.MaxValue;
		foreach (FTK_enemyCombat enemy in FTK_enemyCombatDB.GetDB().GetArray())
		{
			if (enemy.m_IsBoss || enemy.m_IsScourge || enemy.m_ID == FTK_enemyCombat.ID.mimicA.ToString())
			{
				continue;
			}
			int gap = Math.Abs(enemy.GetEnemyLevel() - level);
			if (gap < bestGap)
			{
				bestGap = gap;
				candidates.Clear();
			}
			if (gap == bestGap)
			{
				candidates.Add(enemy);
			}
		}
		List<FTK_enemyCombat.ID> enemies = new List<FTK_enemyCombat.ID>();
		int count = Mathf.Clamp(FTKHub.Instance.m_CharacterOverworlds.Count, 1, GameFlow.Instance.GetMaxEnemyCountForCombat());
		for (int i = 0; i < count && candidates.Count > 0; i++)
		{
			enemies.Add(FTK_enemyCombat.GetEnum(candidates[_rand.Next(0, candidates.Count)].m_ID));
		}
		return enemies;
	}

	/// <summary>The loot chest of an opened dungeon chest: one of the treasure chests at random.</summary>
	public FTK_treasureChests GetTreasureChest()
	{
		FTK_treasureChests[] chests = FTK_treasureChestsDB.GetDB().GetArray();
		return chests[UnityEngine.Random.Range(0, chests.Length)];
	}

	/// <summary>A delivery quest's item has been handed over: the quest now waits for its delivery.</summary>
	public void SetQuestItemPickup(Quest _quest)
	{
		RPCAllSelf("SetQuestItemPickupRPC", _quest.m_QuestID);
	}

	[PunRPC]
	public void SetQuestItemPickupRPC(int _questID)
	{
		m_QuestTable[_questID].m_ItemPickedUp = true;
	}

	/// <summary>
	/// A new game, before the map is built: this client's lore (per lore item, 1 when unlocked and
	/// 2 when revealed, the bits IsUnlockShared/IsRevealShared read) goes to every client.
	/// </summary>
	public void ShareLocalUnlocks()
	{
		int[] flags = new int[m_SharedUnlocks.Length];
		foreach (FTK_loreItem lore in FTK_loreItemDB.GetDB().GetArray())
		{
			int index = (int)FTK_loreItem.GetEnum(lore.m_ID);
			if (index >= 0)
			{
				flags[index] = (lore.IsUnlock() ? 1 : 0) | (lore.IsReveal() ? 2 : 0);
			}
		}
		RPCAllSelf("MergeSharedUnlocks", flags);
	}

	/// <summary>A party member's lore is merged in: an item is open when any player has it.</summary>
	[PunRPC]
	public void MergeSharedUnlocks(int[] _flags)
	{
		for (int i = 0; i < m_SharedUnlocks.Length; i++)
		{
			m_SharedUnlocks[i] |= _flags[i];
		}
	}

	/// <summary>New lore was unlocked: flagged for the HUD to announce.</summary>
	public void SetNewLore()
	{
		m_NewLore = true;
	}

	public void RevealMap()
	{
		foreach (HexLand hex in m_AllLandHexes)
		{
			hex.Reveal();
		}
		foreach (HexLand hex in m_AllWaterHexes)
		{
			hex.Reveal();
		}
	}

	public void RevealHexLand(HexLand _hex, int _radius)
	{
		_hex.Reveal();
		if (_radius > 0)
		{
			_hex.RevealNeighbor();
		}
	}

	/// <summary>The game session ends: back to the game configuration; the party's shared lore goes with it.</summary>
	[PunRPC]
	public void RestartGame()
	{
		FTKGameStats.Inst.SendEndSession();
		m_SharedUnlocks = new int[m_SharedUnlocks.Length];
		gAction = "restart";
	}

	/// <summary>Photon: the connection was lost; the cause goes with the session's end.</summary>
	void OnConnectionFail(DisconnectCause _cause)
	{
		m_PhotonDisconnectCause = _cause;
		FTKGameStats.Inst.SendDisconnect(_cause.ToString());
	}

	/// <summary>Last step of a load: the game's random again from the loaded seed, the loaded party inside again (with its dummies), the
	/// dungeon the party is in and who entered it (from the loaded heroes), the loaded round's time of day, the managers initialized as
	/// loaded, then the caller goes on.</summary>
	public void DeserializeFinal(GameSerialize _gs, Action _onFinished)
	{
		GameFlow.Instance.m_Random = new FTKRandom(GameFlow.Instance.m_RandomSeed);
		FTKHub.Instance.m_CharacterOverworlds.FindAll(cow => cow.m_EnteredDungeon).ForEach(cow => cow.SetEnteredDungeon(true));
		GameFlow.Instance.m_DungeonEnterCow = FTKHub.Instance.m_CharacterOverworlds.Find(cow => cow.m_EnteredDungeon);
		GameFlow.Instance.m_DungeonEntered = GameFlow.Instance.m_DungeonEnterCow ? GameFlow.Instance.m_DungeonEnterCow.GetPOI() as MiniHexDungeon : null;
		FTKHub.Instance.m_TimeOfDayProperties.HardSetTimeOfDay(GameFlow.Instance.TimeIndex);
		InitializeManagers(true);
		_onFinished();
	}

	public static void InitializeHexConnections()
	{
		if (Instance)
		{
			Instance.m_AllLandHexes.RemoveAll(h => h == null);
			Instance.m_AllWaterHexes.RemoveAll(h => h == null);
			// Tiles next to each other are linked across big hexes, tiles to their clouds (with the saved reveal
			// state), each big hex to the big hexes around it.
			List<HexInfo> hexes = GameFlowMC.Instance.m_HexInfos.FindAll(h => h != null);
			List<HexLand> tiles = new List<HexLand>();
			foreach (HexInfo hex in hexes)
			{
				tiles.AddRange(Array.FindAll(hex.m_HexLands, t => t != null));
			}
			HexLand.ConnectAll(tiles);
			foreach (HexInfo hex in hexes)
			{
				hex.CollectClouds();
			}
			float minDist = float.MaxValue;
			foreach (HexInfo a in hexes)
			{
				foreach (HexInfo b in hexes)
				{
					float d = Vector3.Distance(a.transform.position, b.transform.position);
					if (a != b && d < minDist)
					{
						minDist = d;
					}
				}
			}
			foreach (HexInfo a in hexes)
			{
				a.m_NeighborCount = 0;
				foreach (HexInfo b in hexes)
				{
					if (a != b && a.m_NeighborCount < 6 && Vector3.Distance(a.transform.position, b.transform.position) <= minDist * 1.2f)
					{
						a.m_Neighbors[a.m_NeighborCount++] = b;
					}
				}
			}
		}
	}

	/// <summary>Spawns the town POI of every big hex that has a town.</summary>
	public void CreateTown()
	{
		foreach (HexInfo hexInfo in GameFlowMC.Instance.m_HexInfos)
		{
			if (hexInfo.m_TownID != FTK_townStats.ID.None)
			{
				hexInfo.CreateTown(false, string.Empty);
			}
		}
	}

	/// <summary>A port on the first shore tile (land next to water) of each realm that has one.</summary>
	public void CreatePorts()
	{
		// Each port is named by the next dock row (dock00, dock01, ...) of the dock names table.
		int dock = 0;
		foreach (KeyValuePair<FTK_realm.ID, List<HexLand>> realm in m_HexInRealm)
		{
			foreach (HexLand hex in realm.Value)
			{
				if (!hex.IsWater() && hex.CanTravel() && hex.GetPOI() == null && HasWaterNeighbour(hex))
				{
					GameFlowMC.Instance.SpawnBoatDockHex(hex.m_ParentIndex, hex.m_Index, "dock" + (dock++ % Google2u.BoatDockNames.Instance.Rows.Count).ToString("00"));
					break;
				}
			}
		}
	}

	bool HasWaterNeighbour(HexLand _hex)
	{
		List<HexLand> range = new List<HexLand>();
		_hex.GetRange(1, HexLand.SelectType.All, range);
		return range.Exists(h => h.IsWater());
	}

	/// <summary>The ocean has no POIs of its own beyond what the realms place; nothing to spawn.</summary>
	public void CreateOceanPois()
	{
	}

	/// <summary>Whether a POI with this decay rule goes away now.</summary>
	public bool IsCleanUpHex(FTK_enemyCombat.DestroyHex _rule, MiniHexInfo _poi, bool _isNewRound)
	{
		switch (_rule)
		{
			case FTK_enemyCombat.DestroyHex.EndOfTurn:
				return true;
			case FTK_enemyCombat.DestroyHex.HalfDay:
				return _isNewRound && GameFlow.Instance.TimeIndex % (GameFlow.Instance.RoundsPerDay / 2) == 0;
			case FTK_enemyCombat.DestroyHex.NightTime:
				return _isNewRound && FTKHub.Instance.m_TimeOfDayProperties.IsItNight();
		}
		return false;
	}

	public void InstantiateGameObjectOnHexland(string _prefab, HexLandID _id)
	{
		HexLand hex = _id.GetHexLand();
		Instantiate(Resources.Load<GameObject>(_prefab), hex.transform.position, Quaternion.identity);
	}

	public List<FTKPlayerID> GetActivePlayersInAreaOnLand(HexLand _center, int _radius)
	{
		return GetActivePlayersInArea(_center, _radius, HexLand.SelectType.Land).FindAll(fid => !FTKHub.Instance.GetCharacterOverworldByFID(fid).IsInAir());
	}

	public List<FTKPlayerID> GetActivePlayersInAreaInAir(HexLand _center, int _radius)
	{
		return GetActivePlayersInArea(_center, _radius, HexLand.SelectType.All).FindAll(fid => FTKHub.Instance.GetCharacterOverworldByFID(fid).IsInAir());
	}

	/// <summary>The heroes on the map (not waiting to respawn, not in a dungeon) within the radius of the centre.</summary>
	List<FTKPlayerID> GetActivePlayersInArea(HexLand _center, int _radius, HexLand.SelectType _select)
	{
		List<HexLand> range = new List<HexLand>();
		_center.GetRange(_radius, _select, range);
		range.Add(_center);
		List<FTKPlayerID> players = new List<FTKPlayerID>();
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			if (!cow.m_WaitForRespawn && !cow.m_EnteredDungeon && range.Contains(cow.m_HexLand))
			{
				players.Add(cow.m_FTKPlayerID);
			}
		}
		return players;
	}

	public List<FTKPlayerID> GetOtherPlayersInSameRealm(CharacterOverworld _source)
	{
		List<FTKPlayerID> players = new List<FTKPlayerID>();
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			if (cow != _source && !cow.m_WaitForRespawn && !cow.IsInAir() && cow.m_HexLand && cow.m_HexLand.m_HexInfo.m_Realm == _source.m_HexLand.m_HexInfo.m_Realm)
			{
				players.Add(cow.m_FTKPlayerID);
			}
		}
		return players;
	}

	/// <summary>An enemy died in combat: counted as a kill.</summary>
	public void OnEnemyDie(EnemyDummy _enemy)
	{
		DebugLog(FTKLog.LogGroup.Combat, "Enemy died: " + _enemy.name);
		// Every client runs the death, so each player's statistics count the kill.
		foreach (string stat in _enemy.m_EnemyCombat.m_KilledStats)
		{
			StatsAchievements.FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.GetEnum(stat), 1, true);
		}
	}
}

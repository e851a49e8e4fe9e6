/*
 * Keeps the shared state of a networked, turn-based session: round count, chaos and life-pool
 * meters, the chosen difficulty, and the design tuning values read elsewhere. Derived properties
 * turn the round counter into a day, a time-of-day slot and a capped game level. Awake registers
 * custom Photon serializers and publishes this component to PlayMaker. BeginTurn stores a wait ID,
 * runs the local turn update and echoes the ID back through GameFlowMC, while EndTurn sends the
 * request to the master. LocalInitCombatSession collects enemy codes and their tiles from the
 * current character's point of interest and hands them to EncounterSessionMC; chaos and life pool
 * change only through clamping setters that refresh the HUD.
 */
using HutongGames.PlayMaker;
using ExitGames.Client.Photon;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FTKHelp;

/// <summary>
/// Most callers reach this through the static Instance property rather than holding a reference.
/// </summary>
public class GameFlow : FTKNetworkNonMC
{
	[System.NonSerialized]
	[FTKSerialize]
	[ExplicitSync]
	public GridEditor.FTK_gameDifficulty.ID			m_GameDifficulty;					//gameflow:start game dialog


	[FTKSerialize]
	[ExplicitSync]
	public int				m_RoundCount				= 0;				//gameflow:gameflow:pooled by mc (fromNetMainList) (flush) (autocurve)

	[System.NonSerialized]
	[FTKSerialize]
	public int				m_Chaos						= 0;				//gameflow:gameflow (pooled) (autocurve) (flush)
	[System.NonSerialized]
	[FTKSerialize]
	public int				m_LifePool					= 0;				//gameflow:gameflow (pooled) (autocurve) (flush)
    [System.NonSerialized]
    [FTKSerialize]
	public int				m_LifePoolMaxMod					= 0;				//gameflow:gameflow (autocurve) (flush)
	[System.NonSerialized]
	[FTKSerialize]
	[ExplicitSync]
	public int				m_KrakenCoolDownTime		= 0;				//gameflow:gameflow (flush)
	[System.NonSerialized]
	[FTKSerialize]
	[ExplicitSync]
	public bool				m_FindHerbRoundCoolDown		= false;
	[System.NonSerialized]
	[FTKSerialize]
	[ExplicitSync]
	public int				m_ChaosSaves 				= 0;				//gameflow:gameflow:pooled by mc (fromNetMainList) (flush) (autocurve)

	[System.NonSerialized]
	[ExplicitSync]
	[FTKSerialize]
	public int                m_StartTurnIndex;//start turn int

	[System.NonSerialized]
	[FTKSerialize]
	public int				m_RandomSeed					= 0;						//gameflow:restore game variable

	/// <summary>
	/// Read through GetIsAutoEndTurnOverworld.
	/// </summary>
	public bool              m_AutoEndTurnOverworld						= false;//autoEndTurn check for background process

	public int				m_MaxGameLevels;				//gameflow:design parameters (fromNetMainList) (autocurve)
	public int				m_MaxEnemyLevel;
	public int				m_CharacterXpBaseValue		= 0;				//gameflow:design parameters
	public int				m_CharacterHpBaseValue		= 0;				//gameflow:design parameters
	public int				m_MaxCharacterLevels;				//gameflow:design parameters
	public float			m_MinCharacterStat;				//gameflow:design parameters (autocurve:noLegend)
	public float			m_MaxCharacterStat;				//gameflow:design parameters (autocurve:noLegend)
	public int				m_MaxQuickItems;				//gameflow:design parameters (fromNetMainList) (autocurve)
	public float			m_CritDmgPercent;				//gameflow:design parameters (autocurve:noLegend)
	public float			m_FrozenDmgPercent;				//gameflow:design parameters (autocurve:noLegend)
	/// <summary>
	/// GetXpLevelPercent treats this as a cumulative table: the xp for one level is the gap between
	/// that entry and the one before it.
	/// </summary>
	public int[]			m_LevelXpValues			= null;			//gameflow:design parameters (dataTable:customLegend:LevelXpLookup) xp per currLevel to levelup.
    public bool             m_DisableMiniEncounter = false;             //gameflow:design parameters
	public float			m_MaxQuicknessOverdrive		= 120.0f;			//gameflow:design parameters

	public float			m_LuckPercentValue;				//gameflow:design parameters (autocurve) (customLegend:1 = 10% Max Luck)
	public int				m_CausticInkTurns			= 9;
	public int				m_PartyEnterRadius			= 2;				//gameflow:design parameters
	public int				m_KrakenWardRadius;
	public int				m_AlluringPoolCoolDownAmount;
	public int				m_KrakenCoolDownAmount;

	public float			m_MoveSpeed					= 4.0f;				//gameflow:design parameters
	public float			m_MoveSneakSpeed			= 3.0f;				//gameflow:design parameters
	public float			m_MoveSpeedMin				= 1.0f;				//gameflow:design parameters
	public float			m_LookCompleteAt			= 0.2f;				//gameflow:design parameters
	public float			m_MoveAcceleration			= 0.2f;				//gameflow:design parameters
	public float			m_MoveDecceleration			= 1.0f;				//gameflow:design parameters

	public float			m_BoatMoveSpeed				= 4.0f;				//gameflow:design parameters
	public float			m_BoatMoveSpeedMin			= 1.0f;				//gameflow:design parameters
	public float			m_BoatLookCompleteAt		= 0.2f;				//gameflow:design parameters
	public float			m_BoatMoveAcceleration		= 0.2f;				//gameflow:design parameters
	public float			m_BoatMoveDecceleration		= 1.0f;				//gameflow:design parameters

	public float			m_FullSpeedAt				= 0.5f;				//gameflow:design parameters
	public float			m_BoatSlowDownFactor		= 0.65f;			//gameflow:design parameters (customLegend:0.65 means boat will go 65% as fast as runner full speed)

	public int				m_DefaultSlots;				//gameflow:design parameters
	public int				m_MaxSlots;				//gameflow:design parameters
	public float			m_MaxCharacterViewRadius;				//gameflow: Maximum radius that we can lift tiles...

    /// <summary>
    /// Filled lazily by Instance with a scene search and reused afterwards.
    /// </summary>
    private static GameFlow gGameFlow = null;       ///< Instance
    private bool            m_IsAlreadyJoined = false;  ///< true when we have joined a game. false if draft mode or continue.

	public float			m_MaxFortitudeDistance;				//gameflow:design parameters

	public string[]			m_PresetEnemies				= null;			//gameflow:preset enemies data

	[System.NonSerialized]
	public List<FTKPlayerID>			m_LocalPlayerIDQueue;			//gameflow:Used by remote assistants that want to join the game. Player will be taken out of this queue only if accepted by sever.
	[System.NonSerialized]
	public List<string>					m_LocalPlayerNameQueue;			//gameflow:Used by remote assistants that want to join the game. Player will be taken out of this queue only if accepted by sever.

	[System.NonSerialized]
	public bool							m_SpectatorMode;				//gameflow:player not playing
	[System.NonSerialized]
	public CharacterOverworld			m_SpectatorCow;					//gameflow:which cow is doing the spectating
	[System.NonSerialized]
	public bool							m_SpectatorFollowBroken;		//gameflow:player is moving

	[System.NonSerialized]
	public CharacterOverworld			m_DungeonEnterCow;				//gameflow:who entered dungeon
	[System.NonSerialized]
	public MiniHexDungeon				m_DungeonEntered;				//gameflow:which dungeon

	[System.NonSerialized]
	public FTKRandom					m_Random;						//gameflow:system data

	/// <summary>
	/// Holds the server's wait ID from BeginTurn until BeginTurnCompleted sends it back, so one
	/// pending turn start is tracked at a time.
	/// </summary>
	private string m_TmpWaitID;

	/// <summary>
	/// Mean of m_PlayerLevel over all overworld characters, e.g. levels 2, 3 and 5 give 10 / 3 =
	/// 3.33.
	/// </summary>
	public float AveragePlayerLevel
	{
		get
		{
			float tAveragePlayerLevel = 0f;
			foreach (var ifo in FTKHub.Instance.m_CharacterOverworlds)
			{
				tAveragePlayerLevel += ifo.m_CharacterStats.m_PlayerLevel;
			}
			// Float division keeps the fraction; LocalInitCombatSession truncates it with an int
			// cast.
			return tAveragePlayerLevel / FTKHub.Instance.m_CharacterOverworlds.Count;
		}
	}

	public int CurrentGameLevel
	{
		get
		{
			// Day count capped at m_MaxGameLevels, e.g. day 12 with 10 game levels gives level 10.
			return Mathf.Clamp(CurrentGameDay, 0, m_MaxGameLevels);
		}
	}

	public int		CurrentGameDay
	{
		get
		{
			// Rounds to whole days by truncation: 44 rounds / 15 = 2.93, so day 2.
			float tCurrentGameDayFloat = (m_RoundCount / (float)RoundsPerDay);
			int tGameDay = (int)tCurrentGameDayFloat;
			return tGameDay;
		}
	}

	public int		TimeIndex
	{
		get
		{
			// Slot within the current day: 44 % 15 = 14, the last slot before round 45 starts day
			// 3.
			return (m_RoundCount % RoundsPerDay);
		}
	}

	public bool		GameHasChaos
	{
		get
		{
			// A difficulty with m_MaxChaos of 0 turns chaos off; SetChaos and ReduceChaos then
			// return without change.
			return (MaxChaos > 0);
		}
	}

	public int		MaxLifePool
	{
		get
		{
			return GetGameDifficulty().m_StartLifePool + m_LifePoolMaxMod;
		}
	}
	
	public int		MaxChaos
	{
		get
		{
			return GetGameDifficulty().m_MaxChaos;
		}
	}

	public int		RoundsPerDay
	{
		get
		{
			// Fixed day length used by CurrentGameDay and TimeIndex.
			return 15;
		}
	}

	public bool		IsChaos
	{
		get
		{
			return (m_Chaos > 0);
		}
	}

	public bool		FullChaos
	{
		get
		{
			// Without this guard a chaos-less game would report full chaos, since m_Chaos 0 equals
			// MaxChaos 0.
			if (!GameHasChaos)
			{
				return false;
			}
			return (m_Chaos == MaxChaos);
		}
	}

	public bool		IsPermaDeath
	{
		get
		{
			// SetLifePool's clamp keeps the pool from going below zero, so equality is the only
			// permadeath case.
			return m_LifePool == 0;
		}
	}

	public static GameFlow Instance
	{
        get
        {
            if ( gGameFlow == null )
            {
                // The search runs only while the cache is null; the result is still null if the
                // scene holds no GameFlow.
                gGameFlow = GameObject.FindObjectOfType<GameFlow>();
            }

            return gGameFlow;
        }
	}

	private ArrayList GetList()
	{
		var tArrayListProxy = GetComponent<PlayMakerArrayListProxy>();
		return tArrayListProxy.arrayList;
	}

	public void SetGameModeDifficulty(GridEditor.FTK_gameDifficulty.ID _diff)
	{
		m_GameDifficulty = _diff;
		Debug.Log("Game Difficulty Set: " + _diff.ToString());
	}

	public GridEditor.FTK_gameDifficulty GetGameDifficulty()
	{
		// No caching: each call hits the difficulty database.
		return GridEditor.FTK_gameDifficultyDB.GetDB().GetEntry(m_GameDifficulty);
	}

	public bool IsGameJoined()
	{
		return m_IsAlreadyJoined;
	}

	protected override void Awake()
	{
		base.Awake();

        // Publishes the game object and this component as PlayMaker globals goGameFlow and
        // compGameFlow so state machines can reach GameFlow.
        FsmGameObject tFsmGameObject = FsmVariables.GlobalVariables.GetFsmGameObject("goGameFlow");
        tFsmGameObject.Value = this.gameObject;
        FsmObject tFsmObject = FsmVariables.GlobalVariables.GetFsmObject("compGameFlow");
        tFsmObject.Value = this;

        // Each type gets a one-byte Photon custom type code; Photon needs these codes unique and
        // registered the same way on every client, or payloads can't be read back.
        PhotonPeer.RegisterType(typeof(Color), (byte)'C', new SerializeMethod(FTKUtil.SerializeColor), new DeserializeMethod(FTKUtil.DeserializeColor));
        PhotonPeer.RegisterType(typeof(FTKPlayerID), (byte)'F', new SerializeMethod(FTKPlayerID.Serialize), new DeserializeMethod(FTKPlayerID.Deserialize));
		PhotonPeer.RegisterType(typeof(GameFlowMC.FTKPlayerInfo), (byte)'H', new SerializeMethod(GameFlowMC.FTKPlayerInfo.Serialize), new DeserializeMethod(GameFlowMC.FTKPlayerInfo.Deserialize));
        PhotonPeer.RegisterType(typeof(HexLandID), (byte)'L', new SerializeMethod(HexLandID.Serialize), new DeserializeMethod(HexLandID.Deserialize));
		PhotonPeer.RegisterType(typeof(EncounterSessionMC.FightOrderEntry), (byte)'E', new SerializeMethod(EncounterSessionMC.FightOrderEntry.Serialize), new DeserializeMethod(EncounterSessionMC.FightOrderEntry.Deserialize));
        PhotonPeer.RegisterType(typeof(DummyDamageInfo), (byte)'G', new SerializeMethod(DummyDamageInfo.Serialize), new DeserializeMethod(DummyDamageInfo.Deserialize));
        PhotonPeer.RegisterType(typeof(Quest), (byte)'U', new SerializeMethod(Quest.Serialize), new DeserializeMethod(Quest.Deserialize));
        PhotonPeer.RegisterType(typeof(ContinueFSM), (byte)'S', new SerializeMethod(ContinueFSM.Serialize), new DeserializeMethod(ContinueFSM.Deserialize));

        // Queues start empty for remote assistants waiting to be accepted into the game.
        m_LocalPlayerIDQueue = new List<FTKPlayerID>();
		m_LocalPlayerNameQueue = new List<string>();

		// Fresh session: counters reset and the join flag cleared.
		m_RoundCount = 0;
		m_Chaos = 0;
		m_IsAlreadyJoined = false;
	}

	public void GatherCombatEnemies()
	{
	}	

	public enum CombatType
	{
		Fight			= 0,
		Ambush			= 1,
		Defend			= 2,
		FightDefend		= 3,
		FightSolo		= 4,
	}

	/// <summary>
	/// Three enemies only when exactly three players are in the game; any other player count,
	/// including four, gets two.
	/// </summary>
	public int GetMaxEnemyCountForCombat()
	{
		return FTKHub.Instance.TotalPlayers != 3 ? 2 : 3;
	}
	
	/// <summary>
	/// Builds a combat from the current character's tile: the event string sets the combat type,
	/// the tile's point of interest supplies enemy codes with their tiles as two parallel lists
	/// plus the diorama and enemy set, then nearby players are gathered and all of it goes to
	/// EncounterSessionMC with _cfsm to continue afterwards.
	/// </summary>
	public void LocalInitCombatSession(string _event, ContinueFSM _cfsm)
	{
		// Lowered so matching ignores case, e.g. "FightSolo" matches "fightsolo"; an unknown
		// string is logged and leaves the type at Fight.
		_event = _event.ToLower();
		CombatType ctype = CombatType.Fight;
		switch(_event)
		{
		case "fight":
			ctype = CombatType.Fight;
			break;
		case "ambush":
			ctype = CombatType.Ambush;
			break;
		case "defend":
			ctype = CombatType.Defend;
			break;
		case "fightdefend":
			ctype = CombatType.FightDefend;
			break;
		case "fightsolo":
			ctype = CombatType.FightSolo;
			break;
		default:
			Debug.LogError("Error LocalInitCombatSession");
			break;
		}
		Movement.Instance.ClearAllPaths();
		CharacterOverworld tCurrCOW = GameLogic.Instance.GetCurrentCOW();

		List<HexLand> combatRange = new List<HexLand>();
		List<HexLand> fortitudeRange = new List<HexLand>();
		// The radius depends on the tile's realm; GetCombatRange fills both the combat and the
		// fortitude tile lists used later for the player search.
		int combatRadius = GameLogic.Instance.GetCombatRadius(tCurrCOW.m_HexLand.m_HexInfo.m_Realm);
		tCurrCOW.m_HexLand.GetCombatRange(combatRadius, true, combatRange, fortitudeRange);

		List<string> InEnemyCodes = new List<string>();
		List<HexLandID> InEnemyHexLandIDs = new List<HexLandID>();

		// Only the enemy branch sets the two exclude flags; tLocalmaskEnemy marks enemies that the
		// Demis check below may replace.
		bool tExcludeMech = false;
		bool tExcludeBoss = false;
		bool tLocalmaskEnemy = false;
		List<MiniHexEnemy> tContributingEnemies = new List<MiniHexEnemy>();

		GridEditor.FTK_realm.ID realm = tCurrCOW.m_HexLand.m_HexInfo.m_Realm;
		// Realm diorama is the default; the branches below may override it.
		string tDiorama = GridEditor.FTK_realmDB.Get(realm).m_DioramaCode;

		GridEditor.FTK_enemySet.ID tEnemySet = GridEditor.FTK_enemySet.ID.None;
		int maxCount = GetMaxEnemyCountForCombat();
		// An enemy camp is cast to MiniHexEnemy, so it must derive from that type.
		if(tCurrCOW.m_HexLand.m_POI is MiniHexEnemyCamp || tCurrCOW.m_HexLand.m_POI is MiniHexEnemy)
		{
			MiniHexEnemy enemy = (MiniHexEnemy)tCurrCOW.m_HexLand.m_POI;
			GameLogic.DebugLog(FTKLog.LogGroup.Combat, string.Format("{0} encounter enemy {1}, Hex {2}-{3}", tCurrCOW.m_CharacterStats.m_CharacterName, enemy.m_EnemyType, enemy.m_HexLand.m_ParentIndex, enemy.m_HexLand.m_Index));
			// This may lower maxCount and may change tDiorama. It also says whether the party, and
			// the whole party wherever it stands, joins in the nearby-player search below.
			enemy.GetEnemiesForCombat(ctype, combatRange, ref maxCount, tContributingEnemies, InEnemyCodes, InEnemyHexLandIDs, false, ref tDiorama, out tExcludeMech, out tExcludeBoss);

			// Enemies met on their own tile may be randomized later.
			tLocalmaskEnemy = true;
		}
		else if(tCurrCOW.m_HexLand.m_POI is MiniHexHaunt)
		{			
			MiniHexHaunt tHaunt = (MiniHexHaunt)tCurrCOW.m_HexLand.m_POI;

			// One haunt tile per enemy code: the two lists are parallel.
			tEnemySet = tHaunt.GetHauntDBEntry().m_EnemySet;
			var tEnemyList = GridEditor.FTK_enemySetDB.GetDB().GetEntry(tEnemySet).GetEnemySet();
			for(int e = 0; e < tEnemyList.Length; e++)
			{
				InEnemyHexLandIDs.Add(tHaunt.m_HexLand.GetHexLandID());
				InEnemyCodes.Add(tEnemyList[e].ToString());
			}

			if (!string.IsNullOrEmpty(tHaunt.GetHauntDBEntry().m_DioramaOverride))
			{
				tDiorama = tHaunt.GetHauntDBEntry().m_DioramaOverride;
			}

			// Haunt enemies are never randomized.
			tLocalmaskEnemy = false;
		}
		else if(tCurrCOW.m_HexLand.m_POI is MiniEncounter)
		{
			MiniEncounter tEncounter = (MiniEncounter)tCurrCOW.m_HexLand.m_POI;
			Quest tQuestForPOI = null;
			// The first quest in m_DestForQuests that is still in the quest table decides.
			if(tEncounter.m_DestForQuests.Count > 0)
			{
				for(int i = 0; i < tEncounter.m_DestForQuests.Count; ++i)
				{
					if(GameLogic.Instance.m_QuestTable.ContainsKey(tEncounter.m_DestForQuests[i]))
					{
						tQuestForPOI = GameLogic.Instance.m_QuestTable[tEncounter.m_DestForQuests[i]];
						break;
					}
				}
			}
			// A story quest with its own enemy set takes priority, and its enemies are not marked
			// for randomizing.
			if(tQuestForPOI != null && tQuestForPOI.m_StoryQuest != null && tQuestForPOI.m_StoryQuest.m_EnemySet != GridEditor.FTK_enemySet.ID.None)
			{
				tEnemySet = tQuestForPOI.m_StoryQuest.m_EnemySet;
				var tEnemyList = GridEditor.FTK_enemySetDB.GetDB().GetEntry(tQuestForPOI.m_StoryQuest.m_EnemySet).GetEnemySet();
				for(int e = 0; e < tEnemyList.Length; e++)
				{
					InEnemyHexLandIDs.Add(tEncounter.m_HexLand.GetHexLandID());
					InEnemyCodes.Add(tEnemyList[e].ToString());
				}
			}
			else
			{			
				// Otherwise the encounter's own entry supplies enemies: a fixed enemy set first,
				// else a draw from an enemy crew.
				tLocalmaskEnemy = true;

			if(tEncounter.GetDBEntry().m_EnemySet != GridEditor.FTK_enemySet.ID.None)
			{
				tEnemySet = tEncounter.GetDBEntry().m_EnemySet;
				var tEnemyList = GridEditor.FTK_enemySetDB.GetDB().GetEntry(tEnemySet).GetEnemySet();
				for(int e = 0; e < tEnemyList.Length; e++)
				{
					InEnemyHexLandIDs.Add(tEncounter.m_HexLand.GetHexLandID());
					InEnemyCodes.Add(tEnemyList[e].ToString());
				}
			}
			else if(tEncounter.GetDBEntry().m_DrawFromEnemies != GridEditor.FTK_enemyCrew.ID.None)
			{
				GridEditor.FTK_enemyCrew.ID drawFromCrew = tEncounter.GetDBEntry().m_DrawFromEnemies;

				// Count clamped to 1 up to the player-count maximum; min and max level are equal,
				// e.g. average 4.7 with modifier -1 gives level 3 for every drawn enemy.
				int numSpwanEnemies = Mathf.Clamp(tEncounter.GetDBEntry().m_EnemyCount, 1, Instance.GetMaxEnemyCountForCombat());
				int tAvg = (int)AveragePlayerLevel;
				int minLevel = tAvg + tEncounter.GetDBEntry().m_EnemyLevelMod;
				int maxLevel = tAvg + tEncounter.GetDBEntry().m_EnemyLevelMod;
				List<GridEditor.FTK_enemyCombat.ID> tCrewCombatInfo = new List<GridEditor.FTK_enemyCombat.ID>();
				if(drawFromCrew != GridEditor.FTK_enemyCrew.ID.None)
				{
					tCrewCombatInfo = GridEditor.FTK_enemyCrewDB.Get(drawFromCrew).GetCrew(numSpwanEnemies, minLevel, maxLevel);
					foreach (var enc in tCrewCombatInfo)
					{
						InEnemyHexLandIDs.Add(tEncounter.m_HexLand.GetHexLandID());
						InEnemyCodes.Add(enc.ToString());
					}
				}
				else
				{
					Debug.LogError("No enemies assigned");
				}
			}
			}
			if (!string.IsNullOrEmpty(tEncounter.GetDBEntry().m_DioramaOverride))
			{
				tDiorama = tEncounter.GetDBEntry().m_DioramaOverride;
			}
			// The encounter entry's combat type replaces the one parsed from _event.
			ctype = tEncounter.GetDBEntry().m_CombatType;
		}
		else
		{
			// Any other point of interest fills both lists itself through
			// GetSiegeEnemiesForCombat.
			tCurrCOW.m_HexLand.m_POI.GetSiegeEnemiesForCombat(InEnemyCodes, InEnemyHexLandIDs);
		}
		bool tIsQuestContrib = false;
		// If any contributing enemy is a quest destination, the loot texts use the quest success
		// and delivery strings.
		foreach (MiniHexEnemy enemy in tContributingEnemies)
		{
			if(enemy.m_DestForQuests.Count > 0)
			{
				tIsQuestContrib = true;
				break;
			}
		}

		string tMessageLH1 = string.Empty;
		string tMessageLH2 = string.Empty;
		if(tIsQuestContrib)
		{
			tMessageLH1 = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestSuccess);
			tMessageLH2 = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestDelivery);
		}
		else					
		{
			tMessageLH1 = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootVictory);
			tMessageLH2 = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootMessageCombat);										
		}

		// Enemies on water are never randomized, whatever the branch above chose.
		if (tCurrCOW.m_HexLand.IsWater())
		{
			tLocalmaskEnemy = false;
		}

        // With Demis active, marked enemies fight in the "baseCH" diorama and the code list goes
        // through RandomizeEnemyEncounter before being copied to an array.
        if (HauntManager.IsDemisActive())
        {
            if (tLocalmaskEnemy)
            {
                tDiorama = "baseCH";
                GameLogic.Instance.RandomizeEnemyEncounter(InEnemyCodes, tCurrCOW);
            }
        }

		string[] InEnemyCodes_Array = FTKUtil.ListToArray<string>(InEnemyCodes);
		HexLandID[] InEnemyHexLandIDs_Array = FTKUtil.ListToArray<HexLandID>(InEnemyHexLandIDs);

        EncounterSessionMC.EncounterLocation tEncouLoc = EncounterSessionMC.EncounterLocation.Diorama;

        // Cellar encounters use the Cellar location; every other case keeps Diorama.
        if (tCurrCOW.m_HexLand.m_POI is MiniEncounter)
        {
            MiniEncounter tEncounter = (MiniEncounter)tCurrCOW.m_HexLand.m_POI;
            if (tEncounter.m_Type == GridEditor.FTK_miniEncounter.ID.Cellar )
            {
                tEncouLoc = EncounterSessionMC.EncounterLocation.Cellar;
            }
        }

		HexLandID huntingGroundsID = HexLandID.NullHexLandID;
		List<FTKPlayerID> involvedPlayerIDs = new List<FTKPlayerID>();
		// Fills involvedPlayerIDs and returns a hunting-grounds tile ID; the exclude flags stay
		// false unless the enemy branch set them.
		huntingGroundsID = tCurrCOW.m_HexLand.m_POI.GetNearByPlayers(ctype, tExcludeMech, tExcludeBoss, tCurrCOW, involvedPlayerIDs, combatRange, fortitudeRange);
		// Copied to an array for the session call.
		FTKPlayerID[] involvedPlayerIDs_Array = new FTKPlayerID[involvedPlayerIDs.Count];
		int tIndex = 0;
		foreach (var item in involvedPlayerIDs)
		{
			involvedPlayerIDs_Array[tIndex++] = item;
		}

		// Needs at least one enemy tile; the first one is used here only for the log line below.
		HexLand tCombatHexLand = InEnemyHexLandIDs_Array[0].GetHexLand();
		MiniHexInfo tPOI = tCombatHexLand.GetPOI();
		if (tPOI != null)
		{
			GameLogic.DebugLog(FTKLog.LogGroup.Combat, string.Format("POI check: Hex {0}-{1} type {2}", tCombatHexLand.m_ParentIndex.ToString(), tCombatHexLand.m_Index.ToString(), tPOI.m_MiniHexType.ToString()));
		}
		else
		{
			GameLogic.DebugLog(FTKLog.LogGroup.Combat, string.Format("No POI!? Hex {0}-{1}", tCombatHexLand.m_ParentIndex.ToString(), tCombatHexLand.m_Index.ToString()));
		}
		// tEnemySet goes as its int value and stays None for camp, siege and crew-drawn enemies.
		EncounterSessionMC.Instance.InitiateCombateSession(GameLogic.Instance.GetCurrentCOW().m_FTKPlayerID, involvedPlayerIDs_Array, tDiorama, tEncouLoc, null, MiniHexDungeon.EncounterType.Enemy, (int)tEnemySet, InEnemyCodes_Array, InEnemyHexLandIDs_Array, ctype, null, 0, 0, 0, 0, tMessageLH1, tMessageLH2, huntingGroundsID, _cfsm);
	}

	// rpc from server to confirm to client
	[PunRPC]
	public void BeginTurn(string _waitID, FTKPlayerID _playerThisTurn, bool _newRound, bool _isInDungeon, int _randomCheck)
	{
        // Kept so BeginTurnCompleted can echo it once the turn update finishes.
        m_TmpWaitID = _waitID;

		if (Instance.m_Random.CheckLast(_randomCheck)==false)
		{
			Debug.LogError("BeginTurn random mismatch");
		}

		// Set before the turn update so UpdateTurnLocal sees the new current player.
		GameLogic.Instance.m_CurrentPlayer = _playerThisTurn;

		// Inside a dungeon the overworld turn update is skipped and the acknowledgement goes out
		// at once.
		if (!_isInDungeon)
		{
			// ContinueFSM with WaitClients.Self calls BeginTurnCompleted when the local update
			// completes.
			GameLogic.Instance.UpdateTurnLocal(_newRound, new ContinueFSM(BeginTurnCompleted, ContinueFSM.WaitClients.Self));
		}
		else
		{
			BeginTurnCompleted();
		}
	}

	void BeginTurnCompleted()
	{
		// Sends the wait ID with this client's Photon player ID, so GameFlowMC can match the
		// acknowledgement to its wait and its sender.
		GameFlowMC.Instance.RPC("Acknowledge", new object[] { m_TmpWaitID, PhotonNetwork.player.ID });
	}

	// rpc after local player finished turn, rpc to master
	public void EndTurn()
	{
		// The skip-round flag travels with the request and is cleared locally, so it applies to a
		// single turn.
		GameFlowMC.Instance.RPC("EndTurn", new object[] { FTKHub.Instance.m_SkipRound});
		FTKHub.Instance.m_SkipRound = false;
	}
	
	[PunRPC]
	public void BeginTurnSyncCheck(string _waitID, bool _newRound)
	{
		// don't need to do anything, uiloading will do the sync check beforehand
		GameFlowMC.Instance.RPC("Acknowledge", new object[] { _waitID, PhotonNetwork.player.ID });
	}

	public void UpdateFindHerbRoundCoolDown(bool _value)
	{
		m_FindHerbRoundCoolDown = _value;
		// Pushes the new value through SyncMember right after the change.
		SyncMember("m_FindHerbRoundCoolDown");
	}

	public void UpdateKrakenCoolDown(int _change)
	{
		// Adds a delta, so a negative _change shortens the cooldown.
		m_KrakenCoolDownTime += _change;
		SyncMember("m_KrakenCoolDownTime");
	}

	[PunRPC]
	public void SyncDummyInstructionsRPC(string _player, string _enemy)
	{
		// Skipped outside play mode.
		if(Application.isPlaying)
		{
			CombatAutomation.Instance.ReceiveSyncDummyInstructions(_player, _enemy);
		}
	}

	[PunRPC]
	public void TryAndSetAchievementAllClients(GridEditor.FTK_achievement.ID _a)
	{
		// Each receiving client records the achievement locally.
		StatsAchievements.FTKStatsAndAchievements.TryAchievementSetAchieved(_a, true, true);
	}

	[PunRPC]
	public void TryAndSetStatisticAllClients(GridEditor.FTK_statistic.ID _s)
	{
		// Sets the statistic to 1 on each receiving client.
		StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(_s, 1, true);
	}

	public void SetChaosSaves(int _set)
	{
		m_ChaosSaves = _set;

		SyncMember("m_ChaosSaves");
	}

	[PunRPC]
	public void ReduceChaos(int _reduceBy)
	{
		if (!GameHasChaos)
		{
			return;
		}

		int tNewChaosValue = m_Chaos-_reduceBy;
		SetChaos(Mathf.Clamp(tNewChaosValue, 0,  MaxChaos));

		// No over-drain when the drop stays at or above zero.
		if (tNewChaosValue>=0)
		{
			return;
		}

		int tOverDrain = Mathf.Abs(tNewChaosValue);
		for (;tOverDrain > 0 && GameLogic.Instance.ScheduleEventsHasEventType(GameLogic.EventType.Chaos); tOverDrain--)
		{
			GameLogic.Instance.RemoveEventOfType(GameLogic.EventType.Chaos, 1);
		}
		if (tOverDrain>0)
		{
			m_ChaosSaves = 1;
		}
	}

	[PunRPC]
	public void SetChaos(int _set)
	{
		if (!GameHasChaos)
		{
			return;
		}
		m_Chaos = _set;
		// Clamped to 0..MaxChaos after assignment, so out-of-range inputs end at a bound.
		m_Chaos = Mathf.Clamp(m_Chaos, 0,  MaxChaos);

		// HUD refreshes only after a real change, since the chaos-less case returned early.
		uiGameTrackerHUD.Instance.SetChaosMeter();
	}

	[PunRPC]
	public void SetLifePool(int _set)
	{
		// Worked case: start pool 5 and mod 0 give a max of 5; setting 7 raises the mod by 2, so
		// the max is 7 and 7 is kept; setting -1 clamps to 0, which is permadeath.
		m_LifePool = _set;
        if(m_LifePool > MaxLifePool)
        {
            m_LifePoolMaxMod += m_LifePool - MaxLifePool;
        }
        m_LifePool = Mathf.Clamp(m_LifePool, 0, MaxLifePool);

        uiGameTrackerHUD.Instance.SetLifeMeter();
	}

	public void RemoveScourge()
	{
		// Disables the oldest active haunt; with none active, removes one scheduled Scourge event
		// on all clients instead.
		MiniHexHaunt tHaunt = GameLogic.Instance.m_HauntManager.GetOldestActiveHaunt();
		
		if( tHaunt == null )
		{
			// must have had 1 schedule, or something else removed it.
            GameLogic.Instance.RPCAllSelf("RemoveEventOfType", new object[] { GameLogic.EventType.Scourge, 1 });
        }
		else
		{
            tHaunt.RPCAllSelf("DisableHaunt", new object[] {true });
		}
	}

	/// <summary>
	/// XP for a share of one level: with a table of 100, 250 and 450, level 1 needs 250 - 100 =
	/// 150, and 0.2 of that rounds to 30; level 0 uses its entry alone, and _level must index
	/// inside the table.
	/// </summary>
	public int GetXpLevelPercent( float _percent, int _level )
	{
		int tXpNeeded= 0;
		if ( _level == 0)
		{
			tXpNeeded = m_LevelXpValues[_level];
		}
		else
		{
			tXpNeeded = m_LevelXpValues[_level] - m_LevelXpValues[_level - 1];
		}

		int tXpAmount = FTKUtil.RoundToInt(tXpNeeded * _percent);

		return tXpAmount;
	}

	public bool HexWithinFortitudeRange(CharacterOverworld _cow, HexLand _target)
	{
		// Reach scales linearly with Fortitude, e.g. m_MaxFortitudeDistance 10 and Fortitude 0.5
		// give 5 world units, measured straight between tile positions rather than in hex steps.
		float tFortitueDist = m_MaxFortitudeDistance * _cow.m_CharacterStats.Fortitude;
		float tDist = Vector3.Distance(_cow.m_HexLand.transform.position, _target.transform.position);
		if (tDist <= tFortitueDist)
		{
			return true;
		}
		return false;
	}

    public bool GetIsAutoEndTurnOverworld()
    {
        return m_AutoEndTurnOverworld;
    }

	/// <summary>
	/// After loaded state is applied, the round count and difficulty are pushed out again, and the
	/// difficulty is re-applied through its setter.
	/// </summary>
	public override void StateDataDeserializeDone()
	{
		base.StateDataDeserializeDone();
		SyncMember("m_RoundCount");
		SetGameModeDifficulty( m_GameDifficulty );
		SyncMember("m_GameDifficulty");
    
	}

    [PunRPC]
    public void OnTurnStartMovementRPC()
    {
        // Makes the slot-hidden canvas group visible and interactive again at the start of
        // movement.
        uiCanvasGroupHideDuringSlot.SetAlpha(1);
        uiCanvasGroupHideDuringSlot.SetInteractable(true);
    }

	[PunRPC]
    public void AddPortraitHolderRPC( HexLandID _hexlandID )
    {
        _hexlandID.GetHexLand().AddPortraitHolder2();
    }

    /// <summary>
    /// Before the game starts the sender is the Photon player with their user name; afterwards it
    /// is the local character's ID with a null name, since Chat reads the name from the character.
    /// </summary>
    public void ChatMessage(string _s)
    {
        if (uiStartGame.Instance.m_GameStarted)
        {
            CharacterOverworld tCharOver = GameLogic.Instance.GetCurrentCOW();
            CharacterOverworld tLocalCharOver = null;
            // The current character is used if local, otherwise the first local character in the
            // hub list.
            if(tCharOver.m_FTKPlayerID.IsLocal())
            {
                tLocalCharOver = tCharOver;
            }
            else
            {          
                foreach (CharacterOverworld ifo in FTKHub.Instance.m_CharacterOverworlds)
                {
                    if (ifo.m_FTKPlayerID.IsLocal())
                    {
                        tLocalCharOver = ifo;
                        break;
                    }
                }
            }
            Instance.RPCAllSelf("Chat", new object[]{tLocalCharOver.m_FTKPlayerID, _s, null });
        }
        else
        {
            Instance.RPCAllSelf("Chat", new object[] { new FTKPlayerID(PhotonNetwork.player), _s, GameStart.Instance.GetUserName() });
        }
    }
    private string ColorToHex(Color32 color)
    {
        // Two uppercase hex digits per channel with alpha fixed at FF: (255, 128, 0) gives
        // FF8000FF.
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + "FF";
        return hex;
    }
    private Color HexToColor(string hex)
    {
        // Reads the first six hex digits as red, green and blue and forces full alpha.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r,g,b,255);
    }
    [PunRPC]
    public void Chat(FTKPlayerID _fid, string _s, string _senderName)
    {
        UnityEngine.Color tColor = Color.blue;
		string tName = string.Empty;
        if (uiStartGame.Instance.m_GameStarted)
        {
            CharacterOverworld tSenderID = FTKHub.Instance.GetCharacterOverworldByFID(_fid);
            tColor = tSenderID.m_CharacterStats.m_ColorMain;
			tName = tSenderID.m_CharacterStats.m_CharacterName;
        }
        else
        {
            // Before characters exist the color comes from the Photon ID modulo gMaxPlayers, e.g.
            // ID 5 with a limit of 4 gives index 1.
            int index = _fid.PhotonID % GameFlowMC.gMaxPlayers;
            tColor = VisualParams.Instance.m_ChatColors[index];
            tName = _senderName;
        }
        uiChatBox.Instance.AddMessage(tColor, tName, _s);
    }

	[PunRPC]
	public void SetSpectorUI(bool _on)
	{
		// Outside multiplayer spectating is always turned off, whatever _on says.
		if (!GameLogic.Instance.IsMultiplayer())
		{
			m_SpectatorMode = false;
			m_SpectatorFollowBroken = false;
			FTKUI.Instance.m_HexStatusOverworld.SetEnable(false);
			return;
		}

		if (_on)
		{
			// Follow-broken is reset only when entering spectator mode, not when it is switched on
			// again while active.
			if (!m_SpectatorMode)
			{
				m_SpectatorFollowBroken = false;
			}

			m_SpectatorMode = true;
			m_SpectatorCow = null;

			foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
			{
				if (cow.m_FTKPlayerID.IsLocal() && cow.m_IsUseController && cow.m_IsUseMouse)
				{
					m_SpectatorCow = cow;
					break;
				}
			}

			// Falls back to a local character using either controller or mouse; with none found,
			// no input focus or spectator camera is started.
			if (m_SpectatorCow == null)
			{
				foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
				{
					if (cow.m_FTKPlayerID.IsLocal() && (cow.m_IsUseController || cow.m_IsUseMouse))
					{
						m_SpectatorCow = cow;
						break;
					}
				}
			}


			if (m_SpectatorCow)
			{
				FTKInput.Instance.SetFocus(m_SpectatorCow.m_InputFocus);
                Movement.Instance.StartSpectator();
			}
		}
		else
		{
			m_SpectatorMode = false;
			m_SpectatorFollowBroken = false;
			FTKUI.Instance.m_HexStatusOverworld.SetEnable(false);

            // Stops spectator tracking only if the movement mode is still Spectator.
            if (Movement.Instance.m_Mode == Movement.TrackingMode.Spectator)
            {
                Movement.Instance.StopSpectator(true);
            }

            // Releases input focus only when the spectator character still holds it.
            if (m_SpectatorCow && m_SpectatorCow.m_InputFocus.m_HasInputFocus)
			{
				FTKInput.Instance.LostFocus(m_SpectatorCow.m_InputFocus);
			}

			m_SpectatorCow = null;
		}
	}

	void Update()
	{
		if (m_SpectatorMode && OverworldCamera.Instance.m_Camera.enabled)
		{

		}
	}

	[PunRPC]
	public void SpawnTreasureMapChest(HexLandID _hexID)
	{
		// Runs the reveal sequence as a coroutine on the hex looked up from the ID.
		StartCoroutine(SpawnTreasureChestSequence(FTKHub.Instance.GetHexLand(_hexID)));
	}
 
	IEnumerator SpawnTreasureChestSequence(HexLand _hl)
	{
		// Waits 1 second, pans the camera to the hex, waits half a second more, then reveals the
		// neighbours.
		yield return new WaitForSeconds(1f);
		OverworldCamera.Instance.m_RtsCamera.FollowPosition(_hl.transform.position);
		yield return new WaitForSeconds(.5f);
		_hl.RevealNeighbor();
		// Every client runs the sequence, but only the master asks GameFlowMC to spawn the
		// encounter hex, so it is created once.
		if (IsMasterClient)
		{
			GameFlowMC.Instance.RPC("SpawnMiniEncounterHex", new object[] { _hl.m_ParentIndex, _hl.m_Index, 11, true, false });
		}
		
	}

	[PunRPC]
	public void ToggleHexPingRPC(FTKPlayerID _fid, HexLandID _hexLandID)
	{
		// Toggles the ping on this hex for the sending player's character.
		HexLand tHex = _hexLandID.GetHexLand();
		tHex.TogglePing(_fid.GetCow());
	}

	[PunRPC]
	public void ShowEndGame()
	{
		// The game is won: the master sends the end-game analytics, as it does for a party wipe.
		if (IsMasterClient)
		{
			FTKGameStats.Inst.SendEndGame(true);
		}
		// With an end message set, the end-game tutorial is shown and only the master continues
		// after the next flasher; without one, play continues at once.
		if(!string.IsNullOrEmpty(GameDefinition.Instance.m_EndMessageID))
		{
			FTKHelp.FTKTutorial.Instance.ShowTutorial(FTKHelp.FTKTutorial.Type.EndGame, true, true);
			if (IsMasterClient)
			{				
				FTKHelp.FTKTutorial.Instance.ResumeAfterNextFlasher(new ContinueFSM(AfterGameCompleteMessage, ContinueFSM.WaitClients.Self));
			}
		}		
		else
		{
			AfterGameCompleteMessage();
		}
	}

	public void AfterGameCompleteMessage()
	{
		// Sends "Continue" to the quest-status state machine to move past the completed game.
		GameEventManager.Instance.m_CheckQuestStatusFSM.SendEvent("Continue");
	}
}

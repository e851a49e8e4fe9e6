using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// The local side of an encounter (combat, dungeon room, mini encounter): the dummies taking part,
/// the party's combat buffs, the combat log and the queries the combat code makes.
/// EncounterSessionMC (the master's side) decides the fight order and starts and ends sessions;
/// it fills this one through BeginSession/AddPlayerDummy/AddEnemyDummy and closes it with
/// EndSession.
/// </summary>
public class EncounterSession : FTKNetworkNonMC
{
	static EncounterSession gInstance;

	public static EncounterSession Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<EncounterSession>();
			}
			return gInstance;
		}
	}

	/// <summary>The enemies' turn indices start here (the heroes' are their player indices).</summary>
	public const int EnemyTurnIndexBase = 100;

	public Dictionary<FTKPlayerID, CharacterDummy> m_Dummies = new Dictionary<FTKPlayerID, CharacterDummy>();
	public Dictionary<FTKPlayerID, EnemyDummy> m_EnemyDummies = new Dictionary<FTKPlayerID, EnemyDummy>();
	public List<string> m_EncounterObjects = new List<string>();
	public EncounterSessionMC.EncounterLocation m_EncounterLocation;
	public FTK_dungeonEncounter.ID m_CurrentDungeon = FTK_dungeonEncounter.ID.None;
	public MiniHexBoat m_Boat;
	public string m_LootItem = string.Empty;
	public FTKRandom m_Random = new FTKRandom(0);
	public FTKInputFocus m_VoteInputFocus;
	public Dictionary<CharacterOverworld, VoteButton> m_VoteInputFocusFirstButtons = new Dictionary<CharacterOverworld, VoteButton>();

	public int m_TotalPartyArmor;
	public int m_TotalPartyResist;
	public float m_TotalPartyEvade;

	public int m_CombatRoundCount;
	public bool m_HasEnemyAttacked;
	public AudioManager.CombatLevel m_CombatMusicLevel = AudioManager.CombatLevel.Normal;
	public FTKPlayerID m_CurrentEnemyID = FTKPlayerID.Null;

	public List<string> m_CombatLog = new List<string>();
	public List<string> m_ActiveLogEntry = new List<string>();

	public SlotSystemBase.SlotType m_LastVoteType;
	public FTK_slotOutputMeaning.ID m_LastVoteMeaning;
	public int m_LastVoteValue;
	public bool m_LastVotePassed;
	public GameStage.GenericRewardTier m_LastVoteXp;

	protected override void Awake()
	{
		base.Awake();
		gInstance = this;
	}

	// Session set-up

	/// <summary>
	/// Starts a new session: empties the dummy lists and counters and reseeds the session random.
	/// </summary>
	public void BeginSession(EncounterSessionMC.EncounterLocation _location, string[] _encounterObjects, int _seed)
	{
		m_Dummies.Clear();
		m_EnemyDummies.Clear();
		m_EncounterLocation = _location;
		m_EncounterObjects = new List<string>(_encounterObjects ?? new string[0]);
		m_Random = new FTKRandom(_seed);
		m_CombatRoundCount = 0;
		m_HasEnemyAttacked = false;
		m_CurrentEnemyID = FTKPlayerID.Null;
		m_ActiveLogEntry = new List<string>();
		m_CombatLog.Clear();
	}

	public void AddPlayerDummy(CharacterOverworld _cow, CharacterDummy _dummy)
	{
		_dummy.m_CharacterOverworld = _cow;
		_cow.m_CurrentDummy = _dummy;
		_cow.m_CharacterStats.m_IsInCombat = true;
		m_Dummies[_cow.m_FTKPlayerID] = _dummy;
		_dummy.StartCombat();
	}

	public void AddEnemyDummy(EnemyDummy _enemy)
	{
		m_Dummies[_enemy.FID] = _enemy;
		m_EnemyDummies[_enemy.FID] = _enemy;
		if (m_CurrentEnemyID == FTKPlayerID.Null)
		{
			m_CurrentEnemyID = _enemy.FID;
		}
	}

	/// <summary>
	/// Every enemy code given spawns and places its dummy (ids TurnIndex 100+).
	/// </summary>
	public void InitEnemyDummyForCombat(string[] _enemies)
	{
		for (int i = 0; i < _enemies.Length; i++)
		{
			GameObject go = new GameObject("EnemyDummy" + i);
			go.AddComponent<PhotonView>();
			EnemyDummy enemy = go.AddComponent<EnemyDummy>();
			enemy.m_CharacterDummyFSM = go.AddComponent<PlayMakerFSM>();
			enemy.m_EngageBattleFSM = go.AddComponent<PlayMakerFSM>();
			enemy.PreInit(new FTKPlayerID(EnemyTurnIndexBase + i, PhotonNetwork.player.ID), _enemies[i]);
			enemy.InitEnemyDummyForCombat(false);
			AddEnemyDummy(enemy);
		}
	}

	/// <summary>
	/// The heroes in the encounter get their combat dummies ready.
	/// </summary>
	public void InitPlayerDummyForCombat()
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			dummy.StartCombat();
			dummy.m_CharacterOverworld.m_CharacterStats.m_IsInCombat = true;
		}
		TallyPartyBuffs();
	}

	public void DummyFled(CharacterDummy _dummy, bool _perfect)
	{
		_dummy.m_HasFled = true;
		AddCombatEventToActiveLogEntry(_dummy.GameLogID + " left the fight", true);
	}

	/// <summary>
	/// Closes the session: the heroes leave combat and their dummies are reset.
	/// </summary>
	public void EndSession()
	{
		foreach (CharacterDummy dummy in m_Dummies.Values)
		{
			dummy.CombatFinished();
			if (dummy.m_CharacterOverworld)
			{
				dummy.m_CharacterOverworld.m_CharacterStats.m_IsInCombat = false;
			}
		}
		m_CombatLog.AddRange(m_ActiveLogEntry);
		m_ActiveLogEntry = new List<string>();
		TallyPartyBuffs();
		// Outside a dungeon (whose scroller keeps its rooms) the enemies of this fight leave with it
		// and the diorama is put away, its sound stopped.
		if (m_EncounterLocation != EncounterSessionMC.EncounterLocation.Dungeon)
		{
			foreach (EnemyDummy enemy in m_EnemyDummies.Values)
			{
				Destroy(enemy.gameObject);
			}
			if (FTKHub.Instance.m_ActiveDiorama)
			{
				foreach (DioramaSound sound in FTKHub.Instance.m_ActiveDiorama.GetComponentsInChildren<DioramaSound>())
				{
					sound.StopAmbient();
				}
				FTKHub.Instance.m_ActiveDiorama.gameObject.SetActive(false);
			}
		}
	}

	// Queries

	public List<CharacterDummy> GetPlayerDummies()
	{
		List<CharacterDummy> list = new List<CharacterDummy>();
		foreach (CharacterDummy dummy in m_Dummies.Values)
		{
			if (!(dummy is EnemyDummy))
			{
				list.Add(dummy);
			}
		}
		return list;
	}

	public List<CharacterOverworld> GetActiveSessionCows()
	{
		List<CharacterOverworld> list = new List<CharacterOverworld>();
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			list.Add(dummy.m_CharacterOverworld);
		}
		return list;
	}

	/// <summary>
	/// The enemy being fought: the chosen one while it lives, else the first one alive.
	/// </summary>
	public EnemyDummy GetCurrentEnemy()
	{
		EnemyDummy enemy;
		if (m_EnemyDummies.TryGetValue(m_CurrentEnemyID, out enemy) && enemy.m_IsAlive)
		{
			return enemy;
		}
		foreach (EnemyDummy e in m_EnemyDummies.Values)
		{
			if (e.m_IsAlive)
			{
				m_CurrentEnemyID = e.FID;
				return e;
			}
		}
		return enemy;
	}

	public List<CharacterDummy> GetOtherCombatPlayerMembers(CharacterDummy _dummy)
	{
		List<CharacterDummy> list = new List<CharacterDummy>();
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			if (dummy != _dummy && dummy.m_IsAlive && !dummy.m_HasFled)
			{
				list.Add(dummy);
			}
		}
		return list;
	}

	public List<CharacterDummy> GetOtherCombatEnemyMembers(EnemyDummy _enemy)
	{
		List<CharacterDummy> list = new List<CharacterDummy>();
		foreach (EnemyDummy enemy in m_EnemyDummies.Values)
		{
			if (enemy != _enemy && enemy.m_IsAlive)
			{
				list.Add(enemy);
			}
		}
		return list;
	}

	/// <summary>
	/// The extra targets an attack on _target reaches: its side's other members for Aoe, Splash
	/// and OthersFriendly, none for a single target.
	/// </summary>
	public List<CharacterDummy> GetAoeTargets(CharacterDummy _target, CharacterDummy.TargetType _type)
	{
		if (_type != CharacterDummy.TargetType.Aoe && _type != CharacterDummy.TargetType.Splash && _type != CharacterDummy.TargetType.OthersFriendly)
		{
			return new List<CharacterDummy>();
		}
		if (_target is EnemyDummy)
		{
			return GetOtherCombatEnemyMembers((EnemyDummy)_target);
		}
		return GetOtherCombatPlayerMembers(_target);
	}

	public bool AnyPlayersTaunting()
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			if (dummy.m_IsAlive && dummy.HasProf(FTK_proficiencyTable.ID.taunt))
			{
				return true;
			}
		}
		return false;
	}

	public bool HasPartyImmunity(ProficiencyBase.Category _category)
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			if (dummy.m_CharacterOverworld.m_CharacterStats.HasPartyImmunity(_category))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Adds up the party armour, resist and evade buffs of the heroes in combat.
	/// </summary>
	public void TallyPartyBuffs()
	{
		m_TotalPartyArmor = 0;
		m_TotalPartyResist = 0;
		m_TotalPartyEvade = 0f;
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			CharacterStats stats = dummy.m_CharacterOverworld.m_CharacterStats;
			if (stats.m_IsInCombat)
			{
				m_TotalPartyArmor += stats.m_PartyCombatArmor;
				m_TotalPartyResist += stats.m_PartyCombatResist;
				m_TotalPartyEvade += stats.m_PartyCombatEvade;
			}
		}
	}

	public bool IsAllHealthBelow(float _fraction)
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			CharacterStats stats = dummy.m_CharacterOverworld.m_CharacterStats;
			if (stats.m_HealthCurrent >= stats.MaxHealth * _fraction)
			{
				return false;
			}
		}
		return true;
	}

	public bool IsAnyPlayerHealthBelow(float _fraction)
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			CharacterStats stats = dummy.m_CharacterOverworld.m_CharacterStats;
			if (stats.m_HealthCurrent < stats.MaxHealth * _fraction)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsKillVexorBattle()
	{
		return m_CurrentDungeon == FTK_dungeonEncounter.ID.Harazuel;
	}

	public FTK_dungeonEncounter.ID GetCurrentDungeon()
	{
		return m_CurrentDungeon;
	}

	/// <summary>
	/// The music level: a boss for the Vexor kill fight (the Music states have its Vexor-defeated end
	/// only in the boss set, combat_3) and for a fight against a boss or a scourge (a dungeon's boss
	/// room holds its boss set), else a normal fight.
	/// </summary>
	public void InitializeCombatMusicInfo()
	{
		m_CombatRoundCount = 0;
		m_HasEnemyAttacked = false;
		m_CombatMusicLevel = AudioManager.CombatLevel.Normal;
		if (IsKillVexorBattle())
		{
			m_CombatMusicLevel = AudioManager.CombatLevel.Boss;
		}
		else
		{
			foreach (EnemyDummy enemy in m_EnemyDummies.Values)
			{
				if (enemy.m_EnemyCombat.m_IsBoss || enemy.m_EnemyCombat.m_IsScourge)
				{
					m_CombatMusicLevel = AudioManager.CombatLevel.Boss;
				}
			}
		}
	}

	public AudioManager.CombatLevel GetCombatMusicLevel()
	{
		return m_CombatMusicLevel;
	}

	// Combat actions

	[PunRPC]
	public void UpdateEnemyHealthRPC(FTKPlayerID _enemy, int _health)
	{
		EnemyDummy enemy;
		if (m_EnemyDummies.TryGetValue(_enemy, out enemy))
		{
			enemy.m_CurrentHealth = _health;
			enemy.m_IsAlive = _health > 0;
			FTKUI.Instance.m_EnemyHud.RefreshStatusIcons(enemy);
		}
	}

	/// <summary>
	/// Shows which dummies an attack on _target would hit (the target and its area).
	/// </summary>
	public void SetAllDefendMarkers(FTKPlayerID _target, CharacterDummy.TargetType _type, bool _on)
	{
		CharacterDummy target;
		if (!m_Dummies.TryGetValue(_target, out target))
		{
			return;
		}
		if (target is EnemyDummy)
		{
			m_CurrentEnemyID = _target;
		}
		m_MarkedDummies.Clear();
		if (_on)
		{
			m_MarkedDummies.Add(target);
			m_MarkedDummies.AddRange(GetAoeTargets(target, _type));
		}
	}

	public List<CharacterDummy> m_MarkedDummies = new List<CharacterDummy>();

	public void TurnOffAllMarkers()
	{
		m_MarkedDummies.Clear();
	}

	public void LookAtAllPlayerDummies(Transform _target)
	{
		foreach (CharacterDummy dummy in GetPlayerDummies())
		{
			dummy.transform.LookAt(_target);
		}
	}

	/// <summary>
	/// A dungeon room's roll was decided: keeps the result and hands it to the room's receiver
	/// and trap, whose callbacks apply it.
	/// </summary>
	public void VoteSlotFinished(SlotSystemBase.SlotType _type, FTK_slotOutputMeaning.ID _meaning, int _value, bool _passed, GameStage.GenericRewardTier _xp)
	{
		m_LastVoteType = _type;
		m_LastVoteMeaning = _meaning;
		m_LastVoteValue = _value;
		m_LastVotePassed = _passed;
		m_LastVoteXp = _xp;
		AddCombatEventToActiveLogEntry("vote " + _type + " " + _meaning + " " + _value + (_passed ? " passed" : " failed"), true);
	}

	/// <summary>
	/// The dungeon scroll reached the next room: the fight there (if any) starts (master).
	/// </summary>
	public void DungeonScrollComplete()
	{
		foreach (EnemyDummy enemy in m_EnemyDummies.Values)
		{
			enemy.m_IsAlive = enemy.m_CurrentHealth > 0;
		}
		AddCombatEventToActiveLogEntry("dungeon scroll complete", true);
		EncounterSessionMC mc = EncounterSessionMC.Instance;
		if (IsMasterClient && mc.m_EncounterType == MiniHexDungeon.EncounterType.Enemy && !mc.m_IsInCombat && m_EnemyDummies.Count > 0)
		{
			mc.StartDungeonCombat();
		}
	}

	public void AddCombatEventToActiveLogEntry(string _text, bool _debugOnly = false)
	{
		m_ActiveLogEntry.Add(_text);
		GameLogic.DebugLog(FTKLog.LogGroup.Combat, _text);
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using GridEditor;
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// The master client's side of an encounter (overworld or dungeon fight, dungeon room, loot
/// session). It starts the session on every client (EncounterSession), sets the fight order by
/// quickness, hands out the turns, ends the fight when one side is out, gives the rewards and
/// continues the caller's ContinueFSM.
/// A hero's turn waits for the hero's action (battle stance buttons and slot roll); when the
/// dummy's action is over, CombatTurnFinished moves the fight on. An enemy's turn is played at
/// once (EnemyDummy.SetAttackDecision + EngageAttack).
/// </summary>
public class EncounterSessionMC : FTKNetworkMC
{
	public enum EncounterLocation
	{
		Diorama,
		Cellar,
		Overworld,
		Dungeon,
	}

	public enum VoteType
	{
		None,
		Ready,
		Loot,
		Locked,
		NPC,
		LockedDoor,
		Trap,
		Attempt,
		Shop,
	}

	/// <summary>
	/// One place in the fight order: a combatant and the quickness it was ordered by. Crosses an
	/// RPC in serialized form (two ints and a float).
	/// </summary>
	public class FightOrderEntry
	{
		public FTKPlayerID m_FID;
		public float m_Quickness;

		public FightOrderEntry(FTKPlayerID _fid, float _quickness)
		{
			m_FID = _fid;
			m_Quickness = _quickness;
		}

		public static byte[] Serialize(object _obj)
		{
			FightOrderEntry entry = (FightOrderEntry)_obj;
			byte[] bytes = new byte[12];
			int offset = 0;
			Protocol.Serialize(entry.m_FID.TurnIndex, bytes, ref offset);
			Protocol.Serialize(entry.m_FID.PhotonID, bytes, ref offset);
			Protocol.Serialize(entry.m_Quickness, bytes, ref offset);
			return bytes;
		}

		public static object Deserialize(byte[] _bytes)
		{
			int offset = 0;
			int turnIndex;
			int photonID;
			float quickness;
			Protocol.Deserialize(out turnIndex, _bytes, ref offset);
			Protocol.Deserialize(out photonID, _bytes, ref offset);
			Protocol.Deserialize(out quickness, _bytes, ref offset);
			return new FightOrderEntry(new FTKPlayerID(turnIndex, photonID), quickness);
		}
	}

	static EncounterSessionMC gInstance;

	public static EncounterSessionMC Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<EncounterSessionMC>();
			}
			return gInstance;
		}
	}

	public bool m_IsInCombat;
	public PlayMakerFSM m_VoteFSM;
	public List<FTKPlayerID> m_VoteQueue = new List<FTKPlayerID>();
	public FTKPlayerID m_PlayerAttacker = FTKPlayerID.Null;
	public FTKPlayerID m_CurrentAttacker = FTKPlayerID.Null;
	public List<FightOrderEntry> m_FightOrder = new List<FightOrderEntry>();
	public int m_FightOrderIndex = -1;
	public List<string> m_KilledEnemies = new List<string>();

	// The session being run (InitiateCombateSession's arguments)
	public FTKPlayerID m_CurrentPlayer = FTKPlayerID.Null;
	public List<FTKPlayerID> m_Players = new List<FTKPlayerID>();
	public string m_Diorama;
	public EncounterLocation m_Location;
	public MiniHexDungeon.EncounterType m_EncounterType;
	public int m_EncounterContext;
	public string[] m_EnemyCodes = new string[0];
	public HexLandID[] m_EnemyHexes = new HexLandID[0];
	public GameFlow.CombatType m_CombatType;
	public FTK_itembase.ID[] m_Items = new FTK_itembase.ID[0];
	public int m_Gold;
	public int m_XP;
	public int m_Chaos;
	public int m_Life;
	public string m_Title;
	public string m_Text;
	public HexLandID m_HuntingGrounds;
	public ContinueFSM m_ContinueFSM;

	Dictionary<string, Action> m_ClientReadyActions = new Dictionary<string, Action>();

	protected override void Awake()
	{
		base.Awake();
		gInstance = this;
		m_VoteFSM = GetComponent<PlayMakerFSM>();
	}

	// Starting a session

	/// <summary>
	/// Sends the session to the master client, which starts it.
	/// </summary>
	public void InitiateCombateSessionRPC(FTKPlayerID _currentPlayer, FTKPlayerID[] _players, string _diorama, EncounterLocation _location, string _unused, MiniHexDungeon.EncounterType _type, int _context, string[] _enemies, HexLandID[] _enemyHexes, GameFlow.CombatType _combatType, FTK_itembase.ID[] _items, int _gold, int _xp, int _chaos, int _life, string _title, string _text, HexLandID _huntingGrounds, ContinueFSM _cfsm)
	{
		RPC("InitiateCombateSession", _currentPlayer, _players, _diorama, _location, _unused, _type, _context, _enemies, _enemyHexes, _combatType, _items, _gold, _xp, _chaos, _life, _title, _text, _huntingGrounds, _cfsm);
	}

	/// <summary>
	/// Starts an encounter on the master: a loot session (JustLoots) gives its rewards at once, an
	/// enemy encounter starts the fight (in a dungeon, when the scroll reaches the room), any other
	/// dungeon room opens the room's vote for the players. _cfsm is continued when the session is
	/// over.
	/// </summary>
	[PunRPC]
	public void InitiateCombateSession(FTKPlayerID _currentPlayer, FTKPlayerID[] _players, string _diorama, EncounterLocation _location, string _unused, MiniHexDungeon.EncounterType _type, int _context, string[] _enemies, HexLandID[] _enemyHexes, GameFlow.CombatType _combatType, FTK_itembase.ID[] _items, int _gold, int _xp, int _chaos, int _life, string _title, string _text, HexLandID _huntingGrounds, ContinueFSM _cfsm)
	{
		m_CurrentPlayer = _currentPlayer;
		m_Players = new List<FTKPlayerID>(_players);
		m_Diorama = _diorama;
		m_Location = _location;
		m_EncounterType = _type;
		m_EncounterContext = _context;
		m_EnemyCodes = _enemies ?? new string[0];
		m_EnemyHexes = _enemyHexes ?? new HexLandID[0];
		m_CombatType = _combatType;
		m_Items = _items ?? new FTK_itembase.ID[0];
		m_Gold = _gold;
		m_XP = _xp;
		m_Chaos = _chaos;
		m_Life = _life;
		m_Title = _title;
		m_Text = _text;
		m_HuntingGrounds = _huntingGrounds;
		m_ContinueFSM = _cfsm;
		m_KilledEnemies.Clear();
		m_VoteQueue = new List<FTKPlayerID>(_players);
		m_PlayerAttacker = _currentPlayer;
		GameLogic.DebugLog(FTKLog.LogGroup.Combat, "InitiateCombateSession " + _type + " (" + m_EnemyCodes.Length + " enemies, " + _players.Length + " players, diorama " + _diorama + ")");

		if (_type == MiniHexDungeon.EncounterType.JustLoots)
		{
			GiveRewards(new string[0], new string[0], _currentPlayer);
			FinishSession();
		}
		else if (_type == MiniHexDungeon.EncounterType.Enemy && _location != EncounterLocation.Dungeon)
		{
			StartCombat(m_EnemyCodes);
		}
		else
		{
			// A dungeon room: the players take part in its vote; the room's own flow ends the
			// session (EncounterFinished, CombatPlayerVictory, CommenceMiniEncounterFinished) or
			// turns it into a fight (CommenceRevealBattle, CommenceMiniEncounterBattle). An enemy
			// room's enemies are set up by the scroll, which starts the fight on arriving
			// (EncounterSession.DungeonScrollComplete, StartDungeonCombat).
			RPCAllSelf("BeginSessionLocal", _players, m_EnemyCodes, _location, GetDungeonID(), UnityEngine.Random.Range(0, int.MaxValue), m_Diorama);
		}
	}

	FTK_dungeonEncounter.ID GetDungeonID()
	{
		if (m_Location == EncounterLocation.Dungeon && m_EnemyHexes.Length > 0)
		{
			MiniHexDungeon dungeon = m_EnemyHexes[0].GetHexLand().GetPOI() as MiniHexDungeon;
			if (dungeon != null)
			{
				return dungeon.m_ID;
			}
		}
		return FTK_dungeonEncounter.ID.None;
	}

	/// <summary>
	/// Every client: the local session starts with the heroes' dummies (and the room's objects).
	/// Outside a dungeon (whose scroller sets its rooms) the diorama of the code is shown and its sound started.
	/// </summary>
	[PunRPC]
	public void BeginSessionLocal(FTKPlayerID[] _players, string[] _encounterObjects, EncounterLocation _location, FTK_dungeonEncounter.ID _dungeon, int _seed, string _diorama)
	{
		Diorama diorama;
		if (_location != EncounterLocation.Dungeon && DioramaManager.Instance != null && DioramaManager.Instance.m_DioramaTable.TryGetValue(_diorama ?? string.Empty, out diorama))
		{
			FTKHub.Instance.OnSetDiorama(diorama, true);
			diorama.gameObject.SetActive(true);
			foreach (DioramaSound sound in diorama.GetComponentsInChildren<DioramaSound>())
			{
				sound.StartAmbient();
			}
		}
		EncounterSession session = EncounterSession.Instance;
		session.BeginSession(_location, _encounterObjects, _seed);
		session.m_CurrentDungeon = _dungeon;
		foreach (FTKPlayerID fid in _players)
		{
			CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(fid);
			session.AddPlayerDummy(cow, GetPlayerDummy(cow));
		}
	}

	/// <summary>
	/// The hero's combat dummy: the one it already has, else a new one (with its PhotonView, its
	/// dummy FSM and its animation listener) kept in FTKHub's dummy list.
	/// </summary>
	public CharacterDummy GetPlayerDummy(CharacterOverworld _cow)
	{
		if (_cow.m_CurrentDummy != null)
		{
			_cow.m_CurrentDummy.gameObject.SetActive(true);
			EquipDummyWeapon(_cow, _cow.m_CurrentDummy);
			return _cow.m_CurrentDummy;
		}
		GameObject go = new GameObject("PlayerDummy" + _cow.m_FTKPlayerID.TurnIndex);
		PhotonView view = go.AddComponent<PhotonView>();
		view.ownerId = _cow.m_FTKPlayerID.PhotonID;
		CharacterDummy dummy = go.AddComponent<CharacterDummy>();
		dummy.m_CharacterOverworld = _cow;
		dummy.m_CharacterDummyFSM = go.AddComponent<PlayMakerFSM>();
		dummy.m_EngageBattleFSM = go.AddComponent<PlayMakerFSM>();
		dummy.m_EventListener = go.AddComponent<CharacterEventListener>();
		dummy.m_EventListener.m_Dummy = dummy;
		dummy.InitDummyIconsAndFx();
		FTKHub.Instance.m_Dummies.Add(go);
		EquipDummyWeapon(_cow, dummy);
		return dummy;
	}

	/// <summary>
	/// The dummy holds the model of the hero's equipped weapon (the battle stance buttons read its
	/// proficiencies).
	/// </summary>
	static void EquipDummyWeapon(CharacterOverworld _cow, CharacterDummy _dummy)
	{
		FTK_itembase item = FTK_itembase.GetItemBase(_cow.m_WeaponID);
		if (item == null || item.m_Prefab == null)
		{
			return;
		}
		if (_dummy.m_EventListener.m_Weapon != null)
		{
			Destroy(_dummy.m_EventListener.m_Weapon.gameObject);
		}
		_dummy.m_EventListener.AssignWeapon(Instantiate(item.m_Prefab), true);
	}

	// The fight

	/// <summary>
	/// Starts the fight against _enemies: the session on every client, then the fight order, then
	/// the first turn.
	/// </summary>
	void StartCombat(string[] _enemies)
	{
		m_IsInCombat = true;
		m_FightOrderIndex = -1;
		RPCAllSelf("InitCombatLocal", m_Players.ToArray(), _enemies, m_Location, GetDungeonID(), UnityEngine.Random.Range(0, int.MaxValue), m_Diorama);
		BeginFight();
	}

	/// <summary>
	/// The scroll reached a dungeon enemy room, whose enemies the scroller set up
	/// (DungeonScroller.StartScrolling): the fight there starts with them.
	/// </summary>
	public void StartDungeonCombat()
	{
		m_IsInCombat = true;
		m_FightOrderIndex = -1;
		RPCAllSelf("InitDungeonCombatLocal");
		BeginFight();
	}

	[PunRPC]
	public void InitDungeonCombatLocal()
	{
		EncounterSession.Instance.InitPlayerDummyForCombat();
		EncounterSession.Instance.InitializeCombatMusicInfo();
	}

	void BeginFight()
	{
		// Fastest first; on equal quickness the heroes (added first) go before the enemies.
		List<FightOrderEntry> order = new List<FightOrderEntry>();
		foreach (CharacterDummy dummy in EncounterSession.Instance.m_Dummies.Values)
		{
			order.Add(new FightOrderEntry(dummy.FID, dummy.GetCombatQuickness(true)));
		}
		RPCAllSelf("SetFightOrder", (object)order.OrderByDescending(e => e.m_Quickness).ToArray());
		NextCombatTurn();
	}

	/// <summary>
	/// Every client: the heroes' and the enemies' dummies are set up for the fight, and its music starts before the
	/// first turns (the enemies' opening turns may end the fight, whose end the music keeps).
	/// </summary>
	[PunRPC]
	public void InitCombatLocal(FTKPlayerID[] _players, string[] _enemies, EncounterLocation _location, FTK_dungeonEncounter.ID _dungeon, int _seed, string _diorama)
	{
		BeginSessionLocal(_players, _enemies, _location, _dungeon, _seed, _diorama);
		EncounterSession session = EncounterSession.Instance;
		session.InitEnemyDummyForCombat(_enemies);
		session.InitPlayerDummyForCombat();
		AudioManager.Instance.StartCombatMusic();
	}

	[PunRPC]
	public void SetFightOrder(FightOrderEntry[] _order)
	{
		m_FightOrder = new List<FightOrderEntry>(_order);
	}

	static bool IsInFight(CharacterDummy _dummy)
	{
		return _dummy.m_IsAlive && !_dummy.m_HasFled;
	}

	/// <summary>
	/// Hands the turn to the next combatant still in the fight (a new round starts after the last
	/// one). Enemies attack at once; the fight stops at a hero's turn (waiting for the hero's
	/// action) or when one side is out.
	/// </summary>
	public void NextCombatTurn()
	{
		EncounterSession session = EncounterSession.Instance;
		while (m_IsInCombat && !CheckCombatEnd())
		{
			m_FightOrderIndex++;
			if (m_FightOrderIndex >= m_FightOrder.Count)
			{
				m_FightOrderIndex = 0;
				session.m_CombatRoundCount++;
			}
			CharacterDummy dummy;
			if (!session.m_Dummies.TryGetValue(m_FightOrder[m_FightOrderIndex].m_FID, out dummy) || !IsInFight(dummy))
			{
				continue;
			}
			m_CurrentAttacker = dummy.FID;
			EnemyDummy enemy = dummy as EnemyDummy;
			if (enemy == null)
			{
				BeginPlayerTurn(dummy);
				return;
			}
			EnemyTurn(enemy);
		}
	}

	/// <summary>
	/// A hero's turn: the FSM globals name the hero and its target, the dummy waits for its stance
	/// and the hero's client shows the battle stance buttons.
	/// </summary>
	void BeginPlayerTurn(CharacterDummy _dummy)
	{
		m_PlayerAttacker = _dummy.FID;
		EncounterSession.Instance.AddCombatEventToActiveLogEntry("Round " + EncounterSession.Instance.m_CombatRoundCount + ": " + _dummy.GameLogID + "'s turn", true);
		RPCAllSelf("SetCombatTurn", _dummy.FID, EncounterSession.Instance.GetCurrentEnemy().FID);
		RPC_Client("ShowBattleStance", _dummy.FID);
	}

	[PunRPC]
	public void SetCombatTurn(FTKPlayerID _attacker, FTKPlayerID _target)
	{
		m_CurrentAttacker = _attacker;
		CharacterDummy attacker = EncounterSession.Instance.m_Dummies[_attacker];
		CharacterDummy target = EncounterSession.Instance.m_Dummies[_target];
		CharacterDummy hero = attacker is EnemyDummy ? target : attacker;
		FsmVariables.GlobalVariables.GetFsmObject("compCombatOverworld").Value = hero.m_CharacterOverworld;
		FsmVariables.GlobalVariables.GetFsmObject("compCombatDummy").Value = hero;
		FsmVariables.GlobalVariables.GetFsmObject("compEnemyDummy").Value = attacker is EnemyDummy ? attacker : target;
		attacker.m_CharacterDummyFSM.Fsm.ActiveStateName = "Wait For Stance";
	}

	[PunRPC]
	public void ShowBattleStance()
	{
		FTKUI.Instance.m_BattleStanceButtons.Initialize(false);
	}

	/// <summary>
	/// An enemy's turn: it picks its victim (a taunting hero first), decides and makes its attack.
	/// </summary>
	void EnemyTurn(EnemyDummy _enemy)
	{
		List<CharacterDummy> victims = new List<CharacterDummy>();
		foreach (CharacterDummy hero in EncounterSession.Instance.GetPlayerDummies())
		{
			if (IsInFight(hero) && hero.HasProf(FTK_proficiencyTable.ID.taunt))
			{
				victims.Add(hero);
			}
		}
		if (victims.Count == 0)
		{
			foreach (CharacterDummy hero in EncounterSession.Instance.GetPlayerDummies())
			{
				if (IsInFight(hero))
				{
					victims.Add(hero);
				}
			}
		}
		CharacterDummy victim = victims[EncounterSession.Instance.m_Random.Next(0, victims.Count)];
		m_PlayerAttacker = FTKPlayerID.Null;
		EncounterSession.Instance.AddCombatEventToActiveLogEntry("Round " + EncounterSession.Instance.m_CombatRoundCount + ": " + _enemy.GameLogID + "'s turn, target " + victim.GameLogID, true);
		RPCAllSelf("SetCombatTurn", _enemy.FID, victim.FID);
		_enemy.m_CurrentVictimID = victim.FID;
		_enemy.SetAttackDecision();
		_enemy.EngageAttack();
	}

	/// <summary>
	/// The current combatant's action is over (attack, flee, taunt or skip played out): the next
	/// turn starts, or the fight ends.
	/// </summary>
	[PunRPC]
	public void CombatTurnFinished()
	{
		CharacterDummy dummy;
		if (EncounterSession.Instance.m_Dummies.TryGetValue(m_CurrentAttacker, out dummy))
		{
			dummy.m_IsAttacking = false;
		}
		NextCombatTurn();
	}

	/// <summary>
	/// The fight is over when no hero or no enemy is left in it (dead or fled): a victory when
	/// the heroes are left.
	/// </summary>
	bool CheckCombatEnd()
	{
		bool heroesLeft = false;
		bool enemiesLeft = false;
		foreach (CharacterDummy dummy in EncounterSession.Instance.m_Dummies.Values)
		{
			if (IsInFight(dummy))
			{
				if (dummy is EnemyDummy)
				{
					enemiesLeft = true;
				}
				else
				{
					heroesLeft = true;
				}
			}
		}
		if (heroesLeft && enemiesLeft)
		{
			return false;
		}
		EndCombat(heroesLeft);
		return true;
	}

	void EndCombat(bool _victory)
	{
		m_IsInCombat = false;
		m_PlayerAttacker = FTKPlayerID.Null;
		m_CurrentAttacker = FTKPlayerID.Null;
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(_victory ? "Combat won" : "Combat lost", true);
		if (_victory)
		{
			AudioManager.Instance.SetCombatPlayerVictory();
			List<string> stolen = new List<string>();
			foreach (EnemyDummy enemy in EncounterSession.Instance.m_EnemyDummies.Values)
			{
				if (!enemy.m_IsAlive)
				{
					foreach (FTK_itembase.ID item in enemy.m_StolenItems)
					{
						stolen.Add(item.ToString());
					}
					// A beaten overworld enemy's point of interest decays away (m_EnemyHexes is
					// parallel to the enemies of the fight).
					int index = enemy.FID.TurnIndex - EncounterSession.EnemyTurnIndexBase;
					HexLand hex = index < m_EnemyHexes.Length ? m_EnemyHexes[index].GetHexLand() : null;
					MiniHexEnemy poi = hex ? hex.GetPOI() as MiniHexEnemy : null;
					if (poi)
					{
						poi.RPCAllSelf("DecayHexRPC", poi.m_EnemyCombat.m_DecayTime);
					}
				}
			}
			CombatPlayerVictory(m_KilledEnemies.ToArray(), stolen.ToArray(), m_CurrentPlayer);
		}
		else
		{
			AudioManager.Instance.SetCombatEnemyVictory();
			RPCAllSelf("EndSessionLocal");
			FinishSession();
		}
	}

	[PunRPC]
	public void CombatEnemyDie(FTKPlayerID _enemy, FTKPlayerID _attacker)
	{
		EnemyDummy enemy = EncounterSession.Instance.m_EnemyDummies[_enemy];
		m_KilledEnemies.Add(enemy.m_EnemyType);
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(enemy.GameLogID + " dies", true);
	}

	public void CombatPlayerDie(FTKPlayerID _player, FTKPlayerID _killer)
	{
		CharacterDummy dummy = EncounterSession.Instance.m_Dummies[_player];
		dummy.m_IsAlive = false;
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(dummy.GameLogID + " dies", true);
	}

	/// <summary>
	/// The heroes won (or opened the chest): every hero still in the session gets the xp and gold
	/// of each defeated enemy or opened chest (the stage's Mid reward each) plus the session's own;
	/// _player gets the session's items and the items taken back from the thieves. Then the
	/// session ends.
	/// </summary>
	public void CombatPlayerVictory(string[] _defeated, string[] _recovered, FTKPlayerID _player)
	{
		GiveRewards(_defeated, _recovered, _player);
		RPCAllSelf("EndSessionLocal");
		FinishSession();
	}

	void GiveRewards(string[] _defeated, string[] _recovered, FTKPlayerID _player)
	{
		GameStage stage = GameDefinition.Instance.GetGameStage();
		int xp = m_XP + _defeated.Length * stage.GetXpReward(GameStage.GenericRewardTier.Mid);
		int gold = m_Gold + _defeated.Length * stage.GetGoldReward(GameStage.GenericRewardTier.Mid);
		foreach (FTKPlayerID fid in m_Players)
		{
			CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(fid);
			CharacterDummy dummy;
			// After a fight or a room, the heroes who died or fled take nothing.
			if (m_EncounterType != MiniHexDungeon.EncounterType.JustLoots && EncounterSession.Instance.m_Dummies.TryGetValue(fid, out dummy) && !IsInFight(dummy))
			{
				continue;
			}
			if (xp > 0)
			{
				cow.m_CharacterStats.UpdateXP(xp, true, true);
			}
			if (gold > 0)
			{
				cow.m_CharacterStats.ChangeGold(gold, false, true);
			}
		}
		CharacterOverworld receiver = FTKHub.Instance.GetCharacterOverworldByFID(_player);
		foreach (FTK_itembase.ID item in m_Items)
		{
			receiver.AddItemToBackpack(item, true);
		}
		foreach (string item in _recovered)
		{
			receiver.AddItemToBackpack(FTK_itembase.GetEnum(item), true);
		}
		if (m_Chaos > 0)
		{
			GameFlow.Instance.ReduceChaos(m_Chaos);
		}
		if (m_Life > 0)
		{
			GameFlow.Instance.SetLifePool(GameFlow.Instance.m_LifePool + m_Life);
		}
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(m_Title + ": " + m_Text + " (xp " + xp + ", gold " + gold + ", items " + (m_Items.Length + _recovered.Length) + ")", true);
	}

	[PunRPC]
	public void EndSessionLocal()
	{
		EncounterSession.Instance.EndSession();
	}

	/// <summary>
	/// The session is over: the queue empties and the caller's continuation goes on.
	/// </summary>
	void FinishSession()
	{
		m_IsInCombat = false;
		m_VoteQueue.Clear();
		ContinueFSM cfsm = m_ContinueFSM;
		m_ContinueFSM = null;
		if (cfsm != null)
		{
			cfsm.Continue(null);
		}
	}

	/// <summary>
	/// A client left during the fight: its heroes leave the fight (and the turn moves on if it
	/// was theirs).
	/// </summary>
	public void PlayerDisconnect(PhotonPlayer _player)
	{
		bool wasTurn = false;
		foreach (CharacterDummy dummy in EncounterSession.Instance.GetPlayerDummies())
		{
			if (dummy.FID.PhotonID == _player.ID)
			{
				dummy.m_HasFled = true;
				m_Players.Remove(dummy.FID);
				m_VoteQueue.Remove(dummy.FID);
				wasTurn |= dummy.FID == m_CurrentAttacker;
			}
		}
		if (wasTurn)
		{
			NextCombatTurn();
		}
		else
		{
			CheckCombatEnd();
		}
	}

	// Dungeon rooms

	/// <summary>
	/// The mimic shows itself: the room's session becomes a fight against it (the room's objects
	/// name only the chest's skin).
	/// </summary>
	[PunRPC]
	public void CommenceRevealBattle(FTKPlayerID _player)
	{
		m_CurrentPlayer = _player;
		m_EnemyCodes = new string[] { FTK_enemyCombat.ID.mimicA.ToString() };
		StartCombat(m_EnemyCodes);
	}

	public void CommenceMiniEncounterBattle(FTKPlayerID _player, FTK_enemyCombat.ID _enemy)
	{
		m_CurrentPlayer = _player;
		m_EnemyCodes = new string[] { _enemy.ToString() };
		StartCombat(m_EnemyCodes);
	}

	public void CommenceMiniEncounterFinished(FTKPlayerID _player)
	{
		RemoveFromQueue(_player);
		EncounterFinished(true, false);
	}

	/// <summary>
	/// The room is done (door opened, mini encounter over): the session ends and the caller goes on.
	/// </summary>
	[PunRPC]
	public void EncounterFinished(bool _success, bool _fled)
	{
		EncounterSession.Instance.AddCombatEventToActiveLogEntry("Encounter finished (" + (_success ? "success" : "failed") + (_fled ? ", fled" : string.Empty) + ")", true);
		RPCAllSelf("EndSessionLocal");
		FinishSession();
	}

	/// <summary>
	/// A room's roll was decided: the vote FSM hears whether it passed.
	/// </summary>
	[PunRPC]
	public void VoteSlotFinished(SlotSystemBase.SlotType _type, FTK_slotOutputMeaning.ID _meaning, int _value, bool _passed, GameStage.GenericRewardTier _xp)
	{
		EncounterSession.Instance.AddCombatEventToActiveLogEntry("vote " + _type + " " + _meaning + " " + _value + " xp " + _xp + (_passed ? " passed" : " failed"), true);
		m_VoteFSM.SendEvent(_passed ? "votePassed" : "voteFailed");
	}

	public void RemoveFromQueue(FTKPlayerID _player)
	{
		m_VoteQueue.Remove(_player);
	}

	/// <summary>
	/// Overworld event "full party heal": every living hero is fully healed.
	/// </summary>
	[PunRPC]
	public void OverworldFullPartyHealMC()
	{
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			if (!cow.m_WaitForRespawn)
			{
				cow.m_CharacterStats.PlayerFullHeal4();
			}
		}
	}

	// Waiting for every client

	/// <summary>
	/// Master: _done runs once every client has called ClientReady(_syncID).
	/// </summary>
	public void WaitForClientReady(string _syncID, Action _done)
	{
		m_ClientsReady[_syncID] = 0;
		m_ClientReadyActions[_syncID] = _done;
	}

	public void ClientReady(string _syncID)
	{
		RPC("ClientReadyRPC", _syncID);
	}

	[PunRPC]
	public void ClientReadyRPC(string _syncID)
	{
		int count;
		m_ClientsReady.TryGetValue(_syncID, out count);
		m_ClientsReady[_syncID] = ++count;
		Action done;
		if (count >= PhotonNetwork.playerList.Length && m_ClientReadyActions.TryGetValue(_syncID, out done))
		{
			m_ClientReadyActions.Remove(_syncID);
			done();
		}
	}
}

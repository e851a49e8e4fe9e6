using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Google2u;
using GridEditor;

/// <summary>
/// Base of every point of interest ("MM..." Photon scene objects). Awake reads the instantiation
/// data {bool isDeserializing, int bigHexIndex, int smallHexIndex, ...subclass slots}, places the
/// POI on its HexLand and registers it with GameLogic; StateDataDeserialize then restores the
/// [FTKSerialize] fields and calls Initialize. The location menu lists the public
/// OnXxx(CharacterOverworld) methods of the kind (see uiLocationMenuDisplay).
/// </summary>
public class MiniHexInfo : FTKNetworkNonMC, ISeller
{
	public enum MiniHexType
	{
		None = -1,
		Town,
		Dungeon,
		Enemy,
		EnemyCamp,
		Boat,
		AirShip,
		SafeCamp,
		Portal,
		AlluringPool,
		DeadAdventurer,
		Utility,
		Sanctum,
		StoneHero,
		Haunt,
		MiniEncounter,
		Chaos,
		Curse,
		Fire,
		Poison,
		Volcano,
	}

	/// <summary>Slots of the instantiation data shared by every kind.</summary>
	public enum InstantiationData
	{
		IsDeserializing = 0,
		ParentIndex = 1,
		Index = 2,
		Count = 3,
	}

	public enum InstantiationDataBase
	{
		IsDeserializing = 0,
		ParentIndex = 1,
		Index = 2,
		COUNT = 3,
	}

	public enum InstantiationDataSpawn
	{
		IsDeserializing = 0,
		BigIndex = 1,
		SmallIndex = 2,
		COUNT = 3,
	}

	/// <summary>Tooltip contents of a POI.</summary>
	public class PoiProfile
	{
		public string m_Title = string.Empty;
		public string m_Effect = string.Empty;
		public Color m_EffectColor = Color.white;
		public Color m_TitleColor = Color.white;
		public bool m_StateCleared;
		public bool m_StateLocked;
		public bool m_StateActive;
		public bool m_StateDifficulty;
		public bool m_StateMultiEnemy;
		public int m_StateDifficultyValue;
	}

	/// <summary>Title and texts shown at the top of the location menu.</summary>
	public class MenuPOIDisplayValues
	{
		public string m_Top;
		public string m_Bottom;
		public Color m_TitleColor = Color.white;

		public MenuPOIDisplayValues(MiniHexInfo _poi)
		{
			m_Top = _poi.GetPOIDisplayValue();
			m_Bottom = FTKHub.Localized<TextInfo>("STR_" + _poi.m_MiniHexType + "Info");
		}
	}

	public MiniHexType m_MiniHexType = MiniHexType.None;

	[NonSerialized]
	public HexLand m_HexLand;
	[NonSerialized]
	public HexInfo m_ParentHexInfo;

	/// <summary>The model shown on the hex (set by AttachGameObject or in the prefab).</summary>
	public GameObject m_AttachedObject;
	/// <summary>Effect shown while the POI can be used.</summary>
	public GameObject m_ActiveFX;
	/// <summary>General POI effect (PoiEffectToggle).</summary>
	public GameObject m_PoiEffect;
	/// <summary>One-shot flash (FlashPoiFx), instantiated and removed after a while.</summary>
	public GameObject m_FlashFX;
	[NonSerialized]
	public GameObject m_LockFx;
	public PoiFollowHelper m_FollowHelper;
	public AkEventID m_EnterSoundEvent = new AkEventID();
	/// <summary>Sound played when the active effect is switched on with playSound.</summary>
	public string m_ActivateSound = string.Empty;
	/// <summary>When set, the POI decays once the timer from CreateTimer runs out.</summary>
	public bool m_DecayOnTimer;
	/// <summary>
	/// Gates whose names don't follow OnXxx -> OnXxxCheck, as "OnXxx=GateName" (see uiLocationMenuDisplay).
	/// </summary>
	public string[] m_EntryGates = new string[0];

	[FTKSerialize]
	public bool m_Deactivated;
	[FTKSerialize]
	public bool m_Hidden;
	[FTKSerialize]
	public bool m_Locked;
	[FTKSerialize]
	public int m_RoundCount;
	[FTKSerialize]
	public int m_TurnCount;
	[FTKSerialize]
	public int m_TimerLength;
	[FTKSerialize]
	public List<int> m_DestForQuests = new List<int>();
	[FTKSerialize]
	public Dictionary<FTK_itembase.ID, int> m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();

	[FTKSerialize]
	[NonSerialized]
	public ItemContainer m_ShopItemStockCurrent = new ItemContainer();
	[FTKSerialize]
	[NonSerialized]
	public bool m_Decaying;
	[NonSerialized]
	public bool m_BlockLocationMenu;
	[NonSerialized]
	public bool m_FindLock;
	[NonSerialized]
	public bool m_AirDock;
	[NonSerialized]
	public List<CharacterOverworld> m_CarryingPlayers = new List<CharacterOverworld>();
	[NonSerialized]
	public List<GameObject> m_QuestMarkers = new List<GameObject>();
	[FTKSerialize]
	[NonSerialized]
	public List<FTKPlayerID> m_VisitedBy = new List<FTKPlayerID>();

	Vector3 m_AttachedScale = Vector3.one;

	#region spawn
	protected override void Awake()
	{
		base.Awake();
		object[] data = m_PhotonView.instantiationData;
		m_IsDeserializing = (bool)data[(int)InstantiationData.IsDeserializing];
		m_HexLand = FTKHub.Instance.GetHexLand((int)data[(int)InstantiationData.ParentIndex], (int)data[(int)InstantiationData.Index]);
		m_ParentHexInfo = m_HexLand.m_HexInfo;
		ResolveInstantiationData();
		LoadDBInfo();
		transform.position = m_HexLand.transform.position;
		if (m_FollowHelper == null)
		{
			m_FollowHelper = gameObject.AddComponent<PoiFollowHelper>();
		}
		if (IsOnLand())
		{
			m_HexLand.m_POI = this;
		}
		else
		{
			m_HexLand.m_AirPOI = this;
		}
		List<MiniHexInfo> list;
		if (!GameLogic.Instance.m_MiniHexList.TryGetValue(m_MiniHexType, out list))
		{
			list = new List<MiniHexInfo>();
			GameLogic.Instance.m_MiniHexList[m_MiniHexType] = list;
		}
		list.Add(this);
	}

	/// <summary>Hook for kinds that read their slots before the rest of Awake.</summary>
	protected virtual void ResolveInstantiationData()
	{
	}

	/// <summary>Hook for kinds that copy database values before the rest of Awake.</summary>
	protected virtual void LoadDBInfo()
	{
	}

	/// <summary>Runs after StateDataDeserialize has restored the saved fields; a POI saved while going out goes on out.</summary>
	public virtual void Initialize()
	{
		if (m_Hidden && m_AttachedObject)
		{
			m_AttachedObject.SetActive(false);
		}
		if (m_Decaying)
		{
			StartCoroutine(ScaleAttached(1f, 0f, GetDecayTime(FTK_hexDecayTime.ID.Average), true));
		}
	}

	public override void StateDataDeserializeDone()
	{
		base.StateDataDeserializeDone();
		Initialize();
	}

	public object[] GetInstantiationData()
	{
		StateDataSerializePrepare();
		return m_PhotonView.instantiationData;
	}

	/// <summary>Moves the POI to another hex (hazards that wander).</summary>
	public void PlaceAt(int _bigIndex, int _smallIndex)
	{
		HexLand target = FTKHub.Instance.GetHexLand(_bigIndex, _smallIndex);
		if (m_HexLand && m_HexLand.m_POI == this)
		{
			m_HexLand.m_POI = null;
		}
		m_HexLand = target;
		m_ParentHexInfo = target.m_HexInfo;
		m_HexLand.m_POI = this;
		transform.position = target.transform.position;
	}

	void OnDestroy()
	{
		if (m_HexLand)
		{
			if (m_HexLand.m_POI == this)
			{
				m_HexLand.m_POI = null;
			}
			if (m_HexLand.m_AirPOI == this)
			{
				m_HexLand.m_AirPOI = null;
			}
		}
		List<MiniHexInfo> list;
		if (GameLogic.Instance && GameLogic.Instance.m_MiniHexList.TryGetValue(m_MiniHexType, out list))
		{
			list.Remove(this);
		}
	}
	#endregion

	#region visuals
	/// <summary>Puts _go on this hex as the POI's model; the previous model is destroyed unless _destroyOld is false.</summary>
	public void AttachGameObject(GameObject _go, bool _destroyOld = true)
	{
		if (_destroyOld && m_AttachedObject && m_AttachedObject != _go)
		{
			Destroy(m_AttachedObject);
		}
		m_AttachedObject = _go;
		_go.transform.SetParent(transform, true);
		_go.transform.localPosition = Vector3.zero;
		m_AttachedScale = _go.transform.localScale;
		if (m_Hidden)
		{
			_go.SetActive(false);
		}
	}

	public static float GetDecayTime(FTK_hexDecayTime.ID _time)
	{
		switch (_time)
		{
			case FTK_hexDecayTime.ID.VeryFast: return 0.5f;
			case FTK_hexDecayTime.ID.Fast: return 1f;
			case FTK_hexDecayTime.ID.Slow: return 3f;
			case FTK_hexDecayTime.ID.VerySlow: return 4f;
			default: return 2f;
		}
	}

	/// <summary>Grows the model from nothing to its size over the given time.</summary>
	public void AppearHex(FTK_hexDecayTime.ID _time, bool _instant = false)
	{
		if (!m_AttachedObject)
		{
			return;
		}
		m_AttachedScale = m_AttachedObject.transform.localScale;
		if (!_instant)
		{
			StartCoroutine(ScaleAttached(0f, 1f, GetDecayTime(_time), false));
		}
	}

	/// <summary>Shrinks the POI away and removes it; the tile is free again afterwards.</summary>
	[PunRPC]
	public void DecayHexRPC(FTK_hexDecayTime.ID _time)
	{
		if (m_Decaying)
		{
			return;
		}
		m_Decaying = true;
		if (m_AttachedObject)
		{
			m_AttachedScale = m_AttachedObject.transform.localScale;
		}
		StartCoroutine(ScaleAttached(1f, 0f, GetDecayTime(_time), true));
	}

	IEnumerator ScaleAttached(float _from, float _to, float _duration, bool _destroyAtEnd)
	{
		float t = 0f;
		while (t < _duration)
		{
			if (m_AttachedObject)
			{
				m_AttachedObject.transform.localScale = m_AttachedScale * Mathf.Lerp(_from, _to, t / _duration);
			}
			t += Time.deltaTime;
			yield return null;
		}
		if (m_AttachedObject)
		{
			m_AttachedObject.transform.localScale = m_AttachedScale * _to;
		}
		if (_destroyAtEnd)
		{
			if (m_HexLand && m_HexLand.m_POI == this)
			{
				m_HexLand.m_POI = null;
			}
			Destroy(gameObject);
		}
	}

	public void InstantiateLockFX(GameObject _prefab)
	{
		m_LockFx = Instantiate(_prefab, transform.position, Quaternion.identity);
		m_LockFx.transform.SetParent(transform, true);
		m_LockFx.SetActive(false);
	}

	public void ActiveFxToggle(bool _on, bool playSound = true)
	{
		if (m_ActiveFX)
		{
			m_ActiveFX.SetActive(_on && !m_Hidden);
		}
		if (_on && playSound && !string.IsNullOrEmpty(m_ActivateSound))
		{
			AudioManager.Instance.AudioEvent(m_ActivateSound, null);
		}
	}

	public void PoiEffectToggle(bool _on)
	{
		if (m_PoiEffect)
		{
			m_PoiEffect.SetActive(_on && !m_Hidden);
		}
	}

	public void FlashPoiFx()
	{
		if (m_FlashFX)
		{
			GameObject flash = Instantiate(m_FlashFX, transform.position, Quaternion.identity);
			Destroy(flash, 2f);
		}
	}

	public void HidePoi()
	{
		m_Hidden = true;
		if (m_AttachedObject)
		{
			m_AttachedObject.SetActive(false);
		}
		if (m_ActiveFX)
		{
			m_ActiveFX.SetActive(false);
		}
		if (m_PoiEffect)
		{
			m_PoiEffect.SetActive(false);
		}
	}

	/// <summary>Shows a hidden POI; with _alert the find is announced, with _revealHex its tile is revealed too.</summary>
	public void FindPoi(bool _alert = false, bool _revealHex = true)
	{
		bool wasHidden = m_Hidden;
		m_Hidden = false;
		if (m_AttachedObject)
		{
			m_AttachedObject.SetActive(true);
		}
		if (_revealHex)
		{
			m_HexLand.Reveal();
		}
		if (_alert && wasHidden)
		{
			FlashPoiFx();
			FTKUI.Instance.DisplayMessageAlert(new string[] { GetPOIDisplayValue(), GetFoundInfoString() });
		}
	}

	public bool IsRevealed()
	{
		return !m_Hidden && m_HexLand.m_IsRevealed;
	}

	/// <summary>Draws (or clears) the range markers of the hexes in range of this POI.</summary>
	public void DrawInRange(bool _on, bool isCow, bool _enemyAmbushed = false)
	{
		List<HexLand> range = new List<HexLand>();
		int radius = GetInRangeRadius(_enemyAmbushed);
		if (radius > 0)
		{
			m_HexLand.GetRange(radius, HexLand.SelectType.All, range);
		}
		GetPickupRange(range);
		if (!range.Contains(m_HexLand))
		{
			range.Add(m_HexLand);
		}
		foreach (HexLand hl in range)
		{
			hl.m_InRangeDrawer.IsOn = _on && (!isCow || hl != m_HexLand);
			hl.m_InRangeDrawer.m_Bonus = _on && GetInRangeBonus(_enemyAmbushed);
		}
		GameLogic.Instance.InRangeShowing = _on;
	}

	public void LockToggleMiniHex(bool _lock)
	{
		m_Locked = _lock;
		if (m_LockFx)
		{
			m_LockFx.SetActive(_lock);
		}
		ActiveFxToggle(!_lock && !m_Deactivated, false);
	}

	public void UnlockMiniHex()
	{
		LockToggleMiniHex(false);
	}

	[PunRPC]
	public virtual void ActivateHex()
	{
		m_Deactivated = false;
		m_RoundCount = 0;
	}

	[PunRPC]
	public virtual void DeactivateHex()
	{
		m_Deactivated = true;
		m_RoundCount = 0;
	}
	#endregion

	#region turns
	/// <summary>Starts a countdown of _turns turns (see m_DecayOnTimer).</summary>
	public void CreateTimer(int _turns)
	{
		m_TimerLength = _turns;
		m_TurnCount = 0;
	}

	public int GetTimerRemaining()
	{
		return Mathf.Max(m_TimerLength - m_TurnCount, 0);
	}

	public virtual void UpdateTurn(bool _isNewRound)
	{
		if (_isNewRound)
		{
			m_RoundCount++;
		}
		if (m_TimerLength > 0)
		{
			m_TurnCount++;
			if (m_TurnCount >= m_TimerLength)
			{
				m_TimerLength = 0;
				if (m_DecayOnTimer && IsMasterClient)
				{
					RPCAllSelf("DecayHexRPC", FTK_hexDecayTime.ID.Average);
				}
			}
		}
	}
	#endregion

	#region players
	public virtual void OnPlayerEnter(CharacterOverworld _cow)
	{
		if (!m_VisitedBy.Contains(_cow.m_FTKPlayerID))
		{
			m_VisitedBy.Add(_cow.m_FTKPlayerID);
		}
		if (m_EnterSoundEvent != null && m_EnterSoundEvent.m_EventID != 0 && uiStartGame.Instance.m_GameStarted)
		{
			AudioManager.Instance.AudioEvent(m_EnterSoundEvent, gameObject);
		}
	}

	public virtual void OnPlayerExit(CharacterOverworld _cow)
	{
	}

	/// <summary>Moves the listed heroes onto this POI's hex (boarding a boat or airship, entering a dungeon).</summary>
	[PunRPC]
	public void PartyEnterHex(FTKPlayerID[] _fids)
	{
		if (m_MiniHexType == MiniHexType.Dungeon)
		{
			// The dungeon turns start with the hero who led the party in (GameFlowMC.EndTurn).
			GameFlow.Instance.m_DungeonEntered = (MiniHexDungeon)this;
			GameFlow.Instance.m_DungeonEnterCow = FTKHub.Instance.GetCharacterOverworldByFID(_fids[0]);
			GameFlowMC.Instance.m_JustEnderDungeon = true;
		}
		foreach (FTKPlayerID fid in _fids)
		{
			CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(fid);
			if (!cow)
			{
				continue;
			}
			if (cow.m_HexLand != m_HexLand)
			{
				cow.PortalMoveTo(m_HexLand);
			}
			if (m_MiniHexType == MiniHexType.Dungeon)
			{
				cow.SetEnteredDungeon(true);
			}
			else
			{
				OnPlayerEnter(cow);
				if (m_HexLand.m_AirPOI == this)
				{
					// Picked up in flight: in the air, hidden.
					cow.m_IsInAir = true;
					cow.m_Avatar.SetVisible(false);
				}
			}
		}
	}

	public virtual List<FTKPlayerID> GetLoadPartyPlayers(CharacterOverworld _source)
	{
		List<FTKPlayerID> players = new List<FTKPlayerID>();
		players.Add(_source.m_FTKPlayerID);
		foreach (FTKPlayerID fid in GameLogic.Instance.GetActivePlayersInAreaOnLand(m_HexLand, GameFlow.Instance.m_PartyEnterRadius))
		{
			if (!players.Contains(fid))
			{
				players.Add(fid);
			}
		}
		return players;
	}

	/// <summary>Takes the POI into the air slot of its hex, its passengers in the air.</summary>
	public void Launch()
	{
		if (m_HexLand.m_POI == this)
		{
			m_HexLand.m_POI = null;
		}
		m_HexLand.m_AirPOI = this;
		foreach (CharacterOverworld cow in m_CarryingPlayers)
		{
			cow.m_IsInAir = true;
		}
	}

	/// <summary>Puts the POI back on the ground slot of its hex; the heroes on the hex show again, on the ground (a flight hides its passengers).</summary>
	public void Land()
	{
		if (m_HexLand.m_AirPOI == this)
		{
			m_HexLand.m_AirPOI = null;
		}
		m_HexLand.m_POI = this;
		foreach (CharacterOverworld cow in m_HexLand.m_PlayersInHex)
		{
			cow.m_Avatar.SetVisible(true);
			cow.m_IsInAir = false;
		}
	}

	/// <summary>Called when the hero leaves the menu or ends its turn after a paid action.</summary>
	protected void OnLeaveOrEndTurn(CharacterOverworld _cow)
	{
		uiLocationMenuDisplay.Instance.StartShutdown(null);
	}

	public virtual bool IsEncounterable() { return false; }
	public virtual bool CanTravel() { return true; }
	public virtual bool IsOnLand() { return true; }
	public virtual bool IsScaleDownPlayer() { return false; }
	#endregion

	#region quests and combat
	/// <summary>Quests that lead here and still have enemies to beat (a siege).</summary>
	public bool HasSiegeQuest()
	{
		foreach (int id in m_DestForQuests)
		{
			Quest quest;
			if (GameLogic.Instance.m_QuestTable.TryGetValue(id, out quest) && !quest.m_IsCompleted && quest.m_Enemies != null && quest.m_Enemies.Length > 0)
			{
				return true;
			}
		}
		return false;
	}

	public void GetSiegeEnemiesForCombat(List<string> _enemyCodes, List<HexLandID> _enemyHexes)
	{
		foreach (int id in m_DestForQuests)
		{
			Quest quest;
			if (GameLogic.Instance.m_QuestTable.TryGetValue(id, out quest) && !quest.m_IsCompleted && quest.m_Enemies != null)
			{
				foreach (FTK_enemyCombat.ID enemy in quest.m_Enemies)
				{
					_enemyCodes.Add(enemy.ToString());
					_enemyHexes.Add(m_HexLand.GetHexLandID());
				}
			}
		}
	}

	/// <summary>
	/// The heroes that join the fight: the source, and (except solo fights, unless the enemy
	/// includes the party) the living heroes outside dungeons standing in the combat range, or
	/// anywhere on the map when the enemy includes the whole party (the chaos beast).
	/// Returns the hunting-grounds hex (none here).
	/// </summary>
	public HexLandID GetNearByPlayers(GameFlow.CombatType _type, bool _includeParty, bool _includeAllParty, CharacterOverworld _source, List<FTKPlayerID> _players, List<HexLand> _combatRange, List<HexLand> _fortitudeRange)
	{
		_players.Add(_source.m_FTKPlayerID);
		if (_type != GameFlow.CombatType.FightSolo || _includeParty)
		{
			List<CharacterOverworld> near = new List<CharacterOverworld>();
			if (_includeAllParty)
			{
				near.AddRange(FTKHub.Instance.m_CharacterOverworlds);
			}
			else
			{
				foreach (HexLand hl in _combatRange)
				{
					near.AddRange(hl.m_PlayersInHex);
				}
			}
			foreach (CharacterOverworld cow in near)
			{
				if (cow != _source && !cow.m_WaitForRespawn && !cow.IsInDungeon() && !_players.Contains(cow.m_FTKPlayerID))
				{
					_players.Add(cow.m_FTKPlayerID);
				}
			}
		}
		return HexLandID.NullHexLandID;
	}
	#endregion

	#region location menu
	public virtual bool ShowLocationMenu()
	{
		return false;
	}

	/// <summary>Opens the location menu when the kind has one now (ShowLocationMenu), else goes on; kinds override this to show a message instead.</summary>
	public virtual void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
	{
		if (!ShowLocationMenu())
		{
			_cfsm.Continue();
			return;
		}
		uiLocationMenuDisplay.Instance.Show(this, _cow, _isStartTurn, _cfsm);
	}

	public virtual void OnShowLocationMenu(CharacterOverworld _cow)
	{
	}

	public virtual void OnHideLocationMenu()
	{
	}

	public virtual void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
	{
	}

	/// <summary>Fight the enemies of the siege (or, for a haunt, its scourge).</summary>
	public void OnFight(CharacterOverworld _cow)
	{
		uiLocationMenuDisplay.Instance.StartShutdown("fight");
	}

	public virtual bool OnFightCheck(CharacterOverworld _cow, bool _isStartTurn)
	{
		return HasSiegeQuest();
	}

	public virtual bool ShowInRange() { return false; }
	public virtual int GetInRangeRadius(bool _enemyAmbushed) { return 0; }
	public virtual bool GetInRangeBonus(bool _enemyAmbushed) { return false; }
	public virtual void GetPickupRange(List<HexLand> _list) { }

	public virtual void OnMouseOver()
	{
		if (ShowInRange())
		{
			DrawInRange(true, false, false);
		}
	}

	public virtual void OnMouseOff()
	{
		DrawInRange(false, false, false);
	}
	#endregion

	#region texts
	public virtual string GetIDString()
	{
		return m_MiniHexType.ToString();
	}

	public virtual string GetPOIDisplayValue()
	{
		return FTKHub.Localized<TextLore>("STR_" + GetIDString());
	}

	public virtual PoiProfile GetPOIProfile()
	{
		PoiProfile profile = new PoiProfile();
		profile.m_Title = GetPOIDisplayValue();
		profile.m_Effect = FTKHub.Localized<TextInfo>("STR_" + GetIDString() + "Effect");
		return profile;
	}

	public virtual MenuPOIDisplayValues GetMenuDisplayValues()
	{
		return new MenuPOIDisplayValues(this);
	}

	public virtual string GetFoundInfoString()
	{
		return FTKHub.Localized<TextInfo>("STR_" + GetIDString() + "FoundInfo1");
	}

	public virtual string GetMoreInfoString()
	{
		return string.Empty;
	}

	public virtual bool HasMoreInfo
	{
		get { return false; }
	}
	#endregion

	#region shop
	public virtual string GetBuyMenuDisplayTitle()
	{
		return GetPOIDisplayValue();
	}

	public virtual float GetCostMultiplier(CharacterOverworld _cow)
	{
		return 1f;
	}

	public virtual int GetCost(CharacterOverworld _cow)
	{
		return 0;
	}

	/// <summary>The shop owner sends the whole stock to the other clients.</summary>
	public void SyncShopStock()
	{
		int n = m_ShopItemStock.Count;
		int[] ids = new int[n];
		int[] max = new int[n];
		int[] current = new int[n];
		int i = 0;
		foreach (KeyValuePair<FTK_itembase.ID, int> kv in m_ShopItemStock)
		{
			ids[i] = (int)kv.Key;
			max[i] = kv.Value;
			current[i] = m_ShopItemStockCurrent.GetItemCount(kv.Key);
			i++;
		}
		RPCAllButSelf("SyncShopStockRPC", ids, max, current);
	}

	[PunRPC]
	public void SyncShopStockRPC(int[] _ids, int[] _max, int[] _current)
	{
		m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
		m_ShopItemStockCurrent = new ItemContainer();
		for (int i = 0; i < _ids.Length; i++)
		{
			m_ShopItemStock[(FTK_itembase.ID)_ids[i]] = _max[i];
			m_ShopItemStockCurrent.Add((FTK_itembase.ID)_ids[i], _current[i]);
		}
	}

	/// <summary>Runs on the shop's owner: sells one if any is left.</summary>
	[PunRPC]
	public void BuyItemRPC(FTKPlayerID _fid, FTK_itembase.ID _item, int _cost, bool _equip)
	{
		if (m_ShopItemStockCurrent.GetItemCount(_item) > 0)
		{
			RPCAllSelf("BuyDoneRPC", _fid, _item, _cost, _equip);
		}
	}

	/// <summary>
	/// Every client takes one from the stock; the buyer's client pays and gets the item, equipped when
	/// asked (a boat is launched on a free water tile next to the shop instead).
	/// </summary>
	[PunRPC]
	public void BuyDoneRPC(FTKPlayerID _fid, FTK_itembase.ID _item, int _cost, bool _equip)
	{
		if (m_ShopItemStockCurrent.GetItemCount(_item) > 0)
		{
			m_ShopItemStockCurrent.Remove(_item, 1);
		}
		if (!_fid.IsLocal())
		{
			return;
		}
		CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(_fid);
		if (_cost != 0)
		{
			cow.m_CharacterStats.ChangeGold(-_cost, true, true);
		}
		if (_item == FTK_itembase.ID.boat)
		{
			HexLand water = m_HexLand.GetVacantWaterNeighbor();
			if (water)
			{
				GameFlowMC.Instance.RPC("SpawnBoatHex", water.m_ParentIndex, water.m_Index, (int)_item, cow.m_CharacterStats.m_ColorMain);
			}
		}
		else
		{
			cow.AddItemToBackpack(_item, true);
			if (_equip)
			{
				cow.EquipItem(_item);
			}
		}
	}

	/// <summary>Sends an RPC to the shop's owner (the master client for scene objects).</summary>
	public void RPCOwner(string _method, params object[] _args)
	{
		RPC(_method, _args);
	}
	#endregion
}

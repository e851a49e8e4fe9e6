using System;
using System.Collections.Generic;
using System.IO;
using GridEditor;
using Google2u;
using UnityEngine;

/// <summary>
/// The scene's hub: the characters in the game, the cameras and scene helpers the code reaches
/// through it, the text language and the lookups of hexes and characters by id.
/// </summary>
public class FTKHub : MonoBehaviour
{
	public enum LanguageCode
	{
		en,
		fr,
		it,
		de,
		es,
		pt_br,
		ru,
		zh_cn,
		zh_tw,
	}

	static FTKHub gFTKHub;

	public LanguageCode m_Language = LanguageCode.en;
	public List<CharacterOverworld> m_CharacterOverworlds = new List<CharacterOverworld>();
	[NonSerialized]
	public bool m_SkipRound;
	[NonSerialized]
	public MiniHexTown m_StartTown;
	public PlayMakerFSM m_Movement;
	public CameraShakeManager m_CameraShakeManager;
	public TimeOfDayProperties m_TimeOfDayProperties;
	public Camera m_OverworldCamera;
	public Camera m_OverlayCamera;
	public Camera m_UIFXCamera;
	public Transform m_DioramaObjects;
	public List<GameObject> m_Dummies = new List<GameObject>();
	public int m_OffscreenAA = 1;
	public Dictionary<FTK_itembase.ID, Sprite> m_ItemIconTable = new Dictionary<FTK_itembase.ID, Sprite>();
	public Dictionary<FTK_itembase.ObjectType, List<FTK_itembase>> m_ItemsByCategory = new Dictionary<FTK_itembase.ObjectType, List<FTK_itembase>>();
	[NonSerialized]
	public FTKEventManager m_Events = new FTKEventManager();
	[NonSerialized]
	public Diorama m_ActiveDiorama;
	[NonSerialized]
	public Transform m_MarkerRoot;
	public string m_PlayerPrefab = "CharacterOverworld";

	public static FTKHub Instance
	{
		get
		{
			if (gFTKHub == null)
			{
				gFTKHub = FindObjectOfType<FTKHub>();
			}
			return gFTKHub;
		}
	}

	void Awake()
	{
		gFTKHub = this;
		string language = PlayerPrefs.GetString("Language", m_Language.ToString());
		m_Language = (LanguageCode)Enum.Parse(typeof(LanguageCode), language);
		// The items of both tables by kind (shops and drops pick from these).
		foreach (FTK_itembase.ObjectType type in Enum.GetValues(typeof(FTK_itembase.ObjectType)))
		{
			m_ItemsByCategory[type] = new List<FTK_itembase>();
		}
		foreach (FTK_itembase item in FTK_itemsDB.GetDB().GetArray())
		{
			m_ItemsByCategory[item.m_ObjectType].Add(item);
		}
		foreach (FTK_itembase item in FTK_weaponStats2DB.GetDB().GetArray())
		{
			m_ItemsByCategory[item.m_ObjectType].Add(item);
		}
	}

	/// <summary>The text of the key in the current language, from table T (null when the key is unknown).</summary>
	public static string Localized<T>(string _key) where T : IGoogle2uDB
	{
		IGoogle2uDB table = (IGoogle2uDB)typeof(T).GetProperty("Instance").GetValue(null, null);
		IGoogle2uRow row = table.GetGenRow(_key);
		if (row == null)
		{
			return null;
		}
		return row.GetStringData(Instance.m_Language.ToString().Replace('_', '-'));
	}

	public int TotalPlayers
	{
		get { return m_CharacterOverworlds.Count; }
	}

	public CharacterOverworld GetCharacterOverworldByFID(FTKPlayerID _fid)
	{
		foreach (CharacterOverworld cow in m_CharacterOverworlds)
		{
			if (cow.m_FTKPlayerID == _fid)
			{
				return cow;
			}
		}
		return null;
	}

	public CharacterOverworld GetCOWByTurnIndex(int _turnIndex)
	{
		foreach (CharacterOverworld cow in m_CharacterOverworlds)
		{
			if (cow.m_FTKPlayerID.TurnIndex == _turnIndex)
			{
				return cow;
			}
		}
		return null;
	}

	public HexLand GetHexLand(HexLandID _id)
	{
		return GetHexLand(_id.m_BigIndex, _id.m_SmallIndex);
	}

	public HexLand GetHexLand(int _bigIndex, int _smallIndex)
	{
		if (_bigIndex < 0 || _smallIndex < 0)
		{
			return null;
		}
		return GameFlowMC.Instance.m_HexInfos[_bigIndex].m_HexLands[_smallIndex];
	}

	public bool AnyPlayersInDungeon()
	{
		return m_CharacterOverworlds.Exists(cow => cow.m_EnteredDungeon);
	}

	/// <summary>True when every character is dead (waiting to respawn) and no life is left in the pool.</summary>
	public bool IsPartyDead()
	{
		return m_CharacterOverworlds.Count > 0 && m_CharacterOverworlds.TrueForAll(cow => cow.m_WaitForRespawn) && GameFlow.Instance.m_LifePool <= 0;
	}

	/// <summary>A lost game cannot be resumed: its save file goes (master only).</summary>
	public void CheckDeleteSaveGame()
	{
		if (PhotonNetwork.isMasterClient && !string.IsNullOrEmpty(uiStartGame.Instance.m_ResumeFilename))
		{
			GameLogic.DeleteSaveFile(uiStartGame.Instance.m_ResumeFilename);
		}
	}

	/// <summary>The local player ends the current character's turn.</summary>
	public void EndTurn()
	{
		GameFlow.Instance.EndTurn();
	}

	/// <summary>The holder the quest markers are put under.</summary>
	public void NetworkInstantisateMarker()
	{
		m_MarkerRoot = new GameObject("QuestMarkers").transform;
		m_MarkerRoot.SetParent(transform);
		// The marker arrives after every big hex: its HexGenMark links the hexes' neighbours.
		m_MarkerRoot.gameObject.AddComponent<HexGenMark>();
	}

	/// <summary>Spawns a POI on the target tile for every client; its instantiation data is {false, big, small, extra...}.</summary>
	public GameObject NetworkInstantisateMiniHex(string _prefab, GameObject _target, object[] _extra = null)
	{
		_extra = _extra ?? new object[0];
		HexLand hex = _target.GetComponent<HexLand>();
		object[] data = new object[3 + _extra.Length];
		data[0] = false;
		data[1] = hex.m_ParentIndex;
		data[2] = hex.m_Index;
		Array.Copy(_extra, 0, data, 3, _extra.Length);
		GameObject go = PhotonNetwork.InstantiateSceneObject(_prefab, hex.transform.position, Quaternion.identity, 0, data);
		go.GetComponent<MiniHexInfo>().RPCAllSelf("StateDataDeserialize", string.Empty, true);
		return go;
	}

	/// <summary>The same for a prefab held as an object (HexGenerator.m_AlluringPoolPrefab): spawned by its name.</summary>
	public GameObject NetworkInstantisateMiniHex(GameObject _prefab, GameObject _target, object[] _extra = null)
	{
		return NetworkInstantisateMiniHex(_prefab.name, _target, _extra);
	}

	/// <summary>
	/// Builds a character from the player prefab: class, name and colours are set before it wakes
	/// (CharacterStats reads its class on Awake), then it is listed and enters the game.
	/// </summary>
	public CharacterOverworld CreatePlayer(int _turnIndex, int _photonID, string _name, int _class, int _data5, int _data6, Color _colorMain, Color _colorSkin, Color _colorHair, bool _onlyLocal,
		FTK_playerGameStart.SkinType _skin, FTK_customizeHelmet.ID _helmet, FTK_customizeBackpack.ID _backpack)
	{
		CharacterOverworld cow = SpawnCharacter(_turnIndex, _photonID, _name, _class, _data5, _data6, _colorMain, _colorSkin, _colorHair, _onlyLocal, _skin, _helmet, _backpack);
		// A new hero: its state starts empty, which gives it the class's start kit and gold.
		cow.m_CharacterStats.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		return cow;
	}

	CharacterOverworld SpawnCharacter(int _turnIndex, int _photonID, string _name, int _class, int _data5, int _data6, Color _colorMain, Color _colorSkin, Color _colorHair, bool _onlyLocal,
		FTK_playerGameStart.SkinType _skin, FTK_customizeHelmet.ID _helmet, FTK_customizeBackpack.ID _backpack)
	{
		GameObject prefab = Resources.Load<GameObject>(m_PlayerPrefab);
		bool active = prefab.activeSelf;
		prefab.SetActive(false);
		GameObject go = Instantiate(prefab);
		prefab.SetActive(active);
		go.GetComponent<PhotonView>().instantiationData = new object[] { false, _turnIndex, _photonID, _name, _class, _data5, _data6, _colorMain, _colorSkin, _colorHair, _onlyLocal, _skin, _helmet, _backpack };
		CharacterOverworld cow = go.GetComponent<CharacterOverworld>();
		cow.m_FTKPlayerID = new FTKPlayerID(_turnIndex, _photonID);
		cow.m_PlayerName = _name;
		cow.m_CharacterStats = go.GetComponent<CharacterStats>();
		cow.m_CharacterStats.m_CharacterOverworld = cow;
		cow.m_CharacterStats.m_CharacterName = _name;
		cow.m_CharacterStats.m_CharacterClass = (FTK_playerGameStart.ID)_class;
		cow.m_CharacterStats.m_ColorMain = _colorMain;
		cow.m_CharacterStats.m_ColorSkin = _colorSkin;
		cow.m_CharacterStats.m_ColorHair = _colorHair;
		go.SetActive(true);
		// The HUD portrait is the hero's avatar streamed through an offscreen camera of its own.
		UnityEngine.UI.RawImage portrait = cow.m_UIPlayMainHud.m_Portrait;
		OffscreenCamera osc = OffscreenCamManager.Instance.GetOSC("Portrait" + _turnIndex, (int)portrait.rectTransform.rect.width * m_OffscreenAA, (int)portrait.rectTransform.rect.height * m_OffscreenAA);
		osc.SetTargetObject(cow.m_Avatar, "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, true);
		portrait.texture = osc.StartRenderStream(portrait);
		m_CharacterOverworlds.Add(cow);
		m_CharacterOverworlds.Sort((a, b) => a.m_FTKPlayerID.TurnIndex.CompareTo(b.m_FTKPlayerID.TurnIndex));
		if (PhotonNetwork.isMasterClient && !GameFlowMC.Instance.m_PlayerInfos.Exists(p => p.m_FTKPlayerID == cow.m_FTKPlayerID))
		{
			GameFlowMC.Instance.m_PlayerInfos.Add(new GameFlowMC.FTKPlayerInfo(cow.m_FTKPlayerID));
			GameFlowMC.Instance.RPCAllSelf("PlayerEnterGame", cow.m_FTKPlayerID);
		}
		return cow;
	}

	public CharacterOverworld CreatePlayerDeserialize(int _turnIndex, int _photonID, string _name, int _class, int _data5, int _data6, Color _colorMain, Color _colorSkin, Color _colorHair, bool _onlyLocal,
		FTK_playerGameStart.SkinType _skin, FTK_customizeHelmet.ID _helmet, FTK_customizeBackpack.ID _backpack)
	{
		return SpawnCharacter(_turnIndex, _photonID, _name, _class, _data5, _data6, _colorMain, _colorSkin, _colorHair, _onlyLocal, _skin, _helmet, _backpack);
	}

	public string GetItemDisplayName(FTK_itembase.ID _id)
	{
		return FTK_itembase.GetItemBase(_id).GetLocalizedName();
	}

	public GameObject GetEnemyPrefab(string _enemyID)
	{
		return Resources.Load<GameObject>(_enemyID);
	}

	/// <summary>A random item of the category whose level range holds the level.</summary>
	public FTK_itembase.ID GetWeightedDropItem(FTK_itembase.ObjectType _type, int _level)
	{
		List<FTK_itembase> items = m_ItemsByCategory[_type].FindAll(item => item.m_MinLevel <= _level && _level <= item.m_MaxLevel);
		return FTK_itembase.GetEnum(items[UnityEngine.Random.Range(0, items.Count)].m_ID);
	}

	/// <summary>A placeholder object standing for the item's 3D model.</summary>
	public Transform CreateLootDisplayObject(FTK_itembase.ID _id)
	{
		return new GameObject(_id.ToString()).transform;
	}

	public void TallyPartyGoldStatistic()
	{
		FTKGameStats.Inst.UpdateGold();
	}

	public DioramaDungeon GetDioramaDungeon()
	{
		return m_ActiveDiorama as DioramaDungeon;
	}

	public void OnSetDiorama(Diorama _diorama, bool _resetDummies)
	{
		m_ActiveDiorama = _diorama;
		if (_resetDummies)
		{
			ResetPlayerDummies();
		}
	}

	/// <summary>Hides the combat dummies of the last encounter.</summary>
	public void ResetPlayerDummies()
	{
		foreach (GameObject dummy in m_Dummies)
		{
			dummy.SetActive(false);
		}
	}

	/// <summary>Gives each animated part under the root a Wwise emitter.</summary>
	public void CheckAddAkSoundComponents(Transform _root)
	{
		foreach (Animator animator in _root.GetComponentsInChildren<Animator>(true))
		{
			if (animator.GetComponent<AkGameObj>() == null)
			{
				animator.gameObject.AddComponent<AkGameObj>();
			}
		}
	}

	public static void SetEncounterLayer(GameObject _go)
	{
		SetLayer(_go.transform, LayerMask.NameToLayer("Encounter"));
	}

	public static void SetOverworlLayer(GameObject _go)
	{
		SetLayer(_go.transform, LayerMask.NameToLayer("Default"));
	}

	static void SetLayer(Transform _t, int _layer)
	{
		_t.gameObject.layer = _layer;
		foreach (Transform child in _t)
		{
			SetLayer(child, _layer);
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using GridEditor;

/// <summary>
/// Scene holder of the hex map's shared data: the tile layout of a big hex (m_HexMasterPos), the
/// cloud/weather/effect prefabs every hex and POI instantiates, the tile mesh and its idle looks, and
/// random tile picks (near the heroes, in a realm).
/// </summary>
public class FTKHex : MonoBehaviour
{
	static FTKHex gInstance;

	public static FTKHex Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<FTKHex>();
			}
			return gInstance;
		}
	}

	/// <summary>Tile centres of a big hex, in the big hex's layout space.</summary>
	public Vector3[] m_HexMasterPos = new Vector3[0];

	public GameObject m_Clouds;
	public GameObject m_ChaosRainFX;
	public GameObject m_AmbientSnowFX;
	public GameObject m_RainPrefab;
	public GameObject m_SnowPrefab;
	public GameObject m_StormPrefab;

	public GameObject m_FxQuestLock;
	public GameObject m_FxHarazuelQuestLock;
	public GameObject m_hauntFX;
	public GameObject m_BrokenSanctum;
	public GameObject m_BrokenSanctumGrand;
	public GameObject m_DemisEnemyPlaceHolderPrefab;
	public GameObject m_TrapDisarmFX;
	public Dictionary<MiniHexStoneHero.StoneHeroType, Material> m_StoneHeroMaterials = new Dictionary<MiniHexStoneHero.StoneHeroType, Material>();

	public Mesh m_HexLandMesh;
	public Material m_HexLandMaterial;
	public static MaterialPropertyBlock gIdleMaterial = new MaterialPropertyBlock();
	public static MaterialPropertyBlock gIdleHiddenMaterial = new MaterialPropertyBlock();

	void Awake()
	{
		gInstance = this;
	}

	/// <summary>The rain of a realm: snow where the realm's rain type is snow, else rain.</summary>
	public GameObject GetRainPrefab(FTK_realm.ID _realm)
	{
		if (_realm != FTK_realm.ID.None && FTK_realmDB.Get(_realm).m_RainType == WeatherManager.RainType.Snow && m_SnowPrefab)
		{
			return m_SnowPrefab;
		}
		return m_RainPrefab;
	}

	public GameObject GetStormPrefab(FTK_realm.ID _realm)
	{
		return m_StormPrefab;
	}

	/// <summary>Y rotation for a new big hex: none, or a random sixth turn (half turn when limited).</summary>
	public Vector3 RotateHexValue(HexInfo _prefab)
	{
		if (!_prefab.m_RotateOn)
		{
			return Vector3.zero;
		}
		if (_prefab.m_RotateLimit)
		{
			return new Vector3(0f, 180f * UnityEngine.Random.Range(0, 2), 0f);
		}
		return new Vector3(0f, 60f * UnityEngine.Random.Range(0, 6), 0f);
	}

	/// <summary>
	/// A random tile whose distance to a hero on the map lies between _minDistance and _maxDistance:
	/// land (_land) or sea (_water) tiles, with no POI and nobody on it (_vacant), travelable
	/// (_travelable), or a hero's own tile allowed (_onPlayers).
	/// </summary>
	public HexLand GetRandomHexNearPlayers(float _maxDistance, float _minDistance, bool _land, bool _vacant, bool _water, bool _travelable, bool _onPlayers)
	{
		List<HexLand> candidates = new List<HexLand>();
		List<HexLand> all = new List<HexLand>();
		if (_land)
		{
			all.AddRange(GameLogic.Instance.m_AllLandHexes);
		}
		if (_water)
		{
			all.AddRange(GameLogic.Instance.m_AllWaterHexes);
		}
		foreach (HexLand hl in all)
		{
			if (!hl || (_vacant && (hl.m_POI != null || hl.m_PlayersInHex.Count > 0)) || (_travelable && !hl.CanTravel()))
			{
				continue;
			}
			if (!_onPlayers && hl.m_PlayersInHex.Count > 0)
			{
				continue;
			}
			foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
			{
				if (!cow.m_HexLand || cow.m_WaitForRespawn || cow.IsInDungeon())
				{
					continue;
				}
				float d = Vector3.Distance(cow.m_HexLand.transform.position, hl.transform.position);
				if (d <= _maxDistance && d >= _minDistance)
				{
					candidates.Add(hl);
					break;
				}
			}
		}
		if (candidates.Count == 0)
		{
			return null;
		}
		return candidates[UnityEngine.Random.Range(0, candidates.Count)];
	}

	/// <summary>
	/// A random tile of the realm: sea tiles (_water) or land ones, free of POIs and heroes (_vacant),
	/// taken from _include when given, never from _exclude, and only revealed ones with _revealed.
	/// </summary>
	public HexLand GetRandomRealmHex(FTK_realm.ID _realm, bool _water, bool _vacant, List<HexLand> _include = null, List<HexLand> _exclude = null, bool _revealed = false)
	{
		List<HexLand> source;
		if (_include != null)
		{
			source = _include;
		}
		else if (!GameLogic.Instance.m_HexInRealm.TryGetValue(_realm, out source))
		{
			return null;
		}
		List<HexLand> candidates = new List<HexLand>();
		foreach (HexLand hl in source)
		{
			if (!hl || hl.IsWater() != _water || hl.m_Type == HexLand.Type.Blocked)
			{
				continue;
			}
			if (_vacant && (hl.m_POI != null || hl.m_PlayersInHex.Count > 0 || !hl.CanTravel()))
			{
				continue;
			}
			if ((_exclude != null && _exclude.Contains(hl)) || (_revealed && !hl.m_IsRevealed))
			{
				continue;
			}
			candidates.Add(hl);
		}
		if (candidates.Count == 0)
		{
			return null;
		}
		return candidates[UnityEngine.Random.Range(0, candidates.Count)];
	}
}

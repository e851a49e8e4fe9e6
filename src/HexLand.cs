using System;
using System.Collections.Generic;
using UnityEngine;
using GridEditor;

/// <summary>
/// One small tile of a big hex ("MMland"): its kind (land, sea, blocked), its neighbours, the POI on
/// it (ground and air slot), the heroes standing on it and its reveal state.
/// </summary>
public class HexLand : MonoBehaviour
{
	public enum Type
	{
		Sea,
		Land,
		Blocked,
	}

	public enum SelectType
	{
		All,
		Land,
		Water,
		Travelable,
	}

	public Type m_Type = Type.Land;
	[NonSerialized]
	public int m_ParentIndex;
	[NonSerialized]
	public int m_Index;
	[NonSerialized]
	public HexInfo m_HexInfo;
	/// <summary>Up to 6 neighbours, linked by ConnectAll (entries may stay null at the map's edge).</summary>
	[NonSerialized]
	public HexLand[] m_Neighbors = new HexLand[6];
	[NonSerialized]
	public MiniHexInfo m_POI;
	[NonSerialized]
	public MiniHexInfo m_AirPOI;
	[NonSerialized]
	public List<CharacterOverworld> m_PlayersInHex = new List<CharacterOverworld>();
	[NonSerialized]
	public List<MiniCloud> m_Clouds = new List<MiniCloud>();
	[NonSerialized]
	public bool m_IsRevealed;
	[NonSerialized]
	public bool m_IsDiscovered;
	public InRangeDrawer m_InRangeDrawer = new InRangeDrawer();
	[NonSerialized]
	public uiHexPortraitHolder m_PortraitHolder;
	/// <summary>The hero who pinged this tile last (TogglePing), or null when no ping is shown.</summary>
	[NonSerialized]
	public CharacterOverworld m_PingedBy;

	public void Initialize(HexInfo _hexInfo)
	{
		m_HexInfo = _hexInfo;
		name = "MMland";
	}

	public FTK_realm.ID GetRealm()
	{
		return m_HexInfo.m_Realm;
	}

	public string GetRealmDisplayValue()
	{
		return FTKHub.Localized<Google2u.TextLore>("STR_" + GetRealm().ToString());
	}

	public MiniHexInfo GetPOI()
	{
		return m_POI;
	}

	public bool HasPOI()
	{
		return m_POI != null;
	}

	public bool IsWater()
	{
		return m_Type == Type.Sea;
	}

	public bool CanTravel()
	{
		if (m_Type == Type.Blocked)
		{
			return false;
		}
		return m_POI == null || m_POI.CanTravel();
	}

	public HexLandID GetHexLandID()
	{
		return new HexLandID(this);
	}

	/// <summary>A neighbouring sea tile with no POI and nobody on it, or null.</summary>
	public HexLand GetVacantWaterNeighbor()
	{
		foreach (HexLand n in m_Neighbors)
		{
			if (n && n.IsWater() && n.m_POI == null && n.m_PlayersInHex.Count == 0)
			{
				return n;
			}
		}
		return null;
	}

	public bool HasVacantWaterNeighbor()
	{
		return GetVacantWaterNeighbor() != null;
	}

	/// <summary>A random neighbour; with _vacant only a travelable land tile with no POI and nobody on it.</summary>
	public HexLand GetRandomNeighbor(bool _vacant)
	{
		List<HexLand> candidates = new List<HexLand>();
		foreach (HexLand n in m_Neighbors)
		{
			if (!n)
			{
				continue;
			}
			if (_vacant && (n.m_Type != Type.Land || !n.CanTravel() || n.m_POI != null || n.m_PlayersInHex.Count > 0))
			{
				continue;
			}
			candidates.Add(n);
		}
		if (candidates.Count == 0)
		{
			return null;
		}
		return candidates[UnityEngine.Random.Range(0, candidates.Count)];
	}

	bool IsSelected(SelectType _select)
	{
		switch (_select)
		{
			case SelectType.Land: return m_Type == Type.Land;
			case SelectType.Water: return m_Type == Type.Sea;
			case SelectType.Travelable: return CanTravel();
			default: return true;
		}
	}

	/// <summary>Adds every tile within _radius steps (this one included) that matches _select.</summary>
	public void GetRange(int _radius, SelectType _select, List<HexLand> _list)
	{
		foreach (HexLand hl in GetRing(_radius, true))
		{
			if (hl.IsSelected(_select) && !_list.Contains(hl))
			{
				_list.Add(hl);
			}
		}
	}

	/// <summary>Tiles within _radius steps (with _inside) or exactly _radius steps away.</summary>
	List<HexLand> GetRing(int _radius, bool _inside)
	{
		List<HexLand> result = new List<HexLand>();
		List<HexLand> visited = new List<HexLand> { this };
		List<HexLand> frontier = new List<HexLand> { this };
		if (_inside || _radius == 0)
		{
			result.Add(this);
		}
		for (int step = 1; step <= _radius; step++)
		{
			List<HexLand> next = new List<HexLand>();
			foreach (HexLand hl in frontier)
			{
				foreach (HexLand n in hl.m_Neighbors)
				{
					if (n && !visited.Contains(n))
					{
						visited.Add(n);
						next.Add(n);
						if (_inside || step == _radius)
						{
							result.Add(n);
						}
					}
				}
			}
			frontier = next;
		}
		return result;
	}

	/// <summary>Combat range: the tiles within _radius; fortitude range: the ring just outside it.</summary>
	public void GetCombatRange(int _radius, bool _landOnly, List<HexLand> _combat, List<HexLand> _fortitude)
	{
		SelectType select = _landOnly ? SelectType.Land : SelectType.All;
		GetRange(_radius, select, _combat);
		foreach (HexLand hl in GetRing(_radius + 1, false))
		{
			if (hl.IsSelected(select) && !_fortitude.Contains(hl))
			{
				_fortitude.Add(hl);
			}
		}
	}

	/// <summary>
	/// True when this tile is of _type, free, and no tile within _radius holds a POI; blocked tiles
	/// nearby count against it unless _ignoreBlocked, tiles of another realm unless _ignoreBoundary.
	/// </summary>
	public bool IsGoodPoiHex(int _radius, Type _type, bool _ignoreBlocked, bool _ignoreBoundary)
	{
		if (m_Type != _type || m_POI != null || m_AirPOI != null || m_PlayersInHex.Count > 0)
		{
			return false;
		}
		foreach (HexLand hl in GetRing(_radius, true))
		{
			if (hl.m_POI != null)
			{
				return false;
			}
			if (!_ignoreBlocked && hl.m_Type == Type.Blocked)
			{
				return false;
			}
			if (!_ignoreBoundary && hl.m_HexInfo && m_HexInfo && hl.m_HexInfo.m_Realm != m_HexInfo.m_Realm)
			{
				return false;
			}
		}
		return true;
	}

	public void Reveal()
	{
		m_IsRevealed = true;
		m_IsDiscovered = true;
		foreach (MiniCloud cloud in m_Clouds)
		{
			if (cloud)
			{
				cloud.Reveal();
			}
		}
	}

	public void RevealNeighbor()
	{
		Reveal();
		foreach (HexLand n in m_Neighbors)
		{
			if (n)
			{
				n.Reveal();
			}
		}
	}

	/// <summary>Adds (once) the holder that shows the portraits of the heroes on this tile.</summary>
	public void AddPortraitHolder2()
	{
		if (!m_PortraitHolder)
		{
			GameObject go = new GameObject("PortraitHolder");
			go.transform.SetParent(transform, false);
			m_PortraitHolder = go.AddComponent<uiHexPortraitHolder>();
			m_PortraitHolder.m_HexLand = this;
		}
		m_PortraitHolder.UpdateDisplay();
	}

	/// <summary>A hero pings this tile; pinging it again (by the same hero) removes the ping.</summary>
	public void TogglePing(CharacterOverworld _cow)
	{
		m_PingedBy = m_PingedBy == _cow ? null : _cow;
	}

	/// <summary>
	/// Links every tile to the tiles next to it: the tiles whose distance is at most 1.2 times the
	/// shortest distance between any two tiles.
	/// </summary>
	public static void ConnectAll(List<HexLand> _all)
	{
		Vector3[] flat = new Vector3[_all.Count];
		for (int i = 0; i < _all.Count; i++)
		{
			flat[i] = Flat(_all[i]);
		}
		float minDist = float.MaxValue;
		for (int i = 0; i < _all.Count; i++)
		{
			for (int j = i + 1; j < _all.Count; j++)
			{
				float d = Vector3.Distance(flat[i], flat[j]);
				if (d > 0.001f && d < minDist)
				{
					minDist = d;
				}
			}
		}
		for (int i = 0; i < _all.Count; i++)
		{
			int count = 0;
			_all[i].m_Neighbors = new HexLand[6];
			for (int j = 0; j < _all.Count && count < 6; j++)
			{
				if (i != j && Vector3.Distance(flat[i], flat[j]) <= minDist * 1.2f)
				{
					_all[i].m_Neighbors[count++] = _all[j];
				}
			}
		}
	}

	static Vector3 Flat(HexLand _hl)
	{
		Vector3 p = _hl.transform.position;
		return new Vector3(p.x, 0f, p.z);
	}
}

/// <summary>The range marker of a tile (DrawInRange).</summary>
[Serializable]
public class InRangeDrawer
{
	public bool IsOn;
	/// <summary>Drawn as a bonus range (combat bonus of an enemy).</summary>
	public bool m_Bonus;
}

using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Small helpers used all over the game: rounding, prices, list/array copies, FSM paths, colours over the wire.</summary>
public static class FTKUtil
{
	public static int RoundToInt(float _f)
	{
		return Mathf.RoundToInt(_f);
	}

	public static T[] ListToArray<T>(List<T> _list)
	{
		return _list.ToArray();
	}

	public static List<T> ArrayToList<T>(T[] _array)
	{
		return new List<T>(_array);
	}

	/// <summary>Fisher-Yates shuffle in place, with the given seeded FTKRandom or UnityEngine.Random.</summary>
	public static void Shuffle<T>(List<T> _list, FTKRandom _rng = null)
	{
		for (int i = _list.Count - 1; i > 0; i--)
		{
			int j = _rng != null ? _rng.Next(0, i + 1) : UnityEngine.Random.Range(0, i + 1);
			T tmp = _list[i];
			_list[i] = _list[j];
			_list[j] = tmp;
		}
	}

	/// <summary>Gold times the multiplier, and times the current stage's price multiplier when scaled.</summary>
	public static int Price(int _gold, float _multiplier, bool _scale = false)
	{
		float price = _gold * _multiplier;
		if (_scale)
		{
			price *= GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_PriceMultiplier;
		}
		return RoundToInt(price);
	}

	public static bool ListContainsClient(List<FTKPlayerID> _list, int _photonID)
	{
		return _list.Exists(fid => fid.PhotonID == _photonID);
	}

	/// <summary>The int value of the enum member named _id (-1 when there is none).</summary>
	public static int GetGridEditorIDValue<TEnum>(string _id)
	{
		if (string.IsNullOrEmpty(_id) || !Enum.IsDefined(typeof(TEnum), _id))
		{
			return -1;
		}
		return (int)Enum.Parse(typeof(TEnum), _id);
	}

	public static byte[] SerializeColor(object _o)
	{
		Color c = (Color)_o;
		byte[] bytes = new byte[16];
		int index = 0;
		Protocol.Serialize(c.r, bytes, ref index);
		Protocol.Serialize(c.g, bytes, ref index);
		Protocol.Serialize(c.b, bytes, ref index);
		Protocol.Serialize(c.a, bytes, ref index);
		return bytes;
	}

	public static object DeserializeColor(byte[] _bytes)
	{
		float r, g, b, a;
		int index = 0;
		Protocol.Deserialize(out r, _bytes, ref index);
		Protocol.Deserialize(out g, _bytes, ref index);
		Protocol.Deserialize(out b, _bytes, ref index);
		Protocol.Deserialize(out a, _bytes, ref index);
		return new Color(r, g, b, a);
	}

	/// <summary>The sub-FSM reached by following the names from the FSM (null when one is missing).</summary>
	static Fsm FindSubFSM(PlayMakerFSM _fsm, string[] _path)
	{
		Fsm fsm = _fsm.Fsm;
		foreach (string name in _path)
		{
			fsm = fsm.SubFsmList.Find(f => f.Name == name);
			if (fsm == null)
			{
				return null;
			}
		}
		return fsm;
	}

	public static bool FSMIsActiveState(PlayMakerFSM _fsm, string[] _path, string _state)
	{
		Fsm fsm = FindSubFSM(_fsm, _path);
		return fsm != null && fsm.ActiveStateName == _state;
	}

	public static void SendEventMultiSubFSM(PlayMakerFSM _fsm, string[] _path, string _event)
	{
		FindSubFSM(_fsm, _path).Event(_event);
	}

	/// <summary>The sub-FSM named after the FSM's active state, else the FSM itself.</summary>
	public static Fsm GetCurrentSubFSM(PlayMakerFSM _fsm)
	{
		Fsm sub = _fsm.Fsm.SubFsmList.Find(f => f.Name == _fsm.ActiveStateName);
		return sub ?? _fsm.Fsm;
	}

	public static void SendEventSubFSM(PlayMakerFSM _fsm, string _event)
	{
		GetCurrentSubFSM(_fsm).Event(_event);
	}

	/// <summary>Chance of exactly _k successes in _n rolls that each succeed with _p (binomial).</summary>
	public static float CalcSkillValue(float _p, int _n, int _k)
	{
		double ways = 1;
		for (int i = 1; i <= _k; i++)
		{
			ways = ways * (_n - _k + i) / i;
		}
		return (float)(ways * Math.Pow(_p, _k) * Math.Pow(1 - _p, _n - _k));
	}

	public static float GetQuicknessMod(float _quickness, float _mod)
	{
		return _quickness + _mod;
	}

	/// <summary>Picks one value from (value, weight) pairs, in proportion to the weights.</summary>
	public static object RandomStringWeighted(System.Random _rng, params object[] _pairs)
	{
		float total = 0;
		for (int i = 1; i < _pairs.Length; i += 2)
		{
			total += Convert.ToSingle(_pairs[i]);
		}
		float roll = (_rng != null ? (float)_rng.NextDouble() : UnityEngine.Random.value) * total;
		for (int i = 0; i < _pairs.Length; i += 2)
		{
			roll -= Convert.ToSingle(_pairs[i + 1]);
			if (roll < 0)
			{
				return _pairs[i];
			}
		}
		return _pairs[_pairs.Length - 2];
	}

	public static Transform FindTransformRecursive(Transform _root, string _name)
	{
		if (_root.name == _name)
		{
			return _root;
		}
		foreach (Transform child in _root)
		{
			Transform found = FindTransformRecursive(child, _name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public static string EncodeJoinSecret(string _roomName, CloudRegionCode _region, string _version)
	{
		return _roomName + "|" + _region + "|" + _version;
	}

	/// <summary>Fills a dropdown with the entries (TableName.None: shown as they are) and selects one.</summary>
	public static void FillDropdown(Dropdown _dropdown, string[] _entries, FTKLocalizationUI.TableName _table, int _selected)
	{
		_dropdown.ClearOptions();
		_dropdown.AddOptions(new List<string>(_entries));
		_dropdown.value = _selected;
	}

	public static void SetLightProbe(GameObject _go, bool _use)
	{
		foreach (Renderer r in _go.GetComponentsInChildren<Renderer>(true))
		{
			r.useLightProbes = _use;
		}
	}

	public static void SetUpdateOffscreen(GameObject _go, bool _update)
	{
		foreach (SkinnedMeshRenderer r in _go.GetComponentsInChildren<SkinnedMeshRenderer>(true))
		{
			r.updateWhenOffscreen = _update;
		}
	}
}

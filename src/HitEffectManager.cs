using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The default hit effect per weapon type and sub type (a trap hits like a weapon). A type with no entry for its
/// sub type takes the type's entry, and then m_Fallback.
/// </summary>
public class HitEffectManager : MonoBehaviour
{
	[Serializable]
	public class Entry
	{
		public Weapon.WeaponType m_WeaponType;
		public Weapon.WeaponSubType m_WeaponSubType;
		public bool m_AnySubType;
		public HitEffect m_HitEffect;
	}

	static HitEffectManager gInstance;

	public static HitEffectManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<HitEffectManager>();
			}
			return gInstance;
		}
	}

	public List<Entry> m_DefaultHitEffects = new List<Entry>();
	public HitEffect m_Fallback;

	void Awake()
	{
		gInstance = this;
	}

	public HitEffect GetDefaultHitEffect(Weapon.WeaponType _type, Weapon.WeaponSubType _subType)
	{
		foreach (Entry entry in m_DefaultHitEffects)
		{
			if (entry.m_WeaponType == _type && !entry.m_AnySubType && entry.m_WeaponSubType == _subType)
			{
				return entry.m_HitEffect;
			}
		}
		foreach (Entry entry in m_DefaultHitEffects)
		{
			if (entry.m_WeaponType == _type && entry.m_AnySubType)
			{
				return entry.m_HitEffect;
			}
		}
		return m_Fallback;
	}
}

using System;
using System.Collections.Generic;
using Google2u;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// Enemy row: combat stats, overworld behaviour and level.
	/// </summary>
	[Serializable]
	public partial class FTK_enemyCombat : GEDataBase
	{
		public enum ID
		{
			None = -1,
			batA,
			chaosBeast,
			krakenHead,
			krakenTentacle,
			krakenTentacleMirror,
			scourgeE,
			scourgeH,
			mimicA,
		}

		/// <summary>
		/// When an overworld enemy (or a fire/volcano POI) goes away; see GameLogic.IsCleanUpHex.
		/// Never (the default) matches no rule, so the POI stays.
		/// </summary>
		public enum DestroyHex
		{
			Never,
			HalfDay,
			EndOfTurn,
			NightTime,
		}

		/// <summary>
		/// Which camp model a camp enemy shows (MiniHexEnemyCamp.m_CampAssets).
		/// </summary>
		public enum EnemyCampType
		{
			Default,
		}

		public float _accuracy;
		public float _quickness;
		public int _slots;
		public float _maxdmg;
		public FTK_weaponStats2.DamageType _dmgtype;
		public int m_HealthTotal;
		public float m_ChanceToCrit;
		public float m_ChanceToProf;
		public float m_AwarenessMod;
		public bool m_Distract;
		public bool m_Encourage;
		public bool m_ImmuneDistract;
		public bool m_UseFirstProfAsReg;
		public EnemyRace[] m_RaceTypes = new EnemyRace[0];
		public Weapon m_WeaponAsset;
		public bool m_IsBoss;
		public bool m_IsScourge;
		public bool m_OverworldCrew;
		public bool m_SpawnDungeon;
		public DestroyHex m_DestroyHex;
		public FTK_hexDecayTime.ID m_DecayTime = FTK_hexDecayTime.ID.Average;
		public EnemyCampType m_Camp;
		/// <summary>
		/// The crew this enemy draws its followers from (None: no crew).
		/// </summary>
		public FTK_enemyCrew.ID m_Crew = FTK_enemyCrew.ID.None;
		public int m_Level = 1;
		/// <summary>
		/// The statistics a kill of this enemy counts (GameLogic.OnEnemyDie).
		/// </summary>
		public string[] m_KilledStats = new string[0];

		/// <summary>
		/// A haunt's lock on the level of its scourge and minions; -1 when unlocked.
		/// </summary>
		[NonSerialized]
		private int m_LockedLevel = -1;

		/// <summary>
		/// Case-insensitive parse; an unknown name logs a warning and gives None.
		/// </summary>
		public static ID GetEnum(string _id)
		{
			try
			{
				return (ID)Enum.Parse(typeof(ID), _id, true);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_id + "- not found in FTK_enemyCombat");
				return ID.None;
			}
		}

		/// <summary>
		/// The locked level while a haunt holds one, else the table level.
		/// </summary>
		public int GetEnemyLevel()
		{
			if (m_LockedLevel >= 0)
			{
				return m_LockedLevel;
			}
			return m_Level;
		}

		public int GetEnemyLevelDisplay()
		{
			return GetEnemyLevel();
		}

		public void SetLockedLevel(int _level)
		{
			m_LockedLevel = _level;
		}

		public void ResetLockedLevel()
		{
			m_LockedLevel = -1;
		}

		/// <summary>
		/// The enemy's shown name (TextEnemy "STR_" + id).
		/// </summary>
		public string GetEnemyDisplay()
		{
			return FTKHub.Localized<TextEnemy>("STR_" + m_ID);
		}

		/// <summary>
		/// Whether Demis may hide this enemy behind the unknown-enemy stand-in: bosses and
		/// scourges always show.
		/// </summary>
		public bool CanBeRandomized()
		{
			return !m_IsBoss && !m_IsScourge;
		}

		public bool HasCrew()
		{
			return m_Crew != FTK_enemyCrew.ID.None;
		}

		/// <summary>
		/// _count enemies drawn from this enemy's crew between the two levels (FTK_enemyCrew.GetCrew).
		/// </summary>
		public List<ID> GetCrew(int _count, int _minLevel, int _maxLevel)
		{
			return FTK_enemyCrewDB.Get(m_Crew).GetCrew(_count, _minLevel, _maxLevel);
		}

		/// <summary>
		/// Enemy races; the text of each is TextMenu "STR_enemyRace" + name.
		/// </summary>
		public enum EnemyRace
		{
			None,
			Armored,
			Ice,
			Lightning,
			Fire,
			Flying,
			Beast,
			Dark,
			Humanoid,
			Plant,
			Scourge,
			Spirit,
			Undead,
			Vermin,
		}

		/// <summary>
		/// Loot an enemy or corpse drops.
		/// </summary>
		[Serializable]
		public partial class ItemDrops
		{
		}
	}
}

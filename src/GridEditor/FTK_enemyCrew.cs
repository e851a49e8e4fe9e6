using System;
using System.Collections.Generic;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A pool of enemies that crews, camps and mini encounters draw from.
	/// </summary>
	[Serializable]
	public partial class FTK_enemyCrew : GEDataBase
	{
		public enum ID
		{
			None = -1,
		}

		public FTK_enemyCombat.ID[] m_Enemies = new FTK_enemyCombat.ID[0];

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
				Debug.LogWarning(_id + "- not found in FTK_enemyCrew");
				return ID.None;
			}
		}

		/// <summary>
		/// _count enemies picked at random (with repeats) among the pool members whose level lies
		/// between _minLevel and _maxLevel; when none does, among the whole pool.
		/// </summary>
		public List<FTK_enemyCombat.ID> GetCrew(int _count, int _minLevel, int _maxLevel)
		{
			List<FTK_enemyCombat.ID> candidates = new List<FTK_enemyCombat.ID>();
			foreach (FTK_enemyCombat.ID id in m_Enemies)
			{
				int level = FTK_enemyCombatDB.Get(id).GetEnemyLevel();
				if (level >= _minLevel && level <= _maxLevel)
				{
					candidates.Add(id);
				}
			}
			if (candidates.Count == 0)
			{
				candidates.AddRange(m_Enemies);
			}
			List<FTK_enemyCombat.ID> crew = new List<FTK_enemyCombat.ID>();
			for (int i = 0; i < _count && candidates.Count > 0; i++)
			{
				crew.Add(candidates[UnityEngine.Random.Range(0, candidates.Count)]);
			}
			return crew;
		}
	}
}

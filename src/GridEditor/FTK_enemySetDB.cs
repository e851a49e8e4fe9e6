/*
 * Typed access to the enemy-set table. Names and IDs are turned into the int keys of the
 * GEDataArray base, and the static helpers reach the shared instance through
 * TableManager.Instance. GetPossibleGenericBossSets filters the stored rows by their generic-boss
 * tier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_enemySetDB : GEDataArray<FTK_enemySet>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_enemySet.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_enemySet.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_enemySet GetEntry(FTK_enemySet.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_enemySetDB");
				return null;
			}
		}

		public static FTK_enemySet Get(FTK_enemySet.ID _id)
		{
			return TableManager.Instance.Get<FTK_enemySetDB>().GetEntry(_id);
		}

		public static FTK_enemySet Get(string _s)
		{
			return TableManager.Instance.Get<FTK_enemySetDB>().GetEntry(FTK_enemySet.GetEnum(_s));
		}

		/// <summary>
		/// The sets marked as generic boss of the tier.
		/// </summary>
		public List<FTK_enemySet.ID> GetPossibleGenericBossSets(FTK_progressionTier.ID _tier)
		{
			List<FTK_enemySet.ID> sets = new List<FTK_enemySet.ID>();
			// Walks m_Array in stored order, so the result keeps table order. With no match the
			// result is an empty list, never null.
			foreach (FTK_enemySet entry in m_Array)
			{
				if (entry.m_GenericBossTier == _tier)
				{
					// The row's string m_ID is turned back into its enum with GetEnum.
					sets.Add(FTK_enemySet.GetEnum(entry.m_ID));
				}
			}
			return sets;
		}

		public static FTK_enemySetDB GetDB()
		{
			return TableManager.Instance.Get<FTK_enemySetDB>();
		}
	}
}

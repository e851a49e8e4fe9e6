/*
 * Typed access to the enemy-crew table held by TableManager. Names are parsed into
 * FTK_enemyCrew.ID, and IDs are cast to the int keys of the GEDataArray base. The static helpers
 * look the table up anew on each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_enemyCrewDB : GEDataArray<FTK_enemyCrew>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_enemyCrew.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_enemyCrew.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_enemyCrew GetEntry(FTK_enemyCrew.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_enemyCrewDB");
				return null;
			}
		}

		public static FTK_enemyCrew Get(FTK_enemyCrew.ID _id)
		{
			return TableManager.Instance.Get<FTK_enemyCrewDB>().GetEntry(_id);
		}

		public static FTK_enemyCrew Get(string _s)
		{
			// The name goes through FTK_enemyCrew.GetEnum first and then down the same path as the
			// enum overload, including its warning.
			return TableManager.Instance.Get<FTK_enemyCrewDB>().GetEntry(FTK_enemyCrew.GetEnum(_s));
		}

		public static FTK_enemyCrewDB GetDB()
		{
			return TableManager.Instance.Get<FTK_enemyCrewDB>();
		}
	}
}

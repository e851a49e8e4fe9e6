/*
 * Gives typed access to the dungeon encounter table in TableManager. String ids parse
 * case-insensitively into enum members, with -1 on failure. Entry lookups cast the member to int;
 * the static Get helpers resolve the table on each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_dungeonEncounterDB : GEDataArray<FTK_dungeonEncounter>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Because case is ignored, any casing of a member name returns the same int; null
				// input is caught as ArgumentException.
				return (int)Enum.Parse(typeof(FTK_dungeonEncounter.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_dungeonEncounter.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_dungeonEncounter GetEntry(FTK_dungeonEncounter.ID _enumID)
		{
			try
			{
				// A missing id produces a warning and a null result, so callers should check
				// before use.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_dungeonEncounterDB");
				return null;
			}
		}

		public static FTK_dungeonEncounter Get(FTK_dungeonEncounter.ID _id)
		{
			// The table is obtained from TableManager on every call.
			return TableManager.Instance.Get<FTK_dungeonEncounterDB>().GetEntry(_id);
		}

		public static FTK_dungeonEncounter Get(string _s)
		{
			return TableManager.Instance.Get<FTK_dungeonEncounterDB>().GetEntry(FTK_dungeonEncounter.GetEnum(_s));
		}

		public static FTK_dungeonEncounterDB GetDB()
		{
			return TableManager.Instance.Get<FTK_dungeonEncounterDB>();
		}
	}
}

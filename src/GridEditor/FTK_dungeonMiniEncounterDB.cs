/*
 * Gives typed access to the dungeon mini-encounter table kept by TableManager. Converting a name
 * to an int ignores case and returns -1 when parsing fails. Entries are fetched by casting the
 * enum id to int, and the static accessors request the table from TableManager each time they run.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_dungeonMiniEncounterDB : GEDataArray<FTK_dungeonMiniEncounter>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Numeric text is accepted too and returns its number even with no matching
				// member; only an out-of-range number escapes, as an OverflowException.
				return (int)Enum.Parse(typeof(FTK_dungeonMiniEncounter.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_dungeonMiniEncounter.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_dungeonMiniEncounter GetEntry(FTK_dungeonMiniEncounter.ID _enumID)
		{
			try
			{
				// Only ArgumentException is turned into a warning and null; any other exception
				// reaches the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_dungeonMiniEncounterDB");
				return null;
			}
		}

		public static FTK_dungeonMiniEncounter Get(FTK_dungeonMiniEncounter.ID _id)
		{
			// This call and the other static helpers never cache the table.
			return TableManager.Instance.Get<FTK_dungeonMiniEncounterDB>().GetEntry(_id);
		}

		public static FTK_dungeonMiniEncounter Get(string _s)
		{
			return TableManager.Instance.Get<FTK_dungeonMiniEncounterDB>().GetEntry(FTK_dungeonMiniEncounter.GetEnum(_s));
		}

		public static FTK_dungeonMiniEncounterDB GetDB()
		{
			return TableManager.Instance.Get<FTK_dungeonMiniEncounterDB>();
		}
	}
}

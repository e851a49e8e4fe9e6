/*
 * Typed lookups into the dungeon-trap table. Enum IDs and names become the int keys that the
 * GEDataArray base indexes by. The static helpers fetch the table from TableManager.Instance on
 * every call and never keep it.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_dungeonTrapDB : GEDataArray<FTK_dungeonTrap>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Matching ignores case, and a numeric string is also accepted. A null name throws
				// ArgumentNullException, which is a kind of ArgumentException, so it also ends in
				// -1.
				return (int)Enum.Parse(typeof(FTK_dungeonTrap.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_dungeonTrap.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_dungeonTrap GetEntry(FTK_dungeonTrap.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_dungeonTrapDB");
				return null;
			}
		}

		public static FTK_dungeonTrap Get(FTK_dungeonTrap.ID _id)
		{
			return TableManager.Instance.Get<FTK_dungeonTrapDB>().GetEntry(_id);
		}

		public static FTK_dungeonTrap Get(string _s)
		{
			return TableManager.Instance.Get<FTK_dungeonTrapDB>().GetEntry(FTK_dungeonTrap.GetEnum(_s));
		}

		public static FTK_dungeonTrapDB GetDB()
		{
			return TableManager.Instance.Get<FTK_dungeonTrapDB>();
		}
	}
}

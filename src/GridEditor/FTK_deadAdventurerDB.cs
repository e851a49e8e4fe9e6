/*
 * Provides typed lookups into the dead-adventurer table. Text ids are parsed case-insensitively,
 * and a parse failure gives -1. Entries are fetched by the int value of the enum id; the static
 * helpers obtain the table from TableManager each time.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_deadAdventurerDB : GEDataArray<FTK_deadAdventurer>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Numeric strings such as "4" parse as that value even when it matches no member;
				// a null id is caught as ArgumentException.
				return (int)Enum.Parse(typeof(FTK_deadAdventurer.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_deadAdventurer.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_deadAdventurer GetEntry(FTK_deadAdventurer.ID _enumID)
		{
			try
			{
				// Other exception types are not caught and reach the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_deadAdventurerDB");
				return null;
			}
		}

		public static FTK_deadAdventurer Get(FTK_deadAdventurer.ID _id)
		{
			// Each call asks TableManager for the table again.
			return TableManager.Instance.Get<FTK_deadAdventurerDB>().GetEntry(_id);
		}

		public static FTK_deadAdventurer Get(string _s)
		{
			return TableManager.Instance.Get<FTK_deadAdventurerDB>().GetEntry(FTK_deadAdventurer.GetEnum(_s));
		}

		public static FTK_deadAdventurerDB GetDB()
		{
			return TableManager.Instance.Get<FTK_deadAdventurerDB>();
		}
	}
}

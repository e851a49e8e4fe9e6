/*
 * Typed lookups into the proficiency-table data. A name is parsed into FTK_proficiencyTable.ID and
 * an ID is cast to the int key of the GEDataArray base. Get and GetDB fetch the table from
 * TableManager.Instance on each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_proficiencyTableDB : GEDataArray<FTK_proficiencyTable>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_proficiencyTable.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_proficiencyTable GetEntry(FTK_proficiencyTable.ID _enumID)
		{
			try
			{
				// Only an ArgumentException from GetEntryByInt becomes the warning and null; other
				// exceptions reach the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_proficiencyTableDB");
				return null;
			}
		}

		public static FTK_proficiencyTable Get(FTK_proficiencyTable.ID _id)
		{
			return TableManager.Instance.Get<FTK_proficiencyTableDB>().GetEntry(_id);
		}

		public static FTK_proficiencyTableDB GetDB()
		{
			return TableManager.Instance.Get<FTK_proficiencyTableDB>();
		}
	}
}

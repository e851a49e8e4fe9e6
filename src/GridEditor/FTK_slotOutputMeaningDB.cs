/*
 * Typed access to the slot-output-meaning table. A name is parsed into FTK_slotOutputMeaning.ID,
 * and an ID is cast to the int key of the GEDataArray base.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_slotOutputMeaningDB : GEDataArray<FTK_slotOutputMeaning>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_slotOutputMeaning.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_slotOutputMeaning GetEntry(FTK_slotOutputMeaning.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_slotOutputMeaningDB");
				return null;
			}
		}

		public static FTK_slotOutputMeaning Get(FTK_slotOutputMeaning.ID _id)
		{
			// Fetches the table from TableManager.Instance on every call, so the table must be
			// loaded there. A missing entry then follows GetEntry's warning path.
			return TableManager.Instance.Get<FTK_slotOutputMeaningDB>().GetEntry(_id);
		}

		public static FTK_slotOutputMeaningDB GetDB()
		{
			return TableManager.Instance.Get<FTK_slotOutputMeaningDB>();
		}
	}
}

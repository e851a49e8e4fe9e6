/*
 * Typed lookups over the slot-output table. Enum IDs become the int keys of the GEDataArray base
 * by a cast, and names become them by Enum.Parse. The static helpers fetch the table from
 * TableManager.Instance on every call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_slotOutputDB : GEDataArray<FTK_slotOutput>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// A null name throws ArgumentNullException, which derives from ArgumentException,
				// so null gives -1 just as an unknown name does.
				return (int)Enum.Parse(typeof(FTK_slotOutput.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_slotOutput.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_slotOutput GetEntry(FTK_slotOutput.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_slotOutputDB");
				return null;
			}
		}

		public static FTK_slotOutput Get(FTK_slotOutput.ID _id)
		{
			return TableManager.Instance.Get<FTK_slotOutputDB>().GetEntry(_id);
		}

		public static FTK_slotOutput Get(string _s)
		{
			return TableManager.Instance.Get<FTK_slotOutputDB>().GetEntry(FTK_slotOutput.GetEnum(_s));
		}

		public static FTK_slotOutputDB GetDB()
		{
			return TableManager.Instance.Get<FTK_slotOutputDB>();
		}
	}
}

/*
 * Gives typed access to the DLC table held by TableManager. A name becomes an id by
 * case-insensitive parsing, and -1 is returned on failure. Lookups use the enum id cast to int,
 * and the static helpers fetch the table anew each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_dlcDB : GEDataArray<FTK_dlc>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// A numeric string too large for int throws OverflowException, which is not caught
				// here, while other bad input gives -1.
				return (int)Enum.Parse(typeof(FTK_dlc.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_dlc.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_dlc GetEntry(FTK_dlc.ID _enumID)
		{
			try
			{
				// Returns null after logging a warning when the lookup throws ArgumentException.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_dlcDB");
				return null;
			}
		}

		public static FTK_dlc Get(FTK_dlc.ID _id)
		{
			return TableManager.Instance.Get<FTK_dlcDB>().GetEntry(_id);
		}

		public static FTK_dlc Get(string _s)
		{
			return TableManager.Instance.Get<FTK_dlcDB>().GetEntry(FTK_dlc.GetEnum(_s));
		}

		public static FTK_dlcDB GetDB()
		{
			return TableManager.Instance.Get<FTK_dlcDB>();
		}
	}
}

/*
 * Gives typed access to the backpack customization table via TableManager. String ids go through
 * Enum.Parse with case ignored, so any casing of a member name resolves. Enum ids are turned into
 * ints for the base array lookups.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_customizeBackpackDB : GEDataArray<FTK_customizeBackpack>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Besides member names, numeric strings parse too, returning that number even if
				// no member carries it; an out-of-range number throws OverflowException, which is
				// not caught.
				return (int)Enum.Parse(typeof(FTK_customizeBackpack.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_customizeBackpack.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_customizeBackpack GetEntry(FTK_customizeBackpack.ID _enumID)
		{
			try
			{
				// Catches only ArgumentException: the warning names the id and the caller receives
				// null.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_customizeBackpackDB");
				return null;
			}
		}

		public static FTK_customizeBackpack Get(FTK_customizeBackpack.ID _id)
		{
			return TableManager.Instance.Get<FTK_customizeBackpackDB>().GetEntry(_id);
		}

		public static FTK_customizeBackpack Get(string _s)
		{
			return TableManager.Instance.Get<FTK_customizeBackpackDB>().GetEntry(FTK_customizeBackpack.GetEnum(_s));
		}

		public static FTK_customizeBackpackDB GetDB()
		{
			return TableManager.Instance.Get<FTK_customizeBackpackDB>();
		}
	}
}

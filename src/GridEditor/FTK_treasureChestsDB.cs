/*
 * Typed access to the treasure-chest table. Names are parsed into FTK_treasureChests.ID, and IDs
 * are cast to the int keys of the GEDataArray base. The static helpers reach the table through
 * TableManager.Instance on each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_treasureChestsDB : GEDataArray<FTK_treasureChests>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Any casing of a member name matches, and a numeric string is taken as that
				// number. Empty text throws ArgumentException and gives -1.
				return (int)Enum.Parse(typeof(FTK_treasureChests.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_treasureChests.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_treasureChests GetEntry(FTK_treasureChests.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_treasureChestsDB");
				return null;
			}
		}

		public static FTK_treasureChests Get(FTK_treasureChests.ID _id)
		{
			return TableManager.Instance.Get<FTK_treasureChestsDB>().GetEntry(_id);
		}

		public static FTK_treasureChests Get(string _s)
		{
			return TableManager.Instance.Get<FTK_treasureChestsDB>().GetEntry(FTK_treasureChests.GetEnum(_s));
		}

		public static FTK_treasureChestsDB GetDB()
		{
			return TableManager.Instance.Get<FTK_treasureChestsDB>();
		}
	}
}

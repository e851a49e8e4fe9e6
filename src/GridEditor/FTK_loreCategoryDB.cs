/*
 * Typed lookups into the lore-category table. An ID is cast to the int key of the GEDataArray
 * base, and a name is parsed case-insensitively. The static helpers fetch the table from
 * TableManager.Instance on every call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_loreCategoryDB : GEDataArray<FTK_loreCategory>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_loreCategory.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_loreCategory.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_loreCategory GetEntry(FTK_loreCategory.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_loreCategoryDB");
				return null;
			}
		}

		public static FTK_loreCategory Get(FTK_loreCategory.ID _id)
		{
			return TableManager.Instance.Get<FTK_loreCategoryDB>().GetEntry(_id);
		}

		public static FTK_loreCategory Get(string _s)
		{
			// The name is resolved through FTK_loreCategory.GetEnum, not GetIntFromID, and then
			// takes the same path as the enum overload.
			return TableManager.Instance.Get<FTK_loreCategoryDB>().GetEntry(FTK_loreCategory.GetEnum(_s));
		}

		public static FTK_loreCategoryDB GetDB()
		{
			return TableManager.Instance.Get<FTK_loreCategoryDB>();
		}
	}
}

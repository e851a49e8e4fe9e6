/*
 * Gives the item-rarity-level table typed access. Enum IDs are cast to the int keys stored by the
 * GEDataArray base, and names are parsed into the enum. The statics return whatever
 * TableManager.Instance.Get hands back at the moment of the call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_itemRarityLevelDB : GEDataArray<FTK_itemRarityLevel>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_itemRarityLevel.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_itemRarityLevel.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_itemRarityLevel GetEntry(FTK_itemRarityLevel.ID _enumID)
		{
			try
			{
				// Any exception from GetEntryByInt other than ArgumentException is not caught here
				// and passes on to the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_itemRarityLevelDB");
				return null;
			}
		}

		public static FTK_itemRarityLevel Get(FTK_itemRarityLevel.ID _id)
		{
			return TableManager.Instance.Get<FTK_itemRarityLevelDB>().GetEntry(_id);
		}

		public static FTK_itemRarityLevel Get(string _s)
		{
			return TableManager.Instance.Get<FTK_itemRarityLevelDB>().GetEntry(FTK_itemRarityLevel.GetEnum(_s));
		}

		public static FTK_itemRarityLevelDB GetDB()
		{
			return TableManager.Instance.Get<FTK_itemRarityLevelDB>();
		}
	}
}

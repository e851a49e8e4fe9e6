using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_miniEncounterDB : GEDataArray<FTK_miniEncounter>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_miniEncounter.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_miniEncounter.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_miniEncounter GetEntry(FTK_miniEncounter.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_miniEncounterDB");
				return null;
			}
		}

		public static FTK_miniEncounter Get(FTK_miniEncounter.ID _id)
		{
			return TableManager.Instance.Get<FTK_miniEncounterDB>().GetEntry(_id);
		}

		public static FTK_miniEncounter Get(string _s)
		{
			return TableManager.Instance.Get<FTK_miniEncounterDB>().GetEntry(FTK_miniEncounter.GetEnum(_s));
		}

		/// <summary>
		/// The shared unlock of the first lore item in category miniencounters that unlocks this
		/// encounter; an encounter no lore item names is unlocked.
		/// </summary>
		public bool IsMiniEncounterUnlocked(FTK_miniEncounter.ID _id)
		{
			foreach (FTK_loreItem lore in FTK_loreItemDB.GetDB().GetArray())
			{
				if (lore.m_Category == FTK_loreCategory.ID.miniencounters && lore.m_UnlockID == (int)_id)
				{
					return lore.IsUnlockShared();
				}
			}
			return true;
		}

		public static FTK_miniEncounterDB GetDB()
		{
			return TableManager.Instance.Get<FTK_miniEncounterDB>();
		}
	}
}

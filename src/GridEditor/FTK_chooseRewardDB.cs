/*
 * Gives typed lookups into the choose-reward table. Parsing a name ignores case and returns -1 on
 * ArgumentException. Entry lookups go through the int value of the enum id, and the static helpers
 * fetch the table from TableManager each time.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_chooseRewardDB : GEDataArray<FTK_chooseReward>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// A null id raises ArgumentNullException, a subclass of ArgumentException, so it
				// also yields -1 rather than propagating.
				return (int)Enum.Parse(typeof(FTK_chooseReward.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_chooseReward.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_chooseReward GetEntry(FTK_chooseReward.ID _enumID)
		{
			try
			{
				// Any failure other than ArgumentException passes through to the caller unchanged.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_chooseRewardDB");
				return null;
			}
		}

		public static FTK_chooseReward Get(FTK_chooseReward.ID _id)
		{
			return TableManager.Instance.Get<FTK_chooseRewardDB>().GetEntry(_id);
		}

		public static FTK_chooseReward Get(string _s)
		{
			return TableManager.Instance.Get<FTK_chooseRewardDB>().GetEntry(FTK_chooseReward.GetEnum(_s));
		}

		public static FTK_chooseRewardDB GetDB()
		{
			return TableManager.Instance.Get<FTK_chooseRewardDB>();
		}
	}
}

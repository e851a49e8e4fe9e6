/*
 * Typed lookups into the talking-head table. IDs are cast to the int keys of the GEDataArray base,
 * and names are parsed ignoring case. The statics fetch the table from TableManager.Instance at
 * each call and never keep it.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_talkingHeadDB : GEDataArray<FTK_talkingHead>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_talkingHead.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_talkingHead.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_talkingHead GetEntry(FTK_talkingHead.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_talkingHeadDB");
				return null;
			}
		}

		public static FTK_talkingHead Get(FTK_talkingHead.ID _id)
		{
			return TableManager.Instance.Get<FTK_talkingHeadDB>().GetEntry(_id);
		}

		public static FTK_talkingHead Get(string _s)
		{
			// The string is turned into an ID by FTK_talkingHead.GetEnum, not by GetIntFromID,
			// before the enum lookup and its warning.
			return TableManager.Instance.Get<FTK_talkingHeadDB>().GetEntry(FTK_talkingHead.GetEnum(_s));
		}

		public static FTK_talkingHeadDB GetDB()
		{
			return TableManager.Instance.Get<FTK_talkingHeadDB>();
		}
	}
}

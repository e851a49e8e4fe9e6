/*
 * Typed lookups over the haunt-stats table. IDs become the int keys of the GEDataArray base by a
 * cast, and names by Enum.Parse. Each static helper fetches the table from TableManager.Instance
 * when called.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_hauntStatsDB : GEDataArray<FTK_hauntStats>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Case is ignored, so any casing of a member name matches. Empty or whitespace
				// text throws ArgumentException and so ends in -1.
				return (int)Enum.Parse(typeof(FTK_hauntStats.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_hauntStats.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_hauntStats GetEntry(FTK_hauntStats.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_hauntStatsDB");
				return null;
			}
		}

		public static FTK_hauntStats Get(FTK_hauntStats.ID _id)
		{
			return TableManager.Instance.Get<FTK_hauntStatsDB>().GetEntry(_id);
		}

		public static FTK_hauntStats Get(string _s)
		{
			return TableManager.Instance.Get<FTK_hauntStatsDB>().GetEntry(FTK_hauntStats.GetEnum(_s));
		}

		public static FTK_hauntStatsDB GetDB()
		{
			return TableManager.Instance.Get<FTK_hauntStatsDB>();
		}
	}
}

/*
 * Typed table of FTK_sanctumStats keyed by FTK_sanctumStats.ID. It converts names and enum values
 * to the integers the base table uses and exposes static lookups through TableManager.
 */
using System;

namespace GridEditor
{
	public class FTK_sanctumStatsDB : GEDataArray<FTK_sanctumStats>
	{
		
		// ===============================
		
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Case-insensitive name parse. Unknown, empty or null names return -1 without
				// logging, unlike FTK_sanctumStats.GetEnum.
				return (int)(FTK_sanctumStats.ID)Enum.Parse( typeof(FTK_sanctumStats.ID), _id, true );
			}
			catch(ArgumentException)
			{
				return -1;
			}
		}
		
		public bool IsContain(FTK_sanctumStats.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}
		
		public FTK_sanctumStats GetEntry(FTK_sanctumStats.ID _enumID)
		{
			try
			{
				// Only an ArgumentException from GetEntryByInt becomes a warning and null; other
				// exceptions propagate.
				return GetEntryByInt((int)_enumID);
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogWarning(_enumID + " - not found in FTK_sanctumStatsDB");
				return null;
			}
		}

		public static FTK_sanctumStats Get(FTK_sanctumStats.ID _id)
		{
			return TableManager.Instance.Get<FTK_sanctumStatsDB>().GetEntry(_id);
		}

		public static FTK_sanctumStats Get( string _s )
		{
			return TableManager.Instance.Get<FTK_sanctumStatsDB>().GetEntry(FTK_sanctumStats.GetEnum(_s));
		}

		// ===============================
		// Utility
		// ===============================
		public static FTK_sanctumStatsDB GetDB()
		{
			return TableManager.Instance.Get<FTK_sanctumStatsDB>();
		}
	}
}

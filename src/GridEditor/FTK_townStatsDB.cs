/*
 * Typed table of FTK_townStats keyed by FTK_townStats.ID. It maps names and enum values to the
 * integers the base table uses and offers static lookups through TableManager.
 */
using System;

namespace GridEditor
{
	public class FTK_townStatsDB : GEDataArray<FTK_townStats>
	{
		
		// ===============================

		public override int GetIntFromID(string _id)
		{
			try
			{
				// Case-insensitive parse that returns -1 for unknown, empty or null names without
				// logging.
				return (int)(FTK_townStats.ID)Enum.Parse( typeof(FTK_townStats.ID), _id, true );
			}
			catch(ArgumentException)
			{
				return -1;
			}
		}
		
		public bool IsContain(FTK_townStats.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}
		
		public FTK_townStats GetEntry(FTK_townStats.ID _enumID)
		{
			try
			{
				// Only an ArgumentException from GetEntryByInt is turned into a warning and a null
				// result.
				return GetEntryByInt((int)_enumID);
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogWarning(_enumID + " - not found in FTK_townStatsDB");
				return null;
			}
		}

		public static FTK_townStats Get(FTK_townStats.ID _id)
		{
			return TableManager.Instance.Get<FTK_townStatsDB>().GetEntry(_id);
		}

		public static FTK_townStats Get( string _s )
		{
			// An unknown name is first turned into None by GetEnum, which logs a warning, and is
			// then looked up as -1.
			return TableManager.Instance.Get<FTK_townStatsDB>().GetEntry(FTK_townStats.GetEnum(_s));
		}

		// ===============================
		// Utility
		// ===============================
		public static FTK_townStatsDB GetDB()
		{
			return TableManager.Instance.Get<FTK_townStatsDB>();
		}

	}
}

/*
 * Typed table of FTK_weaponStats2 keyed by the shared FTK_itembase.ID enum.
 * FTK_itembase.GetItemBase routes IDs of 100000 and above to this table.
 */
using System;

namespace GridEditor
{
	public class FTK_weaponStats2DB : GEDataArray<FTK_weaponStats2>
	{
		// ===============================
		
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Parses any item or weapon name. For example, coins returns 18 here even though
				// GetItemBase would never route that ID to this table.
				return (int)(FTK_itembase.ID)Enum.Parse( typeof(FTK_itembase.ID), _id, true );
			}
			catch(ArgumentException)
			{
				return -1;
			}
		}
		
		public bool IsContain(FTK_itembase.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}
		
		public FTK_weaponStats2 GetEntry(FTK_itembase.ID _enumID)
		{
			try
			{
				// Only an ArgumentException from GetEntryByInt becomes a warning and null; other
				// exceptions propagate.
				return GetEntryByInt((int)_enumID);
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogWarning(_enumID + " - not found in FTK_weaponStats2DB");
				return null;
			}
		}

		public static FTK_weaponStats2 Get(FTK_itembase.ID _id)
		{
			return TableManager.Instance.Get<FTK_weaponStats2DB>().GetEntry(_id);
		}

		public static FTK_weaponStats2 Get( string _s )
		{
			return TableManager.Instance.Get<FTK_weaponStats2DB>().GetEntry(FTK_itembase.GetEnum(_s));
		}

		// ===============================
		// Utility
		// ===============================
		public static FTK_weaponStats2DB GetDB()
		{
			return TableManager.Instance.Get<FTK_weaponStats2DB>();
		}
		
	}
}

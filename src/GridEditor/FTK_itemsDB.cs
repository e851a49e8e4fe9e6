/*
 * Typed table of FTK_items keyed by FTK_itembase.ID, with static shortcuts through TableManager
 * and a lore-based unlock check.
 */
using System;

namespace GridEditor
{
	public class FTK_itemsDB : GEDataArray<FTK_items>
	{
		// ===============================

		public override int GetIntFromID(string _id)
		{
			try
			{
				// Parses against the shared ID enum, so a weapon name returns 100000 or more.
				// Unknown, empty or null names return -1.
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
		
		public FTK_items GetEntry(FTK_itembase.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogWarning(_enumID + " - not found in FTK_itemsDB");
				return null;
			}
		}

		public static FTK_items Get(FTK_itembase.ID _id)
		{
			return TableManager.Instance.Get<FTK_itemsDB>().GetEntry(_id);
		}

		/// <summary>
		/// An unknown name logs a warning in GetEnum and is then looked up as None.
		/// </summary>
		public static FTK_items Get( string _s )
		{
			return TableManager.Instance.Get<FTK_itemsDB>().GetEntry(FTK_itembase.GetEnum(_s));
		}

		// ===============================
		// Utility
		// ===============================
		public static FTK_itemsDB GetDB()
		{
			return TableManager.Instance.Get<FTK_itemsDB>();
		}

		public bool IsItemUnlocked( FTK_itembase.ID _item )
		{
			// The first items-category lore entry whose m_UnlockID matches decides. If no entry
			// matches, the item counts as unlocked.
			foreach(FTK_loreItem lore in FTK_loreItemDB.GetDB().m_Array) {
				if(lore.m_Category == FTK_loreCategory.ID.items) {
					FTK_itembase.ID lore_item_unlock_id = (FTK_itembase.ID)lore.m_UnlockID;

					if(lore_item_unlock_id == _item) {
						return lore.IsUnlock();
					}
				}
			}

			return true;
		}
	}
}

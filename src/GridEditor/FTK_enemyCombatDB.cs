/*
 * Gives the enemy-combat table typed access. An ID enum value is cast to the int key that
 * GEDataArray stores, and a name is parsed into that enum. The static Get and GetDB reach the
 * shared instance through TableManager.Instance each time they are called.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_enemyCombatDB : GEDataArray<FTK_enemyCombat>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_enemyCombat.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_enemyCombat.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_enemyCombat GetEntry(FTK_enemyCombat.ID _enumID)
		{
			try
			{
				// Only an ArgumentException from GetEntryByInt is turned into the warning and
				// null; any other exception reaches the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_enemyCombatDB");
				return null;
			}
		}

		public static FTK_enemyCombat Get(FTK_enemyCombat.ID _id)
		{
			return TableManager.Instance.Get<FTK_enemyCombatDB>().GetEntry(_id);
		}

		public static FTK_enemyCombat Get(string _s)
		{
			return TableManager.Instance.Get<FTK_enemyCombatDB>().GetEntry(FTK_enemyCombat.GetEnum(_s));
		}

		public static FTK_enemyCombatDB GetDB()
		{
			return TableManager.Instance.Get<FTK_enemyCombatDB>();
		}
	}
}

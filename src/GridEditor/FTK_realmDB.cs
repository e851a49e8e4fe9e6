/*
 * Typed access to the realm table. IDs are cast to the int keys of the GEDataArray base, and names
 * are parsed case-insensitively. The static helpers fetch the table from TableManager.Instance
 * whenever they run.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_realmDB : GEDataArray<FTK_realm>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_realm.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_realm.ID _enumID)
		{
			// The check is done by the base's IsContainInt on the ID's numeric value. This method
			// adds no warning, unlike GetEntry.
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_realm GetEntry(FTK_realm.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_realmDB");
				return null;
			}
		}

		public static FTK_realm Get(FTK_realm.ID _id)
		{
			return TableManager.Instance.Get<FTK_realmDB>().GetEntry(_id);
		}

		public static FTK_realm Get(string _s)
		{
			return TableManager.Instance.Get<FTK_realmDB>().GetEntry(FTK_realm.GetEnum(_s));
		}

		public static FTK_realmDB GetDB()
		{
			return TableManager.Instance.Get<FTK_realmDB>();
		}
	}
}

/*
 * Maps character modifier ids to table entries held by TableManager. A string id is parsed without
 * regard to case, so "abc" and "ABC" name the same member. Entry lookups cast the enum id to int
 * before calling the base array.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_characterModifierDB : GEDataArray<FTK_characterModifier>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// An empty or whitespace string throws ArgumentException and gives -1, but a
				// numeric string too large for int throws OverflowException, which is not caught.
				return (int)Enum.Parse(typeof(FTK_characterModifier.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_characterModifier.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_characterModifier GetEntry(FTK_characterModifier.ID _enumID)
		{
			try
			{
				// A missing entry becomes null with a warning, so callers must check the result.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_characterModifierDB");
				return null;
			}
		}

		public static FTK_characterModifier Get(FTK_characterModifier.ID _id)
		{
			// Fetches the table from TableManager every time, so nothing is cached in this class.
			return TableManager.Instance.Get<FTK_characterModifierDB>().GetEntry(_id);
		}

		public static FTK_characterModifier Get(string _s)
		{
			return TableManager.Instance.Get<FTK_characterModifierDB>().GetEntry(FTK_characterModifier.GetEnum(_s));
		}

		public static FTK_characterModifierDB GetDB()
		{
			return TableManager.Instance.Get<FTK_characterModifierDB>();
		}
	}
}

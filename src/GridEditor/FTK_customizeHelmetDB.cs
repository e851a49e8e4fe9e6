/*
 * Gives enum-typed access to the helmet customization table stored in TableManager. Name parsing
 * ignores case and falls back to -1. Entry retrieval casts the id to int, and the static accessors
 * look the table up anew on each call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_customizeHelmetDB : GEDataArray<FTK_customizeHelmet>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// An empty string, whitespace or an unknown name all throw ArgumentException here
				// and so come back as -1.
				return (int)Enum.Parse(typeof(FTK_customizeHelmet.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_customizeHelmet.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_customizeHelmet GetEntry(FTK_customizeHelmet.ID _enumID)
		{
			try
			{
				// A missing entry is reported as a warning and returned as null, so callers must
				// null-check.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_customizeHelmetDB");
				return null;
			}
		}

		public static FTK_customizeHelmet Get(FTK_customizeHelmet.ID _id)
		{
			// A fresh TableManager lookup on every call, so the table is never held here.
			return TableManager.Instance.Get<FTK_customizeHelmetDB>().GetEntry(_id);
		}

		public static FTK_customizeHelmet Get(string _s)
		{
			return TableManager.Instance.Get<FTK_customizeHelmetDB>().GetEntry(FTK_customizeHelmet.GetEnum(_s));
		}

		public static FTK_customizeHelmetDB GetDB()
		{
			return TableManager.Instance.Get<FTK_customizeHelmetDB>();
		}
	}
}

/*
 * Gives typed access to the achievement table held by TableManager. Names become ids through a
 * case-insensitive Enum.Parse, and entries are fetched by casting the enum id to int. The static
 * Get overloads look the table up again on every call.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_achievementDB : GEDataArray<FTK_achievement>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// Numeric text such as "7" also parses, even when no member has that value; a null
				// id raises ArgumentNullException, which is an ArgumentException and so also gives
				// -1.
				return (int)Enum.Parse(typeof(FTK_achievement.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_achievement.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_achievement GetEntry(FTK_achievement.ID _enumID)
		{
			try
			{
				// Only ArgumentException is caught here; any other exception from the lookup
				// reaches the caller.
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_achievementDB");
				return null;
			}
		}

		public static FTK_achievement Get(FTK_achievement.ID _id)
		{
			return TableManager.Instance.Get<FTK_achievementDB>().GetEntry(_id);
		}

		public static FTK_achievement Get(string _s)
		{
			return TableManager.Instance.Get<FTK_achievementDB>().GetEntry(FTK_achievement.GetEnum(_s));
		}

		public static FTK_achievementDB GetDB()
		{
			return TableManager.Instance.Get<FTK_achievementDB>();
		}
	}
}

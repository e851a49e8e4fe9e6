/*
 * Typed access to the player-game-start table. Enum IDs are cast to the int keys of the
 * GEDataArray base, and names are parsed into the enum. The static helpers reach the table through
 * TableManager.Instance each time rather than holding it.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_playerGameStartDB : GEDataArray<FTK_playerGameStart>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				// With ignoreCase true, Enum.Parse also takes a numeric string, giving that number
				// whether or not any member carries it.
				return (int)Enum.Parse(typeof(FTK_playerGameStart.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_playerGameStart.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_playerGameStart GetEntry(FTK_playerGameStart.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_playerGameStartDB");
				return null;
			}
		}

		public static FTK_playerGameStart Get(FTK_playerGameStart.ID _id)
		{
			return TableManager.Instance.Get<FTK_playerGameStartDB>().GetEntry(_id);
		}

		public static FTK_playerGameStart Get(string _s)
		{
			return TableManager.Instance.Get<FTK_playerGameStartDB>().GetEntry(FTK_playerGameStart.GetEnum(_s));
		}

		public static FTK_playerGameStartDB GetDB()
		{
			return TableManager.Instance.Get<FTK_playerGameStartDB>();
		}
	}
}

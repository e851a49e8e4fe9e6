using System;
using UnityEngine;

namespace GridEditor
{
	public partial class FTK_pipeDB : GEDataArray<FTK_pipe>
	{
		/// <summary>
		/// An unknown name gives -1.
		/// </summary>
		public override int GetIntFromID(string _id)
		{
			try
			{
				return (int)Enum.Parse(typeof(FTK_pipe.ID), _id, true);
			}
			catch (ArgumentException)
			{
				return -1;
			}
		}

		public bool IsContain(FTK_pipe.ID _enumID)
		{
			return IsContainInt((int)_enumID);
		}

		/// <summary>
		/// An absent entry logs a warning and gives null.
		/// </summary>
		public FTK_pipe GetEntry(FTK_pipe.ID _enumID)
		{
			try
			{
				return GetEntryByInt((int)_enumID);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_enumID.ToString() + " - not found in FTK_pipeDB");
				return null;
			}
		}

		public static FTK_pipe Get(FTK_pipe.ID _id)
		{
			return TableManager.Instance.Get<FTK_pipeDB>().GetEntry(_id);
		}

		public static FTK_pipe Get(string _s)
		{
			return TableManager.Instance.Get<FTK_pipeDB>().GetEntry(FTK_pipe.GetEnum(_s));
		}

		/// <summary>
		/// The pipe after the character's current one, or None when the table has no further pipe.
		/// </summary>
		public FTK_pipe.ID GetNextPipe(CharacterOverworld _cow)
		{
			FTK_pipe.ID next = (FTK_pipe.ID)((int)_cow.m_CharacterStats.m_Pipe + 1);
			if (IsContain(next))
			{
				return next;
			}
			return FTK_pipe.ID.None;
		}

		public static FTK_pipeDB GetDB()
		{
			return TableManager.Instance.Get<FTK_pipeDB>();
		}
	}
}

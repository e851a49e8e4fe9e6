using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Character and sanctum speech texts. The sheet's sentences are not in the project: each row is built from its rowIds
	/// member, with the key itself as the text in every language column (a visible placeholder).
	/// </summary>
	public sealed class TextCharacters : IGoogle2uDB
	{
		/// <summary>
		/// Each member's value is its row index in Rows.
		/// Keys: "STR_<FTK_sanctumStats.ID>Message1" (MiniHexSanctum).
		/// </summary>
		public enum rowIds
		{
			STR_Sanctum01Message1,
			STR_Sanctum02Message1,
			STR_Sanctum03Message1,
			STR_Sanctum04Message1,
			STR_Sanctum05Message1,
			STR_Sanctum06Message1,
			STR_Sanctum07Message1,
			STR_Sanctum08Message1,
			STR_Sanctum09Message1,
		}

		public List<TextCharactersRow> Rows = new List<TextCharactersRow>();

		TextCharacters()
		{
			foreach (string key in Enum.GetNames(typeof(rowIds)))
			{
				Rows.Add(new TextCharactersRow(key, key, key, key, key, key, key, key, key, key));
			}
		}

		private class NestedTextCharacters
		{
			static NestedTextCharacters()
			{
			}

			internal static readonly TextCharacters instance = new TextCharacters();
		}

		public static TextCharacters Instance
		{
			get
			{
				return NestedTextCharacters.instance;
			}
		}

		/// <summary>
		/// Looks a row up by its exact rowIds name. An unknown name is logged and gives null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			return GetRow(in_RowID);
		}

		public TextCharactersRow GetRow(rowIds in_RowID)
		{
			TextCharactersRow returnValue = null;
			try
			{
				returnValue = Rows[(int)in_RowID];
			}
			catch (ArgumentOutOfRangeException ex)
			{
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return returnValue;
		}

		public TextCharactersRow GetRow(string in_RowString)
		{
			TextCharactersRow returnValue = null;
			try
			{
				returnValue = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnValue;
		}
	}
}

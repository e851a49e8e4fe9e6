using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Mini-encounter texts. The sheet's sentences are not in the project: each row is built from its rowIds
	/// member, with the key itself as the text in every language column (a visible placeholder).
	/// </summary>
	public sealed class TextMiniEncounters : IGoogle2uDB
	{
		/// <summary>
		/// Each member's value is its row index in Rows.
		/// No code names a key.
		/// </summary>
		public enum rowIds
		{
		}

		public List<TextMiniEncountersRow> Rows = new List<TextMiniEncountersRow>();

		TextMiniEncounters()
		{
			foreach (string key in Enum.GetNames(typeof(rowIds)))
			{
				Rows.Add(new TextMiniEncountersRow(key, key, key, key, key, key, key, key, key, key));
			}
		}

		private class NestedTextMiniEncounters
		{
			static NestedTextMiniEncounters()
			{
			}

			internal static readonly TextMiniEncounters instance = new TextMiniEncounters();
		}

		public static TextMiniEncounters Instance
		{
			get
			{
				return NestedTextMiniEncounters.instance;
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

		public TextMiniEncountersRow GetRow(rowIds in_RowID)
		{
			TextMiniEncountersRow returnValue = null;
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

		public TextMiniEncountersRow GetRow(string in_RowString)
		{
			TextMiniEncountersRow returnValue = null;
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

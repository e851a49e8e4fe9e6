using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Side-quest message texts. The sheet's sentences are not in the project: each row is built from its rowIds
	/// member, with the key itself as the text in every language column (a visible placeholder).
	/// </summary>
	public sealed class TextQuest : IGoogle2uDB
	{
		/// <summary>
		/// Each member's value is its row index in Rows.
		/// The keys come from quest data (MessagePresenter); the code names none.
		/// </summary>
		public enum rowIds
		{
		}

		public List<TextQuestRow> Rows = new List<TextQuestRow>();

		TextQuest()
		{
			foreach (string key in Enum.GetNames(typeof(rowIds)))
			{
				Rows.Add(new TextQuestRow(key, key, key, key, key, key, key, key, key, key));
			}
		}

		private class NestedTextQuest
		{
			static NestedTextQuest()
			{
			}

			internal static readonly TextQuest instance = new TextQuest();
		}

		public static TextQuest Instance
		{
			get
			{
				return NestedTextQuest.instance;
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

		public TextQuestRow GetRow(rowIds in_RowID)
		{
			TextQuestRow returnValue = null;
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

		public TextQuestRow GetRow(string in_RowString)
		{
			TextQuestRow returnValue = null;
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

/*
 * Holds the TextMisc rows in one shared instance and looks them up by a rowIds value or its name.
 * Each lookup casts the enum to an int and uses it as the list index, so Rows must be ordered to
 * match rowIds.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{
	public sealed partial class TextMisc : IGoogle2uDB
	{
		public List<TextMiscRow> Rows;
		private class NestedTextMisc
		{
			/// <summary>
			/// Created once by this nested class's static initializer; Instance always returns this
			/// same object.
			/// </summary>
			internal static readonly TextMisc instance = new TextMisc();
		}

		public static TextMisc Instance
		{
			get
			{
				return NestedTextMisc.instance;
			}
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow returnValue = null; 			
			try
			{
				// An unknown name, or an index past the end of Rows, throws an ArgumentException
				// subtype that is caught here, leaving null.
				returnValue = Rows[(int) Enum.Parse(typeof(rowIds), in_RowString)];			
			}
			catch (System.ArgumentException)
			{
				UnityEngine.Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}	
			return returnValue;
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow returnValue = null;
			try
			{
				// For example, a rowIds value of 2 returns Rows[2].
				returnValue = Rows[(int) in_RowID];
			}
			catch (KeyNotFoundException ex)
			{
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return returnValue;
		}
		public TextMiscRow GetRow(rowIds in_RowID)
		{
			TextMiscRow returnValue = null;
			try
			{
				returnValue = Rows[(int) in_RowID];
			}
			catch (KeyNotFoundException ex)
			{
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return returnValue;
		}
		public TextMiscRow GetRow(string in_RowString)
		{
			TextMiscRow returnValue = null; 			
			try
			{
				returnValue = Rows[(int) Enum.Parse(typeof(rowIds), in_RowString)];			
			}
			catch (System.ArgumentException)
			{
				UnityEngine.Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}	
			return returnValue;					
		}
	}
}

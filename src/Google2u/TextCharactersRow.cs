/*
 * Holds one localized text entry as nine trimmed strings, one per language column. The indexer and
 * GetStringDataByIndex read them in one fixed order (en, fr, it, de, es, pt-br, ru, zh-cn, zh-tw),
 * and Length reports that count. GetStringData reads the same fields by their lowercase column
 * codes.
 */
using System;
using UnityEngine;

namespace Google2u
{
#region ROWS

	// This is all the data from one row:
	// "TextCharacters", 

	[System.Serializable]
	public class TextCharactersRow : IGoogle2uRow
	{	
		// column "en"
		public string _en;
		// column "fr"
		public string _fr;
		// column "it"
		public string _it;
		// column "de"
		public string _de;
		// column "es"
		public string _es;
		// column "pt-br"
		public string _pt_br;
		// column "ru"
		public string _ru;
		// column "zh-cn"
		public string _zh_cn;
		// column "zh-tw"
		public string _zh_tw;
		
		/// <summary>
		/// The id argument is never stored. Each text is trimmed, so a null argument throws before
		/// the row is complete.
		/// </summary>
		public TextCharactersRow(string      __googlefu_id,         
			 string __en  ,         
			 string __fr  ,         
			 string __it  ,         
			 string __de  ,         
			 string __es  ,         
			 string __pt_br  ,         
			 string __ru  ,         
			 string __zh_cn  ,         
			 string __zh_tw  )
		{
			_en = __en.Trim();
			_fr = __fr.Trim();
			_it = __it.Trim();
			_de = __de.Trim();
			_es = __es.Trim();
			_pt_br = __pt_br.Trim();
			_ru = __ru.Trim();
			_zh_cn = __zh_cn.Trim();
			_zh_tw = __zh_tw.Trim();
		}

		/// <summary>
		/// Matches the nine cases in GetStringDataByIndex, so valid indices are 0 through 8.
		/// </summary>
		public int Length { get { return 9; } }
    	
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// An index outside 0..8 matches no case and returns an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			switch (index)
			{
			case 0:
				ret = _en.ToString();
				break;
			case 1:
				ret = _fr.ToString();
				break;
			case 2:
				ret = _it.ToString();
				break;
			case 3:
				ret = _de.ToString();
				break;
			case 4:
				ret = _es.ToString();
				break;
			case 5:
				ret = _pt_br.ToString();
				break;
			case 6:
				ret = _ru.ToString();
				break;
			case 7:
				ret = _zh_cn.ToString();
				break;
			case 8:
				ret = _zh_tw.ToString();
				break;
			}
			return ret;
		}
		
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			// Lowercasing makes the match case-insensitive, so "ZH-TW" returns _zh_tw. An unknown
			// code returns an empty string, and a null colID throws.
			switch (colID.ToLower()) {
			case "en":
				ret = _en.ToString();
				break;
			case "fr":
				ret = _fr.ToString();
				break;
			case "it":
				ret = _it.ToString();
				break;
			case "de":
				ret = _de.ToString();
				break;
			case "es":
				ret = _es.ToString();
				break;
			case "pt-br":
				ret = _pt_br.ToString();
				break;
			case "ru":
				ret = _ru.ToString();
				break;
			case "zh-cn":
				ret = _zh_cn.ToString();
				break;
			case "zh-tw":
				ret = _zh_tw.ToString();
				break;
			}
			return ret;
		}

		/// <summary>
		/// Produces text such as "{en : Hello} {fr : Bonjour} ...", with a trailing space after the
		/// last brace.
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			
			ret += "{en : " + _en.ToString() + "} ";
			ret += "{fr : " + _fr.ToString() + "} ";
			ret += "{it : " + _it.ToString() + "} ";
			ret += "{de : " + _de.ToString() + "} ";
			ret += "{es : " + _es.ToString() + "} ";
			ret += "{pt-br : " + _pt_br.ToString() + "} ";
			ret += "{ru : " + _ru.ToString() + "} ";
			ret += "{zh-cn : " + _zh_cn.ToString() + "} ";
			ret += "{zh-tw : " + _zh_tw.ToString() + "} ";
			return ret;
		}
	}
#endregion //ROWS
}

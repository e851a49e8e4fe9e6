/*
 * Holds one row of text in nine languages and lets callers read a translation by column position
 * or by language code, as the IGoogle2uRow contract requires. Positions 0 to 8 and the codes en,
 * fr, it, de, es, pt-br, ru, zh-cn and zh-tw select the same nine fields in the same order.
 */
using UnityEngine;

namespace Google2u
{
  /// <summary>
  /// Serializable lets Unity store the public string fields along with the object that holds this
  /// row.
  /// </summary>
  [System.Serializable]
  public class TextInfoRow : IGoogle2uRow
	{
    public string _en;
    public string _fr;
    public string _it;
    public string _de;
    public string _es;
    public string _pt_br;
    public string _ru;
    public string _zh_cn;
    public string _zh_tw;
    

    /// <summary>
    /// Every text is trimmed of leading and trailing whitespace on the way in. A null argument
    /// makes Trim throw NullReferenceException, so each language needs at least an empty string.
    /// </summary>
    public TextInfoRow(string __googlefu_id, string __en, string __fr, string __it, string __de, string __es, string __pt_br, string __ru, string __zh_cn, string __zh_tw)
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

		public int Length
		{
			// Fixed at 9 to match the nine fields and the indexes 0 to 8 that GetStringDataByIndex
			// accepts.
			get { return 9; } // Return the number of elements in the entry.
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex( i ); }// Return the data at the specified index.
		}

		public string GetStringDataByIndex( int index )
		{
			string strData = string.Empty;
			// An index outside 0 to 8, negative or too large, matches no case, and the empty
			// string is returned instead of an exception.
			switch (index)
			{
        case 0:
          strData = _en.ToString();
          break;
        case 1:
          strData = _fr.ToString();
          break;
        case 2:
          strData = _it.ToString();
          break;
        case 3:
          strData = _de.ToString();
          break;
        case 4:
          strData = _es.ToString();
          break;
        case 5:
          strData = _pt_br.ToString();
          break;
        case 6:
          strData = _ru.ToString();
          break;
        case 7:
          strData = _zh_cn.ToString();
          break;
        case 8:
          strData = _zh_tw.ToString();
          break;
      }
			return strData;
		}

		public string GetStringData( string colID )
		{
			string strData = string.Empty;
			// The code is lowercased first, so "PT-BR" and "pt-br" both return _pt_br. An
			// underscore form such as "pt_br" matches nothing and yields the empty string, and a
			// null colID throws.
			switch (colID.ToLower())
			{
        case "en":
          strData = _en.ToString();
          break;
        case "fr":
          strData = _fr.ToString();
          break;
        case "it":
          strData = _it.ToString();
          break;
        case "de":
          strData = _de.ToString();
          break;
        case "es":
          strData = _es.ToString();
          break;
        case "pt-br":
          strData = _pt_br.ToString();
          break;
        case "ru":
          strData = _ru.ToString();
          break;
        case "zh-cn":
          strData = _zh_cn.ToString();
          break;
        case "zh-tw":
          strData = _zh_tw.ToString();
          break;
      }
			return strData;
		}

		public override string ToString()
		{
			// Builds one line in column order, such as "{en : Hello} {fr : Bonjour} ...", which
			// ends with a trailing space.
			string result = string.Empty;
			result += "{en : " + _en.ToString() + "} ";
			result += "{fr : " + _fr.ToString() + "} ";
			result += "{it : " + _it.ToString() + "} ";
			result += "{de : " + _de.ToString() + "} ";
			result += "{es : " + _es.ToString() + "} ";
			result += "{pt-br : " + _pt_br.ToString() + "} ";
			result += "{ru : " + _ru.ToString() + "} ";
			result += "{zh-cn : " + _zh_cn.ToString() + "} ";
			result += "{zh-tw : " + _zh_tw.ToString() + "} ";
      return result;
    }

		#region TextData_class_specific_code
		#endregion TextData_class_specific_code

	}
}

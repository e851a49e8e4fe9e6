/*
 * Stores one story row's text in nine language columns and returns it by position or by language
 * code. The constructor trims each value once, and all reads return the stored trimmed text. Index
 * and code follow one column order (en, fr, it, de, es, pt-br, ru, zh-cn, zh-tw). Length, both
 * switches and ToString all repeat this order, so adding or moving a language means editing each
 * of them.
 */
using System;

using UnityEngine;

namespace Google2u
{
	[System.Serializable]
public class TextStoryRow : IGoogle2uRow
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
	/// Trimming happens once here; a null text argument throws at Trim before the row exists.
	/// </summary>
	public TextStoryRow(string __googlefu_id, string __en, string __fr, string __it, string __de, string __es, string __pt_br, string __ru, string __zh_cn, string __zh_tw)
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
    /// Nine language columns, so the indexer's valid range is 0..8.
    /// </summary>
    public int Length
    {
        get
        {
            return 9;
        }
    }
	
    public string this[int i]
    {
        get
        {
			return GetStringDataByIndex(i);
        }
    }
	
	public string GetStringDataByIndex(int index)
	{
		string retLocStr = string.Empty;
		// An index outside 0..8 falls through every case and returns string.Empty, e.g. 9 gives
		// "".
		switch(index)
		{
			case 0:
				retLocStr = _en.ToString();
				break;
			case 1:
				retLocStr = _fr.ToString();
				break;
			case 2:
				retLocStr = _it.ToString();
				break;
			case 3:
				retLocStr = _de.ToString();
				break;
			case 4:
				retLocStr = _es.ToString();
				break;
			case 5:
				retLocStr = _pt_br.ToString();
				break;
			case 6:
				retLocStr = _ru.ToString();
				break;
			case 7:
				retLocStr = _zh_cn.ToString();
				break;
			case 8:
				retLocStr = _zh_tw.ToString();
				break;
		}
		return retLocStr;
	}
	
	public string GetStringData(string colID)
	{
		string retLocStr = string.Empty;
		// Lowercasing makes lookup case-insensitive: "Pt-Br" becomes "pt-br" and returns _pt_br. A
		// code with an underscore or an unknown code gives string.Empty, and a null colID throws
		// here.
		string searchString = colID.ToLower();
		switch(searchString)
		{
			case "en":
				retLocStr = _en.ToString();
				break;
			case "fr":
				retLocStr = _fr.ToString();
				break;
			case "it":
				retLocStr = _it.ToString();
				break;
			case "de":
				retLocStr = _de.ToString();
				break;
			case "es":
				retLocStr = _es.ToString();
				break;
			case "pt-br":
				retLocStr = _pt_br.ToString();
				break;
			case "ru":
				retLocStr = _ru.ToString();
				break;
			case "zh-cn":
				retLocStr = _zh_cn.ToString();
				break;
			case "zh-tw":
				retLocStr = _zh_tw.ToString();
				break;
		}
		return retLocStr;
	}
	
	public override string ToString()
	{
		string retValue = string.Empty;
		retValue += "{en : " + _en.ToString() + "} ";
		retValue += "{fr : " + _fr.ToString() + "} ";
		retValue += "{it : " + _it.ToString() + "} ";
		retValue += "{de : " + _de.ToString() + "} ";
		retValue += "{es : " + _es.ToString() + "} ";
		retValue += "{pt-br : " + _pt_br.ToString() + "} ";
		retValue += "{ru : " + _ru.ToString() + "} ";
		retValue += "{zh-cn : " + _zh_cn.ToString() + "} ";
		retValue += "{zh-tw : " + _zh_tw.ToString() + "} ";
		return retValue;
	}
}

}

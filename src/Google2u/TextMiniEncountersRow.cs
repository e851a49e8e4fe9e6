/*
 * Holds one row of localized text in nine language columns, trimmed when the row is built, and
 * serves them by position through the indexer and GetStringDataByIndex or by column name through
 * GetStringData. Both routes use the same order, 0 for en through 8 for zh-tw, and Length reports
 * that column count of 9. ToString joins all nine columns into "{name : value} " pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	[Serializable]
	public class TextMiniEncountersRow : IGoogle2uRow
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
		/// Shared by every row, this table maps lowercase column names to the positions used by
		/// GetStringDataByIndex and is built on the first GetStringData call.
		/// </summary>
		private static Dictionary<string, int> tn;

		/// <summary>
		/// Every language argument must be non-null, since Trim is called on each one.
		/// </summary>
		public TextMiniEncountersRow(string __googlefu_id, string __en, string __fr, string __it, string __de, string __es, string __pt_br, string __ru, string __zh_cn, string __zh_tw)
		{
			this._en = __en.Trim();
			this._fr = __fr.Trim();
			this._it = __it.Trim();
			this._de = __de.Trim();
			this._es = __es.Trim();
			this._pt_br = __pt_br.Trim();
			this._ru = __ru.Trim();
			this._zh_cn = __zh_cn.Trim();
			this._zh_tw = __zh_tw.Trim();
		}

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
				return this.GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// An index outside 0 to 8 matches no case, so the method returns an empty string; for
		/// example, index 9 gives "".
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string text = string.Empty;
			switch (index)
			{
			case 0:
				text = this._en.ToString();
				break;
			case 1:
				text = this._fr.ToString();
				break;
			case 2:
				text = this._it.ToString();
				break;
			case 3:
				text = this._de.ToString();
				break;
			case 4:
				text = this._es.ToString();
				break;
			case 5:
				text = this._pt_br.ToString();
				break;
			case 6:
				text = this._ru.ToString();
				break;
			case 7:
				text = this._zh_cn.ToString();
				break;
			case 8:
				text = this._zh_tw.ToString();
				break;
			}
			return text;
		}

		public string GetStringData(string colID)
		{
			string text = string.Empty;
			// Lowercasing makes the lookup case-insensitive: "PT-BR" becomes "pt-br", which maps
			// to 5 and returns _pt_br. A null colID throws here. Names use hyphens, so "pt_br" is
			// not found.
			string lowerColID = colID.ToLower();
			if (lowerColID != null)
			{
				int columnIndex;
				if (tn == null)
				{
					tn = new Dictionary<string, int>(9)
					{
						{
							"en",
							0
						},
						{
							"fr",
							1
						},
						{
							"it",
							2
						},
						{
							"de",
							3
						},
						{
							"es",
							4
						},
						{
							"pt-br",
							5
						},
						{
							"ru",
							6
						},
						{
							"zh-cn",
							7
						},
						{
							"zh-tw",
							8
						}
					};
				}
				// A name missing from the table leaves text empty.
				if (tn.TryGetValue(lowerColID, out columnIndex))
				{
					switch (columnIndex)
					{
					case 0:
						text = this._en.ToString();
						break;
					case 1:
						text = this._fr.ToString();
						break;
					case 2:
						text = this._it.ToString();
						break;
					case 3:
						text = this._de.ToString();
						break;
					case 4:
						text = this._es.ToString();
						break;
					case 5:
						text = this._pt_br.ToString();
						break;
					case 6:
						text = this._ru.ToString();
						break;
					case 7:
						text = this._zh_cn.ToString();
						break;
					case 8:
						text = this._zh_tw.ToString();
						break;
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Pairs appear in the same order as the indices 0 to 8.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			text = text + "{en : " + this._en.ToString() + "} ";
			text = text + "{fr : " + this._fr.ToString() + "} ";
			text = text + "{it : " + this._it.ToString() + "} ";
			text = text + "{de : " + this._de.ToString() + "} ";
			text = text + "{es : " + this._es.ToString() + "} ";
			text = text + "{pt-br : " + this._pt_br.ToString() + "} ";
			text = text + "{ru : " + this._ru.ToString() + "} ";
			text = text + "{zh-cn : " + this._zh_cn.ToString() + "} ";
			return text + "{zh-tw : " + this._zh_tw.ToString() + "} ";
		}
	}
}

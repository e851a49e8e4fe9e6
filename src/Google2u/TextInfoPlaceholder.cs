using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// The rest of TextInfo: the sheet's sentences are not in the project, so each row is built from
	/// its rowIds member, with the key itself as the text in every language column (a visible
	/// placeholder, with the slots of a formatted key: PlaceholderText). rowIds runs 0..n-1 without
	/// gaps, so row i belongs to the member of value i.
	/// </summary>
	public sealed partial class TextInfo
	{
		TextInfo()
		{
			Rows = new List<TextInfoRow>();
			foreach (string key in Enum.GetNames(typeof(rowIds)))
			{
				string text = PlaceholderText.For(key);
				Rows.Add(new TextInfoRow(key, text, text, text, text, text, text, text, text, text));
			}
		}
	}
}

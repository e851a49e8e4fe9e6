using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A lore-store category.
	/// </summary>
	[Serializable]
	public partial class FTK_loreCategory : GEDataBase
	{
		public enum ID
		{
			None = -1,
			classes,
			items,
			miniencounters,
			pois,
			extra,
		}

		/// <summary>
		/// Case-insensitive parse; an unknown name logs a warning and gives None.
		/// </summary>
		public static ID GetEnum(string _id)
		{
			try
			{
				return (ID)Enum.Parse(typeof(ID), _id, true);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_id + "- not found in FTK_loreCategory");
				return ID.None;
			}
		}
	}
}

using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A dungeon treasure chest kind and the look it spawns with.
	/// </summary>
	[Serializable]
	public partial class FTK_treasureChests : GEDataBase
	{
		public enum ID
		{
			None = -1,
			treasureRoyal,
		}

		public FTK_treasureChestSkins.ID m_Skin = FTK_treasureChestSkins.ID.None;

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
				Debug.LogWarning(_id + "- not found in FTK_treasureChests");
				return ID.None;
			}
		}
	}
}

using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A cosmetic backpack.
	/// </summary>
	[Serializable]
	public partial class FTK_customizeBackpack : GEDataBase
	{
		public enum ID
		{
			None = -1,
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
				Debug.LogWarning(_id + "- not found in FTK_customizeBackpack");
				return ID.None;
			}
		}

		public GameObject m_Backpack;
	}
}

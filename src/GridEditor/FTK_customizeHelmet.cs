using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A cosmetic helmet.
	/// </summary>
	[Serializable]
	public partial class FTK_customizeHelmet : GEDataBase
	{
		/// <summary>
		/// The values are the helmet ids the lore extra unlocks store in m_UnlockID.
		/// </summary>
		public enum ID
		{
			None = -1,
			helmetMoose = 0,
			helmetKS = 1,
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
				Debug.LogWarning(_id + "- not found in FTK_customizeHelmet");
				return ID.None;
			}
		}
	}
}

using System;
using UnityEngine;
using Steamworks;

namespace GridEditor
{
	/// <summary>
	/// A downloadable content pack.
	/// </summary>
	[Serializable]
	public partial class FTK_dlc : GEDataBase
	{
		/// <summary>
		/// The Kickstarter backer DLCs SteamHelper asks for (HasBackerDLC, HasBackerPlusDLC).
		/// </summary>
		public enum ID
		{
			None = -1,
			Backer,
			BackerPlus,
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
				Debug.LogWarning(_id + "- not found in FTK_dlc");
				return ID.None;
			}
		}

		/// <summary>
		/// The DLC's Steam app id.
		/// </summary>
		public uint m_AppID;

		/// <summary>
		/// Whether the user owns the DLC, as Steam answers (unpaid unless Steam says otherwise).
		/// </summary>
		public bool IsPurchased()
		{
			return SteamApps.BIsDlcInstalled(new AppId_t(m_AppID));
		}
	}
}

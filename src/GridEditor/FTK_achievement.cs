using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// Achievement row (Steam/local achievement id, its trigger statistic and lore reveal).
	/// </summary>
	[Serializable]
	public partial class FTK_achievement : GEDataBase
	{
		public enum ID
		{
			None = -1,
			ACH_DIE_FROM_TRAP,
			ACH_FINAL_ROOM_HARAZUEL,
			ACH_FIRST_PARTY_WIPE,
			ACH_FLY_BALLOON,
			ACH_FULL_PIPE,
			ACH_SHIPWRECK,
			ACH_STORY_COMPLETE_DAY_T1,
			ACH_USE_ALLURING_POOL,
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
				Debug.LogWarning(_id + "- not found in FTK_achievement");
				return ID.None;
			}
		}

		public bool m_Active;
		public int m_TriggerStatisticValue;
		/// <summary>
		/// Name of the statistic revealed when the achievement triggers.
		/// </summary>
		public string m_LoreRevealOnTrigger;
	}
}

using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A message speaker portrait.
	/// </summary>
	[Serializable]
	public partial class FTK_talkingHead : GEDataBase
	{
		public enum ID
		{
			None = -1,
			GameCode,
		}

		/// <summary>
		/// The talker's line (a text key) when the quest has failed: the party wiped.
		/// </summary>
		public string m_QuestHasFailed;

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
				Debug.LogWarning(_id + "- not found in FTK_talkingHead");
				return ID.None;
			}
		}
	}
}

using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A pipe level of the pipe smith. The ID order is the upgrade order: the next pipe is the
	/// current ID + 1.
	/// </summary>
	[Serializable]
	public partial class FTK_pipe : GEDataBase
	{
		public enum ID
		{
			None = -1,
			pipe1,
			pipe2,
			pipe3,
			pipe4,
		}

		/// <summary>
		/// Gold the pipe smith asks to upgrade to this pipe.
		/// </summary>
		public int m_UpgradeToCost;
		/// <summary>
		/// The item this pipe is.
		/// </summary>
		public FTK_itembase.ID m_PipeItem = FTK_itembase.ID.None;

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
				Debug.LogWarning(_id + "- not found in FTK_pipe");
				return ID.None;
			}
		}
	}
}

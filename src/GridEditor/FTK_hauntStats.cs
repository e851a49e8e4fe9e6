using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A scourge's haunt site: its art, scourge, enemy set and ability.
	/// </summary>
	[Serializable]
	public partial class FTK_hauntStats : GEDataBase
	{
		public enum ID
		{
			None = -1,
			Haunt06,
		}

		/// <summary>
		/// Left out of map generation when set.
		/// </summary>
		public bool m_Ignore;
		public GameObject m_ArtAsset;
		public FTK_enemyCombat.ID m_Scourge = FTK_enemyCombat.ID.None;
		public FTK_enemySet.ID m_EnemySet = FTK_enemySet.ID.None;
		/// <summary>
		/// HauntManager message sent when the haunt is sealed (empty: none).
		/// </summary>
		public string m_KillFunction;
		public int m_AbilityTurnCoolDown;
		/// <summary>
		/// Diorama code of the haunt's fights (empty: the realm's).
		/// </summary>
		public string m_DioramaOverride;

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
				Debug.LogWarning(_id + "- not found in FTK_hauntStats");
				return ID.None;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A set of enemies met together.
	/// </summary>
	[Serializable]
	public partial class FTK_enemySet : GEDataBase
	{
		public enum ID
		{
			None = -1,
			Haunt06,
			GenericBossTier1,
			GenericBossTier2,
			GenericBossTier3,
			GenericBossTier4,
			GenericBossTier5,
			GenericBossTier6,
		}

		public FTK_enemyCombat.ID[] m_Enemies = new FTK_enemyCombat.ID[0];
		/// <summary>
		/// The progression tier whose dungeons may use this set as their generic boss (None: not a
		/// generic boss).
		/// </summary>
		public FTK_progressionTier.ID m_GenericBossTier = FTK_progressionTier.ID.None;
		/// <summary>
		/// The dialogue shown when the party engages the set.
		/// </summary>
		public List<StoryEvent.Event> m_EngageEvents = new List<StoryEvent.Event>();

		public FTK_enemyCombat.ID[] GetEnemySet()
		{
			return m_Enemies;
		}

		/// <summary>
		/// The engage dialogue (a new list each call).
		/// </summary>
		public List<StoryEvent.Event> GenerateEngageEvents()
		{
			return new List<StoryEvent.Event>(m_EngageEvents);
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
				Debug.LogWarning(_id + "- not found in FTK_enemySet");
				return ID.None;
			}
		}
	}
}

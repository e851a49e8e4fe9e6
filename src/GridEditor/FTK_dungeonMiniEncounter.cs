using System;
using System.Collections.Generic;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A dungeon room event (merchant, generator, ...): its prefab, sounds, texts, slot roll and the
	/// dialogue shown when it starts and ends.
	/// </summary>
	[Serializable]
	public partial class FTK_dungeonMiniEncounter : GEDataBase
	{
		public enum ID
		{
			None = -1,
			DungeonMerchant,
			VexorGenerator,
		}

		public DungeonEncounterBase m_EncounterObject;
		public SFXName m_StartSound = SFXName.None;
		public SFXName m_StopSound = SFXName.None;
		/// <summary>
		/// TextMisc key of the encounter's name.
		/// </summary>
		public string m_DisplayName;
		/// <summary>
		/// TextMenu key of the encounter's vote button.
		/// </summary>
		public string m_DisplayButton;
		public FTK_slotOutput.ID m_SlotRoll = FTK_slotOutput.ID.None;
		/// <summary>
		/// FTK_loreItem id that unlocks the encounter (empty: always available).
		/// </summary>
		public string m_LoreItemUnlock;
		public bool m_DontSpawnIfLoreReveal;
		/// <summary>
		/// Whether the party may vote to pass the encounter by.
		/// </summary>
		public bool m_CanPass;
		public List<StoryEvent.Event> m_StartEngageEvents = new List<StoryEvent.Event>();
		public List<StoryEvent.Event> m_EndEngageEvents = new List<StoryEvent.Event>();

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
				Debug.LogWarning(_id + "- not found in FTK_dungeonMiniEncounter");
				return ID.None;
			}
		}

		/// <summary>
		/// The dialogue shown when the encounter starts (a new list each call).
		/// </summary>
		public List<StoryEvent.Event> GenerateStartEngageEvents()
		{
			return new List<StoryEvent.Event>(m_StartEngageEvents);
		}

		/// <summary>
		/// The dialogue shown when the encounter ends (a new list each call).
		/// </summary>
		public List<StoryEvent.Event> GenerateEndEngageEvents()
		{
			return new List<StoryEvent.Event>(m_EndEngageEvents);
		}
	}
}

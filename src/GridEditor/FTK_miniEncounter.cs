using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A mini encounter (a small point of interest).
	/// </summary>
	[Serializable]
	public partial class FTK_miniEncounter : GEDataBase
	{
		/// <summary>
		/// The values are the ones the code spawns by number (SpawnMiniEncounterHex: 11 the treasure-map chest,
		/// 13 cult devices, 23 dark carnivals, 37 gambling dens, 97 fairy fountains); lore items of the
		/// miniencounters category store them in m_UnlockID.
		/// </summary>
		public enum ID
		{
			None = -1,
			Cellar = 0,
			TreasureChest = 11,
			cultDevice = 13,
			DarkCarnival = 23,
			GamblingDen = 37,
			fairyFountain = 97,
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
				Debug.LogWarning(_id + "- not found in FTK_miniEncounter");
				return ID.None;
			}
		}

		public FTK_slotOutput.ID m_SlotRoll = FTK_slotOutput.ID.None;
		public GameFlow.CombatType m_CombatType;
		/// <summary>
		/// The fixed enemies of the encounter's fight (None: drawn from m_DrawFromEnemies).
		/// </summary>
		public FTK_enemySet.ID m_EnemySet = FTK_enemySet.ID.None;
		public FTK_enemyCrew.ID m_DrawFromEnemies = FTK_enemyCrew.ID.None;
		public int m_EnemyCount;
		/// <summary>
		/// Added to the party's average level to give the drawn enemies' level.
		/// </summary>
		public int m_EnemyLevelMod;
		/// <summary>
		/// Diorama code of the fight (empty: the realm's).
		/// </summary>
		public string m_DioramaOverride;

		public enum TrainerType
		{
			MaxHP,
			MaxFocus,
			PhysDmg,
			MagDmg,
			PhysDef,
			MagDef,
			Evade,
		}
	}
}

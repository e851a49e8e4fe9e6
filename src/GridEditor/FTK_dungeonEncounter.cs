using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A dungeon kind.
	/// </summary>
	[Serializable]
	public partial class FTK_dungeonEncounter : GEDataBase
	{
		public enum ID
		{
			None = -1,
			Crypt,
			Harazuel,
			SnowMountain,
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
				Debug.LogWarning(_id + "- not found in FTK_dungeonEncounter");
				return ID.None;
			}
		}

		/// <summary>
		/// FTK_achievement id name set when the dungeon is cleared.
		/// </summary>
		public string m_Achievement;
		/// <summary>
		/// FTK_statistic id names each raised by 1 when the dungeon is cleared.
		/// </summary>
		public string[] m_ClearedStats = new string[0];
		/// <summary>
		/// FTK_statistic id name whose lore is revealed when the dungeon is cleared (empty: none).
		/// </summary>
		public string m_LoreUnlock;
		public MiniHexDungeon.DungeonType m_Type;
		public GameObject m_ArtAsset;
		public bool m_FindLock;
		public bool m_AirDock;
		public bool m_HasTraps;
		public bool m_HasDoors;
		public FTK_dungeonMiniEncounter.ID[] m_PossibleEncounters = new FTK_dungeonMiniEncounter.ID[0];
		public FTK_dungeonMiniEncounter.ID[] m_SpecialEventEncounters = new FTK_dungeonMiniEncounter.ID[0];
		/// <summary>
		/// The shops the dungeon holds, with the item count of each (same index).
		/// </summary>
		public TownManager.ShopType[] m_Shops = new TownManager.ShopType[0];
		public int[] m_ItemsPerShop = new int[0];
		public string m_DioramaCode;
		/// <summary>
		/// The Music state after "dungeon_".
		/// </summary>
		public string m_MusicState;
		public FTK_enemyCombat.ID m_FeaturedEnemy = FTK_enemyCombat.ID.None;
	}
}

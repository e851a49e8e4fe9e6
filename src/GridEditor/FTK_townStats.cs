/*
 * Authored data for one town: its render prefab, a realm-capital flag, an array of shop types and
 * an int array m_ItemsPerShop, plus a name-to-ID parser.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	[Serializable]
	public class FTK_townStats : GEDataBase
	{
		public GameObject m_RenderAsset;
		public bool m_RealmCapital;
		public TownManager.ShopType[] m_Shops;
		public int[] m_ItemsPerShop;
		
		// ===============================
		// Definitions
		// ===============================
		public enum ID
		{
			/// <summary>
			/// None is -1, so the first town, PlainsTown01, is 0 and the last, FrozenSeaTown01, is
			/// 19.
			/// </summary>
			None = -1,
			PlainsTown01,
			PlainsTown02,
			JungleTown01,
			JungleTown02,
			DesertTown01,
			DesertTown02,
			ForestVillage01,
			ForestVillage02,
			SwampTown01,
			SwampTown02,
			DropstoneTown01,
			DropstoneTown02,
			BurningTown01,
			BurningTown02,
			WaterTown01,
			ArcticTown01,
			ArcticTown02,
			TundraTown01,
			TundraTown02,
			FrozenSeaTown01
		}
		
		// ===============================
		//
		// ===============================
		public static FTK_townStats.ID GetEnum(string _id)
		{
			try
			{
				return (FTK_townStats.ID)Enum.Parse( typeof(FTK_townStats.ID), _id, true );
			}
			catch(ArgumentException)
			{
				// Unknown, empty or null names log a warning and fall back to None.
				UnityEngine.Debug.LogWarning(_id + "- not found in FTK_townStats");
				return FTK_townStats.ID.None;
			}		
		}
	}
}

using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A realm of the map.
	/// </summary>
	[Serializable]
	public partial class FTK_realm : GEDataBase
	{
		public enum ID
		{
			None = -1,
			GuardianForest,
			Harazuel,
			Ocean,
			PoisonBog,
			WaterRealm,
			BurningForest,
			DropstoneBadlands,
			GoldenPlains,
			JungleFalls,
			ParchedWaste,
			Arctic,
			Tundra,
		}

		/// <summary>Ground surface (footstep and body-fall sounds).</summary>
		public enum GroundMaterial
		{
			Dirt,
		}

		/// <summary>The realm's exploration music; lower-cased it is the Music state.</summary>
		public string m_MusicEvent = string.Empty;

		/// <summary>HexInfo prefabs of the realm's towns (first: start town) and of its land.</summary>
		public HexInfo[] m_TownHexes = new HexInfo[0];
		public HexInfo[] m_LandHexes = new HexInfo[0];
		public bool m_IsWater;
		public bool m_IsOcean;
		public bool m_CanBeStartRealm;
		public string m_DioramaCode;
		public WeatherManager.RainType m_RainType;
		public WeatherManager.StormType m_StormType;
		/// <summary>Items every town of the realm sells.</summary>
		public FTK_itembase.ID[] m_TownStapleItems = new FTK_itembase.ID[0];
		/// <summary>Hex radius within which a character finds POIs.</summary>
		public int m_FindRadius;
		/// <summary>Movement slots a character rolls in the realm.</summary>
		public int m_BaseSlots;
		/// <summary>Hex radius kept clear of POIs around the realm's start town.</summary>
		public int m_PoiClearRadius;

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
				Debug.LogWarning(_id + "- not found in FTK_realm");
				return ID.None;
			}
		}
	}
}

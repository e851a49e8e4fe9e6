/*
 * Authored data for one sanctum: art prefabs, an icon and colours, the FTK_statistic.ID it holds,
 * an ignore flag and a sound event, plus a case-insensitive name-to-ID parser.
 */
using System;
using UnityEngine;

namespace GridEditor
{
	[Serializable]
	public class FTK_sanctumStats : GEDataBase
	{
		public GameObject m_ArtAsset;
		public GameObject m_ArtAssetGrand;
		// icon
		public Sprite m_SanctumIcon;
		public Color m_SanctumColor;
		public Color m_SanctumInactiveColor;
		public Color m_SanctumLightColor;
		
		/// <summary>
		/// Defaults to None until the authored data sets a statistic.
		/// </summary>
		[PropertyPage("Stats")]
		public FTK_statistic.ID m_Stat = FTK_statistic.ID.None;
		
		public Boolean m_Ignore;
		
		[AudioEventCategory( "GUI.wwu", "Play_gui_ex", "", "")]
		public AkEventID m_SoundID = new AkEventID();		

		// ===============================
		// Definitions
		// ===============================
		public enum ID
		{
			None = -1,
			Sanctum01,
			Sanctum02,
			Sanctum03,
			Sanctum04,
			Sanctum05,
			Sanctum06,
			Sanctum07,
			Sanctum08,
			Sanctum09,
		}
		
		public static FTK_sanctumStats.ID GetEnum(string _id)
		{
			try
			{
				return (FTK_sanctumStats.ID)Enum.Parse( typeof(FTK_sanctumStats.ID), _id, true );
			}
			catch(ArgumentException)
			{
				// Unknown, empty or null names log a warning and return None (-1) instead of
				// throwing.
				UnityEngine.Debug.LogWarning(_id + "- not found in FTK_sanctumStats");
				return FTK_sanctumStats.ID.None;
			}		
		}
	}
}

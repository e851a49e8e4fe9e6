using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Lore and point-of-interest texts. The sheet's sentences are not in the project: each row is built from its rowIds
	/// member, with the key itself as the text in every language column (a visible placeholder).
	/// </summary>
	public sealed class TextLore : IGoogle2uDB
	{
		/// <summary>
		/// Each member's value is its row index in Rows.
		/// Keys: the ones the code names, "STR_<FTK_stoneHero.ID>Popup", "STR_<StoneHeroType>Display" and
		/// "STR_<FTK_townStats.ID>Popup" (MiniHexStoneHero, MiniHexTown), the town names "STR_<FTK_townStats.ID>"
		/// (MiniHexInfo.GetPOIDisplayValue) and the realm names "STR_<FTK_realm.ID>" (HexLand.GetRealmDisplayValue);
		/// then the other names "STR_" + GetIDString() of the points of interest (dungeons, haunts, utilities, mini
		/// encounters, sanctums and the kinds named by their type) with the "Popup" of dungeons and haunts, and the
		/// hazards' "STR_<MiniHexType>LandDisplay" (MiniHexHazard).
		/// </summary>
		public enum rowIds
		{
			STR_StoneHeroLore,
			STR_TownLore,
			STR_siegeLore,
			STR_siegeTownPopup,
			STR_HauntLore,
			STR_DungeonLore,
			STR_MiniDungeonLore,
			STR_SanctumLore,
			STR_StoneHero01Popup,
			STR_StoneHero02Popup,
			STR_StoneHero03Popup,
			STR_StoneHero04Popup,
			STR_StoneHero05Popup,
			STR_StoneHero06Popup,
			STR_StoneHero07Popup,
			STR_StoneHero08Popup,
			STR_StoneHeroRegularDisplay,
			STR_StoneHeroGoldDisplay,
			STR_StoneHeroBronzeDisplay,
			STR_StoneHeroSilverDisplay,
			STR_PlainsTown01Popup,
			STR_PlainsTown02Popup,
			STR_JungleTown01Popup,
			STR_JungleTown02Popup,
			STR_DesertTown01Popup,
			STR_DesertTown02Popup,
			STR_ForestVillage01Popup,
			STR_ForestVillage02Popup,
			STR_SwampTown01Popup,
			STR_SwampTown02Popup,
			STR_DropstoneTown01Popup,
			STR_DropstoneTown02Popup,
			STR_BurningTown01Popup,
			STR_BurningTown02Popup,
			STR_WaterTown01Popup,
			STR_ArcticTown01Popup,
			STR_ArcticTown02Popup,
			STR_TundraTown01Popup,
			STR_TundraTown02Popup,
			STR_FrozenSeaTown01Popup,
			STR_PlainsTown01,
			STR_PlainsTown02,
			STR_JungleTown01,
			STR_JungleTown02,
			STR_DesertTown01,
			STR_DesertTown02,
			STR_ForestVillage01,
			STR_ForestVillage02,
			STR_SwampTown01,
			STR_SwampTown02,
			STR_DropstoneTown01,
			STR_DropstoneTown02,
			STR_BurningTown01,
			STR_BurningTown02,
			STR_WaterTown01,
			STR_ArcticTown01,
			STR_ArcticTown02,
			STR_TundraTown01,
			STR_TundraTown02,
			STR_FrozenSeaTown01,
			STR_GuardianForest,
			STR_Harazuel,
			STR_Ocean,
			STR_PoisonBog,
			STR_WaterRealm,
			STR_BurningForest,
			STR_DropstoneBadlands,
			STR_GoldenPlains,
			STR_JungleFalls,
			STR_ParchedWaste,
			STR_Arctic,
			STR_Tundra,
			STR_DungeonCrypt,
			STR_DungeonHarazuel,
			STR_DungeonSnowMountain,
			STR_DungeonCryptPopup,
			STR_DungeonHarazuelPopup,
			STR_DungeonSnowMountainPopup,
			STR_Haunt06,
			STR_Haunt06Popup,
			STR_UtilityStoneTable,
			STR_UtilityGladiatorArena,
			STR_UtilityUniversity,
			STR_UtilityNightMarket,
			STR_UtilityPortal,
			STR_UtilityPort,
			STR_UtilityKrakenWard,
			STR_Cellar,
			STR_TreasureChest,
			STR_cultDevice,
			STR_DarkCarnival,
			STR_GamblingDen,
			STR_fairyFountain,
			STR_Sanctum01,
			STR_Sanctum02,
			STR_Sanctum03,
			STR_Sanctum04,
			STR_Sanctum05,
			STR_Sanctum06,
			STR_Sanctum07,
			STR_Sanctum08,
			STR_Sanctum09,
			STR_Boat,
			STR_AirShip,
			STR_SafeCamp,
			STR_Portal,
			STR_AlluringPool,
			STR_DeadAdventurer,
			STR_ChaosLandDisplay,
			STR_CurseLandDisplay,
			STR_FireLandDisplay,
			STR_PoisonLandDisplay,
			STR_VolcanoLandDisplay,
		}

		public List<TextLoreRow> Rows = new List<TextLoreRow>();

		TextLore()
		{
			foreach (string key in Enum.GetNames(typeof(rowIds)))
			{
				Rows.Add(new TextLoreRow(key, key, key, key, key, key, key, key, key, key));
			}
		}

		private class NestedTextLore
		{
			static NestedTextLore()
			{
			}

			internal static readonly TextLore instance = new TextLore();
		}

		public static TextLore Instance
		{
			get
			{
				return NestedTextLore.instance;
			}
		}

		/// <summary>
		/// Looks a row up by its exact rowIds name. An unknown name is logged and gives null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			return GetRow(in_RowID);
		}

		public TextLoreRow GetRow(rowIds in_RowID)
		{
			TextLoreRow returnValue = null;
			try
			{
				returnValue = Rows[(int)in_RowID];
			}
			catch (ArgumentOutOfRangeException ex)
			{
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return returnValue;
		}

		public TextLoreRow GetRow(string in_RowString)
		{
			TextLoreRow returnValue = null;
			try
			{
				returnValue = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnValue;
		}
	}
}

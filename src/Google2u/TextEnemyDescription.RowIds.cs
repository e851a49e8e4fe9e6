/*
 * Holds a single shared TextEnemyDescription and turns an enemy-description key into a row of
 * Rows. A key can be a rowIds member or its name. Either way it becomes the member's integer
 * value, which is used directly as the position in Rows, so the enum's declared order and the
 * order of Rows must match. The string overloads parse the name first; when it is not a member
 * they log it and return null. The rowIds overloads log an error and return null when the lookup
 * throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{
				/// <summary>
				/// The TextEnemyDescription singleton reads data from a json string into a List of TextEnemyDescriptionRows.
				/// </summary>
				public sealed partial class TextEnemyDescription : IGoogle2uDB
				{
					/// <summary>
					/// Holder type that delays building the singleton until Instance is first read;
					/// the runtime runs its type initializer once, so every caller gets the same
					/// object even when several threads ask at the same time.
					/// </summary>
					private class NestedTextEnemyDescription
					{
						//Explicit static constructor to tell C# compiler
						//not to mark type as beforefieldinit
						static NestedTextEnemyDescription() {}
						/// <summary>
						/// Created by the type initializer; because the explicit static constructor
						/// removes beforefieldinit, this runs at the first access from Instance
						/// rather than at some earlier point the runtime may choose.
						/// </summary>
						internal static readonly TextEnemyDescription instance = new TextEnemyDescription ();
						
					}
					/// <summary>
					/// The way to reach the shared object; the first read triggers the nested
					/// initialization above, and later reads return that same instance.
					/// </summary>
					public static TextEnemyDescription Instance
					{
						get {
							return NestedTextEnemyDescription.instance;
						}
					}

					//Enumeration of key strings to access Google2uTable.
					public enum rowIds
					{
						/// <summary>
						/// Members take implicit values from 0 upward in declared order:
						/// STR_assassinA is 0, STR_assassinB is 1, STR_assassinC is 2, and so on,
						/// and the lookups below use that value as the index into Rows. Inserting,
						/// removing or reordering a member shifts the index of every member after
						/// it.
						/// </summary>
						STR_assassinA,
						STR_assassinB,
						STR_assassinC,
						STR_banditA,
						STR_banditB,
						STR_banditC,
						STR_banditD,
						STR_bardA,
						STR_bardB,
						STR_batA,
						STR_batB,
						STR_batC,
						STR_bearmanA,
						STR_bearmanB,
						STR_beastmanA,
						STR_beastmanB,
						STR_beastmanC,
						STR_beeA,
						STR_beeB,
						STR_beholderA,
						STR_beholderB,
						STR_birdA,
						STR_bisonA,
						STR_bisonB,
						STR_catmageA,
						STR_catmageB,
						STR_chaosBeast,
						STR_cragFire,
						STR_cragHulk,
						STR_cragIce,
						STR_cragLightning,
						STR_crowA,
						STR_crowC,
						STR_cubeA,
						STR_cubeB,
						STR_cubeC,
						STR_cubeD,
						STR_cubeE,
						STR_cultistA,
						STR_cultistA2,
						STR_cultistA3,
						STR_cultistB,
						STR_cultistBoss1,
						STR_cultistBoss2,
						STR_cultistBossA,
						STR_cultistC,
						STR_cultistC2,
						STR_cultistC3,
						STR_cultistCB,
						STR_cultistCB2,
						STR_cultistCB3,
						STR_cultistD,
						STR_cultistD2,
						STR_cultistD3,
						STR_cultistE,
						STR_cyclopsA,
						STR_cyclopsB,
						STR_cyclopsC,
						STR_deathknightA,
						STR_deathknightB,
						STR_deathknightC,
						STR_demonA,
						STR_demonB,
						STR_demonC,
						STR_dragonflyA,
						STR_dragonflyB,
						STR_dragonflyC,
						STR_druidA,
						STR_druidB,
						STR_druidC,
						STR_drycorpseA,
						STR_drycorpseB,
						STR_drycorpseC,
						STR_foxshamanA,
						STR_ghostA,
						STR_ghostB,
						STR_ghostC,
						STR_goblinA,
						STR_goblinB,
						STR_goblinC,
						STR_goblinD,
						STR_goblinE,
						STR_hagA,
						STR_hagB,
						STR_hagC,
						STR_hawkA,
						STR_hawkB,
						STR_impA,
						STR_impB,
						STR_impC,
						STR_impD,
						STR_krakenHead,
						STR_krakenTentacle,
						STR_krakenTentacleMirror,
						STR_leprechaunA,
						STR_leprechaunB,
						STR_lichA,
						STR_lichB,
						STR_lizardmanA,
						STR_mageA,
						STR_mageImpA,
						STR_mageImpB,
						STR_mimicA,
						STR_mimicB,
						STR_mimicC,
						STR_mindflayerA,
						STR_mindflayerB,
						STR_mindflayerBossA,
						STR_mummyA,
						STR_mummyB,
						STR_mummyBossA,
						STR_mummyBossB,
						STR_mummyBossC,
						STR_ogreA,
						STR_ogreB,
						STR_owlbearA,
						STR_owlbearB,
						STR_pirateA,
						STR_pirateB,
						STR_plantA,
						STR_plantB,
						STR_plantC,
						STR_ratthiefA,
						STR_ratthiefB,
						STR_ratthiefC,
						STR_rocA,
						STR_rocB,
						STR_scourgeA,
						STR_scourgeB,
						STR_scourgeC,
						STR_scourgeD,
						STR_scourgeE,
						STR_scourgeF,
						STR_scourgeG,
						STR_scourgeH,
						STR_seagullA,
						STR_skellyA,
						STR_skellyB,
						STR_skellyBardA,
						STR_skellyC,
						STR_skellyD,
						STR_skellyE,
						STR_skellyF,
						STR_skellymageA,
						STR_skellymageB,
						STR_skellymageC,
						STR_skellymageD,
						STR_skellymageE,
						STR_skellymageF,
						STR_swampmonsterA,
						STR_thiefA,
						STR_thiefB,
						STR_trollA,
						STR_trollB,
						STR_trollCaveA,
						STR_trollCaveB,
						STR_vexor,
						STR_wildmageA,
						STR_wildmageB,
						STR_wildmageC,
						STR_wispA,
						STR_wispB,
						STR_witchA,
						STR_witchB,
						STR_witchC,
						STR_wolfA,
						STR_wolfB,
						STR_wolfC,
						STR_wraithA,
						STR_wraithB,
						STR_wraithC,
						/// <summary>
						/// Members from here on are no longer alphabetical, but their value is
						/// still their position, so STR_trollBossA is one more than STR_wraithC.
						/// </summary>
						STR_trollBossA,
						STR_deathknightDboss,
						STR_banditE,
						STR_banditF,
						STR_pirateC,
						STR_pirateD,
						STR_pirateE,
						STR_skellyG,
						STR_hagD,
						STR_seagullB,
						STR_crowB,
						STR_foxFighter,
						STR_foxFighterB,
						STR_fairyA,
						STR_fairyB,
						STR_fairyC,
						STR_fairyD,
						STR_fairyE,
						STR_beastmanD,
						STR_hobgoblinA,
						STR_hobgoblinB,
						STR_koboldA,
						STR_koboldB,
						STR_koboldC,
						STR_skullA,
						STR_snowBeastA,
						STR_snowBeastB,
						STR_snowBeastC,
						STR_vampireA,
						STR_vampireB,
						STR_hellhoundA,
						STR_ghoulA,
						STR_ghoulB,
						STR_frozenCorpseA,
						STR_drownedCorpseA,
						STR_snowGoblinA,
						STR_snowGoblinB,
						STR_snowGoblinC,
						STR_snowGoblinD,
						STR_snowGoblinE,
						STR_spiderA,
						STR_spiderB,
						STR_spiderC,
						STR_bearA,
						STR_bearB,
						STR_bearC,
						STR_yetiA,
						STR_yetiB,
						STR_UnknownEnemyDescription,
						STR_snowmanA,
						STR_snowmanB,
						STR_wolfD,
						STR_yetiC,
						STR_banditH,
					}

					/// <summary>
					/// Function that returns the IGoogle2uRow associated with a particular key string.
					/// </summary>
					/// <param name="in_RowString">The key string for a row, defined in rowNames.</param>
					public IGoogle2uRow GetGenRow(string in_RowString)
					{
						// Stays null when parsing fails, so callers must check the result for
						// null.
						IGoogle2uRow row = null;
						try
						{
							// Enum.Parse is case-sensitive here, so "str_bata" fails while
							// "STR_batA" yields 9 and reads Rows[9]. It also accepts a numeric
							// string such as "9", which resolves to the same member.
							row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
						}
						catch (System.ArgumentException)
						{
							// A null, empty or unknown name throws ArgumentException
							// (ArgumentNullException derives from it). That exception is logged
							// and not rethrown, and the method then returns null.
							Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
						}
						return row;
					}

					/// <summary>
					/// Function that returns the IGoogle2uRow associated with a rowIds enumeration.
					/// </summary>
					/// <param name="in_RowID">The rowIds enumeration that corresponds to the row being accessed.</param>
					public IGoogle2uRow GetGenRow(rowIds in_RowID)
					{
						IGoogle2uRow row = null;
						try
						{
							// No parsing is needed, since the member's value is the Rows position
							// itself; STR_banditH, the last member, gives the highest index.
							row = Rows[(int)in_RowID];
						}
						catch (System.Collections.Generic.KeyNotFoundException e)
						{
							// Only KeyNotFoundException is handled: it is logged as an error with
							// the member name and null is returned, while any other exception from
							// the indexer reaches the caller.
							Debug.LogError(in_RowID + " not found: " + e.Message);
						}
						return row;
					}

					/// <summary>
					/// Function that returns the TextEnemyDescriptionRow associated with a rowIds enumeration.
					/// </summary>
					/// <param name="in_RowID">The rowIds enumeration that corresponds to the row being accessed.</param>
					public TextEnemyDescriptionRow GetRow(rowIds in_RowID)
					{
						TextEnemyDescriptionRow row = null;
						try
						{
							// Same lookup as the rowIds overload of GetGenRow, but the result is
							// typed as TextEnemyDescriptionRow instead of the IGoogle2uRow
							// interface.
							row = Rows[(int)in_RowID];
						}
						catch (System.Collections.Generic.KeyNotFoundException e)
						{
							Debug.LogError(in_RowID + " not found: " + e.Message);
						}
						return row;
					}

					/// <summary>
					/// Function that returns the TextEnemyDescriptionRow associated with a particular key string.
					/// </summary>
					/// <param name="in_RowString">The key string for a row, defined in rowNames.</param>
					public TextEnemyDescriptionRow GetRow(string in_RowString)
					{
						TextEnemyDescriptionRow row = null;
						try
						{
							row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
						}
						catch (System.ArgumentException)
						{
							// Same parsing as the string overload of GetGenRow; an unknown name
							// goes to Debug.Log rather than LogError, so it shows as a normal
							// message, and null is returned.
							Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
						}
						return row;
					}

				}
}

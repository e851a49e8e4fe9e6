/*
 * Holds named unsigned 32-bit numbers in nested classes that mirror a group and its members.
 * STATES contains MUSIC, which has one GROUP value beside a STATE class with one value per named
 * entry. No logic runs here: callers read a field by its qualified name, such as
 * AK.STATES.MUSIC.STATE.MAIN_MENU. Nothing links a STATE value to GROUP, so any code that needs
 * both must read both.
 */
namespace AK
{
    /// <summary>
    /// Acts only as a container for the nested MUSIC class and declares no members of its own.
    /// </summary>
    public class STATES
    {

        public class MUSIC
        {
            /// <summary>
            /// The field is static but neither const nor readonly, so any code can overwrite it at
            /// run time and every later reader sees the new value. The same holds for every field
            /// in STATE.
            /// </summary>
            public static uint GROUP = 3991942870U;

            /// <summary>
            /// The U suffix makes each literal a uint. Values above int.MaxValue, such as
            /// 4191841569, need it to compile as unsigned.
            /// </summary>
            public class STATE
            {
                /// <summary>
                /// COMBAT_1 and COMBAT_2 each list the same seven entries: ENCOUNTER, END,
                /// END_DEFEAT, END_TOTAL_DEFEAT, HIGH, LOW and MED. COMBAT_3 has those seven plus
                /// END_VEXOR_DEFEATED.
                /// </summary>
                public static uint COMBAT_1_ENCOUNTER = 1946021707U;
                public static uint COMBAT_1_END = 2211883387U;
                public static uint COMBAT_1_END_DEFEAT = 3137522803U;
                public static uint COMBAT_1_END_TOTAL_DEFEAT = 239067510U;
                public static uint COMBAT_1_HIGH = 3788099168U;
                public static uint COMBAT_1_LOW = 2193678666U;
                public static uint COMBAT_1_MED = 2630043814U;
                public static uint COMBAT_2_ENCOUNTER = 4073545144U;
                public static uint COMBAT_2_END = 4173636880U;
                public static uint COMBAT_2_END_DEFEAT = 1140935922U;
                public static uint COMBAT_2_END_TOTAL_DEFEAT = 2785638791U;
                public static uint COMBAT_2_HIGH = 3249128277U;
                public static uint COMBAT_2_LOW = 4191841569U;
                public static uint COMBAT_2_MED = 3822587001U;
                public static uint COMBAT_3_ENCOUNTER = 1032646797U;
                public static uint COMBAT_3_END = 2778775389U;
                public static uint COMBAT_3_END_DEFEAT = 184526841U;
                public static uint COMBAT_3_END_TOTAL_DEFEAT = 3653912604U;
                public static uint COMBAT_3_END_VEXOR_DEFEATED = 4116333339U;
                public static uint COMBAT_3_HIGH = 1921305334U;
                public static uint COMBAT_3_LOW = 2760570656U;
                public static uint COMBAT_3_MED = 3129825524U;
                /// <summary>
                /// This set has the same seven suffixes as COMBAT_1, without the extra end entry
                /// that COMBAT_3 has.
                /// </summary>
                public static uint COMBAT_HARAZUEL_ARRIVAL_ENCOUNTER = 3288397402U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_END = 3739017114U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_END_DEFEAT = 548740296U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_END_TOTAL_DEFEAT = 423740901U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_HIGH = 2687405795U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_LOW = 4291545767U;
                public static uint COMBAT_HARAZUEL_ARRIVAL_MED = 3855180591U;
                /// <summary>
                /// Each DUNGEON_ and EXPLORE_ entry carries one area name in its field name, and
                /// the code attaches nothing else to it.
                /// </summary>
                public static uint DUNGEON_BURIED_TEMPLE = 1947288669U;
                public static uint DUNGEON_FLOODED_CRYPT = 4073906318U;
                public static uint DUNGEON_GLITTERING_MINES = 3394359540U;
                public static uint DUNGEON_HARAZUEL = 3956478722U;
                public static uint DUNGEON_JUNGLE_TEMPLE = 1257484509U;
                public static uint DUNGEON_KINGS_MAZE = 1816192838U;
                public static uint DUNGEON_MAGE_DUNGEON = 3390721665U;
                public static uint DUNGEON_SNOW_CAVE = 17658655U;
                public static uint DUNGEON_VOLCANIC_CAVERN = 3709084589U;
                public static uint DUNGEON_WATER_TEMPLE = 4117047783U;
                public static uint END_FANFARE = 2041129934U;
                public static uint ENDGAME_CREDITS = 2458972833U;
                public static uint EXPLORE_BURNINGFOREST = 562047769U;
                public static uint EXPLORE_DROPSTONEBADLANDS = 138141812U;
                public static uint EXPLORE_FROZENNORTH = 1829586168U;
                public static uint EXPLORE_GOLDENPLAINS = 718053517U;
                public static uint EXPLORE_GUARDIANFOREST = 1405027423U;
                public static uint EXPLORE_HIGH_CHAOS = 3603302780U;
                public static uint EXPLORE_JUNGLEFALLS = 3318218884U;
                public static uint EXPLORE_NIGHTFALL = 3290393594U;
                public static uint EXPLORE_PARCHEDWASTE = 3243840958U;
                public static uint EXPLORE_POISONBOG = 2930622811U;
                public static uint EXPLORE_WATERREALM = 2481768619U;
                public static uint HARAZUEL_EXPLODE = 122585345U;
                public static uint MAIN_MENU = 2005704188U;
                public static uint NEW_GAME_START = 1287232447U;
            }

        }

    }

}

/*
 * Holds a fixed table of numeric IDs for switch groups and their switches. Each group is a nested
 * class with a GROUP ID and an inner SWITCH class that lists the IDs of that group's switches.
 * There are no methods, so a switch value only means something next to the GROUP of the class it
 * sits in, and both should be taken from the same nested class. Every field is a public static
 * uint set by its initializer, so each one is read at run time, is shared by all code in the
 * process, and can be reassigned by any code. Several switch names and values recur across groups,
 * so a switch ID alone does not say which group it came from.
 */
using AK;

namespace AK
{
    /// Defines a mapping between the switch group and switch names and their IDs.
    public class SWITCHES
    {
        /// <summary>
        /// First of the nested group classes. Like every group class here, it has only static
        /// members. Creating an instance gives nothing, so members are reached through the type
        /// path, as SWITCHES.EXP_ENE_APR.GROUP.
        /// </summary>
        public class EXP_ENE_APR
        {
            /// <summary>
            /// Not readonly, so an assignment anywhere rewrites this ID for every later reader. Not
            /// const either, so readers fetch it at run time. A changed value here takes effect
            /// without recompiling assemblies that only read it, but it also cannot be used as a
            /// case label in a C# switch statement.
            /// </summary>
            public static uint GROUP = 209233095u;

            /// <summary>
            /// Every group names its inner class SWITCH, so the full path, such as
            /// SWITCHES.EXP_ENE_APR.SWITCH, is what says which group's switches are meant.
            /// Importing more than one of them with using static would make the field names
            /// ambiguous.
            /// </summary>
            public class SWITCH
            {
                /// <summary>
                /// 2297321311 is above int.MaxValue (2147483647). An unchecked cast to int
                /// therefore gives -1997645985 (2297321311 - 4294967296), so code that stores these
                /// IDs in int loses the positive value. Keep them as uint.
                /// </summary>
                public static uint EXP_ENE_APR_T1 = 2297321311u;
                /// <summary>
                /// The three values differ from one another, so each of T1, T2 and T3 selects its
                /// own option. These three are the only switches listed for this group.
                /// </summary>
                public static uint EXP_ENE_APR_T2 = 2297321308u;
                public static uint EXP_ENE_APR_T3 = 2297321309u;
            }
        }
        /// <summary>
        /// Lists the same five switch names as FLY_MV_HUM_BODYFALL, with the same value for each
        /// name. The two tables are told apart only by their GROUP IDs.
        /// </summary>
        public class FLY_FS_HUMAN
        {
            /// <summary>
            /// Differs from FLY_MV_HUM_BODYFALL.GROUP (3561968891). That is the only thing
            /// separating these two otherwise matching switch tables.
            /// </summary>
            public static uint GROUP = 1171054596u;

            public class SWITCH
            {
                /// <summary>
                /// DIRT is 2195636714 both here and in FLY_MV_HUM_BODYFALL. GRASS, SNOW, STONE and
                /// SWAMP below likewise match their counterparts there. Editing a value in one
                /// table and not the other makes the two drift apart.
                /// </summary>
                public static uint DIRT = 2195636714u;
                public static uint GRASS = 4248645337u;
                public static uint SNOW = 787898836u;
                public static uint STONE = 1216965916u;
                public static uint SWAMP = 2907906111u;
            }
        }
        /// <summary>
        /// Name for name, its switch values equal FLY_FS_HUMAN's. A search for one of these numbers
        /// therefore finds both tables, and only GROUP shows which group a value was taken from.
        /// </summary>
        public class FLY_MV_HUM_BODYFALL
        {
            public static uint GROUP = 3561968891u;

            public class SWITCH
            {
                public static uint DIRT = 2195636714u;
                public static uint GRASS = 4248645337u;
                public static uint SNOW = 787898836u;
                public static uint STONE = 1216965916u;
                public static uint SWAMP = 2907906111u;
            }
        }
        /// <summary>
        /// Thirteen switches, the most of the FLY groups. LEATHER is the only one whose value also
        /// appears in another table, where it matches WEP_SHIELD_BLOCK.SWITCH.LEATHER.
        /// </summary>
        public class FLY_MV_HUMAN
        {
            public static uint GROUP = 2359875152u;

            public class SWITCH
            {
                /// <summary>
                /// BEE here is 446279779, while CRT_BEE in the VO groups is 3149003163. A similar
                /// name in another table does not mean an equal ID, so read the constant from the
                /// group it is meant for.
                /// </summary>
                public static uint BEE = 446279779u;
                public static uint CHAINMAIL = 1842129769u;
                public static uint CLOTH = 1367384683u;
                public static uint DRAGONFLY = 3028993147u;
                /// <summary>
                /// Same value as WEP_SHIELD_BLOCK.SWITCH.LEATHER (3624926856). A comparison against
                /// this number cannot tell which of the two groups it came from without the GROUP
                /// alongside it.
                /// </summary>
                public static uint LEATHER = 3624926856u;
                public static uint MIMIC = 2861713096u;
                public static uint PLANT = 114672780u;
                public static uint ROC = 1081269259u;
                public static uint ROCK = 2144363834u;
                public static uint SKELLY = 561952377u;
                public static uint SLIME = 3803999823u;
                public static uint SNOWMAN = 3259139368u;
                public static uint WINGS = 691898787u;
            }
        }
        /// <summary>
        /// Holds 28 switches in 14 pairs, with each variant name listed once with _HIT and once
        /// with _MISS. Picking an entry therefore needs both the variant and the outcome. All 28
        /// values differ from each other.
        /// </summary>
        public class LUTE_GROUPS
        {
            public static uint GROUP = 2551532272u;

            public class SWITCH
            {
                /// <summary>
                /// The two members of a pair are not linked by a fixed offset. ARCHLUTE_MISS minus
                /// ARCHLUTE_HIT is 1822070761, while BARBAT_MISS minus BARBAT_HIT is 3134695353. A
                /// miss ID cannot be computed from its hit ID, so each must be read from its own
                /// field.
                /// </summary>
                public static uint ARCHLUTE_HIT = 814260603u;
                public static uint ARCHLUTE_MISS = 2636331364u;
                public static uint BARBAT_HIT = 518695027u;
                public static uint BARBAT_MISS = 3653390380u;
                public static uint BONE_HIT = 1986646645u;
                public static uint BONE_MISS = 2498849610u;
                public static uint FANCY_HIT = 2687354678u;
                public static uint FANCY_MISS = 1199521435u;
                public static uint FIRE_HIT = 805612059u;
                public static uint FIRE_MISS = 1835322500u;
                public static uint FROST_HIT = 710502123u;
                public static uint FROST_MISS = 1324183636u;
                public static uint GOLD_HIT = 863836045u;
                public static uint GOLD_MISS = 1344146322u;
                public static uint ICE_HIT = 780416136u;
                public static uint ICE_MISS = 2591973793u;
                public static uint LIGHT_HIT = 3594083121u;
                public static uint LIGHT_MISS = 2741328446u;
                public static uint ROYAL_HIT = 1134341036u;
                public static uint ROYAL_MISS = 1620392765u;
                public static uint SILVER_HIT = 2539883444u;
                public static uint SILVER_MISS = 1247295093u;
                public static uint SIMPLE_HIT = 1092628437u;
                public static uint SIMPLE_MISS = 260936490u;
                public static uint TAMBUR_HIT = 1310565682u;
                public static uint TAMBUR_MISS = 1934515679u;
                public static uint THEORBO_HIT = 911881862u;
                /// <summary>
                /// At 42644459 this is the smallest value in the group, while ARCHLUTE_MISS and
                /// others sit above int.MaxValue. The values span nearly the whole uint range, so
                /// no narrower type holds them all.
                /// </summary>
                public static uint THEORBO_MISS = 42644459u;
            }
        }
        /// <summary>
        /// First of six VO groups built from one shared list of CRT_ names. This one has 70
        /// entries: it lacks CRT_FERAL_MAGACIAN, which VO_ATTACK, VO_DAMAGE and VO_DEATH carry.
        /// </summary>
        public class VO_AMB_APPEAR
        {
            public static uint GROUP = 3194032267u;

            public class SWITCH
            {
                /// <summary>
                /// Each CRT_ name keeps its value across the VO groups that list it; for instance,
                /// CRT_ASSASSIN is 3704747006 in all six. Only the GROUP ID separates a CRT_ choice
                /// made for this group from the same choice made for another VO group.
                /// </summary>
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                /// <summary>
                /// CRT_FAIRY is listed in every VO group except VO_SPECIAL.
                /// </summary>
                public static uint CRT_FAIRY = 2769556100u;
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                /// <summary>
                /// The numbered human entries run 1 to 8 for female and 1 to 9 for male. The values
                /// do not rise or fall in step with the number; for example, FEMALE_1 is 321150159
                /// and FEMALE_2 is 321150156, while FEMALE_3 is 321150157. An index cannot be
                /// turned into an ID by counting, so the field must be named directly.
                /// </summary>
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                /// <summary>
                /// Nine male entries stand against eight female ones. An index range of 1 to 9
                /// shared by both sets has no CRT_HUMAN_FEMALE_9 field to match.
                /// </summary>
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                /// <summary>
                /// CRT_LEG_ASSASSIN is present here and in VO_ATTACK, VO_DAMAGE and VO_DEATH, but
                /// absent from VO_SPECIAL and VO_TAUNT. Code that wants this switch for those two
                /// groups has no field to reference there.
                /// </summary>
                public static uint CRT_LEG_ASSASSIN = 4211206605u;
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// Has 71 entries, the fullest CRT_ list: it adds CRT_FERAL_MAGACIAN to the VO_AMB_APPEAR
        /// set. VO_DAMAGE and VO_DEATH carry the same 71 names with the same values.
        /// </summary>
        public class VO_ATTACK
        {
            /// <summary>
            /// This ID is the only thing separating VO_ATTACK from VO_DAMAGE and VO_DEATH, because
            /// their switch tables match this one entry for entry.
            /// </summary>
            public static uint GROUP = 3609548939u;

            public class SWITCH
            {
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                public static uint CRT_FAIRY = 2769556100u;
                /// <summary>
                /// CRT_FERAL_MAGACIAN appears only in VO_ATTACK, VO_DAMAGE and VO_DEATH. No other
                /// group has a field with this name or the value 2213291337.
                /// </summary>
                public static uint CRT_FERAL_MAGACIAN = 2213291337u;
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                public static uint CRT_LEG_ASSASSIN = 4211206605u;
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// Has the same 71 names and values as VO_ATTACK. If a CRT_ entry is added to one of the
        /// three full lists but not the others, the compiler reports the gap only where the missing
        /// field is referenced.
        /// </summary>
        public class VO_DAMAGE
        {
            /// <summary>
            /// A CRT_ value is the same here as in VO_ATTACK, so pairing it with 1888875116 rather
            /// than VO_ATTACK's 3609548939 is the only difference between the two cases.
            /// </summary>
            public static uint GROUP = 1888875116u;

            public class SWITCH
            {
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                public static uint CRT_FAIRY = 2769556100u;
                public static uint CRT_FERAL_MAGACIAN = 2213291337u;
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                public static uint CRT_LEG_ASSASSIN = 4211206605u;
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// Third of the 71-entry VO tables, matching VO_ATTACK and VO_DAMAGE name for name and
        /// value for value. Only this GROUP, 2184803899, sets it apart.
        /// </summary>
        public class VO_DEATH
        {
            public static uint GROUP = 2184803899u;

            public class SWITCH
            {
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                public static uint CRT_FAIRY = 2769556100u;
                public static uint CRT_FERAL_MAGACIAN = 2213291337u;
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                public static uint CRT_LEG_ASSASSIN = 4211206605u;
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// The shortest VO table at 68 entries. It drops CRT_FAIRY, CRT_FERAL_MAGACIAN and
        /// CRT_LEG_ASSASSIN from the full list, so a CRT_ choice valid in another VO group may have
        /// no counterpart here.
        /// </summary>
        public class VO_SPECIAL
        {
            public static uint GROUP = 2952721796u;

            public class SWITCH
            {
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                /// <summary>
                /// CRT_DRY_CORPSE leads straight into CRT_GHOST here. The full lists place
                /// CRT_FAIRY and CRT_FERAL_MAGACIAN between those two.
                /// </summary>
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                /// <summary>
                /// CRT_KRAKEN is followed directly by CRT_LEPRECHAUN because CRT_LEG_ASSASSIN is
                /// not in this group.
                /// </summary>
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// Has 69 entries. It keeps CRT_FAIRY but, like VO_SPECIAL, lacks CRT_FERAL_MAGACIAN and
        /// CRT_LEG_ASSASSIN.
        /// </summary>
        public class VO_TAUNT
        {
            public static uint GROUP = 1606339493u;

            public class SWITCH
            {
                public static uint CRT_ASSASSIN = 3704747006u;
                public static uint CRT_BANDIT = 2027707607u;
                public static uint CRT_BAT = 3216113726u;
                public static uint CRT_BEAR = 405534015u;
                public static uint CRT_BEARMAN = 488950557u;
                public static uint CRT_BEASTMAN = 3286763970u;
                public static uint CRT_BEE = 3149003163u;
                public static uint CRT_BEHOLDER = 1816022236u;
                public static uint CRT_BISON = 2628308890u;
                public static uint CRT_CATMAGE = 2498484885u;
                public static uint CRT_CRAG = 2211338358u;
                public static uint CRT_CROW = 2110672616u;
                public static uint CRT_CUBE = 2193722094u;
                public static uint CRT_CULTIST = 439090531u;
                public static uint CRT_CYCLOPS = 3939106140u;
                public static uint CRT_DEATH_KNIGHT = 2937021435u;
                public static uint CRT_DEMON = 1570935362u;
                public static uint CRT_DRAGON = 3415271760u;
                public static uint CRT_DRAGON_FLY = 776238702u;
                public static uint CRT_DRUID = 3769339819u;
                public static uint CRT_DRY_CORPSE = 3469792815u;
                /// <summary>
                /// CRT_FAIRY is present here but missing from VO_SPECIAL. The two shorter VO tables
                /// therefore differ by one name and are not interchangeable.
                /// </summary>
                public static uint CRT_FAIRY = 2769556100u;
                public static uint CRT_GHOST = 3885522294u;
                public static uint CRT_HAG = 3150577283u;
                public static uint CRT_HUMAN_FEMALE_1 = 321150159u;
                public static uint CRT_HUMAN_FEMALE_2 = 321150156u;
                public static uint CRT_HUMAN_FEMALE_3 = 321150157u;
                public static uint CRT_HUMAN_FEMALE_4 = 321150154u;
                public static uint CRT_HUMAN_FEMALE_5 = 321150155u;
                public static uint CRT_HUMAN_FEMALE_6 = 321150152u;
                public static uint CRT_HUMAN_FEMALE_7 = 321150153u;
                public static uint CRT_HUMAN_FEMALE_8 = 321150150u;
                public static uint CRT_HUMAN_MALE_1 = 514623592u;
                public static uint CRT_HUMAN_MALE_2 = 514623595u;
                public static uint CRT_HUMAN_MALE_3 = 514623594u;
                public static uint CRT_HUMAN_MALE_4 = 514623597u;
                public static uint CRT_HUMAN_MALE_5 = 514623596u;
                public static uint CRT_HUMAN_MALE_6 = 514623599u;
                public static uint CRT_HUMAN_MALE_7 = 514623598u;
                public static uint CRT_HUMAN_MALE_8 = 514623585u;
                public static uint CRT_HUMAN_MALE_9 = 514623584u;
                public static uint CRT_IMP = 3553093221u;
                public static uint CRT_KRAKEN = 421792599u;
                public static uint CRT_LEPRECHAUN = 112422342u;
                public static uint CRT_LIZARD_MAN = 3585833728u;
                public static uint CRT_MAGE = 861647307u;
                public static uint CRT_MIMIC = 1295104960u;
                public static uint CRT_MINDFLAYER = 3563651756u;
                public static uint CRT_MUMMY = 3008104466u;
                public static uint CRT_OGRE = 1287761496u;
                public static uint CRT_OWL_BEAR = 2243096302u;
                public static uint CRT_PLANT = 4091488772u;
                public static uint CRT_RAT_THIEF = 1694456223u;
                public static uint CRT_ROC = 3515447891u;
                public static uint CRT_ROOT = 980132857u;
                public static uint CRT_SCOURAGE = 4218410352u;
                public static uint CRT_SEAGULL = 3839563422u;
                public static uint CRT_SKELLY = 3461908769u;
                public static uint CRT_SKELLY_MAGE = 1297114974u;
                public static uint CRT_SNOWMAN = 1328961920u;
                public static uint CRT_SPIDER = 819045958u;
                public static uint CRT_THIEF = 3271640039u;
                public static uint CRT_TROLL = 749202638u;
                public static uint CRT_VEXOR = 187443553u;
                public static uint CRT_WILD_MAGE = 2003500446u;
                public static uint CRT_WISP = 258081976u;
                public static uint CRT_WITCH = 3932073602u;
                public static uint CRT_WOLF = 443621573u;
                public static uint CRT_WRAITH = 2693850088u;
            }
        }
        /// <summary>
        /// Four switches. MISS sits beside BOW, DAGGER and SWORD as a fourth option of the same
        /// group rather than in a group of its own. Its value, 3062523241, appears in no other
        /// table, including LUTE_GROUPS' *_MISS entries.
        /// </summary>
        public class WEP_IMPACT
        {
            public static uint GROUP = 2021187276u;

            public class SWITCH
            {
                public static uint BOW = 546945295u;
                public static uint DAGGER = 3732162827u;
                public static uint MISS = 3062523241u;
                public static uint SWORD = 2454616260u;
            }
        }
        /// <summary>
        /// Its three values are reused elsewhere. LEATHER matches FLY_MV_HUMAN.SWITCH.LEATHER, and
        /// METAL and WOOD match the entries of the same names in WEP_WHOOSH.
        /// </summary>
        public class WEP_SHIELD_BLOCK
        {
            public static uint GROUP = 2433588591u;

            public class SWITCH
            {
                public static uint LEATHER = 3624926856u;
                /// <summary>
                /// METAL is 2473969246 and WOOD is 2058049674 both here and in WEP_WHOOSH. Equal
                /// switch values across these groups mean only GROUP tells them apart.
                /// </summary>
                public static uint METAL = 2473969246u;
                public static uint WOOD = 2058049674u;
            }
        }
        /// <summary>
        /// Its two switches have the same names and values as two of WEP_SHIELD_BLOCK's three, but
        /// it has no LEATHER entry.
        /// </summary>
        public class WEP_WHOOSH
        {
            /// <summary>
            /// The last group in the table. Each of the 14 GROUP values in the file differs from
            /// the others, so a GROUP ID alone identifies its nested class even where the switch
            /// values overlap.
            /// </summary>
            public static uint GROUP = 2773459844u;

            public class SWITCH
            {
                public static uint METAL = 2473969246u;
                public static uint WOOD = 2058049674u;
            }
        }
    }
}

/*
 * Holds a fixed table of item description texts that is built once and then looked up either by an
 * enum value or by a key string. The rowIds enum, the rowNames array and the order of the Rows.Add
 * calls in the private constructor all follow one ordering, so an enum value cast to int is the
 * position of its row in Rows. The single instance is created lazily through a nested holder class
 * the first time Instance is read, and the constructor fills Rows completely before any caller can
 * reach the object. The string lookups first parse the text into a rowIds value. When that parse
 * or the list access raises an ArgumentException, they log through Unity's Debug.Log and return
 * null instead of throwing. The enum lookups skip parsing and index Rows directly with the cast
 * value.
 */
namespace Google2u
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Sealed, and its only constructor is private, so it cannot be subclassed or created
	/// elsewhere. Every caller shares the one object exposed by Instance, together with its public
	/// Rows list.
	/// </summary>
	public sealed class TextItemsDescription : IGoogle2uDB
	{
		/// <summary>
		/// Each member's number is the position of its row in Rows. The values run from 0 to 95
		/// with no gaps, which gives 96 members. A new entry needs three matching changes: a member
		/// with the next free value, a rowNames string at the same index, and a Rows.Add call at
		/// the same position in the constructor. Appending all three after STR_boat leaves the
		/// existing numbers unchanged.
		/// </summary>
		public enum rowIds
		{
			/// <summary>
			/// Values 0 to 4 are the candy rows. Their texts each hold a {0} placeholder for the
			/// size of a permanent stat bonus.
			/// </summary>
			STR_candyBlack=0,
			STR_candyBrew=1,
			STR_candyHoney=2,
			STR_candyJawbreaker=3,
			STR_candyTaffy=4,
			/// <summary>
			/// Value 5. Its row text holds no placeholder.
			/// </summary>
			STR_coins=5,
			/// <summary>
			/// Values 6 to 14 share the con prefix. Other con entries appear later, at 49, 50, 52,
			/// 55, 80, 81 and 87 to 90, so a prefix does not mark a contiguous range of numbers.
			/// </summary>
			STR_conCarnivalTicket=6,
			STR_conFairyDust=7,
			STR_conGildedCoupon=8,
			STR_conGolfwaxit=9,
			STR_conLockpicks=10,
			STR_conMirror=11,
			STR_conPrismaticFish=12,
			STR_conTinderbox=13,
			STR_conTreasureMap=14,
			/// <summary>
			/// Values 15 to 22 are the dungeon keys. Seven of these eight rows carry word-for-word
			/// the same texts; STR_DungeonMinekey at 20 has its own.
			/// </summary>
			STR_DungeonCavekey=15,
			STR_DungeonCellarkey=16,
			STR_DungeonFortresskey=17,
			STR_DungeonHarazuelkey=18,
			STR_DungeonMazekey=19,
			STR_DungeonMinekey=20,
			STR_DungeonTemplekey=21,
			STR_DungeonTombkey=22,
			/// <summary>
			/// Values 23 to 28 are loose valuables and collectibles. STR_prismaticFish at 28 is a
			/// different row from STR_conPrismaticFish at 12.
			/// </summary>
			STR_fourleafclover=23,
			STR_goldNugget=24,
			STR_helmetGoldCrown=25,
			STR_lockedRubbish=26,
			STR_lorebook=27,
			STR_prismaticFish=28,
			/// <summary>
			/// Values 29 to 44 carry the quest prefix. More quest entries follow at 82 to 86, 93
			/// and 94.
			/// </summary>
			STR_questBalloon1=29,
			STR_questBalloon2=30,
			STR_questBalloon3=31,
			STR_questKeyComplete=32,
			STR_questKeyFragment=33,
			STR_questKeyFragment02=34,
			STR_questKeyFragment03=35,
			STR_questKingsMazeMap=36,
			STR_questLeatherPouch=37,
			STR_questLocalMap=38,
			STR_questLockedBox=39,
			STR_questLoveLetter=40,
			STR_questMysteriousPotion=41,
			STR_questSealedLetter=42,
			STR_questSealedScroll=43,
			STR_questSupplyList=44,
			/// <summary>
			/// Value 45, placed between the quest block and the first scrolls.
			/// </summary>
			STR_royalJewel=45,
			/// <summary>
			/// Values 46 to 48 are scrolls. STR_scrollvision and STR_scrollpurify sit apart from
			/// them at 91 and 92.
			/// </summary>
			STR_scrollidentify=46,
			STR_scrollportal=47,
			STR_scrollteleport=48,
			/// <summary>
			/// STR_conMushroomPoison takes 49 and STR_conMushroom takes 50. The constructor adds
			/// them in that same order.
			/// </summary>
			STR_conMushroomPoison=49,
			STR_conMushroom=50,
			STR_herbPurple=51,
			STR_conChaosRelic=52,
			STR_herbDeadLotus=53,
			STR_herbCowardsClover=54,
			STR_conCurePotion=55,
			/// <summary>
			/// Values 56 to 69 are short effect and targeting labels rather than item descriptions.
			/// Several of them hold a {0} for a number.
			/// </summary>
			STR_UsedAsCombatAction=56,
			STR_ChanceToShock=57,
			STR_ChanceToFreeze=58,
			STR_ChanceToBurn=59,
			STR_PlusPartyResist=60,
			STR_PlusPartyArmor=61,
			STR_PlusPartyEvade=62,
			STR_PlusPartyAttackDmg=63,
			STR_CombatOnly=64,
			STR_TargetsAllEnemies=65,
			STR_TargetsSingleEnemy=66,
			STR_TargetsEntireParty=67,
			STR_UsesCombatTurn=68,
			STR_DirectDmg=69,
			/// <summary>
			/// Values 70 to 77 are herbs. The row at 70 takes two format arguments and the others
			/// take at most one.
			/// </summary>
			STR_herbAction1=70,
			STR_herbFiresilk=71,
			STR_herbFocus1=72,
			STR_herbGodsbeard1=73,
			STR_herbHagsBane=74,
			STR_herbHermitgrass=75,
			STR_herbXp1=76,
			STR_herbPanax1=77,
			STR_CureAilments=78,
			STR_ReplenishAllFocus=79,
			/// <summary>
			/// Values 80 and 81 each carry a {0} amount.
			/// </summary>
			STR_conCookie=80,
			STR_conCausticInk=81,
			/// <summary>
			/// From 82 on, members are written with spaces around the equals sign; the numbering
			/// continues without a gap.
			/// </summary>
			STR_questLedger = 82,
			STR_questDiary = 83,
			STR_questShovel = 84,
			STR_questCaseMead = 85,
			STR_questDeathCert = 86,
			STR_conMead = 87,
			STR_conMeadPoison = 88,
			STR_conRootsworth = 89,
			STR_conFahrulMule = 90,
			/// <summary>
			/// The two scroll entries here are numbered 91 and 92, well away from the scrolls at 46
			/// to 48.
			/// </summary>
			STR_scrollvision = 91,
			STR_scrollpurify = 92,
			STR_questPartyLife = 93,
			STR_questKeyArmory = 94,
			/// <summary>
			/// The highest value, 95. The constructor adds exactly 96 rows, so this is the last
			/// valid index into Rows.
			/// </summary>
			STR_boat = 95
		}

		/// <summary>
		/// Index i holds the name of the rowIds member whose value is i: rowNames[0] is
		/// "STR_candyBlack" and rowNames[95] is "STR_boat". Each string also equals the first
		/// constructor argument of the row at the same position. An insertion has to be mirrored
		/// here to keep the indexes aligned.
		/// </summary>
		public string[] rowNames = 
		{
			"STR_candyBlack",
			"STR_candyBrew",
			"STR_candyHoney",
			"STR_candyJawbreaker",
			"STR_candyTaffy",
			"STR_coins",
			"STR_conCarnivalTicket",
			"STR_conFairyDust",
			"STR_conGildedCoupon",
			"STR_conGolfwaxit",
			"STR_conLockpicks",
			"STR_conMirror",
			"STR_conPrismaticFish",
			"STR_conTinderbox",
			"STR_conTreasureMap",
			"STR_DungeonCavekey",
			"STR_DungeonCellarkey",
			"STR_DungeonFortresskey",
			"STR_DungeonHarazuelkey",
			"STR_DungeonMazekey",
			"STR_DungeonMinekey",
			"STR_DungeonTemplekey",
			"STR_DungeonTombkey",
			"STR_fourleafclover",
			"STR_goldNugget",
			"STR_helmetGoldCrown",
			"STR_lockedRubbish",
			"STR_lorebook",
			"STR_prismaticFish",
			"STR_questBalloon1",
			"STR_questBalloon2",
			"STR_questBalloon3",
			"STR_questKeyComplete",
			"STR_questKeyFragment",
			"STR_questKeyFragment02",
			"STR_questKeyFragment03",
			"STR_questKingsMazeMap",
			"STR_questLeatherPouch",
			"STR_questLocalMap",
			"STR_questLockedBox",
			"STR_questLoveLetter",
			"STR_questMysteriousPotion",
			"STR_questSealedLetter",
			"STR_questSealedScroll",
			"STR_questSupplyList",
			"STR_royalJewel",
			"STR_scrollidentify",
			"STR_scrollportal",
			"STR_scrollteleport",
			"STR_conMushroomPoison",
			"STR_conMushroom",
			"STR_herbPurple",
			"STR_conChaosRelic",
			"STR_herbDeadLotus",
			"STR_herbCowardsClover",
			"STR_conCurePotion",
			"STR_UsedAsCombatAction",
			"STR_ChanceToShock",
			"STR_ChanceToFreeze",
			"STR_ChanceToBurn",
			"STR_PlusPartyResist",
			"STR_PlusPartyArmor",
			"STR_PlusPartyEvade",
			"STR_PlusPartyAttackDmg",
			"STR_CombatOnly",
			"STR_TargetsAllEnemies",
			"STR_TargetsSingleEnemy",
			"STR_TargetsEntireParty",
			"STR_UsesCombatTurn",
			"STR_DirectDmg",
			"STR_herbAction1",
			"STR_herbFiresilk",
			"STR_herbFocus1",
			"STR_herbGodsbeard1",
			"STR_herbHagsBane",
			"STR_herbHermitgrass",
			"STR_herbXp1",
			"STR_herbPanax1",
			"STR_CureAilments",
			"STR_ReplenishAllFocus",
			"STR_conCookie",
			"STR_conCausticInk",
			"STR_questLedger",
			"STR_questDiary",
			"STR_questShovel",
			"STR_questCaseMead",
			"STR_questDeathCert",
			"STR_conMead",
			"STR_conMeadPoison",
			"STR_conRootsworth",
			"STR_conFahrulMule",
			"STR_scrollvision",
			"STR_scrollpurify",
			"STR_questPartyLife",
			"STR_questKeyArmory",
			"STR_boat" };


		/// <summary>
		/// Row objects in enum order, filled entirely by the constructor. Lookups cast a rowIds
		/// value to int and index this list, so the meaning of an entry comes only from its
		/// position. Reordering the Add calls would make every later enum value return a different
		/// row.
		/// </summary>
		public List<TextItemsDescriptionRow> Rows = new List<TextItemsDescriptionRow>();


		#region SingleTon
		/// <summary>
		/// Holder class for the lazily created singleton. It is only touched by the Instance
		/// getter, so the instance field is first initialised on the first read of Instance.
		/// </summary>
		private class NestedTextItemsDescription
		{
			/// <summary>
			/// An explicit static constructor stops the C# compiler from marking the holder
			/// beforefieldinit. Because of that, the runtime initialises the instance field at the
			/// first access to the holder, not at some earlier point it picks.
			/// </summary>
			static NestedTextItemsDescription() {}
			/// <summary>
			/// The runtime runs a type initialiser once and blocks other threads until it finishes.
			/// So exactly one TextItemsDescription is built, and it is fully populated before any
			/// thread sees it.
			/// </summary>
			internal static readonly TextItemsDescription instance = new TextItemsDescription();
		}
		/// <summary>
		/// The single entry point to the table. The first read pays for building all 96 rows; later
		/// reads return the same object.
		/// </summary>
		public static TextItemsDescription Instance
		{
			// Reading the nested field is what triggers the holder's type initialiser, and with it
			// the private constructor, on first use.
			get { return NestedTextItemsDescription.instance; }
		}
		#endregion

		/// <summary>
		/// Resolves a key string to its row and returns it through the IGoogle2uRow interface. The
		/// assignment from a list element compiles, so TextItemsDescriptionRow converts to that
		/// interface. It returns null after logging if the parse or the index raises an
		/// ArgumentException.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			// Stays null when the lookup throws, so on a failed lookup the caller receives null
			// and no exception.
			IGoogle2uRow result = null;
			try
			{
				// Enum.Parse matches member names case-sensitively and trims surrounding white
				// space, so "STR_coins" becomes 5 and returns Rows[5], while "str_coins" fails. It
				// also accepts numeric text, so "5" returns the same row. A comma list is combined
				// with bitwise OR: "STR_candyBrew, STR_candyHoney" gives 1|2 = 3 and returns the
				// STR_candyJawbreaker row.
				result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				// ArgumentNullException and ArgumentOutOfRangeException both derive from
				// ArgumentException, so this catch covers several cases with the same message. It
				// handles a null key, an empty or blank key, an unknown name, and numeric text
				// such as "200" that parses but lies outside 0–95, where the list indexer throws.
				// Numeric text beyond the int range makes Enum.Parse throw OverflowException,
				// which is not caught here and reaches the caller.
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Either the found row or null.
			return result;
		}

		/// <summary>
		/// Typed-enum variant of the lookup: no parsing takes place, and the member's number is
		/// used directly as the list position.
		/// </summary>
		public IGoogle2uRow GetGenRow(TextItemsDescription.rowIds in_RowID)
		{
			IGoogle2uRow result = null;
			try
			{
				// Example: rowIds.STR_boat is 95, so this returns the last row added by the
				// constructor.
				result = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException K)
			{
				Debug.LogError(in_RowID + " not found: " + K.Message);
			}
			return result;
		}

		/// <summary>
		/// Same positional lookup as the enum overload of GetGenRow, but typed as
		/// TextItemsDescriptionRow, so callers can use the row's own members without a cast.
		/// </summary>
		public TextItemsDescriptionRow GetRow(TextItemsDescription.rowIds in_RowID)
		{
			TextItemsDescriptionRow result = null;
			try
			{
				// Example: rowIds.STR_herbAction1 is 70, so this returns the seventy-first row
				// added, whose texts take two format arguments.
				result = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException K)
			{
				Debug.LogError(in_RowID + " not found: " + K.Message);
			}
			return result;
		}

		/// <summary>
		/// String variant returning the concrete row type. It parses exactly like the string
		/// overload of GetGenRow and shares its handling of unknown, null and numeric keys.
		/// </summary>
		public TextItemsDescriptionRow GetRow(string in_RowString)
		{
			TextItemsDescriptionRow result = null;
			try
			{
				// The same Enum.Parse rules apply: names are case-sensitive, numeric text is
				// accepted, and a comma list is combined with OR before indexing Rows.
				result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				// Logged at ordinary Debug.Log level; the method then returns null.
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Null when the key could not be parsed or indexed.
			return result;
		}
		 

		/// <summary>
		/// Builds all 96 rows in rowIds order. Each row gets its key followed by nine texts, which
		/// by their content are English, French, Italian, German, Spanish, Portuguese, Russian,
		/// simplified Chinese and traditional Chinese. Placeholders such as {0} sit at whatever
		/// point each language needs, so arguments land correctly whatever the word order. A new
		/// row goes at the end, together with its enum member and rowNames entry.
		/// </summary>
		private TextItemsDescription() //Private constructor to prevent outside instantiation
		{
			// Position 0 must hold STR_candyBlack, because GetRow casts the enum straight to a
			// list index. Formatted with an argument of 3, the English text would read "Permanent
			// +3 to Physical Damage".
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_candyBlack",
				"Permanent +{0} to Physical Damage",
				"+{0} point(s) de dégâts physiques (permanent)",
				"+{0} permanente al Danno Fisico",
				"Dauerhaft +{0} auf körperlichen Schaden",
				"+{0} de daño físico permanente",
				"+{0} de dano físico permanente",
				"Навсегда добавляет +{0} к физическому урону",
				"物理伤害 永久+{0}",
				"物理傷害 永久+{0}"
			));

			// Position 1. The plus sign is literal text in front of {0}, so the caller supplies
			// only the amount. An argument of -2 would render as "+-2".
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_candyBrew",
				"Permanent +{0} to Evasion",
				"+{0} point(s) d'esquive (permanent)",
				"+{0} permanente all'Elusione",
				"Dauerhaft +{0} auf Ausweichen",
				"+{0} de Evasión permanente",
				"+{0} de esquiva permanente",
				"Навсегда добавляет +{0} к уклонению",
				"闪避 永久 +{0}",
				"閃避 永久 +{0}"
			));

			// Position 2. It uses the same single {0} pattern as the other candy rows.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_candyHoney",
				"Permanent +{0} to Resistance",
				"+{0} point(s) de résistance (permanent)",
				"+{0} permanente alla Resistenza",
				"Dauerhaft +{0} auf Widerstand",
				"+{0} de Resistencia permanente",
				"+{0} de resistência permanente",
				"Навсегда добавляет +{0} к сопротивлению",
				"魔抗 永久 +{0}",
				"魔抗 永久 +{0}"
			));

			// Position 3. It is also reached by the parsed key "STR_candyBrew, STR_candyHoney",
			// because Enum.Parse combines 1 and 2 into 3.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_candyJawbreaker",
				"Permanent +{0} to Armor",
				"+{0} point(s) d'armure (permanent)",
				"+{0} permanente all'Armatura",
				"Dauerhaft +{0} auf Rüstung",
				"+{0} de Armadura permanente",
				"+{0} de armadura permanente",
				"Навсегда добавляет +{0} к броне",
				"护甲 永久 +{0}",
				"護甲 永久 +{0}"
			));

			// Position 4, the last of the five candy rows; the next row starts the fixed texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_candyTaffy",
				"Permanent +{0} to Magic Damage",
				"+{0} point(s) de dégâts magiques (permanent)",
				"+{0} permanente al Danno Magico",
				"Dauerhaft +{0} auf magischen Schaden",
				"+{0} de daño mágico permanente",
				"+{0} de dano mágico permanente",
				"Навсегда добавляет +{0} к магическому урону",
				"魔法伤害 永久 +{0}",
				"魔法傷害 永久 +{0}"
			));

			// Position 5. None of its texts holds a placeholder, so string.Format would ignore any
			// arguments passed with it.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_coins",
				"Currency of Fahrul. Each coin worth its weight in gold.",
				"La monnaie de Fahrul. Chaque pièce vaut son pesant d'or.",
				"La moneta di Fahrul. Ogni moneta vale tanto oro quanto pesa.",
				"Währung von Fahrul. Jede Münze ist ihr Gewicht in Gold wert.",
				"Moneda de Fahrul. Cada moneda vale su peso en oro.",
				"Moeda de Fahrul. Cada moeda vale seu peso em ouro.",
				"Деньги Фарула. Каждая монета ценится на вес золота.",
				"純金铸造的法汝货币，沉甸甸的重量证明其价值不菲。",
				"純金鑄造的法汝貨幣，沉甸甸的重量證明其價值不菲。"
			));

			// Position 6, plain texts with no format arguments.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conCarnivalTicket",
				"This will grant one person access into the Dark Carnival",
				"Ceci donnera l'accès à une personne à la Foire des ténèbres",
				"Permette l'accesso al Carnevale Oscuro a una persona",
				"Das garantiert einer Person Zugang zum Dunklen Jahrmarkt.",
				"Garantiza el acceso a la Feria oscura a una persona",
				"Concederá a uma pessoa o acesso à Feira Sombria.",
				"Позволяет одному человеку попасть на Темный карнавал",
				"进入黑暗嘉年华的入场券",
				"進入黑暗嘉年華的入場券"
			));

			// Position 7. The empty line after this Add has no effect on ordering; only the order
			// of the calls decides the indexes.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conFairyDust",
				"Use to attract enemies in combat for a short time",
				"À utiliser pour attirer les ennemis au combat pendant une courte durée",
				"Può essere usata per attirare i nemici e combatterli per un breve lasso di tempo",
				"Benutze das, um Feinde in der Schlacht für kurze Zeit anzulocken",
				"Úsalo para atraer a los enemigos al combate durante un periodo corto de tiempo",
				"Use para atrair inimigos em combate por um curto período.",
				"Ненадолго привлечет врагов в бою.",
				"用于在战斗中短时间内吸引敌人",
				"用於在戰鬥中短時間內吸引敵人"
			));


			// Position 8, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conGildedCoupon",
				"These ornate coupons are redeemable through-out Fahrul for goods and services",
				"Ces coupons décorés peuvent être échangés dans tout Fahrul contre des biens et des services",
				"Questi coupon decorati sono spendibili in tutta Fahrul in cambio di beni e servizi",
				"Diese dekorierten Coupons können in ganz Fahrul gegen Güter und Dienste eingelöst werden.",
				"Estos cupones decorados pueden canjearse por todo Fahrul a cambio de bienes y servicios",
				"Estes cupons adornados valem mercadorias e serviços em Fahrul.",
				"Эти узорчатые купоны можно обменивать на товары и услуги по всему Фарулу.",
				"这些华丽的优惠券可以拿来兑换一些法汝的商品和服务",
				"這些華麗的優惠券可以拿來兌換一些法汝的商品和服務"
			));

			// Position 9, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conGolfwaxit",
				"Crushing this glowing orb will disarm any traps in the immediate vicinity.",
				"Écrasez cet orbe rayonnant pour désactiver les pièges à proximité.",
				"Frantumando questa sfera brillante, ogni trappola nelle vicinanze verrà neutralizzata.",
				"Zerstöre diese leuchtende Kugel und entschärfe somit jede Falle in der unmittelbaren Umgebung.",
				"Aplastando este orbe brillante se desmantelarán las trampas de la zona.",
				"Esmague este orbe brilhante para desarmar todas as armadilhas próximas.",
				"Разбейте эту сияющую сферу, чтобы обезвредить все ближайшие ловушки.",
				"粉碎这个发光的球体将会解除附近的所有陷阱。",
				"粉碎這個發光的球體將會解除附近的所有陷阱。"
			));

			// Position 10, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conLockpicks",
				"Necessary tools for opening most locks",
				"Outils nécessaires pour ouvrir la plupart des cadenas",
				"Arnesi necessari per aprire la maggior parte delle serrature",
				"Benötigte Werkzeuge, um die meisten Schlösser zu öffnen",
				"Herramientas necesarias para abrir la mayoría de cerrojos",
				"Ferramentas necessárias para abrir a maioria das fechaduras.",
				"Инструменты, которые могут открыть почти любой замок",
				"用于打开大多数锁的必要工具",
				"用於打開大多數鎖的必要工具"
			));

			// Position 11, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conMirror",
				"An enchanted mirror used to reflect combat damage",
				"Un miroir enchanté capable de renvoyer les dégâts au combat",
				"Uno specchio incantato usato per riflettere i danni in combattimento",
				"Ein verzauberter Spiegel, der Kampfschaden reflektiert",
				"Un espejo encantado que se usa para reflejar el daño en combate",
				"Espelho encantado usado para refletir dano de combate.",
				"Зачарованное зеркало, которое отражает урон в бою",
				"用来反射战斗伤害的魔术镜",
				"用來反射戰鬥傷害的魔術鏡"
			));

			// Position 12. This key's texts differ from those of STR_prismaticFish at position 28,
			// so the two entries cannot be swapped.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conPrismaticFish",
				"This beautiful prismatic fish is certainly of great value to someone.",
				"Ce superbe poisson prismatique a forcément de la valeur pour quelqu'un.",
				"Questo splendido pesce prismatico ha di certo un grande valore per qualcuno.",
				"Dieser schöne Spektralfisch ist gewiss für jemanden besonders wertvoll.",
				"Seguro que este bonito pez prismático es de gran valor para alguien.",
				"Este belo peixe prismático certamente vale muito para alguém.",
				"Эта прекрасная рыба-призма очень кому-то нужна.",
				"应该有人会对这条美丽的棱鱼出一个好价格。",
				"應該有人會對這條美麗的棱魚出一個好價格。"
			));

			// Position 13. The English, Italian, German, Spanish, Portuguese and Russian texts end
			// with an escaped newline, while the French and both Chinese texts do not, so the
			// displayed text may differ by one blank line between languages.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conTinderbox",
				"Use to create a camp at which all party members may heal and regain focus\n",
				"À utiliser pour créer un campement où tous les membres du groupe pourront regagner leurs points de vie et de concentration",
				"Si può utilizzare per creare un accampamento dove tutti i membri del gruppo possono curarsi e ripristinare la propria concentrazione\n",
				"Benutze das, um ein Lager zu schaffen, in dem alle Gruppenmitglieder geheilt werden und Fokus wiedererlangen können.\n",
				"Crea un área en la que todos los miembros del grupo pueden curarse y recuperar Concentración\n",
				"Use para criar um acampamento onde todos os membros do grupo possam se curar e recuperar o foco.\n",
				"С его помощью можно развернуть лагерь, где вся группа вылечится и восстановит очки фокуса\n",
				"扎营的必要工具，扎营可以让队伍所有成员短暂休息以恢复生命值和专注。",
				"紮營的必要工具，紮營可以讓隊伍所有成員短暫休息以恢復生命值和專注。"
			));

			// Position 14, the last entry of the first con block.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_conTreasureMap",
				"This old map seems to point out the location of hidden treasure",
				"Cette vieille carte semble indiquer l'emplacement d'un trésor caché",
				"Questa antica mappa sembra indicare la posizione di un tesoro nascosto",
				"Diese alte Karte scheint auf den Standort eines versteckten Schatzes hinzudeuten.",
				"Este antiguo mapa parece señalar la localización de un tesoro escondido",
				"Este velho mapa parece mostrar a localização de um tesouro escondido.",
				"Похоже, на этой старой карте указан путь к сокровищу",
				"这张旧地图似乎指出了隐藏宝藏的位置",
				"這張舊地圖似乎指出了隱藏寶藏的位置"
			));
		
			// Position 15, the first dungeon key. Positions 16 to 19, 21 and 22 repeat these nine
			// texts verbatim, so a wording change has to be copied to each of them.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonCavekey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 16, identical in text to position 15; only the key differs.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonCellarkey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 17, identical in text to position 15.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonFortresskey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 18, identical in text to position 15.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonHarazuelkey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 19, identical in text to position 15.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonMazekey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 20, the one dungeon key whose texts differ from the shared key wording.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonMinekey",
				"This mysterious key has unlocked the passage to the underworld through the Glittering Mines",
				"Cette clé mystérieuse a ouvert un passage vers les Enfers dans les Mines scintillantes",
				"Questa chiave misteriosa ha aperto il passaggio per il mondo sotterraneo attraverso le Miniere scintillanti",
				"Dieser mysteriöse Schlüssel hat den Gang zur Unterwelt durch die Glitzernden Stollen freigeschaltet.",
				"Esta misteriosa llave ha desbloqueado el pasadizo al inframundo a través de las Minas rutilantes",
				"Esta chave misteriosa abriu a passagem para o subterrâneo pelas Minas Brilhantes.",
				"Этот таинственный ключ открыл проход в подземный мир через сверкающие шахты",
				"有了这把神秘的钥匙就可以深入闪金矿井进入地下世界",
				"有了這把神秘的鑰匙就可以深入閃金礦井進入地下世界"
			));

			// Position 21, identical in text to position 15.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonTemplekey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 22, identical in text to position 15. It closes the dungeon key block.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_DungeonTombkey",
				"This key will unlock a passageway to the Underworld",
				"Cette clé ouvrira un passage vers les Enfers",
				"Questa chiave aprirà un passaggio per il Mondo Sotterraneo",
				"Dieser Schlüssel wird einen Gang zur Unterwelt freischalten",
				"Esta llave desbloquea un pasadizo al inframundo",
				"Esta chave abrirá uma passagem para o subterrâneo",
				"Этот ключ откроет проход в подземный мир",
				"这把钥匙将打开通往地下世界的通道",
				"這把鑰匙將打開通往地下世界的通道"
			));

			// Position 23. The first eight texts end with a trailing space; the traditional
			// Chinese text does not.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_fourleafclover",
				"These rare charms have been known to bring good luck. ",
				"On raconte que ces breloques rares portent chance. ",
				"Questi rari quadrifogli sono noti per portare fortuna. ",
				"Diese seltenen Amulette sind dafür bekannt, viel Glück zu bringen. ",
				"Se dice que estos amuletos únicos dan buena suerte. ",
				"Estes amuletos raros são conhecidos por trazer boa sorte. ",
				"Говорят, что эти редкие чары приносят удачу. ",
				"大家都知道这些稀有的小饰物能带来好运气。 ",
				"大家都知道這些稀有的小飾物能帶來好運氣。"
			));

			// Position 24, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_goldNugget",
				"Surely this would fetch a fair price at the market.",
				"On pourrait sûrement en tirer un bon prix sur le marché.",
				"Con questo si può senz'altro incassare un bel gruzzolo al mercato.",
				"Das würde auf dem Markt sicher einen netten Preis erzielen.",
				"Seguro que esto se vendería por una buena cantidad en el mercado.",
				"Certamente isto renderia uma boa grana no mercado.",
				"За это на рынке наверняка неплохо заплатят.",
				"这东西在市场上一定能卖个好价钱。",
				"這東西在市場上一定能賣個好價錢。"
			));

			// Position 25, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_helmetGoldCrown",
				"Surely this once adorned a great King.",
				"Elle ornait sûrement le crâne d'un grand roi de naguère.",
				"Un tempo, questa corona adornava di certo il capo di un grande re.",
				"Sicher schmückte diese einst einen großen König.",
				"Esta tuvo que pertenecer a algún gran rey.",
				"Este certamente adornou um grande rei.",
				"Когда-то украшала великого короля древности.",
				"想都不用想就知道这是曾经的国王戴过的。",
				"想都不用想就知道這是曾經的國王戴過的。"
			));

			// Position 26. Apart from the simplified and traditional Chinese texts, each text ends
			// with a trailing space.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_lockedRubbish",
				"To the untrained eye this appears to be rubbish. Unlock items in the Lore Store to see their true value. ",
				"À première vue, ce sont des déchets. Débloquez des objets dans la Boutique du savoir pour découvrir leur véritable valeur. ",
				"A un occhio inesperto potrebbe sembrare spazzatura. Sblocca gli oggetti nel Negozio del Folklore per scoprire il loro vero valore. ",
				"Für das ungeübte Auge sieht das wie Abfall aus. Schalte Gegenstände im Wissensladen frei, um ihren wahren Wert zu sehen. ",
				"A simple vista, esto solo parece basura. Desbloquea objetos en la Tienda de Saber para conocer su verdadero valor. ",
				"Aos olhos leigos, isto pode parecer inútil. Para ver o verdadeiro valor, desbloqueie itens na Loja de História. ",
				"Неподготовленному человеку покажется, что это просто мусор. Открывайте предметы в Лавке открытий, чтобы узнать их истинную ценность. ",
				"对于外行来说，这些东西无异于垃圾。获取更多的学识以解锁他们的真实面貌。",
				"對於外行來說，這些東西無異於垃圾，解鎖更多的學識以了解他們的真實面貌。"
			));

			// Position 27, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_lorebook",
				"A rare manuscript of Fahrul's storied history. Can be used to unlock secrets throughout the land.",
				"Un manuscrit rare de l'illustre histoire de Fahrul. Peut être utilisé pour dévoiler des secrets dans tout le pays.",
				"Un raro manoscritto sull'epica storia di Fahrul. Può essere usato per sbloccare dei segreti in tutta l'area.",
				"Ein seltenes Manuskript über Fahruls geschichtenumwobene Vergangenheit. Kann benutzt werden, um Geheimnisse im ganzen Land freizuschalten.",
				"Un manuscrito único sobre la historia legendaria de Fahrul. Puede usarse para desbloquear secretos por todo el territorio.",
				"Manuscrito raro da história registrada de Fahrul. Útil para desvendar os segredos dessa terra.",
				"Редкий манускрипт, в котором описана легендарная история Фарула. Открывает секреты.",
				"法汝传奇历史的罕见手稿。可以用来解开整片大地的秘密。",
				"法汝傳奇歷史的罕見手稿。可以用來解開整片大地的秘密。"
			));

			// Position 28, distinct from STR_conPrismaticFish at 12.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_prismaticFish",
				"This is the most beautiful creature you have ever seen but you are unsure of its use",
				"La plus belle créature que vous n'ayez jamais vue, mais vous ne savez qu'en faire",
				"Questa è la creatura più bella che tu abbia mai visto, ma non sai come potresti usarla",
				"Das ist das schönste Wesen, das du je gesehen hast, aber du bist dir über dessen Nutzen unsicher.",
				"Es la criatura más bella que has visto jamás, pero no sabes muy bien para qué sirve",
				"Esta é a criatura mais bela já vista, mas sua utilidade não é clara.",
				"Это самое прекрасное создание, которое вы когда-либо видели, однако неизвестно, можно ли его использовать",
				"这是你见过的最美丽的生物，但你不确定它的用途",
				"這是你見過的最美麗的生物，但你不確定它的用途"
			));
			// Position 29. Positions 29 to 31 carry identical texts and differ only in their keys.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questBalloon1",
				"This undying ember can be used to power an Airship.",
				"Cette braise éternelle peut être utilisée pour alimenter un aéronef.",
				"Questa brace perenne può essere usata per alimentare un Velivolo.",
				"Diese unsterbliche Glut kann benutzt werden, um ein Luftschiff anzutreiben.",
				"Esta ascua eterna puede usarse para poner en marcha una aeronave.",
				"Esta brasa persistente pode abastecer um balão.",
				"Этот вечный янтарь можно использовать в качестве топлива для корабля.",
				"这个不灭的灰烬可用来给飞艇提供动力。",
				"這個不滅的灰燼可用來給飛艇提供動力。"
			));

			// Position 30, the same texts as position 29.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questBalloon2",
				"This undying ember can be used to power an Airship.",
				"Cette braise éternelle peut être utilisée pour alimenter un aéronef.",
				"Questa brace perenne può essere usata per alimentare un Velivolo.",
				"Diese unsterbliche Glut kann benutzt werden, um ein Luftschiff anzutreiben.",
				"Esta ascua eterna puede usarse para poner en marcha una aeronave.",
				"Esta brasa persistente pode abastecer um balão.",
				"Этот вечный янтарь можно использовать в качестве топлива для корабля.",
				"这个不灭的灰烬可用来给飞艇提供动力。",
				"這個不滅的灰燼可用來給飛艇提供動力。"
			));

			// Position 31, the same texts as position 29.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questBalloon3",
				"This undying ember can be used to power an Airship.",
				"Cette braise éternelle peut être utilisée pour alimenter un aéronef.",
				"Questa brace perenne può essere usata per alimentare un Velivolo.",
				"Diese unsterbliche Glut kann benutzt werden, um ein Luftschiff anzutreiben.",
				"Esta ascua eterna puede usarse para poner en marcha una aeronave.",
				"Esta brasa persistente pode abastecer um balão.",
				"Этот вечный янтарь можно использовать в качестве топлива для корабля.",
				"这个不灭的灰烬可用来给飞艇提供动力。",
				"這個不滅的灰燼可用來給飛艇提供動力。"
			));

			// Position 32. It precedes the three fragment rows, matching the enum.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questKeyComplete",
				"The completed key to the King's Maze",
				"La clé reconstituée du Labyrinthe du roi",
				"La chiave completa per il Labirinto del re",
				"Der vollständige Schlüssel zum Königslabyrinth",
				"La llave completa para el Laberinto del rey",
				"A chave completa do Labirinto do Rei",
				"Целый ключ от Королевского лабиринта",
				"进入国王迷宫的完整钥匙",
				"進入國王迷宮的完整鑰匙"
			));

			// Position 33. Positions 33 to 35 share the same texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questKeyFragment",
				"A large piece of a shattered key",
				"Un grand morceau d'une clé brisée",
				"Un grosso pezzo di una chiave distrutta",
				"Ein großes Stück eines zerbrochenen Schlüssels",
				"Un trozo grande de una llave hecha añicos",
				"Grande pedaço de uma chave estilhaçada.",
				"Большой осколок разбитого ключа",
				"一大块钥匙碎片",
				"一大塊鑰匙碎片"
			));

			// Position 34, the same texts as position 33.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questKeyFragment02",
				"A large piece of a shattered key",
				"Un grand morceau d'une clé brisée",
				"Un grosso pezzo di una chiave distrutta",
				"Ein großes Stück eines zerbrochenen Schlüssels",
				"Un trozo grande de una llave hecha añicos",
				"Grande pedaço de uma chave estilhaçada.",
				"Большой осколок разбитого ключа",
				"一大块钥匙碎片",
				"一大塊鑰匙碎片"
			));

			// Position 35, the same texts as position 33.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questKeyFragment03",
				"A large piece of a shattered key",
				"Un grand morceau d'une clé brisée",
				"Un grosso pezzo di una chiave distrutta",
				"Ein großes Stück eines zerbrochenen Schlüssels",
				"Un trozo grande de una llave hecha añicos",
				"Grande pedaço de uma chave estilhaçada.",
				"Большой осколок разбитого ключа",
				"一大块钥匙碎片",
				"一大塊鑰匙碎片"
			));

			// Position 36, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questKingsMazeMap",
				"Anyone entering the infamous King's Maze better bring this.",
				"Quiconque entrera dans le tristement célèbre Labyrinthe du roi aura intérêt à emporter ceci.",
				"Chiunque entri nel famigerato Labirinto del re farà bene ad averla con sé.",
				"Jeder, der das berüchtigte Königslabyrinth betritt, hat diesen besser dabei.",
				"Cualquiera que entre en el infame Laberinto del rey debería llevar esto.",
				"Recomenda-se levar esta chave ao entrar no famoso Labirinto do Rei.",
				"Лучше взять ее с собой, если направляетесь в печально известный Королевский лабиринт.",
				"任何进入臭名昭著的国王迷宫的人最好都带着它。",
				"任何進入臭名昭著的國王迷宮的人最好都帶著它。"
			));

			// Position 37. The deeper indentation of this call has no effect on order.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questLeatherPouch",
					"A small but full leather pouch, its contents unknown.",
					"Une petite bourse en cuir remplie ; qui sait ce qu'elle contient.",
					"Un sacchetto di pelle piccolo ma pieno. Il suo contenuto non è noto.",
					"Eine kleine, aber volle Ledertasche, von unbekanntem Inhalt.",
					"Un morral de cuero pequeño pero lleno; se desconoce su contenido.",
					"Algibeira de couro pequena, mas cheia de conteúdo desconhecido.",
					"Маленькая, но туго набитая неизвестно чем кожаная сумка.",
					"一个小而完整的皮囊，不知道里面装着什么。",
					"一個小而完整的皮囊，不知道裡面裝著什麼。"
				));

			// Position 38, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_questLocalMap",
				"A well detailed map of the local area. No doubt this would be quite useful to someone.",
				"Une carte très détaillée de la région. Elle sera certainement très utile à quelqu'un.",
				"Una mappa dettagliata dell'area circostante. Sarà sicuramente molto utile per qualcuno.",
				"Eine sehr detaillierte Karte der örtlichen Gegend. Sie ist zweifellos nützlich für jemanden.",
				"Un mapa muy detallado de la zona local. Sin duda puede ser muy útil para alguien.",
				"Mapa bem detalhado da área local. Não há dúvidas de que isto seria útil para alguém.",
				"Подробная карта местности. Обязательно кому-нибудь пригодится.",
				"一张很详细的局部区域地图。毫无疑问，这对某人来说非常有用。",
				"一張很詳細的局部區域地圖。毫無疑問，這對某人來說非常有用。"
			));

			// Position 39, plain texts.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questLockedBox",
					"Surely there's something of importance inside this small box.",
					"Cette petite boîte contient certainement quelque chose d'important.",
					"Di certo c'è qualcosa di importante in questa piccola scatola.",
					"In dieser kleinen Kiste befindet sich bestimmt etwas Wichtiges.",
					"Seguro que hay algo de gran importancia dentro de esta cajita.",
					"Certamente há algo de importante nesta caixinha.",
					"Внутри этой маленькой коробочки наверняка находится что-то важное.",
					"可以肯定的是这个小盒子里有一些重要的东西。",
					"可以肯定的是這個小盒子裡有一些重要的東西。"
				));

			// Position 40, plain texts.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questLoveLetter",
					"A deeply personal and sentimental letter, best left unread.",
					"Une lettre profondément personnelle et affectueuse, mais qui n'a jamais trouvé son destinataire.",
					"Una lettera molto personale e romantica, meglio evitare di leggerla.",
					"Ein sehr persönlicher und sentimentaler Brief, der am besten ungelesen bleibt.",
					"Una carta muy personal y sensiblera, será mejor no leerla.",
					"Uma carta muito pessoal e sentimental — é melhor nem ler.",
					"Очень личное сентиментальное письмо. Лучше его не читать.",
					"这是一封非常私人和伤感的信，最好不要读。",
					"這是一封非常私人和傷感的信，最好不要讀。"
				));

			// Position 41, plain texts.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questMysteriousPotion",
					"A mysterious liquid sloshes around in this sealed bottle.",
					"Un liquide mystérieux clapote dans cette bouteille fermée.",
					"In questa bottiglia sigillata è contenuto un liquido misterioso.",
					"Eine mysteriöse Flüssigkeit schwappt in dieser versiegelten Flasche.",
					"Hay un líquido misterioso chapoteando en esta botella sellada.",
					"Este frasco lacrado contém um líquido misterioso.",
					"В этой запечатанной бутылке плещется загадочная жидкость.",
					"神秘的液体在这个密封的瓶子里晃动。",
					"神秘的液體從這個密封的瓶子裡晃動。"
				));

			// Position 42, plain texts.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questSealedLetter",
					"An official looking letter, stamped with a wax seal.",
					"Une lettre officielle, cachetée par un sceau de cire.",
					"Una lettera dall'aria ufficiale, con un sigillo in ceralacca.",
					"Ein offiziell aussehender Brief, mit einem Wachssiegel versehen.",
					"Parece una carta oficial, con un sello lacrado.",
					"Carta de aparência oficial, com selo de cera carimbado.",
					"Официальное письмо, запечатанное воском.",
					"一封看起来很正式的信件，盖有蜡封。",
					"一封看起來很正式的信件，蓋有蠟封。"
				));

			// Position 43, plain texts.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questSealedScroll",
					"A scroll bearing the royal seal.",
					"Un parchemin marqué du sceau royal.",
					"Una pergamena con il sigillo reale.",
					"Eine Schriftrolle mit dem königlichen Siegel.",
					"Un pergamino con el sello real.",
					"Pergaminho com um selo real.",
					"Свиток с королевской печатью.",
					"一个有皇家印章的卷轴。",
					"一個有皇家印章的捲軸。"
				));

			// Position 44, the last entry of the first quest block.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
					"STR_questSupplyList",
					"A small ledger with a list of supplies.",
					"Un petit carnet contenant une liste de provisions.",
					"Una lista di provviste.",
					"Ein kleiner Lieferschein mit einer Liste an Vorräten.",
					"Un pequeño registro con una lista de suministros.",
					"Livro de registros com uma lista de suprimentos.",
					"Небольшой список припасов.",
					"一个有供应品列表的小账簿。",
					"一個有供應品列表的小賬簿。"
				));
			
			// Position 45, plain texts.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_royalJewel",
				"This highly decorative orb emits an overwhelming feeling of peace and tranquility. It must have a great purpose...",
				"Cet orbe extrêmement décoratif émet un sentiment irrésistible de paix et de tranquillité. Il doit avoir un noble but...",
				"Questa sfera decorativa trasmette una travolgente sensazione di pace e tranquillità. Il suo scopo deve essere importante...",
				"Diese stark verzierte Kugel gibt ein überwältigendes Gefühl des Friedens und der Ruhe frei. Sie muss einen wichtigen Zweck haben ...",
				"Este orbe tan decorativo emite un aura embriagadora de paz y tranquilidad. Debe de tener una función importante...",
				"Este orbe altamente decorativo emite uma sensação profunda de paz e serenidade. Deve ter um grande propósito...",
				"Эта украшенная сфера дарует чувство спокойствия и умиротворения. Должно быть, у нее своя цель...",
				"这个极具装饰性的球体释放出一股势不可挡的平静与安宁之感。这东西的用途肯定不一般……",
				"這個極具裝飾性的球體釋放出一股勢不可擋的平靜與安寧之感。這東西的用途肯定不一般……"
			));

			// Position 46. The English, Italian, German, Spanish, Portuguese and Russian texts end
			// with an escaped newline. The call closes on the line of the last text.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
                "STR_scrollidentify",
				"Reveals the identity of any unknown landmark. Can also be used to identify Mimics.\n",
				"Révèle l'identité d'un monument inconnu. Peut également être utilisé pour identifier les coffres piégés.",
				"Può rivelare l'identità di qualsiasi luogo sconosciuto. Si può usare anche per identificare le Repliche.\n",
				"Verrät die Identität eines unbekannten Wahrzeichens. Kann auch benutzt werden, um Mimiks zu identifizieren.\n",
				"Revela la identidad de cualquier lugar de referencia desconocido. También puede usarse para identificar imitaciones.\n",
				"Revela a identidade de qualquer marco desconhecido. Também pode identificar imitações.\n",
				"Помогает опознать любое неизвестное место на карте. Также может использоваться для опознания мимиков.\n",
				"这个卷轴可以揭示任何未知遭遇的本质，同时也可以用来鉴别某些仿制品。",
				"這個捲軸可以揭示任何未知遭遇的本質，同時也可以用來鑑別某些仿製品。"));

			// Position 47. It has no placeholder; the texts describe the range in words only.
			Rows.Add(
			new
			TextItemsDescriptionRow
			(
				"STR_scrollportal",
				"Creates a magic portal at your current location to a destination of your choosing within a small radius (determined by the user's intelligence).",
				"Créé un portail magique entre l'endroit où vous vous trouvez et la destination de votre choix dans un rayon donné (déterminé par l'intelligence de l'utilisateur).",
				"Crea un portale magico nella tua posizione attuale per una destinazione vicina a tua scelta (determinata dall'intelligenza dell'utilizzatore).",
				"Schafft ein magisches Portal an deinem aktuellen Standort zu einem Zielort deiner Wahl innerhalb eines kleinen Radius (wird von der Intelligenz des Nutzers bestimmt).",
				"Crea un portal mágico desde tu ubicación actual al destino que elijas dentro de un pequeño radio (determinado por la inteligencia de quien lo use).",
				"Cria um portal mágico na localização atual para um destino de sua escolha dentro de um pequeno raio (determinado pela inteligência do usuário).",
				"Создает рядом с вами магический портал, через который можно попасть в определенное место неподалеку (расстояние зависит от интеллекта персонажа).",
				"开启一个从当前位置通往目标位置（最大距离与智力正相关）的双向传送门。",
				"開啟一個從當前位置通往目標位置（最大距離與智力正相關）的雙向傳送門。"));

			// Position 48, plain texts with no format arguments.
			Rows.Add(
				new
					TextItemsDescriptionRow
				(
					"STR_scrollteleport",
					"Allows the user to instantly travel to an empty land hex within a given distance (determined by the user's intelligence).",
					"Permet à l'utilisateur de se rendre instantanément sur une case de terrain vide dans un rayon donné (déterminé par l'intelligence de l'utilisateur).",
					"Consente all'utilizzatore di viaggiare istantaneamente in un'area vuota entro una certa distanza (determinata dall'intelligenza dell'utilizzatore).",
					"Ermöglicht dem Nutzer, sofort zu einem leeren Landsechseck innerhalb einer vorgegeben Entfernung zu reisen (wird von der Intelligenz des Nutzers bestimmt).",
					"Permite a quien lo use viajar instantáneamente a un hexágono de tierra vacío dentro de una distancia específica (determinada por la inteligencia de quien lo use).",
					"Permite que o usuário viaje instantaneamente para um hexágono vazio dentro de certa distância (determinada pela inteligência do usuário).",
					"С его помощью игрок может мгновенно переместиться на определенное расстояние (зависящее от интеллекта персонажа).",
					"允许用户立即移动到给定距离内（取决于用户的智力）的空地六边格。",
					"允許用戶立即移動到給定距離內（取決於用戶的智力）的空地六邊格。"));
											
			// Position 49, added before STR_conMushroom to match the enum. Its texts match
			// position 50 except for one word in the English text.
			Rows.Add(
				new
				TextItemsDescriptionRow
				(
											"STR_conMushroomPoison",
											"Not to be mistaken with their poisonous counterparts, cave mushrooms are usually safe and have the ability to stave off death when consumed.",
											"À ne pas confondre avec leurs équivalents vénéneux, les Champignons de grotte sont sans danger et ont la capacité de conjurer la mort quand ils sont consommés.",
											"Da non confondere con la loro controparte velenosa, questi funghi delle caverne sono totalmente sicuri e, quando consumati, sono in grado di salvare dalla morte.",
											"Nicht zu verwechseln mit ihren giftigen Gegenstücken, sind Höhlenpilze vollkommen sicher und haben die Fähigkeit, beim Verzehr den Tod abzuwehren.",
											"Las setas de la cueva son totalmente seguras y tienen la capacidad de prevenir la muerte al ser consumidas; no deben confundirse con sus equivalentes venenosas.",
											"Diferente dos seus semelhantes venenosos, os cogumelos da caverna são perfeitamente seguros e, quando ingeridos, têm a capacidade de postergar a morte.",
											"Пещерные грибы не следует путать с их ядовитыми родственниками: первые абсолютно безопасны и защищают от смерти, если их съесть.",
					"不要将它们与有毒的同类相混淆，洞穴蘑菇是绝对安全的，并且使用后能够抵御死亡。",
					"不要將它們與有毒的同類相混淆，洞穴蘑菇是絕對安全的，並且使用後能夠抵禦死亡。"
				));

				// Position 50. It shares all non-English texts with position 49.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conMushroom",
											"Not to be mistaken with their poisonous counterparts, cave mushrooms are perfectly safe and have the ability to stave off death when consumed.",
											"À ne pas confondre avec leurs équivalents vénéneux, les Champignons de grotte sont sans danger et ont la capacité de conjurer la mort quand ils sont consommés.",
											"Da non confondere con la loro controparte velenosa, questi funghi delle caverne sono totalmente sicuri e, quando consumati, sono in grado di salvare dalla morte.",
											"Nicht zu verwechseln mit ihren giftigen Gegenstücken, sind Höhlenpilze vollkommen sicher und haben die Fähigkeit, beim Verzehr den Tod abzuwehren.",
											"Las setas de la cueva son totalmente seguras y tienen la capacidad de prevenir la muerte al ser consumidas; no deben confundirse con sus equivalentes venenosas.",
											"Diferente dos seus semelhantes venenosos, os cogumelos da caverna são perfeitamente seguros e, quando ingeridos, têm a capacidade de postergar a morte.",
											"Пещерные грибы не следует путать с их ядовитыми родственниками: первые абсолютно безопасны и защищают от смерти, если их съесть.",
					"不要将它们与有毒的同类相混淆，洞穴蘑菇是绝对安全的，并且使用后能够抵御死亡。",
					"不要將它們與有毒的同類相混淆，洞穴蘑菇是絕對安全的，並且使用後能夠抵禦死亡。"
				));
									
			// Position 51. The amount 5 is written into the text itself, not passed as a format
			// argument.
			Rows.Add(
						new
					TextItemsDescriptionRow
					(
											"STR_herbPurple",
											"Using this herb will fully restore a character to perfect health but reduce Max HP by 5.",
											"Utiliser cette herbe permet de soigner complètement son utilisateur, mais réduit légèrement les PV max.",
											"Chi usa quest'erba otterrà un recupero totale, ma i suoi PS massimi saranno leggermente ridotti.",
											"Dieses Kraut stellt die Gesundheit eines Charakters vollständig wieder her, reduziert aber die max. LP um 5.",
											"Usar esta hierba restaurará por completo toda la vida, pero reduce los PS máximos en 5.",
											"Use esta erva para restaurar-se completamente, mas com uma redução do máximo de PV.",
											"Используйте эту траву, чтобы полностью вылечиться. Однако она слегка уменьшает макс. ОЖ.",
					"这种草药能够完全恢复使用者的生命值，但是会令其最大生命值减少5点。",
					"這種草藥能夠完全恢復使用者的生命值，但是會令其最大生命值減少5點。"
				));

				// Position 52, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conChaosRelic",
											"Using this relic will fully heal the entire party but increase Chaos.",
											"Utiliser cette relique soigne le groupe, mais augmente le Chaos.",
											"Questa reliquia guarirà completamente l'intero gruppo, ma farà aumentare il Caos.",
											"Dieses Relikt heilt die gesamte Gruppe, aber erhöht Chaos.",
											"Esta reliquia sanará por completo a todo el grupo pero aumenta el Caos.",
											"Use esta relíquia para curar totalmente todo o grupo, o que, por sua vez, aumenta o caos.",
											"Эта святыня позволяет вылечить всю группу, однако она увеличивает уровень Хаоса.",
					"使用这个遗物将使整个队伍完全恢复，但是会增加混沌。",
					"使用這個遺物將使整個隊伍完全恢復，但是會增加混沌。"
				));

				// Position 53, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbDeadLotus",
											"This plant will curse those who use it but also stave off death for a short time",
											"Cette plante maudira ses utilisateurs mais peut également éloigner la mort pendant une courte durée",
											"Questa pianta maledirà coloro che la utilizzano, ma impedirà la morte per un breve lasso di tempo",
											"Diese Pflanze wird jene verfluchen, die sie benutzen, aber auch für kurze Zeit den Tod aufhalten.",
											"Esta planta maldecirá a aquellos que la usen, pero también mantendrá a raya a la muerte durante un tiempo",
											"Esta planta amaldiçoará quem a usar, mas protelará a morte por um curto período.",
											"Тот, кто использует это растение, будет проклят, но ненадолго спасен от смерти",
					"这种植物会诅咒那些使用它的人，但也会使你在短时间内抵御死亡。",
					"這種植物會詛咒那些使用它的人，但也會使你在短時間內抵禦死亡。"
				));

				// Position 54, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbCowardsClover",
											"Use this clover to immediately flee any combat, but skip your next turn",
											"Consommez ce trèfle pour fuir immédiatement un combat et passer votre prochain tour.",
											"Consuma questo trifoglio per fuggire immediatamente da qualsiasi combattimento. Salterai il turno successivo.",
											"Verspeise diesen Klee, um sofort aus jedem Kampf zu fliehen, aber setze im nächsten Zug aus.",
											"Consume este trébol para huir inmediatamente de cualquier combate, pero perderás el siguiente turno.",
											"Consuma este trevo para fugir imediatamente de qualquer combate e pular seu próximo turno.",
											"Используйте этот клевер, чтобы избежать любой битвы. При этом придется пропустить свой ход.",
					"吃了这朵三叶草能立即逃离任何战斗，但会跳过你的下一回合。",
					"吃了這朵三葉草能立即逃離任何戰鬥，但會跳過你的下一回合。"
				));

				// Position 55, the last consumable before the effect labels.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conCurePotion",
											"Inititally created as a powerful antidote to cure all ailments, this sugary beverage is now consumed just for the taste.",
											"Créée à l'origine comme antidote puissant pour guérir toutes les afflictions, cette boisson sucrée est désormais simplement bue pour son goût.",
											"Creata inizialmente come potente antidoto per tutte le anomalie, questa bevanda zuccherata viene ora consumata solo per il suo sapore.",
											"Ursprünglich wurde dieses süße Getränk als potentes Gegenmittel gegen alle Leiden entwickelt, heute wird es aber nur noch des Geschmacks wegen getrunken.",
											"Esta bebida azucarada era inicialmente un poderoso antídoto para curar todas las aflicciones, pero ahora también se toma por su sabor.",
											"Criada inicialmente como um antídoto potente para curar todos os males, essa bebida açucarada agora é consumida pelo seu sabor.",
											"Этот сладкий напиток изначально создавался в качестве мощного средства от всех недугов, а теперь его пьют только из-за вкуса.",
					"这是一种最初为了治愈所有的疾病所研发的强有力解毒剂，可是现在只是作为一种甜饮料被大众消费着。",
					"這是一種最初為了治愈所有的疾病所研發的強有力解毒劑，可是現在只是作為一種甜飲料被大眾消費著。"
				));

				// Position 56, the first of the short effect and targeting labels, which run to
				// position 69.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_UsedAsCombatAction",
											"Used as a combat action",
											"Compte comme une action de combat",
											"Utilizzato come azione di combattimento",
											"Als Kampfaktion nutzbar",
											"Se usa como una acción de combate",
											"Usado como ação de combate",
											"Использовано в качестве боевого действия",
					"将作为战斗动作来使用",
					"將作為戰鬥動作來使用"
				));

				// Position 57. {0} is followed directly by a percent sign, so an argument of 25
				// gives "25% chance to shock"; the French and German texts put a space before the
				// sign.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_ChanceToShock",
											"{0}% chance to shock",
											"{0} % de chance d'étourdir",
											"{0}% possibilità di scossa",
											"{0} % Chance auf Schock",
											"{0} % de probabilidad de causar conmoción",
											"{0}% de chance de eletrocutar",
											"{0}% шанс оглушить",
					"{0}% 几率导致麻痹",
					"{0}% 機率導致麻痺"
				));

				// Position 58, the same {0}% pattern as position 57.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_ChanceToFreeze",
											"{0}% chance to freeze",
											"{0} % de chance de geler",
											"{0}% possibilità di congelamento",
											"{0} % Chance auf Gefrieren",
											"{0} % de probabilidad de congelación",
											"{0}% de chance de congelar",
											"{0}% шанс заморозить",
					"{0}% 几率导致冻结",
					"{0}% 機率導致凍結"
				));

				// Position 59, the same {0}% pattern as position 57.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_ChanceToBurn",
											"{0}% chance to enflame",
											"{0} % de chance d'enflammer",
											"{0}% possibilità di incendio",
											"{0} % Chance auf Entflammen",
											"{0} % de probabilidad de prender fuego",
											"{0}% de chance de inflamar",
											"{0}% шанс на воспламенение",
					"{0}% 几率导致灼烧",
					"{0}% 機率導致灼燒"
				));

				// Position 60. The Russian text joins the number and the following word with an
				// escaped no-break space, so a wrap cannot separate them.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_PlusPartyResist",
											"+{0} Party Resistance",
											"+{0} à la résistance du groupe",
											"+{0} Resistenza gruppo",
											"+{0} Gruppenwiderstand",
											"+{0} de resistencia de grupo",
											"+{0} de resistência do grupo",
											"+{0}\u00A0к сопротивлению группы",
					"+{0} 队伍魔抗",
					"+{0} 隊伍魔抗"
				));

				// Position 61, a single {0} amount after a literal plus sign.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_PlusPartyArmor",
											"+{0} Party Armor",
											"+{0} à l'armure du groupe",
											"+{0} Armatura gruppo",
											"+{0} Gruppenrüstung",
											"+{0} de armadura de grupo",
											"+{0} de armadura do grupo",
											"+{0} к броне группы",
					"+{0} 队伍护甲",
					"+{0} 隊伍護甲"
				));

				// Position 62. Most texts put a percent sign after {0}, but the English and
				// Portuguese texts do not.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_PlusPartyEvade",
											"+{0} Party Evasion",
											"+{0} % à l'esquive du groupe",
											"+{0}% Schivata gruppo",
											"+{0} % Gruppenausweichen",
											"+{0} % de evasión de grupo",
											"+{0} de esquiva do grupo",
											"+{0}% к уклонению группы",
					"+{0}% 队伍闪避",
					"+{0}% 隊伍閃避"
				));

				// Position 63. An argument of 10 would give "+10% Party Attack Damage".
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_PlusPartyAttackDmg",
											"+{0}% Party Attack Damage",
											"+{0} % aux dégâts d'attaque du groupe",
											"+{0}% Danni attacco del gruppo",
											"+{0}% Gruppenangriffsschaden",
											"+{0} % de daño de ataque de grupo",
											"+{0}% de dano de ataque do grupo",
											"+{0}% к урону от атаки группы",
					"+{0}% 队伍攻击伤害",
					"+{0}% 隊伍攻擊傷害"
				));

				// Position 64, a fixed label.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_CombatOnly",
											"Combat use only",
											"Uniquement pour utilisation au combat",
											"Solo per uso in combattimento",
											"Nur für den Kampf",
											"Solo en combates",
											"Uso apenas em combate",
											"Только для использования в бою",
					"仅战斗使用",
					"僅戰鬥使用"
				));

				// Position 65, a fixed label.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_TargetsAllEnemies",
											"Targets all enemies",
											"Cible tous les ennemis",
											"Bersaglia tutti i nemici",
											"Visiert alle Gegner an",
											"Apunta a todos los enemigos",
											"Mira em todos os inimigos",
											"Действует против всех врагов",
					"以所有敌人为目标",
					"以所有敵人為目標"
				));

				// Position 66, a fixed label.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_TargetsSingleEnemy",
											"Targets single enemy",
											"Cible un seul ennemi",
											"Bersaglia un solo nemico",
											"Visiert einen Gegner an",
											"Apunta a un enemigo",
											"Mira um inimigo",
											"Действует против одного врага",
					"以单个敌人为目标",
					"以單個敵人為目標"
				));


				// Position 67, a fixed label. It is preceded by an extra blank line that has no
				// effect on order.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_TargetsEntireParty",
											"Targets party",
											"Cible le groupe",
											"Bersaglia il gruppo",
											"Visiert Gruppe an",
											"Apunta al grupo",
											"Mira o grupo",
											"Действует против группы",
					"以己方全队为目标",
					"以己方全隊為目標"
				));

				// Position 68, a fixed label.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_UsesCombatTurn",
											"Uses full combat turn",
											"Utilise tout le tour de combat",
											"Utilizza turno di combattimento completo",
											"Dauert einen ganzen Kampfzug",
											"Usa un turno de combate completo",
											"Usa o turno de combate por completo",
											"Использует полный боевой разворот",
					"消耗完整战斗回合",
					"消耗完整戰鬥回合"
				));

				// Position 69. An argument of 12 gives "Deals +12 direct damage".
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_DirectDmg",
											"Deals +{0} direct damage",
											"Inflige +{0} de dégâts directs",
											"Infligge +{0} danni diretti",
											"Fügt +{0} direkten Schaden zu",
											"Inflige +{0} de daño directo",
											"Causa +{0} de dano direto",
											"Наносит +{0} прямого урона",
					"造成 +{0} 的直接伤害",
					"造成 +{0} 的直接傷害"
				));

				// Position 70, the one row with two placeholders. With string.Format, the
				// arguments (2, 5) give "+2 Movement" and "+5 Speed", and passing only one
				// argument would throw a FormatException.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbAction1",
											"Use this herb while traveling to gain +{0} Movement. Use it during combat to gain +{1} Speed",
											"Utilisez cette herbe pendant vos voyages pour obtenir +{0} points de mouvement. Utilisez-la pendant le combat pour obtenir +{1} points de vitesse",
											"Usa quest'erba durante il viaggio per ottenere +{0} Movimento. Usala durante il combattimento per ottenere +{1} Velocità",
											"Benutze dieses Kraut auf Reisen, um +{0} Bewegung zu erhalten. Benutze es im Kampf, um +{1} Geschwindigkeit zu erhalten.",
											"Usa esta hierba mientras viajas para ganar +{0} de movimiento. Úsala en combate para ganar +{1} de velocidad",
											"Use esta erva durante uma viagem para ganhar +{0} de movimento. Use-a durante o combate para ganhar {1} de velocidade",
											"Эта трава поможет получить +{0} передвижения во время путешествия. Увеличивает скорость на +{1} во время битвы.",
					"在旅行时使用这种草药，可以获得 +{0} 移动点数。在战斗中使用可以获得 +{1} 敏捷",
					"在旅行時使用這種草藥，可以獲得 +{0} 移動點數。在戰鬥中使用可以獲得 +{1} 敏捷"
				));

				// Position 71, plain texts with no placeholder.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbFiresilk",
											"Use this herb to be fully restored to perfect health",
											"Utilisez cette herbe pour regagner toute votre vie",
											"Usa quest’erba per un recupero totale della salute",
											"Benutze dieses Kraut, um die Gesundheit vollständig wiederherzustellen",
											"Usa esta hierba para restaurar por completo toda la salud",
											"Use esta erva para restaurar sua vida por completo",
											"Эта трава поможет полностью восстановить идеальное здоровье",
					"使用这种草药可以完全恢复生命值",
					"使用這種草藥可以完全恢復生命值"
				));

				// Position 72, a single {0} focus amount.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbFocus1",
											"Use this herb to replenish +{0} Focus",
											"Utilisez cette herbe pour récupérer +{0} points de concentration",
											"Usa quest’erba per rigenerare +{0} Concentrazione",
											"Benutze dieses Kraut, um +{0} Fokus wiederherzustellen",
											"Usa esta hierba para reponer +{0} de concentración",
											"Use esta erva para recuperar {0} de foco",
											"Эта трава поможет пополнить фокус на +{0}",
					"使用这种草药可以恢复 +{0} 专注值",
					"使用這種草藥可以恢復 +{0} 專注值"
				));

				// Position 73, a single {0} HP amount.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbGodsbeard1",
											"Use this herb to replenish +{0} HP",
											"Utilisez cette herbe pour récupérer +{0} PV",
											"Usa quest’erba per rigenerare +{0} PS",
											"Benutze dieses Kraut, um +{0} LP wiederherzustellen",
											"Usa esta hierba para reponer +{0} de PS",
											"Use esta erva para recuperar {0} de PV",
											"Эта трава поможет пополнить ОЖ на +{0}",
					"使用这种草药可以恢复 +{0} 生命值",
					"使用這種草藥可以恢復 +{0} 生命值"
				));

				// Position 74. Only the English text ends with an escaped newline.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbHagsBane",
											"Use this herb to be relieved of all curses\n",
											"Utilisez cette herbe pour faire disparaître toutes vos malédictions",
											"Usa quest’erba per guarire da tutte le maledizioni",
											"Benutze dieses Kraut, um von allen Flüchen befreit zu werden",
											"Usa esta hierba para liberarte de todas las maldiciones",
											"Use esta erva para se livrar de todas as maldições",
											"Эта трава избавляет от всех проклятий",
					"使用这种草药可以解除所有诅咒",
					"使用這種草藥可以解除所有詛咒"
				));

				// Position 75. An escaped newline splits the travel sentence from the combat
				// sentence in most texts, and {0} fills the evasion amount.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbHermitgrass",
											"Use this herb while traveling to become undetectable.\nUse it during combat to gain +{0} Evasion\n",
											"Utilisez cette herbe pendant vos voyages pour devenir indétectable.\nUtilisez-la pendant le combat pour obtenir +{0} points d'esquive",
											"Usa quest'erba durante il viaggio per non essere individuabile.\nUsala durante il combattimento per ottenere +{0} Elusione",
											"Benutze dieses Kraut beim Reisen, um unauffindbar zu werden. Benutze es im Kampf, um +{0} Ausweichen zu erhalten",
											"Usa esta hierba mientras viajas para ser indetectable.\nUsa esta hierba en combate para ganar +{0} de evasión",
											"Use esta erva durante uma viagem para ficar indetectável.\nUse-a durante o combate para ganhar {0} de esquiva",
											"Эта трава поможет стать невидимым во время путешествия.\nУвеличивает уклонение на +{0} во время битвы.",
					"在旅行时使用这种草药能让使用者无法被察觉。\n在战斗中使用可以获得 +{0} 闪避",
					"在旅行時使用這種草藥能讓使用者無法被察覺。\n在戰鬥中使用可以獲得 +{0} 閃避"
				));

				// Position 76, a single {0} experience amount.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbXp1",
											"Use this herb to gain +{0} XP",
											"Utilisez cette herbe pour obtenir +{0} points d'EXP",
											"Usa quest'erba per ottenere +{0} PE",
											"Benutze dieses Kraut, um +{0} EP zu erhalten",
											"Usa esta hierba para ganar +{0} de EXP",
											"Use esta erva para ganhar {0} de EXP",
											"Эта трава поможет получить +{0} ОЖ",
					"使用这种草药可以获得 +{0} 经验值",
					"使用這種草藥可以獲得 +{0} 經驗值"
				));

				// Position 77. The French and Portuguese texts place {0} at the end of the
				// sentence, which works because the placeholder is matched by number, not by
				// position.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_herbPanax1",
											"Use this herb to cure {0} poison, bleeding, and all elemental effects",
											"Utilisez cette herbe pour guérir le poison, les saignements et tous les effets élémentaires de {0}",
											"Usa quest’erba per curare {0} Veleno, Sanguinamento e tutti gli effetti elementali",
											"Benutze dieses Kraut, um {0} Gift, Blutung und alle Elementareffekte zu kurieren",
											"Usa esta hierba para curar {0} de veneno, sangrado y todos los efectos elementales",
											"Use esta erva para remover veneno, sangramento e todos os efeitos elementais de {0}",
											"Эта трава исцеляет {0} отравления, кровотечения и все стихийные повреждения",
					"使用这种草药可以治愈 {0} 中毒、流血和元素伤害带来的效果。",
					"使用這種草藥可以治愈 {0} 中毒、流血和元素傷害帶來的效果。"
				));

				// Position 78, a fixed label.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_CureAilments",
											"Cures all ailments",
											"Guérit toutes les afflictions",
											"Cura tutte le anomalie",
											"Kuriert alle Leiden",
											"Cura todas las aflicciones",
											"Remove todas as penalidades",
											"Исцеляет все недуги",
					"治愈所有疾病",
					"治愈所有疾病"
				));

				// Position 79, the last of the labels in this group.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_ReplenishAllFocus",
											"Replenishes all Focus",
											"Remplit toute la concentration",
											"Rigenera tutta la Concentrazione",
											"Stellt sämtlichen Fokus wieder her",
											"Recupera toda la concentración",
											"Recupera todo o foco",
											"Восполняет весь Фокус",
					"恢复所有专注值",
					"恢復所有專注值"
				));


				// Position 80, with a {0} HP amount.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conCookie",
											"Delicious and nutritious, this cookie will replenish +{0} HP",
											"Délicieux et nutritif, ce gâteau vous rendra {0} PV",
											"Gustoso e nutriente, questo biscotto ripristina +{0} PS.",
											"Dieser leckere und nahrhafte Keks heilt +{0} LP",
											"Esta deliciosa y nutritiva galleta restaura +{0} de PS",
											"Delicioso e nutritivo, este biscoito recuperará +{0} de PV.",
											"Это вкусное и питательное печенье пополняет ОЖ на +{0}",
					"这块美味又营养的饼干能够恢复 +{0} 生命值",
					"這塊美味又營養的餅乾能夠恢復 +{0} 生命值"
				));

				// Position 81, with {0} as the number of turns.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conCausticInk",
											"Use of this liquid will keep the Kraken at bay for +{0} turns",
											"Utilisez ce liquide pour tenir le Kraken éloigné pendant {0} tours",
											"Questo liquido terrà il Kraken a bada per +{0} turni",
											"Das Benutzen dieser Flüssigkeit wird den Kraken für +{0} Züge im Zaum halten",
											"El uso de este líquido mantendrá a raya al Kraken durante +{0} turnos",
											"O uso deste líquido espantará o Kraken por +{0} turnos.",
											"С помощью этой жидкости можно удерживать кракена в бухте в течение +{0} ходов",
					"使用这种液体会使海怪在 +{0} 回合内困于海湾中",
					"使用這種液體會使海怪在 +{0} 回合內困於海灣中"
				));

				// Position 82, the first of the appended quest items.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questLedger",
											"An old dusty book used to track gold transactions.",
											"Un vieux livre poussiéreux servant à consigner les transactions d'or.",
											"Un vecchio libro impolverato usato per tenere il conto delle transazioni in oro.",
											"Ein altes verstaubtes Buch, mit dem Goldtransaktionen verfolgt werden.",
											"Un viejo y polvoriento libro que se usa para seguir las transacciones de oro.",
											"Um livro velho e empoeirado usado para transações com ouro.",
											"Старая запыленная книга, которая нужна для записи операций с золотом.",
					"一本落满灰尘的旧书，是用来记录黄金交易的。",
					"一本落滿灰塵的舊書，是用來記錄黃金交易的。"
				));

				// Position 83, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questDiary",
											"A small book filled with someones intimate secrets. It smells of rose petals.",
											"Un petit livre rempli des secrets intimes d'un inconnu. Il sent les pétales de rose.",
											"Un piccolo quaderno pieno dei segreti più intimi di una persona. Profuma di petali di rose.",
											"Ein kleines Buch, dass mit den intimen Geheimnissen von jemandem gefüllt ist. Es riecht nach Rosenblüten.",
											"Un pequeño libro repleto de los secretos e intimidades de alguien. Huele a pétalos de rosa.",
											"Um pequeno livro cheio de segredos de alguém. Tem perfume de rosas.",
											"Маленькая книжка, полная чьих-то тайн. Она пахнет лепестками роз.",
					"一本写满了亲密秘密的小书。闻起来像玫瑰花瓣。",
					"一本寫滿了親密秘密的小書。聞起來像玫瑰花瓣。"
				));

				// Position 84, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questShovel",
											"Recently caked with fresh dirt and showing signs of wear and tear, this shovel has seen better days.",
											"Cette pelle couverte de terre fraîche et pleine de marques d'usure n'est plus toute neuve.",
											"Recentemente imbrattata di terra fresca e sfoggiante segni di usura, questa vanga ha visto giorni migliori.",
											"Zeigt Zeichen von Abnutzung und wurde erst vor kurzem mit frischer Erde beschmutzt. Diese Schaufel hat schon bessere Tage gesehen.",
											"Esta pala ha visto días mejores, está cubierta con tierra fresca y muestra signos de desgaste.",
											"Coberta de sujeira recente e mostrando sinais de deterioração, esta pá já teve dias melhores.",
											"Когда-то и эта лопата была новой, а сейчас она покрыта свежей грязью и явно не раз побывала в деле.",
					"上面有结块的新鲜泥土，有磨损破坏的痕迹，这把铲子以前肯定比现在好些。",
					"上面有結塊的新鮮泥土，有磨損破壞的痕跡，這把鏟子以前肯定比現在好些。"
				));

				// Position 85, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questCaseMead",
											"A crate holding several bottles of luke warm mead.",
											"Une caisse contenant plusieurs bouteilles d'hydromel tiède.",
											"Una cassa contenente diverse bottiglie di idromele tiepido.",
											"Eine Kiste mit einigen Flaschen lauwarmen Mets.",
											"Un contenedor con varias botellas de hidromiel templado.",
											"Um caixote com várias garrafas de hidromel morno.",
											"Ящик с несколькими бутылками теплой медовухи.",
					"一个装着几瓶暖暖的蜜酒的板条箱。",
					"一個裝著幾瓶暖暖的蜜酒的板條箱。"
				));

				// Position 86, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questDeathCert",
											"A hastily written letter addressed to the unfortunate family of a recently deceased adventurer.",
											"Une lettre rédigée à la hâte et adressée à la malheureuse famille d'un aventurier récemment décédé.",
											"Una lettera scritta in tutta fretta alla sfortunata famiglia di un avventuriero recentemente trapassato.",
											"Ein hastig geschriebener Brief an die glücklose Familie eines kürzlich verstorbenen Abenteurers.",
											"Una carta escrita con rapidez dirigida a la desafortunada familia de un aventurero fallecido recientemente.",
											"Uma carta escrita às pressas, endereçada à infeliz família de um aventureiro morto recentemente.",
											"Поспешно написанное письмо, адресованное несчастной семье недавно погибшего путешественника.",
					"一封匆忙写就的信件，寄给某位最近不幸身亡的冒险者的家人。",
					"一封匆忙寫就的信件，寄給某位最近不幸身亡的冒險者的家人。"
				));

				// Position 87. Position 88 carries the same nine texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conMead",
											"Consuming this drink temporarily numbs pain and fully negates all damage from the next attack.",
											"Consommer cette boisson rend temporairement insensible à la douleur et annule tous les dégâts de la prochaine attaque.",
											"Il consumo di questa bevanda riduce temporaneamente il dolore e annulla tutti i danni del prossimo attacco.",
											"Dieses Getränk lindert vorübergehend Schmerzen und negiert den kompletten Schaden des nächsten Angriffs.",
											"Consumir esta bebida alivia el dolor de forma temporal y niega completamente el daño del próximo ataque.",
											"Consumir esta bebida aliviará a dor temporariamente e negará todo o dano do próximo ataque.",
											"Выпивший этот напиток временно теряет чувствительность к боли и не получает урона от следующей атаки.",
					"喝下该饮品就能暂时忘却痛苦，完全抵消下次攻击受到的所有伤害。",
					"喝下該飲品就能暫時忘卻痛苦，完全抵消下次攻擊受到的所有傷害。"
				));

				// Position 88, the same texts as position 87 under its own key.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conMeadPoison",
											"Consuming this drink temporarily numbs pain and fully negates all damage from the next attack.",
											"Consommer cette boisson rend temporairement insensible à la douleur et annule tous les dégâts de la prochaine attaque.",
											"Il consumo di questa bevanda riduce temporaneamente il dolore e annulla tutti i danni del prossimo attacco.",
											"Dieses Getränk lindert vorübergehend Schmerzen und negiert den kompletten Schaden des nächsten Angriffs.",
											"Consumir esta bebida alivia el dolor de forma temporal y niega completamente el daño del próximo ataque.",
											"Consumir esta bebida aliviará a dor temporariamente e negará todo o dano do próximo ataque.",
											"Выпивший этот напиток временно теряет чувствительность к боли и не получает урона от следующей атаки.",
					"喝下该饮品就能暂时忘却痛苦，完全抵消下次攻击受到的所有伤害。",
					"喝下該飲品就能暫時忘卻痛苦，完全抵消下次攻擊受到的所有傷害。"
				));

				// Position 89. The English text has no "+" or "%" around {0}, while the Spanish,
				// Portuguese and Russian texts add both, so the same argument appears differently
				// by language.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conRootsworth",
											"Drinking this delicious tea temporarily increases combat speed by {0}.",
											"Buvez ce thé délicieux pour augmenter temporairement votre vitesse d'attaque de {0}.",
											"Bevendo questo delizioso tè, la tua velocità di combattimento sarà temporaneamente incrementata di {0}.",
											"Dieser köstliche Tee erhöht die Kampfgeschwindigkeit vorübergehend um {0}.",
											"Beber este delicioso té aumenta temporalmente la velocidad de combate en +{0}%.",
											"Beber este chá delicioso aumenta temporariamente a velocidade do combate em +{0}%.",
											"Выпейте этот чудесный чай, и ваша скорость боя увеличится на +{0}%.",
					"喝下该美味的茶就能暂时让战斗速度提高{0} 。",
					"喝下該美味的茶就能暫時讓戰鬥速度提高{0} 。"
				));

				// Position 90. An argument of 20 gives "+20%" in the English text.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_conFahrulMule",
											"Drinking this mysterious concoction will temporarily boost attack damage by +{0}%.",
											"Buvez cette mystérieuse concoction pour augmenter temporairement vos dégâts d'attaque de +{0} %.",
											"Bevendo questo misterioso intruglio, i danni attacco saranno temporaneamente incrementati di +{0}%.",
											"Trink dieses mysteriöse Gebräu und dein Angriffsschaden erhöht sich vorübergehend um +{0} %.",
											"Beber este misterioso brebaje mejorará temporalmente el daño de tus ataques en +{0}%.",
											"Beber esta misteriosa mistura aumentará temporariamente a o dano de ataque em +{0}%.",
											"Выпейте эту загадочную смесь, чтобы урон от ваших атак временно возрос на +{0}%.",
					"喝下这种神秘的调和品将会暂时让战斗伤害提高+{0}%!",
					"喝下這種神秘的調和品將會暫時讓戰鬥傷害提高+{0}%!"
				));

				// Position 91, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_scrollvision",
											"Removes clouds and finds all hidden locations within the given radius on the overworld map.",
											"Dissipe les nuages et révèle tous les lieux cachés situés dans un certain rayon sur la carte du monde.",
											"Rimuove le nuvole e trova tutti i luoghi nascosti entro il raggio indicato sulla mappa della superficie.",
											"Entfernt Wolken und findet alle versteckten Orte innerhalb des entsprechenden Radius auf der Oberweltkarte.",
											"Elimina las nubes y encuentra todas las ubicaciones ocultas dentro de un radio determinado del mapa del supramundo.",
											"Remove nuvens e encontra todos os locais escondidos no raio especificado no mundo à superfície.",
											"Разгоняет тучи и обнаруживает все скрытые места на карте мира в определенных пределах.",
					"可以移除世界地图上指定范围内的所有云雾，同时显示隐藏地点。",
					"可以移除世界地圖上指定範圍內的所有云霧，同時顯示隱藏地點。"
				));

				// Position 92, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_scrollpurify",
											"Clears all corrupted hexes within the given radius on the overworld map.",
											"Élimine toutes les cases corrompues dans un certain rayon sur la carte du monde.",
											"Libera tutti gli esagoni corrotti entro il raggio indicato sulla mappa della superficie.",
											"Räumt alle verdorbenen Sechsecke innerhalb des entsprechenden Radius auf der Oberweltkarte.",
											"Elimina todos los hexágonos corruptos dentro de un radio determinado del mapa del supramundo.",
											"Elimina todos os hexágonos corrompidos no raio especificado no mundo à superfície.",
											"Очищает все испорченные шестиугольники на карте мира в определенных пределах.",
					"可以移除世界地图上指定范围内的所有被腐蚀的地格。",
					"可以移除世界地圖上指定範圍內的所有被腐蝕的地格。"
				));

				// Position 93. The amount 1 is literal text, not a placeholder.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questPartyLife",
											"Increases the Life Pool by 1.",
											"Le total de vie augmente de 1.",
											"Aumenta il totale delle vite di 1.",
											"Erhöht den Lebensvorrat um 1.",
											"Aumenta la Reserva de vida en 1.",
											"O Reservatório de Vida aumenta em 1.",
											"Повышает жизненную силу на 1.",
					"生命池提高1 。",
					"生命池提高1 。"
				));

				// Position 94, plain texts.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_questKeyArmory",
											"An easily misplaced yet seemingly invaluable key to an ancient armory.",
											"Une clé d'une valeur inestimable donnant accès à une armurerie antique, mais qui se perd facilement.",
											"Una chiave certamente mal riposta ma apparentemente preziosissima di un'antica armeria.",
											"Ein leicht zu verlegender und doch beinahe unersetzlicher Schlüssel zu einer uralten Rüstkammer.",
											"Una llave fácil de perder pero aparentemente de valor incalculable que abre una armería antigua.",
											"Uma chave valiosa para um arsenal antigo, que é fácil de se perder.",
											"Этот ключ, который легко потерять, с первого взгляда кажется ненужным. Он открывает древнюю оружейную.",
					"一把容易放错地方却又异常珍贵的古代军械库钥匙。",
					"一把容易放錯地方卻又異常珍貴的古代軍械庫鑰匙。"
				));

				// Position 95, the last Add. After it Rows.Count is 96, one more than the highest
				// rowIds value, and any new row must follow here.
				Rows.Add(
					new
					TextItemsDescriptionRow
					(
											"STR_boat",
											"Exchange this deed at any port to receive a new boat!",
											"Échangez ces papiers dans un port pour recevoir un nouveau bateau !",
											"Scambia questo atto di proprietà in qualsiasi porto per ricevere una nuova barca!",
											"Tausche diese Urkunde bei einem beliebigen Hafen gegen ein neues Boot ein!",
											"¡Intercambia esta escritura en cualquier puerto para recibir un barco nuevo!",
											"Troque esse título em qualquer porto para receber um novo barco!",
											"Обменяйте эту купчую на новую лодку в любом порту!",
					"可用该证书在任意港口兑换一艘新船只!",
					"可用該證書在任意港口兌換一艘新船隻!"
				));
		}
	}
}

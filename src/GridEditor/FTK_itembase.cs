/*
 * Holds the authored data for one inventory item or weapon: price, icons, prefabs, the places it
 * can be bought or dropped, its slot and its type. Items and weapons share one ID enum that is
 * split by value. GetItemBase uses IsItemID to choose between FTK_itemsDB and FTK_weaponStats2DB
 * when looking an ID up. The read-only properties derive equip rules from m_ObjectType and
 * m_ObjectSlot alone. GetCost combines the stored gold value with the current realm stage and the
 * location's multiplier each time it is called.
 */
using System;
using UnityEngine;
using Google2u;

namespace GridEditor
{
	/// <summary>
	/// Abstract, so only concrete subclasses exist. GetItemBase hands back entries from either
	/// table as this base type.
	/// </summary>
	[Serializable]
	public abstract class FTK_itembase : GEDataBase
	{
		// Item =============================================
		public int m_MinLevel;
		/// <summary>
		/// Base price that GetCost passes to FTKUtil.Price, together with the location's cost
		/// multiplier.
		/// </summary>
		public int _goldValue;
		/// <summary>
		/// Asks GetCost for price scaling, but the flag only reaches FTKUtil.Price when the current
		/// realm stage also allows scaling.
		/// </summary>
		public bool m_PriceScale;
		/// <summary>
		/// Backing field for m_Icon. The next two fields back m_IconNonClickable and m_Prefab in
		/// the same way.
		/// </summary>
		public Sprite _icon;
		public Sprite _iconNonClickable;
		public GameObject _prefab;
		public GameObject m_WearablePrefab;
		public GameObject m_WearablePrefabM;

		// Availability =============================================
		[PropertyPage( "Availability" )]
		public bool m_TownMarket;
		[PropertyPage( "Availability" )]
		public bool m_NightMarket;
		[PropertyPage( "Availability" )]
		public bool m_DungeonMerchant;
		[PropertyPage( "Availability" )]
		public bool m_Dropable;

		// Other  =============================================
		[PropertyPage( "Other" )]
		public GameObject m_BrokenPrefab;
		[PropertyPage( "Other" )]
		public bool m_BackpackEquip;
		[PropertyPage( "Other" )]
		public bool m_CursedItem;
		/// <summary>
		/// Read by m_Beltable and m_WeaponHands. It is set independently of m_ObjectType, and the
		/// two are never cross-checked here.
		/// </summary>
		public ObjectSlot m_ObjectSlot;
		[EnumFilter]
		public FTK_itemRarityLevel.ID m_ItemRarity = FTK_itemRarityLevel.ID.uncommon;
		public int m_MaxLevel = 6;
		public int _shopStock = 1;  // item quantity appering in a shop	
		[EnumFilter]
		public ObjectType m_ObjectType = ObjectType.none;

		// ===============================
		//
		// ===============================
		public static FTK_itembase.ID GetEnum(string _id)
		{
			// Names match case-insensitively, so "COINS" and "coins" both give coins. Enum.Parse
			// also accepts a numeric string such as "18". Null throws ArgumentNullException, which
			// derives from ArgumentException, so it lands in the catch below.
			try
			{
				return (FTK_itembase.ID)Enum.Parse( typeof(FTK_itembase.ID), _id, true );
			}
			catch(ArgumentException)
			{
				// An unknown, empty or null name logs a warning and returns None (-1) rather than
				// throwing, so callers must handle None themselves.
				UnityEngine.Debug.LogWarning(_id + "- not found in FTK_itembase");
				return FTK_itembase.ID.None;
			}
		}

		// ===============================
		// Properties
		// ===============================
		public Sprite m_Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		public Sprite m_IconNonClickable
		{
			get { return _iconNonClickable; }
			set { _iconNonClickable = value; }
		}
		public GameObject m_Prefab
		{
			get { return _prefab; }
			set { _prefab = value; }
		}
		/// <summary>
		/// Requires a non-null _poi whose m_HexLand is set, because the realm is read from it. _cow
		/// is used only to get the location's cost multiplier.
		/// </summary>
		public int GetCost(CharacterOverworld _cow, MiniHexInfo _poi)
		{
			// Start from the item's own flag; the realm check below can only turn scaling off,
			// never on.
			bool price = m_PriceScale;

			// Because of short-circuiting, the realm stage is looked up only when m_PriceScale is
			// true. Example: m_PriceScale true in a realm stage whose m_AllowPriceScale is false
			// gives Price(_goldValue, multiplier, false).
			if(price && !( GameDefinition.Instance.GetRealmStage(_poi.m_HexLand.GetRealm()).m_AllowPriceScale )) {
				price = false;
			}

			// The result is whatever FTKUtil.Price derives from the base value, the location
			// multiplier and the resolved flag; nothing is cached, so it is recomputed on every
			// call.
			return FTKUtil.Price(_goldValue, _poi.GetCostMultiplier(_cow), price);
		}
		/// <summary>
		/// True for seven types: armor, boots, helmet, necklace, shield, trinket and weapon. It is
		/// false for herbs, tools, candy, resources, story items, scrolls, orbs and none. Only
		/// m_ObjectType is checked, never m_ObjectSlot.
		/// </summary>
		public Boolean m_Equippable
		{
			get
			{
				if( m_ObjectType == ObjectType.armor || 
				    m_ObjectType == ObjectType.boots || 
				    m_ObjectType == ObjectType.helmet ||
				    m_ObjectType == ObjectType.necklace ||
				    m_ObjectType == ObjectType.shield ||
				    m_ObjectType == ObjectType.trinket ||
				    m_ObjectType == ObjectType.weapon )
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Depends only on the slot, so an entry in ObjectSlot.belt is beltable whatever its
		/// m_ObjectType.
		/// </summary>
		public Boolean m_Beltable
		{
			get
			{
				if( m_ObjectSlot == ObjectSlot.belt )
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Gives the hand count from the slot: oneHand gives 1 and twoHands gives 2. Every other
		/// slot, including pack, equip, helmet, boot and armor, gives 0, so 0 also means the entry
		/// is not held in the hands.
		/// </summary>
		public int m_WeaponHands
		{
			get
			{
				if( m_ObjectSlot == ObjectSlot.oneHand )
				{
					return 1;
				}
				if( m_ObjectSlot == ObjectSlot.twoHands )
				{
					return 2;
				}
				return 0;
			}
		}
		/// <summary>
		/// Type-based, so an entry of type shield is reported as one whatever its m_ObjectSlot
		/// says.
		/// </summary>
		public Boolean m_IsShield
		{
			get
			{
				if(m_ObjectType == ObjectType.shield)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Independent of the ID range that IsItemID tests: an entry counts as a weapon here only
		/// if its m_ObjectType is weapon.
		/// </summary>
		public Boolean m_IsWeapon
		{
			get
			{
				if(m_ObjectType == ObjectType.weapon)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// False at this level; because it is virtual, a subclass can override it to make its
		/// entries usable.
		/// </summary>
		public virtual bool m_Useable
		{
			get { return false; }
		}
		// ===============================
		// TextItem Management
		// ===============================
		public string GetLocalizedName()
		{
			// Builds the text key by prefixing STR_ to the string form of m_ID. For example, an
			// entry whose m_ID prints as coins is looked up as STR_coins through FTKHub.Localized
			// with the Google2u TextItems type.
			return FTKHub.Localized<Google2u.TextItems>("STR_" + m_ID.ToString());
		}

		/// <summary>
		/// Splits the shared ID space at 100000: item values here run from 0 to 343, and weapon
		/// values start at 100000. None (-1) is also below the cutoff, so it counts as an item ID
		/// and is looked up in FTK_itemsDB.
		/// </summary>
		public static bool IsItemID(FTK_itembase.ID _id)
		{
			// items and weapons share same base class. but GetEntry will fail if user 
			// searches in wrong DB.

			return ((int)_id < 100000);
		}

		/// <summary>
		/// Chooses the table by IsItemID. For example, conMirror (6) goes to FTK_itemsDB and
		/// bladeLongsword (100001) to FTK_weaponStats2DB. If the chosen table's GetEntry catches an
		/// ArgumentException, it logs a warning and this returns null.
		/// </summary>
		public static FTK_itembase GetItemBase(FTK_itembase.ID _id)
		{
			if(IsItemID(_id))
			{
				return TableManager.Instance.Get<FTK_itemsDB>().GetEntry(_id);
			}
			
			return TableManager.Instance.Get<FTK_weaponStats2DB>().GetEntry(_id);
		}

        /// <summary>
        /// Entries are fetched by the enum's integer value through GetEntryByInt, and numeric IDs
        /// elsewhere, such as lore unlock IDs, are cast back to this enum. Changing an existing
        /// value would therefore point stored data at a different entry.
        /// </summary>
        public enum ID
        {

            // All Items - Consumables, Herbs, Tools
            None = -1,
            herbGodsbeard1 = 0,
            herbPanax1 = 1,
            conLockpicks = 2,
            candyBlack = 3,
            royalJewel = 4,
            herbDeadLotus = 5,
            conMirror = 6,
            amuletToughness2 = 7,
            amuletSpeed1 = 8,
            amuletSpeed2 = 9,
            amuletToughness1 = 10,
            trinketMagic1 = 11,
            conTinderbox = 12,
            boat = 13,
            scrollteleport = 14,
            herbHagsBane = 15,
            amuletAwareness2 = 16,
            scrollvision = 17,
            coins = 18,
            candyBrew = 19,
            valeore = 20,
            bastardwood = 21,
            reapersplume = 22,
            fairystrand = 23,
            DungeonCavekey = 24,
            DungeonCellarkey = 25,
            DungeonFortresskey = 26,
            DungeonMazekey = 27,
            DungeonMinekey = 28,
            DungeonTemplekey = 29,
            DungeonTombkey = 30,
            DungeonHarazuelkey = 31,
            orbFullCure = 32,
            Dungeon10key = 33,
            Dungeon11key = 34,
            Dungeon12key = 35,
            Dungeon13key = 36,
            Dungeon14key = 37,
            Dungeon15key = 38,
            Dungeon16key = 39,
            Dungeon17key = 40,
            Dungeon18key = 41,
            Dungeon19key = 42,
            questKeyFragment = 43,
            armorRobe2 = 44,
            armorRobe5 = 45,
            armorCloak1 = 46,
            armorCloak2 = 47,
            armorCloak4 = 48,
            armorMedium1 = 49,
            armorMedium2 = 50,
            armorMedium3 = 51,
            armorMedium6 = 52,
            armorMedium4 = 53,
            armorMedium5 = 54,
            armorHeavy3 = 55,
            armorHeavy4 = 56,
            armorHeavy5 = 57,
            armorMagicHeavy = 58,
            armorCloth1 = 59,
            shieldroundwood = 60,
            shieldroundiron = 61,
            shieldbucklerwood = 62,
            shieldheaterwood = 63,
            shieldheateriron = 64,
            shieldtowerwood = 65,
            shieldmagic = 66,
            shieldmirror = 67,
            bootsLight1 = 68,
            bootsMedium2 = 69,
            bootsHeavy3 = 70,
            bootsHeavy5 = 71,
            bootsQuick = 72,
            bootsSwamp = 73,
            bootsBard3 = 74,
            bootsWizard4 = 75,
            helmetArcher2 = 76,
            helmetWizard4 = 77,
            helmetMedium3 = 78,
            helmetHeavy2 = 79,
            helmetHeavy5 = 80,
            helmetHeavy3 = 81,
            helmetMedium4 = 82,
            helmetWizard2 = 83,
            helmetMedium5 = 84,
            herbHermitgrass = 85,
            herbAction1 = 86,
            herbFocus1 = 87,
            herbXp1 = 88,
            questLoveLetter = 89,
            questSealedLetter = 90,
            questSealedScroll = 91,
            armorHeavy1 = 92,
            armorHeavy2 = 93,
            armorRobe3 = 94,
            armorCloth3 = 95,
            shieldbuckleriron = 96,
            shieldtoweriron = 97,
            bootsLight2 = 98,
            bootsWizard2 = 99,
            bootsLight4 = 100,
            bootsBard4 = 101,
            bootsMedium4 = 102,
            bootsWizard5 = 103,
            helmetWizard1 = 104,
            helmetArcher3 = 105,
            helmetBard3 = 106,
            helmetBard4 = 107,
            helmetFire = 108,
            bootsplayerhunter = 109,
            bootsplayerpriest = 110,
            bootsplayermayor = 111,
            helmetplayersmith = 112,
            helmetplayerhunter = 113,
            helmetplayerpriest = 114,
            helmetplayermayor = 115,
            bootsplayersmith = 116,
            bootsplayerbard = 117,
            helmetplayerbard = 118,
            scrollpurify = 119,
            fourleafclover = 120,
            lorebook = 121,
            amuletAwareness1 = 122,
            amuletFortitude1 = 123,
            amuletFortitude2 = 124,
            amuletTalent1 = 125,
            amuletTalent2 = 126,
            amuletVitality2 = 127,
            amuletVitality1 = 128,
            trinketDefense1 = 129,
            trinketEvade1 = 130,
            trinketPhysAttack1 = 131,
            trinketMagicAttack1 = 132,
            amuletGladiator1 = 133,
            amuletGladiator2 = 134,
            trinketPoisonImmune1 = 135,
            trinketStealImmune1 = 136,
            candyTaffy = 137,
            trinketFriend = 138,
            conGolfwaxit = 139,
            conRootsworth = 140,
            helmetHoodConflict = 141,
            shieldAegisHusher = 142,
            conFahrulMule = 143,
            backeritem9 = 144,
            shieldOutwornBuckler = 145,
            bootsKamiik = 146,
            helmetWhelk = 147,
            trinketLumotus = 148,
            trinketRainyDaySpecial = 149,
            trinketLitteratus = 150,
            backeritem16 = 151,
            backeritem17 = 152,
            helmetKuroMask = 153,
            helmetGamer = 154,
            herbCowardsClover = 155,
            trinketWarmRuby = 156,
            bootsKirbySlippers = 157,
            shieldroundwood02 = 158,
            shieldroundiron02 = 159,
            shieldmagic02 = 160,
            helmetMysticCat = 161,
            helmetArcher1 = 162,
            helmetMedium1 = 163,
            helmetBard2 = 164,
            helmetMedium2 = 165,
            helmetFocus = 166,
            armorCloth2 = 167,
            armorCloth4 = 168,
            armorCloak3 = 169,
            bootsMedium1 = 170,
            bootsWizard1 = 171,
            bootsBard2 = 172,
            helmetArcher4 = 173,
            armorRobe1 = 174,
            trinketSeeing = 175,
            trinketCurseImmune = 176,
            trinketFireImmune = 177,
            trinketIceImmune = 178,
            trinketLightningImmune = 179,
            shieldblacksmith = 180,
            helmetHeavy1 = 181,
            trinketFocus1 = 182,
            trinketFocus2 = 183,
            trinketClover = 184,
            questLocalMap = 185,
            questSupplyList = 186,
            questLockedBox = 187,
            questLeatherPouch = 188,
            questMysteriousPotion = 189,
            questKingsMazeMap = 190,
            herbFiresilk = 191,
            candyJawbreaker = 192,
            candyHoney = 193,
            scrollidentify = 194,
            amuletHunter1 = 195,
            amuletHunter2 = 196,
            amuletWizard1 = 197,
            amuletWizard2 = 198,
            amuletBard1 = 199,
            amuletBard2 = 200,
            trinketDefense2 = 201,
            trinketEvade2 = 202,
            trinketMagic2 = 203,
            trinketMagicAttack2 = 204,
            trinketPhysAttack2 = 205,
            conTreasureMap = 206,
            conCarnivalTicket = 207,
            helmetHeavy4 = 208,
            helmetArcher5 = 209,
            helmetWizard3 = 210,
            helmetWizard5 = 211,
            helmetBard5 = 212,
            bootsLight3 = 213,
            bootsHeavy4 = 214,
            bootsBard5 = 215,
            bootsMedium3 = 216,
            bootsMedium5 = 217,
            bootsWizard3 = 218,
            armorCloak5 = 219,
            armorRobe4 = 220,
            armorCloth5 = 221,
            scrollportal = 222,
            shieldTrapper = 223,
            conCausticInk = 224,
            conPrismaticFish = 225,
            conGildedCoupon = 226,
            helmetGoldCrown = 227,
            bootsHeavy1 = 228,
            bootsHeavy2 = 229,
            helmetBard1 = 230,
            bootsLight5 = 231,
            bootsBard1 = 232,
            armorMagicLeather = 233,
            bootsPower = 234,
            conFairyDust = 235,
            helmWildMage = 236,
            orbAttackUp = 237,
            orbResistUp = 238,
            orbArmorUp = 239,
            orbEvadeUp = 240,
            helmetHorned = 241,
            orbFire1 = 242,
            orbFire2 = 243,
            trinketGroupDefense1 = 244,
            trinketGroupDefense2 = 245,
            trinketReflect1 = 246,
            trinketReflect2 = 247,
            shieldmirror02 = 248,
            shieldbucklerwood02 = 249,
            shieldbuckleriron02 = 250,
            shieldmagic03 = 251,
            helmetunihorn = 252,
            trinketMaximus = 253,
            shieldRoyal = 254,
            orbIce1 = 255,
            orbIce2 = 256,
            orbLightning1 = 257,
            orbLightning2 = 258,
            trinketLuckyCoin = 259,
            helmetTinFoil = 260,
            helmetPrincess = 261,
            helmetCrown = 262,
            helmetGatherer = 263,
            questBalloon1 = 264,
            questBalloon2 = 265,
            questBalloon3 = 266,
            trinketPartyHeal = 267,
            trinketHerbs = 268,
            trinketDistraction = 269,
            trinketInspiration = 270,
            trinketEncourage = 271,
            trinketSteadfast = 272,
            trinketRefocus = 273,
            amuletHealing = 274,
            amuletScare = 275,
            amuletElements = 276,
            trinketGroupResist1 = 277,
            trinketGroupResist2 = 278,
            bootsHide = 279,
            amuletNoose = 280,
            trinketHourglass = 281,
            trinketFirePartyImmune = 282,
            trinketIcePartyImmune = 283,
            trinketLightningPartyImmune = 284,
            helmetVolcano = 285,
            questKeyFragment02 = 286,
            questKeyFragment03 = 287,
            questKeyComplete = 288,
            conRocEgg = 289,

            lockedRubbish = 290,

            helmetLich = 291,
            helmetBanditKing = 292,
            helmetLucky = 293,
            helmetRoyalDroll = 294,

            helmetFraybee = 295,
            helmetHangman = 296,
            helmetCrash = 297,

            scrollgroupteleport = 298,

            helmetDeadBard = 299,

            shieldWolf = 300,

            helmetFakeBeard = 301,

            goldNugget = 302,

            shieldGladiator = 303,

            armorBlessedLeather = 304,

            trinketGemsBlue = 305,

            conCookie = 306,

            trinketFlute = 307,
            trinketSun = 308,

            herbPurple = 309,

            conMead = 310,
            conMeadPoison = 311,
            conMushroom = 312,
            conMushroomPoison = 313,
            conCurePotion = 314,
            conChaosRelic = 315,

            armorGoblin = 316,
            helmetGoblin = 317,

            helmetGoblinMage = 318,

            helmetBeastWiz = 319,


            questDiary = 320,
            questLedger = 321,

            orbIce3 = 322,
            orbFire3 = 323,
            orbLightning3 = 324,

            questShovel = 325,
            questCaseMead = 326,
            questDeathCert = 327,

            armorSnowGoblin = 328,
            helmetSnowGoblin = 329,

            armorFrost = 330,
            helmetFrost = 331,
            bootsFrost = 332,

            shieldViking = 333,

            questPartyLife = 334,

            questKeyArmory = 335,

            pipe02 = 336,
            pipe03 = 337,
            pipe04 = 338,

            pipe01 = 339,

            helmetDeimos = 340,
            helmetDisciple = 341,

            trinketBeltMajestic = 342,

            /// <summary>
            /// Highest item value. Any new item must take a value below 100000, or IsItemID will
            /// send its lookups to the weapon table.
            /// </summary>
            amuletSouls = 343,

            // Armory - all Weapons
            bladeShortsword = 100000,
            /// <summary>
            /// Weapons after bladeShortsword have no explicit values and count up from 100000:
            /// bladeLongsword is 100001, bladeHooked 100002 and so on. Inserting a name mid-list
            /// therefore shifts the value of every weapon after it.
            /// </summary>
            bladeLongsword,
            bladeHooked,
            bladeBastard,
            bluntMace,
            bluntWarHammer,
            bluntSmithHammer,
            bluntClub,
            staffGlass01,
            staffGlass03,
            staffGlass02,
            spellbook,
            staffWood01,
            bowHunting,
            bowShort,
            bowLong,
            bowComposite,
            bowGlass,
            bowBandit,
            bowAssassin,
            polearmBoarspear,
            polearmLance,
            polearmWarScythe,
            unarmed,
            bladeMageSword,
            bladeMageDagger,
            bluntBone,
            bluntLargeBone,
            torch,
            bluntBattleAxe,
            bluntFireAxe,
            staffWild,
            trollaxe,
            bladeLightning,
            bladeFire,
            staffFire,
            staffApprentice,
            staffLightning,
            staffIce,
            polearmQuarterstaff,
            bowFire,
            bowLightning,
            bladeKnife,
            luteSimple,
            bladeZeus,
            polearmWaldhar,
            polearmSpinner,
            luteFrostKeytar,
            tomeOrbInfinite,
            bowDeclan,
            bladeEmbrace,
            bladeVardemoder,
            staffGoatWizard,
            polearmRazor,
            polearmBandit,
            bladeIce,
            bladeRoyal,
            bluntWoodAxe,
            bluntWarAxe,
            bluntLightningMace,
            bluntIceHammer,
            polearmSpear,
            polearmVoulge,
            polearmLightning,
            polearmFire,
            polearmIce,
            polearmRoyal,
            staffCane,
            staffFireGreat,
            staffIceGreat,
            staffLightningGreat,
            staffMage,
            bowIce,
            bowRoyal,
            luteFancy,
            luteBarbat,
            luteBone,
            luteLightning,
            luteFire,
            luteIce,
            luteGolden,
            luteRoyal,
            staffChaos,
            demonBlade,
            bluntDeathKnightMace,
            bowDruid,
            bluntTomahawk,
            bluntGiantClub,
            bluntTrollAxe,
            polearmBeastman,
            allSpellBook,
            bladeGlass,
            luteEvil,
            luteArchlute,
            luteThorbo,
            tomeFire,
            tomeApprentice,
            tomeIce,
            tomeMage,
            tomeLightning,
            tomeWizard,
            tomeWonder,
            polearmSilver,
            polearmWarspear,
            bowGreat,
            bowCurved,
            bluntBeastman,
            staffBroom,
            bluntDemonBone,
            bladeRusty,
            bladeGreat,
            bowBone,
            polearmPitchfork,
            polearmRustySpear,
            luteBusker,
            bowGlass02,
            bowGlass03,
            bladeGlass02,
            bladeGlass03,
            bladeMageChaos,
            bladeGladius,
            bladeHeavysword,
            bladeDagger,
            bladeRapier,
            bluntWarPick,
            bluntFlangedMace,
            bluntGreatHammer,
            polearmShortSpear,
            bowDragon,
            staffWood02,
            staffWood03,
            staffWizard,
            tomeDusty,
            tomeHealing,
            tomeFireGreat,
            tomeIceGreat,
            tomeLightningGreat,
            tomeChaos,
            luteDecent,
            luteOrnate,
            luteWhite,
            luteDark,
            bladeKatana,
            bladeScimitar,
            bowIron,
            bowHeavy,
            torch02,
            bluntTrollCaveAxe,
            bladeDragon,
            bladeBroad,
            bluntMorningStar,
            bluntRoyalHammer,
            polearmGolden,
            bowGolden,
            luteSilver,
            luteHealing,
            bowSilver,
            bluntHeavyHammer,
            bladeStick,
            bladeKnifeRusty,
            bladeWood,
            bladeGladiator,
            polearmTrident,
            staffSceptre,
            bluntToyHammer,
            bladeGoblinKnife,
            staffGoblin,
            bowGoblin,
            polearmGoblin,
            bladeGoblinSword,
            polearmBowStaff,
            polearmPike,
            polearmBeastWiz,
            luteMetal,
            luteIron,
            luteIvory,
            tomeGilded,
            tomeIron,
            luteTambura,
            luteTambura2,
            luteTambura3,
            luteTambura4,
            luteThorbo2,
            luteGlass,
            ancientBlade,
            ancientPolearm,
            ancientAxe,
            ancientBow,
            ancientStaff,
            ancientLute,
            /// <summary>
            /// Last weapon. Adding new weapons after it leaves the values of all existing weapons
            /// unchanged.
            /// </summary>
            bladeCursed,


        }

		/// <summary>
		/// Values 0 to 7. In this class only belt, oneHand and twoHands are tested, by m_Beltable
		/// and m_WeaponHands.
		/// </summary>
		public enum ObjectSlot
		{
			pack = 0,
			equip = 1,
			belt = 2,
			oneHand = 3,
			twoHands = 4,
			helmet = 5,
			boot = 6,
			armor = 7,
		}

		public enum ObjectType
		{
			/// <summary>
			/// Set to -1 so it sits outside the 0-based range of real types, and it is the default
			/// for m_ObjectType.
			/// </summary>
			none = -1,
			herb = 0,
			tool = 1,
			candy = 2,
			resource = 3,
			weapon = 4,
			shield = 5,
			armor = 6,
			helmet = 7,
			trinket = 8,
			boots = 9,
			story = 10,
			necklace = 11,
			scroll = 12,
			orb = 13,
			/// <summary>
			/// Equals 14, one past orb (13), which matches the number of real types from herb to
			/// orb; it is a count, not a type.
			/// </summary>
			Count = 14,
		}

	}
}

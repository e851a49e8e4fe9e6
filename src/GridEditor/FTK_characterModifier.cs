/*
 * Holds one serializable row of character modifier data: numeric defense, attack and other
 * bonuses, stat mods, immunities, party immunities, a nested skills block and cursed-item
 * overrides. Each field carries a property page and a display-name attribute. GetModDisplay reads
 * any object's public fields by reflection and turns every nonzero or true field that has a
 * display name into one line of text, coloured by the attribute's ModType. It reads the nested
 * skills block by calling it again through GetSkillDisplay, and pairs each race field with its
 * value field through matching CharacterModHelper strings. GetEnum turns a row name into an ID,
 * falling back to None.
 */
using UnityEngine;
using Google2u;
using GridEditor;
using System;
using System.Collections.Generic;
using System.Reflection;


namespace GridEditor
{
	/// <summary>
	/// Fields without a ModDisplayName attribute are never listed by GetModDisplay, and the listed
	/// lines follow the order in which reflection returns the fields.
	/// </summary>
	[Serializable]
	public class FTK_characterModifier : GEDataBase
	{
		#region Enums

		/// <summary>
		/// Members take consecutive values from -1 upward, so None is -1 and Sanctum01 is 0;
		/// inserting a member anywhere but the end renumbers every later member, which changes any
		/// ID stored as a number.
		/// </summary>
		public enum ID
		{
			/// <summary>
			/// GetEnum returns this value when a string does not parse.
			/// </summary>
			None=-1,
			Sanctum01,
			Sanctum02,
			Sanctum03,
			Sanctum04,
			Sanctum05,
			Sanctum06,
			Sanctum07,
			Sanctum08,
			amuletSpeed1,
			amuletAwareness1,
			amuletToughness1,
			amuletFortitude1,
			armorRobe3,
			armorRobe5,
			armorCloak1,
			armorCloak2,
			armorCloak4,
			armorMedium1,
			armorMedium2,
			armorMedium3,
			armorMedium4,
			armorMedium5,
			armorHeavy3,
			armorHeavy4,
			armorHeavy5,
			armorMagicHeavy,
			armorCloth1,
			shieldroundwood,
			shieldroundiron,
			shieldheaterwood,
			shieldheateriron,
			shieldmagic,
			shieldmirror,
			bootsLight1,
			bootsMedium2,
			bootsHeavy3,
			bootsHeavy4,
			bootsQuick,
			bootsSwamp,
			bootsBard3,
			bootsWizard4,
			helmetArcher1,
			helmetWizard3,
			helmetMedium3,
			helmetHeavy2,
			helmetHeavy3,
			helmetMedium4,
			bootsLight2,
			bootsBard4,
			bootsWizard5,
			bootsWizard2,
			bootsMedium4,
			helmetArcher2,
			helmetBard4,
			helmetBard3,
			helmetFire,
			helmetWizard2,
			helmetWizard1,
			armorRobe2,
			shieldtoweriron,
			shieldtowerwood,
			shieldbucklerwood,
			shieldbuckleriron,
			armorHeavy2,
			armorHeavy1,
			amuletAwareness2,
			amuletToughness2,
			amuletVitality2,
			amuletVitality1,
			amuletFortitude2,
			amuletSpeed2,
			trinketMagic1,
			trinketEvade1,
			trinketDefense1,
			trinketPhysAttack1,
			trinketMagicAttack1,
			amuletGladiator1,
			amuletGladiator2,
			trinketPoisonImmune1,
			trinketStealImmune1,
			amuletTalent1,
			amuletTalent2,
			trinketFriend,
			backeritem5,
			backeritem6,
			backeritem10,
			backeritem11,
			backeritem12,
			backeritem13,
			backeritem14,
			backeritem15,
			backeritem19,
			backeritem21,
			backeritem27,
			backeritem29,
			shieldroundwood02,
			shieldroundiron02,
			shieldmagic02,
			helmetBard2,
			helmetMedium2,
			helmetMedium5,
			helmetWizard4,
			helmetMysticCat,
			helmetFocus,
			armorRobe1,
			armorCloth3,
			armorCloth2,
			armorCloak3,
			bootsWizard1,
			bootsMedium1,
			helmetArcher4,
			trinketCurseImmune,
			trinketSeeing,
			trinketFireImmune,
			trinketIceImmune,
			trinketLightningImmune,
			bowAssassin,
			bowBandit,
			bowComposite,
			bowFire,
			bowIce,
			bowGlass,
			bowHunting,
			bowLightning,
			bowLong,
			bowRoyal,
			bowShort,
			polearmBandit,
			polearmBoarspear,
			polearmFire,
			polearmIce,
			polearmLance,
			polearmLightning,
			polearmQuarterstaff,
			polearmRoyal,
			polearmSpear,
			polearmVoulge,
			polearmWarscythe,
			polearmBeastman,
			bowDruid,
			shieldblacksmith,
			helmetMedium1,
			trinketFocus1,
			trinketFocus2,
			trinketClover,
			amuletBard1,
			amuletBard2,
			amuletHunter1,
			amuletHunter2,
			amuletWizard1,
			amuletWizard2,
			trinketDefense2,
			trinketEvade2,
			trinketMagic2,
			trinketMagicAttack2,
			trinketPhysAttack2,
			helmetWizard5,
			helmetHeavy4,
			helmetHeavy1,
			helmetHeavy5,
			helmetArcher5,
			helmetArcher3,
			helmetBard5,
			bootsBard2,
			bootsBard5,
			bootsHeavy5,
			bootsLight3,
			bootsLight4,
			bootsMedium3,
			bootsMedium5,
			bootsWizard3,
			armorCloak5,
			armorCloth4,
			armorCloth5,
			armorRobe4,
			Sanctum09,
			shieldTrapper,
			polearmSilver,
			polearmWarspear,
			bowGreat,
			bootsHeavy1,
			bootsHeavy2,
			helmetBard1,
			bladeKnife,
			bootsBard1,
			polearmRustySpear,
			bladeShortsword,
			luteSimple,
			luteBusker,
			luteFancy,
			luteSilver,
			luteBarbat,
			luteArchlute,
			bootsLight5,
			armorMagicLeather,
			bootsPower,
			helmWildMage,
			helmetHorned,
			trinketGroupDefense1,
			trinketGroupDefense2,
			trinketGroupResist1,
			trinketGroupResist2,
			trinketReflect1,
			trinketReflect2,
			shieldmirror02,
			shieldbuckleriron02,
			shieldbucklerwood02,
			shieldmagic03,
			helmetUnihorn,
			helmetKuroMask,
			helmetGamer,
			helmetWhelk,
			shieldOutwornBuckler,
			shieldAegisHusher,
			bootsKamiik,
			bootsKirbySlippers,
			trinketLumotus,
			trinketLitteratus,
			trinketRainyDaySpecial,
			trinketWarmRuby,
			trinketMaximus,
			helmetHoodConflict,
			shieldRoyal,
			bladeGladius,
			bladeLightning,
			staffWild,
			bluntGiantClub,
			bladeDagger,
			bladeRapier,
			bluntWarPick,
			bowCurved,
			bowDragon,
			bowSilver,
			polearmShortSpear,
			polearmPitchfork,
			bowBone,
			bowGlass02,
			bowGlass03,
			staffWood01,
			staffWood02,
			staffWood03,
			bowDeclan,
			tomeIce,
			tomeIceGreat,
			tomeFireGreat,
			tomeLightningGreat,
			tomeLightning,
			tomeFire,
			tomeHealing,
			bowIron,
			luteBone,
			luteDecent,
			luteWhite,
			luteDark,
			luteThorbo,
			luteIce,
			luteGolden,
			luteFire,
			luteLightning,
			luteRoyal,
			trinketLuckyCoin,
			bowHeavy,
			bladeMageDagger,
			staffBroom,
			torch,
			torch02,
			bluntBattleAxe,
			bluntFireAxe,
			bluntGreatHammer,
			bluntIceHammer,
			bluntTrollAxe,
			bluntWarHammer,
			helmetPrincess,
			helmetTinFoil,
			helmetCrown,
			helmetGatherer,
			bladeMageChaos,
			bladeMageSword,
			bluntFlangedMace,
			bluntMace,
			bluntClub,
			trinketPartyHeal,
			trinketHerbs,
			trinketInspiration,
			trinketEncourage,
			trinketDistraction,
			trinketSteadfast,
			trinketRefocus,
			amuletHealing,
			amuletScare,
			amuletElements,
			luteEvil,
			luteOrnate,
			luteFrostKeytar,
			bootsHide,
			polearmWaldhar,
			trinketHourglass,
			amuletNoose,
			trinketFirePartyImmune,
			trinketIcePartyImmune,
			trinketLightningPartyImmune,
			helmetVolcano,
			helmetLich,
			Sanctum01E,
			Sanctum02E,
			Sanctum03E,
			Sanctum04E,
			Sanctum05E,
			Sanctum06E,
			Sanctum07E,
			Sanctum08E,
			Sanctum09E,
			helmetBanditKing,
			polearmRazor,
			polearmSpinner,
			bladeVardemoder,
			bowGolden,
			luteHealing,
			bladeDragon,
			polearmGolden,
			helmetLucky,
			helmetRoyalDroll,
			helmetFraybee,
			helmetHangman,
			bluntMorningStar,
			helmetCrash,
			bluntHeavyHammer,
			helmetDeadBard,
			shieldWolf,
			armorMedium6,
			bladeKnifeRusty,
			helmetFakeBeard,
			shieldGladiator,
			bladeEmbrace,
			armorBlessedLeather,
			trinketGemsBlue,
			trinketFlute,
			trinketSun,
			bladeGoblinKnife,
			helmetGoblin,
			armorGoblin,
			staffGoblin,
			bowGoblin,
			polearmGoblin,
			bladeGoblinSword,
			helmetGoblinMage,
			polearmBowStaff,
			polearmPike,
			helmetBeastWiz,
			polearmBeastWiz,
			tomeGilded,
			tomeIron,
			luteMetal,
			luteIron,
			luteIvory,
			luteTambura2,
			luteTambura3,
			luteTambura4,
			luteTambura,
			luteThorbo2,
			staffGoatWizard,
			luteGlass,
			helmetSnowGoblin,
			armorSnowGoblin,
			armorFrost,
			bootsFrost,
			helmetFrost,
			shieldViking,
			helmetDeimos,
			helmetDisciple,
			ancientBlade,
			ancientBow,
			ancientLute,
			ancientStaff,
			trinketBeltMajestic,
			amuletSouls,
			bladeCursed
		}

		/// <summary>
		/// Used as the key into the colour tint table in GetModDisplay, so each kind of modifier
		/// line gets its own colour unless the value is negative.
		/// </summary>
		public enum ModType
		{
			SkillOrImmunity,
			DefendAttackOther,
			StatMod,
			Proficiency,
		}

		#endregion


		// Skills!

		[Serializable]
		public class CharacterSkills
		{
			/// <summary>
			/// Every skill here is a bool, so GetSkillDisplay lists only those set to true, each as
			/// its display name with no sign.
			/// </summary>
			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModSteady", ModType.SkillOrImmunity)]
			public bool m_SteadFast;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModPartyHeal", ModType.SkillOrImmunity)]
			public bool m_PartyHeal;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteSneak", ModType.SkillOrImmunity)]
			public bool m_Sneak;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteAmbush", ModType.SkillOrImmunity)]
			public bool m_Ambush;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteFlee", ModType.SkillOrImmunity)]
			public bool m_Flee;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteDoorBash", ModType.SkillOrImmunity)]
			public bool m_DoorBash;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteTrapDisarm", ModType.SkillOrImmunity)]
			public bool m_TrapDisarm;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEliteTrapEvasion", ModType.SkillOrImmunity)]
			public bool m_TrapProceed;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModCounterAttack", ModType.SkillOrImmunity)]
			public bool m_CounterAttack;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEneryBoost", ModType.SkillOrImmunity)]
			public bool m_EnergyBoost;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModRefocus", ModType.SkillOrImmunity)]
			public bool m_Refocus;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModGatherHerbs", ModType.SkillOrImmunity)]
			public bool m_FindHerb;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEntertain", ModType.SkillOrImmunity)]
			public bool m_Entertain;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModEncourage", ModType.SkillOrImmunity)]
			public bool m_Encourage;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModInspire", ModType.SkillOrImmunity)]
			public bool m_Inspire;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModJustice", ModType.SkillOrImmunity)]
			public bool m_Justice;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModDistraction", ModType.SkillOrImmunity)]
			public bool m_Distract;

			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModCalledShot", ModType.SkillOrImmunity)]
			public bool m_CalledShot;


			[PropertyPage("Skills")]
			[ModDisplayName("STR_charModDiscipline", ModType.SkillOrImmunity)]
			public bool m_Discipline;



			/// <summary>
			/// Leaves every skill false, so GetSkillDisplay on a new instance returns an empty
			/// string.
			/// </summary>
			public CharacterSkills(){}

			/// <summary>
			/// Copies all 19 bool fields one by one; a skill field added to the class must also be
			/// added here or copies will silently reset it to false. Passing null throws on the
			/// first read.
			/// </summary>
			public CharacterSkills( CharacterSkills _copy )
			{
				m_Ambush=_copy.m_Ambush;
				m_CalledShot=_copy.m_CalledShot;
				m_CounterAttack=_copy.m_CounterAttack;
				m_Distract=_copy.m_Distract;
				m_DoorBash=_copy.m_DoorBash;
				m_Encourage=_copy.m_Encourage;
				m_EnergyBoost=_copy.m_EnergyBoost;
				m_Entertain=_copy.m_Entertain;
				m_FindHerb=_copy.m_FindHerb;
				m_Flee=_copy.m_Flee;
				m_Inspire=_copy.m_Inspire;
				m_Justice=_copy.m_Justice;
				m_PartyHeal=_copy.m_PartyHeal;
				m_Refocus=_copy.m_Refocus;
				m_Sneak=_copy.m_Sneak;
				m_SteadFast=_copy.m_SteadFast;
				m_TrapDisarm=_copy.m_TrapDisarm;
				m_TrapProceed=_copy.m_TrapProceed;
				m_Discipline=_copy.m_Discipline;
			}

			/// <summary>
			/// Returns the true skills joined by newlines, or an empty string when none are set.
			/// With _format true each skill line is already wrapped in rich text here, and
			/// GetModDisplay then wraps the whole block once more in the SkillOrImmunity colour.
			/// </summary>
			public string GetSkillDisplay(bool _format)
			{
				return GetModDisplay(this, _format);
			}
		}

		#region Stats

		// Defense
		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModArmor", ModType.DefendAttackOther)]
		public int m_ModDefensePhysical;

		/// <summary>
		/// Int fields are shown as the plain number plus the display name: 3 gives "+3 " and the
		/// name, -2 gives "-2 " and the name in the bad-stat colour.
		/// </summary>
		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModResistance", ModType.DefendAttackOther)]
		public int m_ModDefenseMagic;

		/// <summary>
		/// Floats are multiplied by 100 and rounded before display; without the percent flag, 0.05
		/// shows as "+5" and the name, with no percent sign.
		/// </summary>
		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModEvasion", ModType.DefendAttackOther)]
		public float m_ModEvadeRating;

		/// <summary>
		/// Party-wide counterpart of the physical defense mod, shown the same way as any other int.
		/// </summary>
		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModPartyArmor", ModType.DefendAttackOther)]
		public int m_PartyCombatArmor;


		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModPartyResistance", ModType.DefendAttackOther)]
		public int m_PartyCombatResist;


		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModPartyEvasion", ModType.DefendAttackOther)]
		public float m_PartyCombatEvade;


		[PropertyPage("Defend")]
		[ModDisplayName("STR_charModDamageReflection", ModType.DefendAttackOther)]
		public int m_ReflectDamage;


		// Attacks
		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModPhysicalDamage", ModType.DefendAttackOther)]
		public int m_ModAttackPhysical;

		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModMagicDamage", ModType.DefendAttackOther)]
		public int m_ModAttackMagic;

		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModAttackDamage", ModType.DefendAttackOther)]
		public int m_ModAttackAll;

		/// <summary>
		/// The percent flag adds a "%" after the scaled number, so 0.1 shows as "+10%" and the
		/// name.
		/// </summary>
		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModCritChance", ModType.DefendAttackOther, true)]
		public float m_ModCritChance;

		/// <summary>
		/// Defaults to None, which suppresses the line even if the paired value is set; the percent
		/// flag on this attribute is not read, since the race branch always appends "%".
		/// </summary>
		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModDamageAgainst", ModType.DefendAttackOther, true)]
		[CharacterModHelper("race1")]
		public FTK_enemyCombat.EnemyRace m_BonusAgainstRace1 = FTK_enemyCombat.EnemyRace.None;

		/// <summary>
		/// Has no ModDisplayName, so GetModDisplay skips it in its main loop and reads it only
		/// through the "race1Value" helper tag when handling m_BonusAgainstRace1.
		/// </summary>
		[PropertyPage("Attack")]
		[CharacterModHelper("race1Value")]
		public float m_BonusAgainstRace1Value;

		/// <summary>
		/// Second race slot, paired with m_BonusAgainstRace2Value through the "race2" and
		/// "race2Value" helper tags in the same way as the first.
		/// </summary>
		[PropertyPage("Attack")]
		[ModDisplayName("STR_charModDamageAgainst", ModType.DefendAttackOther, true)]
		[CharacterModHelper("race2")]
		public FTK_enemyCombat.EnemyRace m_BonusAgainstRace2 = FTK_enemyCombat.EnemyRace.None;		

		/// <summary>
		/// Must stay a float, because GetModDisplay casts the paired field's value straight to
		/// float.
		/// </summary>
		[PropertyPage("Attack")]
		[CharacterModHelper("race2Value")]
		public float m_BonusAgainstRace2Value;

		// Other

		[PropertyPage("Other")]
		[ModDisplayName("STR_charModFindDistance", ModType.DefendAttackOther)]
		public int m_ModFindRadius;

		/// <summary>
		/// A negative value such as -0.1 shows as "-10%" and the name, coloured with the bad-stat
		/// colour instead of the ModType colour.
		/// </summary>
		[PropertyPage("Other")]
		[ModDisplayName("STR_charModShopPrices", ModType.DefendAttackOther, true)]
		public float m_ModShopPrice;

		/// <summary>
		/// Int bonus shown with a "+" when positive; zero produces no line.
		/// </summary>
		[PropertyPage("Other")]
		[ModDisplayName("STR_charModMovementBonus", ModType.DefendAttackOther)]
		public int m_ExtraAction;

		[PropertyPage("Other")]
		[ModDisplayName("STR_charModMaxFocus", ModType.DefendAttackOther)]
		public int m_ExtraFocus;

		[PropertyPage("Other")]
		[ModDisplayName("STR_charModMaxHealth", ModType.DefendAttackOther)]
		public int m_ExtraHealth;

		[PropertyPage("Other")]
		[ModDisplayName("STR_charModHealthRegeneration", ModType.DefendAttackOther)]
		public int m_HealthRegen;

		/// <summary>
		/// Shown as a percentage: 0.25 becomes "+25%" and the name.
		/// </summary>
		[PropertyPage("Other")]
		[ModDisplayName("STR_charModXpMultiplier", ModType.DefendAttackOther, true)]
		public float m_ModXP;

		[PropertyPage("Other")]
		[ModDisplayName("STR_charModGoldMultiplier", ModType.DefendAttackOther, true)]
		public float m_ModGold;


		// Stat Mods

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModStrength", ModType.StatMod)]
		public float m_ModToughness;

		/// <summary>
		/// Stat mods are floats without the percent flag, so they are also scaled by 100: 0.5 shows
		/// as "+50" and the name.
		/// </summary>
		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModIntelligence", ModType.StatMod)]
		public float m_ModFortitude;

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModAwareness", ModType.StatMod)]
		public float m_ModAwareness;

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModSpeed", ModType.StatMod)]
		public float m_ModQuickness;

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModTalent", ModType.StatMod)]
		public float m_ModTalent;

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModVitality", ModType.StatMod)]
		public float m_ModVitality;

		[PropertyPage("Stat Mods")]
		[ModDisplayName("STR_charModLuck", ModType.StatMod)]
		public float m_ModLuck;

		#endregion

		/// <summary>
		/// Immunities are bools, so only true ones are listed, each as its bare display name in the
		/// SkillOrImmunity colour.
		/// </summary>
		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModPoisonImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmunePoison;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModCurseImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneCurse;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModStunImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneStun;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModBurnImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneFire;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModShockImmuntiy", ModType.SkillOrImmunity)]
		public bool m_ImmuneLightning;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModFreezeImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneIce;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModStealImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneSteal;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModAmbushImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneAmbush;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModConfuseImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneConfuse;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModScareImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneScare;

		[PropertyPage("Immunities")]
		[ModDisplayName("STR_charModDeathMarkImmunity", ModType.SkillOrImmunity)]
		public bool m_ImmuneDeathMark;
		
		
		/// <summary>
		/// Party immunities are listed exactly like personal immunities; only the display names
		/// differ.
		/// </summary>
		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyStunImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneStun;

		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyBurnImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneFire;

		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyShockImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneLightning;

		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyFreezeImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneIce;

		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyStealImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneSteal;
		
		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyBleedImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneBleed;
		
		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyConfuseImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneConfuse;

		[PropertyPage("Party Immunities")]
		[ModDisplayName("STR_charModPartyScareImmunity", ModType.SkillOrImmunity)]
		public bool m_PartyImmuneScare;


		/// <summary>
		/// The "####" name is never shown; the attribute only lets the field pass the attribute
		/// check and picks the colour for the skills block. The field has no initializer and
		/// GetModDisplay calls GetSkillDisplay on it without a null check, so it must be assigned
		/// before display.
		/// </summary>
		[ModDisplayName("####", ModType.SkillOrImmunity)]
		public CharacterSkills m_CharacterSkills;

		/// <summary>
		/// Declared on the outer class rather than in CharacterSkills, so it is listed by the outer
		/// loop as its own line, not inside the skills block.
		/// </summary>
		[PropertyPage("Skills")]
		[ModDisplayName("STR_charModEnemyTaunt", ModType.SkillOrImmunity)]
		public bool m_DefensiveTaunt;

		[PropertyPage("Skills")]
		[ModDisplayName("STR_charModSupportCombatRange", ModType.SkillOrImmunity)]
		public bool m_SupportRange;



		/// <summary>
		/// Int with the SkillOrImmunity type: a negative value is shown with its minus sign in the
		/// bad-stat colour, a positive one with "+".
		/// </summary>
		[PropertyPage("Cursed Item Override")]
		[ModDisplayName("STR_charModMovementPenalty", ModType.SkillOrImmunity)]
		public int m_MaxActions;

		[PropertyPage("Cursed Item Override")]
		[ModDisplayName("STR_charModMaxHealthPenalty", ModType.SkillOrImmunity)]
		public int m_MaxHealth;

		[PropertyPage("Cursed Item Override")]
		[ModDisplayName("STR_charModEnticesEnemies", ModType.SkillOrImmunity)]
		public bool m_EnemyTarget;


		/// <summary>
		/// Builds the text for any object by reflection; _o must not be null. Lines are joined by
		/// newlines with the trailing newline removed, so an object with no nonzero, true or set
		/// field yields an empty string.
		/// </summary>
		public static string GetModDisplay( object _o, bool _format )
		{
			string str=string.Empty;

			System.Type t = _o.GetType();
			// Only public instance fields are read; private or static fields never appear in the
			// output.
			FieldInfo[] fields = t.GetFields( BindingFlags.Public | BindingFlags.Instance );
			foreach( FieldInfo f in fields )
			{
				// Inherited attributes are ignored, and only the first ModDisplayName on a field
				// is used.
				object[] attributes = f.GetCustomAttributes( typeof( ModDisplayName ), false );

				// no mod display name, skip it.
				if( attributes.Length == 0 )
					continue;

				ModDisplayName att = attributes[0] as ModDisplayName;

				if( f.FieldType == typeof(int) )
				{
					int i = (int)f.GetValue(_o);
					string val = i.ToString() + " " + att.m_DisplayName;

					// skip it if our mod value is 0
					if( i == 0 )
						continue;
					
					// The colour is picked from the tint table by ModType before the sign check,
					// then replaced for negative values.
					Color32 modColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[att.m_ModType];

					// Zero was skipped above, so the else branch only handles negatives, whose
					// text already starts with "-" from ToString.
					if( i > 0 )
						val = "+" + val;
					else
						modColor = VisualParams.Instance.m_ColorTints.m_BadStatColor;
					
					// When _format is false the line stays plain text with no colour.
					if( _format )
						val = FTKUI.GetKeyInfoRichText( modColor, false, val );
					
					str += val + "\n";
				}
				else if( f.FieldType == typeof(float) )
				{
					float i = (float)f.GetValue(_o);

					// skip it if our mod value is 0
					if( i == 0f )
						continue;

					string val;
					// Scales the fraction to a whole number before display: 0.155 becomes 15.5 and
					// is then rounded by FTKUtil.RoundToInt.
					int rtint = FTKUtil.RoundToInt(i*100f);
					val = rtint.ToString();

					if( att.m_Percent )
						val += "%";

					val = val + " " + att.m_DisplayName;

					Color32 modColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[att.m_ModType];

					if( i > 0f )
						val = "+" + val;
					else
						modColor = VisualParams.Instance.m_ColorTints.m_BadStatColor;
					
					if( _format )
						val = FTKUI.GetKeyInfoRichText( modColor, false, val );
					
					str += val + "\n";
				}
				else if( f.FieldType == typeof(bool) )
				{
					bool i = (bool)f.GetValue(_o);

					// skip it if our bool value is false
					if( !i )
						continue;
					
					string val = att.m_DisplayName;
					
					Color32 modColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[att.m_ModType];
					
					if( _format )
						val = FTKUI.GetKeyInfoRichText( modColor, false, val );
					
					str += val + "\n";
				}
				// recursion time!
				else if( f.FieldType == typeof(CharacterSkills) )
				{
					// A null skills object throws here, because GetSkillDisplay is called without
					// a check.
					CharacterSkills s = (CharacterSkills)f.GetValue(_o);
					string val = s.GetSkillDisplay(_format);

					// Skipping an empty block keeps a blank line out of the output when no skill
					// is set.
					if( string.IsNullOrEmpty( val ) )
						continue;

					Color32 modColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[att.m_ModType];
					
					if( _format )
						val = FTKUI.GetKeyInfoRichText( modColor, false, val );
					
					// The block may itself contain several newline-separated lines, so this adds a
					// multi-line entry.
					str += val + "\n";

				}
				else if( f.FieldType == typeof(FTK_enemyCombat.EnemyRace) )
				{
					FTK_enemyCombat.EnemyRace e = (FTK_enemyCombat.EnemyRace)f.GetValue(_o);
					// All attributes are fetched so the CharacterModHelper tag can be found among
					// them; the first one found gives the helper string, such as "race1".
					object[] a = f.GetCustomAttributes(false);

					string myHelperVal = string.Empty;

					foreach( object o in a )
					{
						if( o is CharacterModHelper )
						{
							CharacterModHelper c = (CharacterModHelper)o;
							myHelperVal = c.m_HelperValue;
							break;
						}
					}

					// The partner field is found by scanning every public field for a helper tag
					// equal to this field's tag plus "Value".
					FieldInfo[] fi = _o.GetType().GetFields();

					// Stays 0 when no partner field is found, which suppresses the line below.
					float raceBonus=0f;

					foreach( FieldInfo _f in fi )
					{
						object[] _a = _f.GetCustomAttributes(false);

						foreach( object _attr in _a )
						{
							if( _attr is CharacterModHelper )
							{
								CharacterModHelper _h = (CharacterModHelper)_attr;
								
								// For "race1" this matches the "race1Value" tag on
								// m_BonusAgainstRace1Value; the break leaves only the inner
								// attribute loop, so the outer scan continues and a later match
								// would overwrite this one.
								if( _h.m_HelperValue == myHelperVal + "Value" )
								{
									raceBonus = (float)_f.GetValue(_o);
									break;
								}
							}
						}
					}

					// Both a real race and a nonzero bonus are needed; either one alone produces
					// no line.
					if( e != FTK_enemyCombat.EnemyRace.None && raceBonus != 0f )
					{
						string val = att.m_DisplayName;

						string raceBonusText;
						// The bonus is always shown as a percentage: 0.25 becomes "25%", then
						// "+25%" below.
						int rtint = FTKUtil.RoundToInt(raceBonus*100f);
						raceBonusText = rtint.ToString() + "%";
						
						// A negative bonus already carries its minus sign from ToString, and
						// unlike the other branches it keeps the ModType colour.
						if( raceBonus > 0f )
							raceBonusText = "+" + raceBonusText;

						// The race name is looked up by a key built from the enum name, so
						// renaming an EnemyRace member changes the key.
						string racename = FTKHub.Localized<TextMenu>( "STR_enemyRace" + e.ToString() );

						val = raceBonusText + " " + val;
						// The display name is used as a format string, with the race name put in
						// place of its first placeholder; a name with no placeholder is left as it
						// is.
						val = string.Format( val, racename );

						Color32 modColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[att.m_ModType];
						
						if( _format )
							val = FTKUI.GetKeyInfoRichText( modColor, false, val );
						
						str += val + "\n";
					}
				}
			}

			// Removes the single "\n" that follows the last line; every line appended above ends
			// with one.
			if( str.Length > 0 )
				str = str.Remove( str.Length-1 );

			return str;
		}


		/// <summary>
		/// Parses case-insensitively, so "SANCTUM01" gives Sanctum01. A numeric string such as "5"
		/// also parses, to the member with that value. Null, empty or unknown names throw an
		/// ArgumentException or a subclass of it, which the catch below turns into a warning and
		/// ID.None.
		/// </summary>
		public static ID GetEnum( string _id )
		{
			try
			{
				ID e = (ID)System.Enum.Parse(typeof(ID), _id, true);
				return e;
			}
			catch( ArgumentException )
			{
				// Logs the unmatched string so bad row names show up in the console instead of
				// failing silently.
				Debug.LogWarning( _id + "- not found in FTK_characterModifier");
				return ID.None;
			}
		}
	}
}

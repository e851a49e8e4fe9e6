using System;
using System.IO;
using Google2u;
using GridEditor;
using Steamworks;
using Xunit;

public class TableTests
{
	/// <summary>Runs the action and gives what the engine stand-in logged meanwhile.</summary>
	static string Logged(Action _action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			_action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	static GameStage Stage(string _name)
	{
		return GameDefinition.Instance.m_Stages[_name];
	}

	// J01: a key gives its row in every language, through the table and through the hub's language.
	[Fact]
	public void TextLookupGivesTheRowInEachLanguage()
	{
		Host.StartTables();
		TextMenuRow row = TextMenu.Instance.GetRow("STR_buttonYes");
		Assert.Equal("Oui", row.GetStringData("fr"));
		Assert.Equal("Ja", TextMenu.Instance.GetRow(TextMenu.rowIds.STR_buttonYes)[3]);
		Assert.Equal("Sim", TextMenu.Instance.GetGenRow(TextMenu.rowIds.STR_buttonYes).GetStringData("pt-br"));
		Assert.Equal(9, row.Length);
		FTKHub.Instance.m_Language = FTKHub.LanguageCode.zh_tw;
		Assert.Equal("是", FTKHub.Localized<TextMenu>("STR_buttonYes"));
		// The dungeon-cleared line shows the count of dungeons left, slot 12, in Chinese too.
		object[] slots = new object[13];
		slots[12] = 4;
		foreach (FTKHub.LanguageCode chinese in new[] { FTKHub.LanguageCode.zh_cn, FTKHub.LanguageCode.zh_tw })
		{
			FTKHub.Instance.m_Language = chinese;
			Assert.Contains("4", string.Format(FTKHub.Localized<TextStory>("STR_dungeonCrawlClear"), slots));
		}
		// TextMisc has no sentences in the project: the key stands in every column.
		Assert.Equal("STR_newDayBegun", TextMisc.Instance.GetRow("STR_newDayBegun").GetStringData("de"));
	}

	// J01: an unknown key gives null and a log line, on every lookup form.
	[Fact]
	public void UnknownTextKeyGivesNullAndALog()
	{
		Host.StartTables();
		string log = Logged(() =>
		{
			Assert.Null(TextMenu.Instance.GetRow("STR_noSuchKey"));
			Assert.Null(TextEnemyDescription.Instance.GetGenRow("STR_noSuchKey"));
			Assert.Null(FTKHub.Localized<TextInfo>(null));
		});
		Assert.Contains("STR_noSuchKey is not a member of the rowIds enumeration.", log);
	}

	// J01: every key of every table has its row, in enum order (split classes and placeholder tables too).
	[Fact]
	public void EveryTableKeyFindsItsRow()
	{
		Host.StartTables();
		Type[] tables = { typeof(TextMenu), typeof(TextMisc), typeof(TextInfo), typeof(TextEnemy), typeof(TextEnemyDescription), typeof(TextStory),
			typeof(TextLoreStore), typeof(TextDidYouKnow), typeof(TextItemsDescription), typeof(TextItems), typeof(TextCharacters), typeof(TextLore),
			typeof(TextMiniEncounters), typeof(TextQuest), typeof(BoatDockNames) };
		foreach (Type table in tables)
		{
			IGoogle2uDB db = (IGoogle2uDB)table.GetProperty("Instance").GetValue(null, null);
			string[] keys = Enum.GetNames(table.GetNestedType("rowIds"));
			Assert.All(keys, key => Assert.NotNull(db.GetGenRow(key)));
		}
		// Row order follows the enum: the last keys of the two-file tables hold their own text.
		Assert.Equal("Yes", TextMenu.Instance.GetRow(TextMenu.rowIds.STR_buttonYes).GetStringData("en"));
		Assert.Equal("STR_charModSteady", TextMisc.Instance.GetRow("STR_charModSteady").GetStringData("en"));
	}

	// J01: cells copied from a neighbouring row (slips) now hold their own row's text.
	[Fact]
	public void MendedTextCells()
	{
		Host.StartTables();
		Assert.Equal("+{0} de talento", TextMenu.Instance.GetRow("STR_rewardTalent").GetStringData("pt-br"));
		Assert.Equal("+{0} Vitesse", TextMenu.Instance.GetRow("STR_rewardSpeed").GetStringData("fr"));
		Assert.Equal("Kickstarter-Helm", TextLoreStore.Instance.GetRow(TextLoreStore.rowIds.STR_helmetKS).GetStringData("de"));
	}

	// J02: a data row by enum, by name and by int; unknown names give None/-1 with a warning, absent rows null.
	[Fact]
	public void DataRowById()
	{
		Host.StartTables();
		Assert.True(FTK_townStatsDB.Get(FTK_townStats.ID.PlainsTown01).m_RealmCapital);
		Assert.Same(FTK_townStatsDB.Get(FTK_townStats.ID.PlainsTown01), FTK_townStatsDB.Get("plainstown01"));
		Assert.Equal((int)FTK_utility.ID.NightMarket, FTK_utilityDB.GetDB().GetIntFromID("NightMarket"));
		Assert.Equal("STR_mineCart", FTK_dungeonTrapDB.Get(FTK_dungeonTrap.GetEnum("MINECART")).m_Display);
		Assert.Equal(FTK_statistic.ID.STAT_SANCTUM01_DEVOTED, FTK_sanctumStatsDB.Get(FTK_sanctumStats.ID.Sanctum01).m_Stat);
		string log = Logged(() =>
		{
			Assert.Equal(FTK_stoneHero.ID.None, FTK_stoneHero.GetEnum("noSuchHero"));
			Assert.Equal(-1, FTK_utilityDB.GetDB().GetIntFromID("noSuchUtility"));
			Assert.Null(FTK_deadAdventurerDB.Get("noSuchCorpse"));
			Assert.False(FTK_skinsetDB.GetDB().IsContain(FTK_skinset.ID.None));
		});
		Assert.Contains("noSuchHero- not found in FTK_stoneHero", log);
		Assert.Contains("None - not found in FTK_deadAdventurerDB", log);
	}

	// J03: the shop price is gold x town multiplier x the stage tier's price scale, unless the realm's stage forbids scaling.
	[Fact]
	public void ItemPriceFollowsTownAndStageTier()
	{
		Host host = Host.StartTables();
		CharacterOverworld cow = host.BuildShopper();
		FTK_itembase godsbeard = FTK_itembase.GetItemBase(FTK_itembase.ID.herbGodsbeard1);
		MiniHexTown forestTown = host.BuildTownPoi(FTK_realm.ID.GuardianForest);
		Assert.Equal(36, godsbeard.GetCost(cow, forestTown)); // 30 x 1.2, Tier1 scale 1.0
		GameFlow.Instance.m_RoundCount = 10; // half of ActI's 20 rounds: Tier1..Tier3 gives Tier2, scale 1.25
		Assert.Equal(45, godsbeard.GetCost(cow, forestTown));
		Assert.Equal(30, FTK_itembase.GetItemBase(FTK_itembase.ID.conLockpicks).GetCost(cow, forestTown)); // 25 x 1.2, no scaling asked
		Assert.Equal(45, godsbeard.GetCost(cow, host.BuildTownPoi(FTK_realm.ID.Arctic))); // 30 x 1.5, ActII forbids scaling
	}

	// J03: names come from TextItems as "STR_<id>"; ids from 100000 up are weapons from the weapon table.
	[Fact]
	public void ItemNameKindAndWeaponLookup()
	{
		Host.StartTables();
		FTK_itembase herb = FTK_itembase.GetItemBase(FTK_itembase.ID.herbGodsbeard1);
		Assert.IsType<FTK_items>(herb);
		Assert.Equal("STR_herbGodsbeard1", herb.GetLocalizedName());
		Assert.True(herb.m_Beltable && herb.m_Useable && !herb.m_Equippable);
		FTK_weaponStats2 staff = (FTK_weaponStats2)FTK_itembase.GetItemBase(FTK_itembase.ID.ancientStaff);
		Assert.True((int)FTK_itembase.ID.ancientStaff >= 100000);
		Assert.True(staff.m_IsWeapon && staff.m_Equippable);
		Assert.Equal(2, staff.m_WeaponHands);
		Assert.Equal("STR_attack", staff.GetAttackDisplay());
		Assert.Equal("STR_ancientStaff", FTKHub.Instance.GetItemDisplayName(FTK_itembase.ID.ancientStaff));
	}

	// J04: a lore item is bought with lore points: affordable at its cost, then unlocked (STAT_LU_<ID> = 1).
	[Fact]
	public void LoreItemUnlock()
	{
		Host.StartTables();
		FTK_loreItem busker = FTK_loreItemDB.Get(FTK_loreItem.ID.Busker);
		LorePersistence.Instance.SetLore(99);
		Assert.False(busker.CanAfford());
		LorePersistence.Instance.SetLore(100);
		Assert.True(busker.CanAfford());
		Assert.False(busker.IsUnlock());
		busker.Unlock();
		Assert.True(busker.IsUnlock());
		Assert.Equal(1, LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_LU_BUSKER));
	}

	// J04: the reveal stat goes up by one per reveal until it reaches its value; the item then shows as revealed.
	[Fact]
	public void LoreRevealCountsOnce()
	{
		Host.StartTables();
		FTK_loreItem busker = FTK_loreItemDB.Get(FTK_loreItem.ID.Busker);
		Assert.False(busker.IsReveal());
		FTK_statistic stat = busker.GetStatistic();
		stat.DoLoreReveal();
		stat.DoLoreReveal();
		Assert.True(busker.IsReveal());
		Assert.Equal(1, LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_LORE_ENTRIES_UNLOCKED));
		Assert.True(GameLogic.Instance.m_NewLore);
	}

	// J04: cosmetic and POI unlocks follow their lore item; a DLC item stays locked until the DLC is owned.
	[Fact]
	public void ExtraAndPoiUnlocksAndTheDlcGate()
	{
		Host.StartTables();
		FTK_loreExtraUnlockDB extras = FTK_loreExtraUnlockDB.GetDB();
		FTK_customizeHelmet.ID mooseHelmet = (FTK_customizeHelmet.ID)0;
		FTK_customizeHelmet.ID backerHelmet = (FTK_customizeHelmet.ID)1;
		Assert.False(extras.IsHelmetUnlocked(mooseHelmet));
		FTK_loreItemDB.Get(FTK_loreItem.ID.HelmetMoose).Unlock();
		Assert.True(extras.IsHelmetUnlocked(mooseHelmet));
		Assert.False(extras.IsHelmetUnlocked(FTK_customizeHelmet.ID.None));
		Assert.True(extras.IsHelmetUnlocked((FTK_customizeHelmet.ID)7)); // no row names it

		Assert.False(extras.IsHelmetUnlocked(backerHelmet));
		SteamStandIn.SetOwned(new AppId_t(807700), true);
		Assert.True(extras.IsHelmetUnlocked(backerHelmet));

		// POIs read the shared flags of the game: bit 1 is unlocked.
		FTK_lorePoisDB pois = FTK_lorePoisDB.GetDB();
		Assert.False(pois.IsPOIUnlocked(MiniHexInfo.MiniHexType.AlluringPool));
		Assert.True(pois.IsPOIUnlocked(MiniHexInfo.MiniHexType.Town));
		GameLogic.Instance.m_SharedUnlocks[(int)FTK_loreItem.ID.AlluringPools] = 1;
		Assert.True(pois.IsPOIUnlocked(MiniHexInfo.MiniHexType.AlluringPool));
		Assert.False(pois.IsUtilityUnlocked(FTK_utility.ID.KrakenWard));
	}

	// J05: difficulty name and description from TextMenu, and one summary line per set value, the value shown in it.
	[Fact]
	public void DifficultyText()
	{
		Host.StartTables();
		FTK_gameDifficulty easy = FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.Low);
		Assert.Equal("Apprentice", easy.GetDisplayName());
		Assert.Equal(TextMenu.Instance.GetRow("STR_DiffEasy").GetStringData("en"), easy.GetDiffDescription());
		string[] easyLines = easy.GetDynamicDifficultyText().Split('\n');
		string[] hardLines = FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.High).GetDynamicDifficultyText().Split('\n');
		Assert.Equal("STR_LorePayout 100", easyLines[0]);
		Assert.Contains("STR_GameDiffStatBonus +10%", easyLines);
		Assert.Contains("STR_GameDiffMaxFocus +1", easyLines);
		Assert.StartsWith("STR_GameDiffStartItems +100 STR_gold, ", easyLines[easyLines.Length - 1]);
		Assert.Equal(new[] { "STR_LorePayout 125", "STR_GameDiffLifePool 1", "STR_GameDiffChaosFreq 6", "STR_GameDiffEnemyHealth 125%", "STR_GameDiffEndTurnHealth No" }, hardLines);
	}

	// J05: a modifier shows one line per set field: ints and floats signed, percentages, race bonuses (the race named).
	[Fact]
	public void ModifierDisplay()
	{
		Host.StartTables();
		string toughness = FTK_characterModifier.GetModDisplay(FTK_characterModifierDB.Get(FTK_characterModifier.ID.Sanctum01), false);
		Assert.Equal("+2 STR_charModArmor\n+5 STR_charModStrength", toughness);
		string undead = FTK_characterModifier.GetModDisplay(FTK_characterModifierDB.Get(FTK_characterModifier.ID.Sanctum02), false);
		Assert.Equal("+10% STR_charModCritChance\n+25% STR_charModDamageAgainst Undead", undead);
		Assert.Equal(string.Empty, FTK_characterModifier.GetModDisplay(FTK_characterModifierDB.Get(FTK_characterModifier.ID.Sanctum03), true));
	}

	// J06: the stage tier is lerped from start to end tier over its rounds; rewards read that tier's row.
	[Fact]
	public void StageTierAndRewards()
	{
		Host.StartTables();
		GameStage act = Stage("ActI");
		Assert.Equal(FTK_progressionTier.ID.Tier1, act.GetCurrentProgressionTier());
		GameFlow.Instance.m_RoundCount = 10;
		Assert.Equal(FTK_progressionTier.ID.Tier2, act.GetCurrentProgressionTier());
		Assert.Equal(40, act.GetGoldReward(GameStage.GenericRewardTier.Mid));
		GameDefinition.Instance.m_XpMultiplier = 1.5f;
		Assert.Equal(120, act.GetXpReward(GameStage.GenericRewardTier.High));
		Assert.Equal(0, act.GetGoldReward(GameStage.GenericRewardTier.GroupHigh));
		GameFlow.Instance.m_RoundCount = 500;
		Assert.Equal(FTK_progressionTier.ID.Tier3, act.GetCurrentProgressionTier());
		Assert.Equal(80, act.GetGoldReward(GameStage.GenericRewardTier.Mid, FTK_progressionTier.ID.Tier4));

		Quest quest = new Quest(act.m_StoryQuests["ActIQuest"], HexLandID.NullHexLandID, false, 0, null);
		FTK_progressionTierDB.Get(FTK_progressionTier.ID.Tier2).AssignBountyGoldReward(quest, act);
		Assert.Equal(Quest.Reward.Gold, quest.m_RewardType);
		Assert.Equal(40, quest.m_RewardAmount);
		Assert.True(quest.m_ShowLootsWhenComplete);
	}

	// J06: the natural tier is the highest whose threshold is not above the party level or the dungeon's difficulty.
	[Fact]
	public void NaturalTierBoundaries()
	{
		Host host = Host.StartTables();
		FTK_progressionTierDB tiers = FTK_progressionTierDB.GetDB();
		CharacterOverworld a = host.BuildShopper();
		CharacterOverworld b = host.BuildShopper();
		FTKHub.Instance.m_CharacterOverworlds.Add(a);
		FTKHub.Instance.m_CharacterOverworlds.Add(b);
		a.m_CharacterStats.m_PlayerLevel = 0;
		b.m_CharacterStats.m_PlayerLevel = 1;
		Assert.Equal(FTK_progressionTier.ID.Tier1, tiers.GetNaturalProgressionTierOfParty()); // 0.5 is below every threshold
		a.m_CharacterStats.m_PlayerLevel = 5; // average 3: exactly Tier2's level
		Assert.Equal(FTK_progressionTier.ID.Tier2, tiers.GetNaturalProgressionTierOfParty());
		b.m_CharacterStats.m_PlayerLevel = 20;
		Assert.Equal(FTK_progressionTier.ID.Tier6, tiers.GetNaturalProgressionTierOfParty());
		// A main dungeon of depth 3 reads its explicit table {1, 2, 3, 5} at floor 3: difficulty 5 is Tier3.
		Assert.Equal(FTK_progressionTier.ID.Tier3, tiers.GetNaturalProgressionTierOfDungeon(host.BuildDungeonPoi(FTK_dungeonEncounter.ID.Crypt)));
		Assert.Equal(FTK_progressionTier.ID.Tier4, tiers.GetNaturalProgressionOfLootLevel(8));
	}
}

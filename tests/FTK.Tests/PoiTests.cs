using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using StatsAchievements;
using Xunit;

public class PoiTests
{
	// J36: the start town woke from its instantiation data (name tag, lock FX, start town); its location menu lists
	// shop, quests and services (fast travel is gated off) and each entry opens its menu for this town.
	[Fact]
	public void TownMenuOpensShopQuestsAndServices()
	{
		Host host = Host.StartNewGame();
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		Assert.Same(town, host.m_Hero.m_HexLand.m_POI);
		Assert.Equal(town.m_ID.ToString(), town.m_HexLand.name);
		Assert.Same(town, town.m_NameTag.m_Town);
		Assert.False(town.m_LockFx.activeSelf);
		host.OpenLocationMenu(host.m_Hero, town, true);
		Assert.True(uiLocationMenuDisplay.Instance.IsShowing());
		Assert.Equal(new[] { "OnGetQuest", "OnTownService", "OnVisitShop" }, host.MenuEntries().OrderBy(n => n));
		host.ClickEntry("OnVisitShop");
		Assert.True(uiBuyMenuHud.Instance.m_IsShowing);
		Assert.Same(town, uiBuyMenuHud.Instance.m_ThisHex);
		host.ClickEntry("OnTownService");
		Assert.Same(town, uiTownServiceMenu.Instance.m_Town);
		host.ClickEntry("OnGetQuest");
		Assert.Same(town, uiGetQuestMenu.Instance.m_Town);
		Assert.True(host.MenuEntry("OnGetQuest").IsEnabled());
	}

	// The hero's modifier list (protected in CharacterStats).
	static List<FTK_characterModifier.ID> Mods(CharacterStats _stats)
	{
		return (List<FTK_characterModifier.ID>)typeof(CharacterStats).GetField("m_CharacterMods", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(_stats);
	}

	static int Stat(FTK_statistic.ID _id)
	{
		return FTKStatsAndAchievements.GetStatistic(_id).Value;
	}

	// J38: an enemy spawned by the game flow wakes with its row and model; its tooltip shows name, level and
	// effect; a non-quest bat decays at the first new round of the night.
	[Fact]
	public void EnemySpawnsShowsProfileAndDecaysAtNight()
	{
		Host host = Host.StartNewGame();
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		GameFlowMC.Instance.SpawnEnemyHex(hex.m_ParentIndex, hex.m_Index, "batA");
		MiniHexEnemy enemy = Assert.IsType<MiniHexEnemy>(hex.m_POI);
		Assert.Equal("batA", enemy.m_EnemyCombat.m_ID);
		Assert.Equal("batA", enemy.m_AttachedObject.name.Replace("(Clone)", ""));
		MiniHexInfo.PoiProfile profile = enemy.GetPOIProfile();
		Assert.Equal(FTKHub.Localized<Google2u.TextEnemy>("STR_batA"), profile.m_Title);
		Assert.Equal("STR_EnemyEffect", profile.m_Effect);
		Assert.Equal(enemy.m_EnemyCombat.GetEnemyLevel(), profile.m_StateDifficultyValue);
		Assert.False(profile.m_StateMultiEnemy);
		enemy.UpdateTurn(true);
		host.RunSeconds(2f);
		Assert.True(enemy);
		GameCheat.Instance.m_IsNight = true;
		enemy.UpdateTurn(true);
		Assert.True(enemy.m_Decaying);
		host.RunSeconds(3f);
		Assert.False(enemy);
		Assert.Null(hex.m_POI);
	}

	// J39: devoting at a sanctum gives its modifier, a full heal and the devote statistic; the sanctum is taken.
	// Breaking it later shows the ruin and the crumble alert (naming the sanctum) and takes the modifier away; the camera
	// pointed elsewhere during its shake is there once the shake ends.
	[Fact]
	public void SanctumDevoteThenBreak()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexSanctum sanctum = Host.Poi<MiniHexSanctum>(MiniHexInfo.MiniHexType.Sanctum);
		FTK_characterModifier.ID mod = sanctum.GetSanctumModifierID();
		int devoted = Stat(FTK_statistic.ID.STAT_SANCTUMS_DEVOTED);
		hero.m_CharacterStats.m_HealthCurrent = 1;
		host.EnterHex(hero, sanctum.m_HexLand);
		host.OpenLocationMenu(hero, sanctum);
		Assert.Equal(new[] { "OnDevote" }, host.MenuEntries());
		host.ClickEntry("OnDevote");
		host.RunSeconds(1.5f);
		host.CloseMessages();
		Assert.True(sanctum.m_SanctumClaimed);
		Assert.Same(sanctum, hero.m_CharacterStats.m_DevotedSanctum);
		Assert.Contains(mod, Mods(hero.m_CharacterStats));
		Assert.Equal(hero.m_CharacterStats.MaxHealth, hero.m_CharacterStats.m_HealthCurrent);
		Assert.Equal(devoted + 1, Stat(FTK_statistic.ID.STAT_SANCTUMS_DEVOTED));
		Assert.False(sanctum.ShowLocationMenu());

		sanctum.RPCAllSelf("BreakSanctum", true, false);
		host.Run(1);
		Transform cam = RtsCamera.Instance.transform;
		Vector3 atSanctum = cam.position;
		Assert.True(host.RunUntil(() => cam.position != atSanctum));
		RtsCamera.Instance.FollowPosition(Vector3.zero, true, false);
		Vector3 placed = cam.position;
		host.RunSeconds(5f);
		Assert.Equal(placed, cam.position);
		Assert.True(sanctum.m_SanctumBroken);
		Assert.StartsWith("BrokenSanctum", sanctum.m_AttachedObject.name);
		Assert.Equal("STR_sanctumCrumbles " + sanctum.GetPOIDisplayValue(), FTKUI.Instance.m_MessageAlertTitle.text);
		Assert.DoesNotContain(mod, Mods(hero.m_CharacterStats));
		Assert.Null(hero.m_CharacterStats.m_DevotedSanctum);
	}

	// J39 (issue 31): Sanctum09, which the map can place, has its modifier rows: its hover (and a grand one's) shows
	// what devoting gives, its menu offers devotion and devoting gives its modifier.
	[Fact]
	public void Sanctum09HoverMenuAndDevote()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand hex = host.FreeLandNear(hero.m_HexLand, 0);
		MiniHexSanctum sanctum = FTKHub.Instance.NetworkInstantisateMiniHex("MMsanctum", hex.gameObject, new object[] { FTK_sanctumStats.ID.Sanctum09, false }).GetComponent<MiniHexSanctum>();
		MiniHexSanctum grand = FTKHub.Instance.NetworkInstantisateMiniHex("MMsanctum", host.FreeLandNear(hero.m_HexLand, 1).gameObject, new object[] { FTK_sanctumStats.ID.Sanctum09, true }).GetComponent<MiniHexSanctum>();
		Assert.Contains(FTKHub.Localized<Google2u.TextMenu>("STR_FullHeal"), sanctum.GetPOIProfile().m_Effect);
		Assert.Contains(FTKHub.Localized<Google2u.TextMenu>("STR_FullHeal"), grand.GetPOIProfile().m_Effect);
		host.EnterHex(hero, hex);
		host.OpenLocationMenu(hero, sanctum);
		host.ClickEntry("OnDevote");
		host.RunSeconds(1.5f);
		host.CloseMessages();
		Assert.Same(sanctum, hero.m_CharacterStats.m_DevotedSanctum);
		Assert.Contains(FTK_characterModifier.ID.Sanctum09, Mods(hero.m_CharacterStats));
	}

	// J40: paying tribute to a stone hero fills focus, gives XP, counts the tribute and the statistic; the statue
	// goes inactive and then only shows "already tributed". A Gold statue (its lore row read) adds one max focus.
	[Fact]
	public void StoneHeroTribute()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexStoneHero statue = Host.Poi<MiniHexStoneHero>(MiniHexInfo.MiniHexType.StoneHero);
		int tributes = MiniHexStoneHero.GetStoneHeroTributeCount();
		int stat = Stat(FTK_statistic.ID.STAT_HERO_STATUES_TRIBUTED);
		int xp = hero.m_CharacterStats.m_PlayerXP;
		hero.m_CharacterStats.UpdateFocusPoints(0, false, true);
		host.EnterHex(hero, statue.m_HexLand);
		host.OpenLocationMenu(hero, statue);
		Assert.Contains("OnPayTribute", host.MenuEntries());
		host.ClickEntry("OnPayTribute");
		host.CloseMessages();
		Assert.True(statue.m_Deactivated);
		Assert.Equal(hero.m_CharacterStats.MaxFocus, hero.m_CharacterStats.m_FocusPoints);
		Assert.True(hero.m_CharacterStats.m_PlayerXP > xp);
		Assert.Equal(tributes + 1, MiniHexStoneHero.GetStoneHeroTributeCount());
		Assert.Equal(stat + 1, Stat(FTK_statistic.ID.STAT_HERO_STATUES_TRIBUTED));
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());

		host.OpenLocationMenu(hero, statue);
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());
		Assert.Contains("STR_HeroIsTributed", MessageCoordinator.Instance.m_Current.m_Params);
		host.CloseMessages();

		HexLand hex = host.FreeLandNear(hero.m_HexLand, 0);
		MiniHexStoneHero gold = FTKHub.Instance.NetworkInstantisateMiniHex("MMstonehero", hex.gameObject, new object[] { statue.m_ID, MiniHexStoneHero.StoneHeroType.StoneHeroGold }).GetComponent<MiniHexStoneHero>();
		int focus = hero.m_CharacterStats.MaxFocus;
		host.EnterHex(hero, hex);
		host.OpenLocationMenu(hero, gold);
		host.ClickEntry("OnPayTribute");
		host.CloseMessages();
		Assert.True(gold.m_Deactivated);
		Assert.Equal(focus + 1, hero.m_CharacterStats.MaxFocus);
	}

	// J42: a dead adventurer spawned by the game flow shows its corpse art; looting marks it and counts the statistic.
	[Fact]
	public void DeadAdventurerLoot()
	{
		Host host = Host.StartNewGame();
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		GameFlowMC.Instance.SpawnDeadAdventurerHex(hex.m_ParentIndex, hex.m_Index);
		MiniHexDeadAdventurer corpse = Assert.IsType<MiniHexDeadAdventurer>(hex.m_POI);
		Assert.NotNull(corpse.GetDBEntry());
		Assert.NotNull(corpse.m_AttachedObject);
		Assert.Equal("STR_DeadAdventurerEffect", corpse.GetPOIProfile().m_Effect);
		int stat = Stat(FTK_statistic.ID.STAT_DEAD_ADVENTURER);
		host.EnterHex(host.m_Hero, hex);
		corpse.RPCAllSelf("LootCorpse");
		Assert.True(corpse.m_Looted);
		Assert.True(corpse.GetPOIProfile().m_StateCleared);
		Assert.Equal(stat + 1, Stat(FTK_statistic.ID.STAT_DEAD_ADVENTURER));
	}

	// J43: a safe camp is tinted with its owner's colour and decays on a timer; its menu shows its name, the decay in
	// its info and its entries' keys; resting queues an inn heal and meditating fills focus, each ending the turn (the
	// rest's next turn is passed over and heals the hero at its end).
	[Fact]
	public void SafeCampRestAndMeditate()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		hero.m_CharacterStats.m_ColorMain = Color.red;
		HexLand hex = host.FreeLandNear(hero.m_HexLand);
		host.EnterHex(hero, hex);
		GameFlowMC.Instance.SpawnSafeCampHex(hex.m_ParentIndex, hex.m_Index, hero.m_FTKPlayerID);
		MiniHexSafeCamp camp = Assert.IsType<MiniHexSafeCamp>(hex.m_POI);
		Assert.Same(hero, camp.m_Owner);
		Assert.Equal(Color.red, camp.m_Tent.materials[1].color);
		Assert.Equal(GameLogic.Instance.m_MiscManager.m_SafeCampDecay, camp.GetTimerRemaining());

		int inn = hero.m_CharacterStats.m_InnQue;
		List<string> done = host.OpenLocationMenu(hero, camp);
		Assert.Equal(new[] { "OnMeditate", "OnRest" }, host.MenuEntries().OrderBy(n => n));
		Assert.Equal("STR_SafeCamp", uiLocationMenuDisplay.Instance.m_TitleText.text);
		Assert.Equal("STR_SafeCampInfo " + GameLogic.Instance.m_MiscManager.m_SafeCampDecay, uiLocationMenuDisplay.Instance.m_BottomText.text);
		Assert.Equal("Rest", host.MenuEntry("OnRest").m_Text.text);
		hero.m_CharacterStats.m_HealthCurrent = 1;
		host.ClickEntry("OnRest");
		host.Run(3);
		host.CloseMessages();
		Assert.Equal(inn + 1, hero.m_CharacterStats.m_InnQue);
		Assert.Single(done);
		Assert.Equal(1, GameFlow.Instance.m_RoundCount);
		// The rest's turn, passed over, heals the hero at its end.
		host.RunSeconds(2f);
		Assert.Equal(hero.m_CharacterStats.MaxHealth, hero.m_CharacterStats.m_HealthCurrent);
		Assert.Equal(inn, hero.m_CharacterStats.m_InnQue);
		Assert.Equal(2, GameFlow.Instance.m_RoundCount);

		hero.m_CharacterStats.UpdateFocusPoints(0, false, true);
		host.OpenLocationMenu(hero, camp);
		host.ClickEntry("OnMeditate");
		host.Run(3);
		host.CloseMessages();
		Assert.Equal(hero.m_CharacterStats.MaxFocus, hero.m_CharacterStats.m_FocusPoints);
		Assert.Equal(3, GameFlow.Instance.m_RoundCount);
	}

	// J48: a fire tile burns the hero who enters (low-tier damage) and fades; a poison tile poisons (level 1) and
	// fades; a curse tile curses once; a chaos tile does one bad thing.
	[Fact]
	public void HazardsHurtTheHeroAndDecay()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		CharacterStats stats = hero.m_CharacterStats;
		HexLand fireHex = host.FreeLandNear(hero.m_HexLand, 0);
		MiniHexFire fire = FTKHub.Instance.NetworkInstantisateMiniHex("MMfire", fireHex.gameObject, new object[] { 3 }).GetComponent<MiniHexFire>();
		int hp = stats.m_HealthCurrent;
		host.EnterHex(hero, fireHex);
		Assert.True(fire.m_Decaying);
		Assert.Equal(hp - GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_LowHealth, stats.m_HealthCurrent);
		host.RunSeconds(1f);
		Assert.False(fire);

		HexLand poisonHex = host.FreeLandNear(hero.m_HexLand, 1);
		MiniHexPoison poison = FTKHub.Instance.NetworkInstantisateMiniHex("MMpoison", poisonHex.gameObject, new object[] { 4 }).GetComponent<MiniHexPoison>();
		Assert.Equal(4, poison.m_LifeTime);
		host.EnterHex(hero, poisonHex);
		Assert.Equal(1, stats.m_PoisonLvl);
		Assert.True(poison.m_Decaying);

		HexLand curseHex = host.FreeLandNear(hero.m_HexLand, 2);
		FTKHub.Instance.NetworkInstantisateMiniHex("MMcurse", curseHex.gameObject);
		int curses = GameLogic.Instance.m_HazardHexManager.m_CurrentCurseCount;
		host.EnterHex(hero, curseHex);
		Assert.NotEmpty(stats.m_ActiveCurses);
		// A second hero on the decaying curse is neither cursed nor counted again.
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.EnterHex(ally, curseHex);
		Assert.Empty(ally.m_CharacterStats.m_ActiveCurses);
		Assert.Equal(curses - 1, GameLogic.Instance.m_HazardHexManager.m_CurrentCurseCount);

		HexLand chaosHex = host.FreeLandNear(hero.m_HexLand, 3);
		MiniHexChaos chaos = FTKHub.Instance.NetworkInstantisateMiniHex("MMchaos", chaosHex.gameObject).GetComponent<MiniHexChaos>();
		host.EnterHex(hero, chaosHex);
		Assert.True(chaos.m_Decaying);
	}

	// J48: a poison tile ages one a round, two in the rain, and a save keeps what is left; it moves with MoveTo and
	// takes the new life.
	[Fact]
	public void PoisonAgesFasterInRainAndMoves()
	{
		Host host = Host.StartNewGame();
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		MiniHexPoison poison = FTKHub.Instance.NetworkInstantisateMiniHex("MMpoison", hex.gameObject, new object[] { 5 }).GetComponent<MiniHexPoison>();
		poison.UpdateRound();
		Assert.Equal(4, poison.m_LifeTime);
		GameLogic.Instance.m_WeatherManager.m_CurrentGlobalWeather = WeatherManager.GlobalWeatherType.Rain;
		poison.UpdateRound();
		Assert.Equal(2, poison.m_LifeTime);
		// A save keeps the life left.
		poison.StateDataSerializePrepare();
		Assert.Equal(2, poison.GetInstantiationData()[(int)MiniHexPoison.InstantiationDataPoison.LifeTime]);
		HexLand to = host.FreeLandNear(host.m_Hero.m_HexLand, 1);
		poison.RPCAllSelf("MoveTo", to.m_ParentIndex, to.m_Index, 6);
		Assert.Same(poison, to.m_POI);
		Assert.Null(hex.m_POI);
		Assert.Equal(6, poison.m_LifeTime);
		Assert.Equal(new object[] { to.m_ParentIndex, to.m_Index }, poison.GetInstantiationData().Skip(1).Take(2));
	}

	// J37: the main dungeon woke with its art and lock; once unlocked its menu offers entry: the party goes in, the
	// turn ends and the floors are laid out from level 0, room 0. A cleared dungeon only says so.
	[Fact]
	public void DungeonEntryLoadsThePartyAndLaysOutFloors()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexDungeon dungeon = Host.Poi<MiniHexDungeon>(MiniHexInfo.MiniHexType.Dungeon);
		Assert.Equal(FTK_dungeonEncounter.ID.Crypt, dungeon.m_ID);
		Assert.StartsWith("ArtCrypt", dungeon.m_AttachedObject.name);
		Assert.Equal(dungeon.m_Locked, dungeon.m_LockFx.activeSelf);
		dungeon.UnlockMiniHex();
		host.EnterHex(hero, dungeon.m_HexLand);
		host.OpenLocationMenu(hero, dungeon);
		Assert.Contains("OnLoadParty", host.MenuEntries());
		host.ClickEntry("OnLoadParty");
		host.Run(3);
		Assert.True(hero.m_EnteredDungeon);
		Assert.Equal(1, GameFlowMC.Instance.m_EndTurnCount);
		Assert.Equal(0, GameFlow.Instance.m_RoundCount);
		Assert.Equal(hero.m_FTKPlayerID, GameFlowMC.Instance.m_PlayerCurrentTurn);
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());
		Assert.Equal(dungeon.MaxLevel + 1, dungeon.m_DungeonEncounters.Count);
		Assert.All(dungeon.m_DungeonEncounters.Values, rooms => Assert.NotEmpty(rooms));
		Assert.Equal(0, dungeon.m_Level);
		Assert.Equal(0, dungeon.m_RoomIndex);

		host.CloseMessages();
		dungeon.m_Deactivated = true;
		host.OpenLocationMenu(hero, dungeon);
		Assert.Contains("STR_DungeonClear", MessageCoordinator.Instance.m_Current.m_Params);
	}

	// J37: a locked dungeon opens no menu (the turn goes on), so the party can't enter.
	[Fact]
	public void LockedDungeonIsNotEntered()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon dungeon = Host.Poi<MiniHexDungeon>(MiniHexInfo.MiniHexType.Dungeon);
		dungeon.m_Locked = true;
		host.EnterHex(host.m_Hero, dungeon.m_HexLand);
		Assert.Equal(new[] { "continue" }, host.OpenLocationMenu(host.m_Hero, dungeon));
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());
	}

	// J36: a town's prices double while the Bandit King's haunt is active; demo mode greys out the quest entry.
	[Fact]
	public void TownPricesUnderBanditKingAndDemoQuests()
	{
		Host host = Host.StartNewGame();
		MiniHexTown town = FTKHub.Instance.m_StartTown;
		float normal = town.GetCostMultiplier(host.m_Hero);
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		MiniHexHaunt haunt = FTKHub.Instance.NetworkInstantisateMiniHex("MMhaunt", hex.gameObject, new object[] { FTK_hauntStats.ID.Haunt06 }).GetComponent<MiniHexHaunt>();
		GameLogic.Instance.m_HauntManager.m_BanditKing = FTK_hauntStatsDB.GetDB().GetEntry(FTK_hauntStats.ID.Haunt06).m_Scourge;
		Assert.Equal(normal, town.GetCostMultiplier(host.m_Hero));
		haunt.ActivateHaunt();
		Assert.Equal(2 * normal, town.GetCostMultiplier(host.m_Hero));

		GameCheat.Instance.m_DemoMode = true;
		host.OpenLocationMenu(host.m_Hero, town);
		Assert.False(host.MenuEntry("OnGetQuest").IsEnabled());
		Assert.True(host.MenuEntry("OnVisitShop").IsEnabled());
	}

	// J45, J25: a bought boat is spawned on the sea with its sail colour and full HP; its menu loads the
	// party aboard; kraken immunity counts down by turns; a repair restores full HP; an enemy met aboard is fought ashore.
	[Fact]
	public void BoatBoardsKrakenTimerAndRepair()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand water = GameFlowMC.Instance.m_HexInfoWater[0].m_HexLands[0];
		GameFlowMC.Instance.SpawnBoatHex(water.m_ParentIndex, water.m_Index, (int)FTK_itembase.ID.boat, Color.blue);
		MiniHexBoat boat = Assert.IsType<MiniHexBoat>(water.m_POI);
		Assert.Equal(Color.blue, boat.m_Sail.materials[1].color);
		Assert.Equal(GameLogic.Instance.m_BoatHealth, boat.m_Health);
		// The boat's menu is for a hero on the shore within the party's enter radius.
		List<HexLand> shore = new List<HexLand>();
		water.GetRange(GameFlow.Instance.m_PartyEnterRadius, HexLand.SelectType.Land, shore);
		host.EnterHex(hero, shore[0]);
		host.OpenLocationMenu(hero, boat);
		host.ClickEntry("OnLoadParty");
		Assert.Same(water, hero.m_HexLand);
		Assert.Contains(hero, boat.m_CarryingPlayers);
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());

		boat.SetKrakenImmunity(2);
		Assert.Equal(2, boat.m_KrakenImmunity);
		boat.UpdateTurn(false);
		Assert.Equal(1, boat.m_KrakenImmunity);
		boat.m_Health = 10f;
		boat.RPCAllSelf("RepairBoat");
		Assert.Equal(boat.m_FullHealth, boat.m_Health);

		// An enemy met aboard (issue 59) stands on the nearest free land; the hero goes there, off the boat, and fights;
		// after it the music is that land's realm's, not the sea's that the turn aboard began (issue 62).
		host.EndTurn();
		Assert.Equal("explore_waterrealm", AkSoundEngine.States["Music"]);
		MiniHexEnemy bat = host.MeetEnemy("batA");
		Assert.Contains(bat.m_HexLand, water.m_Neighbors);
		Assert.Same(bat.m_HexLand, hero.m_HexLand);
		Assert.DoesNotContain(hero, boat.m_CarryingPlayers);
		Assert.True(hero.IsVisible());
		host.StartFight();
		Assert.True(host.FightToTheEnd());
		Assert.Equal(hero.m_HexLand.GetRealm(), AudioManager.Instance.m_Realm);
		Assert.NotEqual("explore_waterrealm", AkSoundEngine.States["Music"]);
	}

	// J41: a haunt from "MMhaunt" shows its art with its FX off; activating it shows the FX, reveals the tiles
	// round it and locks its scourge at the tier's level; engaging starts the ability cooldown, which counts down
	// by turns; demo mode hides Haunt06's menu; sealing unlocks the level and closes the menu.
	[Fact]
	public void HauntActivateEngageSeal()
	{
		Host host = Host.StartNewGame();
		HexLand hex = host.FreeLandNear(host.m_Hero.m_HexLand);
		MiniHexHaunt haunt = FTKHub.Instance.NetworkInstantisateMiniHex("MMhaunt", hex.gameObject, new object[] { FTK_hauntStats.ID.Haunt06 }).GetComponent<MiniHexHaunt>();
		FTK_hauntStats row = haunt.GetHauntDBEntry();
		FTK_enemyCombat scourge = FTK_enemyCombatDB.Get(row.m_Scourge);
		Assert.StartsWith("ArtHaunt06", haunt.m_AttachedObject.name);
		Assert.False(haunt.m_HauntFX.activeSelf);
		Assert.Same(haunt, HauntManager.GetHaunt(row.m_Scourge));

		haunt.ActivateHaunt();
		Assert.True(haunt.m_HauntActive);
		Assert.True(haunt.m_HauntFX.activeSelf);
		Assert.All(hex.m_Neighbors.Where(n => n), n => Assert.True(n.m_IsRevealed));
		int tier = GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_EnemyScaleLevel;
		Assert.NotEqual(scourge.m_Level, tier);
		Assert.Equal(tier, scourge.GetEnemyLevel());
		host.OpenLocationMenu(host.m_Hero, haunt);
		Assert.Contains("OnFight", host.MenuEntries());

		haunt.HauntEngage();
		Assert.Equal(row.m_AbilityTurnCoolDown, haunt.m_ScourgeTurnCoolDown);
		for (int i = 0; i < row.m_AbilityTurnCoolDown; i++)
		{
			Assert.False(haunt.IsScourgeCooledDown());
			haunt.UpdateTurn(false);
		}
		Assert.True(haunt.IsScourgeCooledDown());
		Assert.Equal(row.m_AbilityTurnCoolDown, haunt.m_TurnsActiveFor);
		GameCheat.Instance.m_DemoMode = true;
		Assert.False(haunt.ShowLocationMenu());
		GameCheat.Instance.m_DemoMode = false;

		haunt.RPCAllSelf("DisableHaunt", true);
		Assert.True(haunt.m_HauntSealed);
		Assert.False(haunt.m_HauntActive);
		Assert.False(haunt.m_HauntFX.activeSelf);
		Assert.Equal(scourge.m_Level, scourge.GetEnemyLevel());
		Assert.False(haunt.ShowLocationMenu());
	}

	// J41 (issue 30): every m_ScourgeFrequency rounds a scourge enters the belt, one at a time, and on reaching its
	// front wakes the new game's haunt on its own; the reward's scourge removal seals it.
	[Fact]
	public void HauntWakesOnTheScourgeFrequencyAndIsSealed()
	{
		Host host = Host.StartNewGame();
		MiniHexHaunt haunt = Host.Poi<MiniHexHaunt>(MiniHexInfo.MiniHexType.Haunt);
		for (int i = 1; i < GameDefinition.Instance.m_ScourgeFrequency; i++)
		{
			host.EndTurn();
		}
		Assert.False(haunt.m_HauntActive);
		Assert.Single(GameLogic.Instance.m_ScheduledEvents, e => e.m_Type == GameLogic.EventType.Scourge);
		host.EndTurn();
		Assert.True(haunt.m_HauntActive);
		Assert.False(GameLogic.Instance.ScheduleEventsHasEventType(GameLogic.EventType.Scourge));
		GameFlow.Instance.RemoveScourge();
		Assert.True(haunt.m_HauntSealed);
		Assert.False(haunt.m_HauntActive);
	}

	// J41 (issue 30): a haunt waking shows as active on the scourge status HUD.
	[Fact]
	public void ScourgeStatusReadsActiveWhenTheHauntWakes()
	{
		Host.StartNewGame();
		MiniHexHaunt haunt = Host.Poi<MiniHexHaunt>(MiniHexInfo.MiniHexType.Haunt);
		haunt.ActivateHaunt();
		Assert.Equal(haunt.GetPOIDisplayValue() + " Active", FTKUI.Instance.m_ScourgeStatusHud.m_Entries[haunt].m_Text.text);
	}

	// J44: entering a portal plays the effect at both ends and moves the hero to the paired tile.
	[Fact]
	public void PortalMovesTheHeroToItsPair()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand a = host.FreeLandNear(hero.m_HexLand, 0);
		HexLand b = host.FreeLandNear(hero.m_HexLand, 1);
		MiniHexPortal[] portals = Host.PlacePortals(a, b);
		host.EnterHex(hero, a);
		host.OpenLocationMenu(hero, portals[0]);
		Assert.Equal(new[] { "OnEnterPortal" }, host.MenuEntries());
		host.ClickEntry("OnEnterPortal");
		host.RunSeconds(1f);
		List<Vector3> fx = Object.FindObjectsOfType<ParticleSystem>().Where(p => p.name.StartsWith("fxUsePortal")).Select(p => p.transform.position).ToList();
		Assert.Contains(a.transform.position, fx);
		Assert.Contains(b.transform.position, fx);
		Assert.Same(b, hero.m_HexLand);
		Assert.False(portals[1].m_BlockLocationMenu);
	}

	// J44: an alluring pool's menu offers the other pools; travelling moves the hero there, turns that pool off
	// until the cooldown's rounds pass and earns ACH_USE_ALLURING_POOL.
	[Fact]
	public void AlluringPoolTravelAndCooldown()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand a = host.FreeLandNear(hero.m_HexLand, 0);
		HexLand b = host.FreeLandNear(hero.m_HexLand, 1);
		FTKHub.Instance.NetworkInstantisateMiniHex("MMalluringpool", a.gameObject);
		MiniHexAlluringPool there = FTKHub.Instance.NetworkInstantisateMiniHex("MMalluringpool", b.gameObject).GetComponent<MiniHexAlluringPool>();
		Achievement ach = FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_USE_ALLURING_POOL);
		ach.IsAchieved = false;
		host.EnterHex(hero, a);
		host.OpenLocationMenu(hero, a.m_POI);
		host.ClickEntry("OnEnterPool");
		uiChooseRewardMenu menu = FTKUI.Instance.m_ChooseRewardMenu;
		uiChooseRewardButton[] buttons = menu.GetComponentsInChildren<uiChooseRewardButton>(true);
		Assert.Equal(2, buttons.Length);
		buttons.First(bt => bt.m_Info.m_Index == 0).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		host.RunSeconds(1f);
		Assert.Same(b, hero.m_HexLand);
		Assert.True(there.m_Deactivated);
		Assert.False(there.m_FX.activeSelf);
		Assert.Same(there.m_PoolOff, there.m_Water.sharedMaterial);
		Assert.True(ach.IsAchieved);
		Assert.False(there.ShowLocationMenu());
		for (int i = 0; i < GameFlow.Instance.m_AlluringPoolCoolDownAmount; i++)
		{
			Assert.True(there.m_Deactivated);
			there.UpdateTurn(true);
		}
		Assert.False(there.m_Deactivated);
		Assert.True(there.m_FX.activeSelf);
	}

	// J46: an airship spawned by the game flow stands landed; the hero boards it and loads the party beside
	// it; the launch takes off to cruising height with the passengers hidden and the acks back to 0
	// (ACH_FLY_BALLOON); landing brings it down to the ground slot, the passengers shown again, on it and walking off.
	[Fact]
	public void AirShipLoadLaunchLand()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand hex = host.FreeLandNear(hero.m_HexLand);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		MiniHexAirShip ship = Assert.IsType<MiniHexAirShip>(hex.m_POI);
		Assert.NotNull(ship.m_AirShip);
		Achievement ach = FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_FLY_BALLOON);
		ach.IsAchieved = false;
		host.EnterHex(hero, hex);
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.OpenLocationMenu(hero, ship);
		Assert.Equal(new[] { "OnLaunch", "OnLoadParty", "OnLoadPartyAndLaunch" }, host.MenuEntries().OrderBy(n => n));
		host.ClickEntry("OnLoadParty");
		Assert.Equal(new[] { hero, ally }, ship.m_CarryingPlayers);

		host.OpenLocationMenu(hero, ship);
		host.ClickEntry("OnLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		Assert.Equal(MiniHexAirShip.State.InAir, ship.m_State);
		Assert.Equal(VisualParams.Instance.m_AirShipHeight, ship.m_AttachedObject.transform.localPosition.y, 3);
		Assert.Same(ship, hex.m_AirPOI);
		Assert.Null(hex.m_POI);
		Assert.False(hero.m_Avatar.gameObject.activeSelf);
		Assert.False(ally.m_Avatar.gameObject.activeSelf);
		Assert.Equal(0, LandAck(ship));
		Assert.True(ach.IsAchieved);

		host.OpenLocationMenu(hero, ship);
		host.ClickEntry("OnLand");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		Assert.Equal(MiniHexAirShip.State.Landed, ship.m_State);
		Assert.Equal(0f, ship.m_AttachedObject.transform.localPosition.y, 3);
		Assert.Same(ship, hex.m_POI);
		Assert.Equal(0, LandAck(ship));
		Assert.True(hero.m_Avatar.gameObject.activeSelf);
		host.EnterHex(ally, host.FreeLandNear(hex));
		Assert.Equal(new[] { hero }, ship.m_CarryingPlayers);
		Assert.True(ally.m_Avatar.gameObject.activeSelf);
	}

	// J23/J46 (issue 53): a minstrel aboard a flying airship beside a town is in the air: one more find radius, no
	// entertaining at its turn's end, and an airborne Load Party and Launch for nobody (the hero on the ground beside
	// is not taken); landed, it entertains again.
	[Fact]
	public void HeroAboardAFlyingAirShipIsInTheAir()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld bard = host.AddHero(FTK_playerGameStart.ID.minstrel, "Bard");
		CharacterStats s = bard.m_CharacterStats;
		List<HexLand> near = new List<HexLand>();
		FTKHub.Instance.m_StartTown.m_HexLand.GetRange(1, HexLand.SelectType.Land, near);
		HexLand hex = near.First(h => !h.m_POI && h.m_PlayersInHex.Count == 0);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		MiniHexAirShip ship = (MiniHexAirShip)hex.m_POI;
		int radius = s.FindRadius;
		host.EndTurn();
		host.EnterHex(bard, hex);
		host.OpenLocationMenu(bard, ship);
		host.ClickEntry("OnLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		Assert.True(bard.IsInAir());
		Assert.Equal(radius + 1, s.FindRadius);
		int gold = s.m_Gold;
		host.EndTurn();
		host.EndTurn();
		Assert.Equal(gold, s.m_Gold);

		host.OpenLocationMenu(bard, ship);
		Assert.Equal(new[] { "OnLand" }, host.MenuEntries());
		host.ClickEntry("OnLand");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		Assert.False(bard.IsInAir());
		host.EndTurn();
		Assert.InRange(s.m_Gold - gold, 2, 4);
	}

	// J46/J19/J78 (issue 56): a landed airship's Load Party beside a flying one takes nobody in the air; launched, its
	// airborne pickup takes the hero off the other ship, in the air and hidden (its off-screen portrait shows); fallen
	// there and respawned in a town the hero is off the ship, on the ground and shown.
	[Fact]
	public void HeroInTheAirLeavesItsShipOnlyWhenMovedOff()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		List<HexLand> near = new List<HexLand>();
		hero.m_HexLand.GetRange(1, HexLand.SelectType.Land, near);
		HexLand hex = near.First(h => !h.m_POI && h.m_PlayersInHex.Count == 0);
		near.Clear();
		hex.GetRange(1, HexLand.SelectType.Land, near);
		HexLand other = near.First(h => !h.m_POI && h.m_PlayersInHex.Count == 0 && h != hex && h != hero.m_HexLand);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		GameFlowMC.Instance.SpawnAirShipMiniHex(other.m_ParentIndex, other.m_Index, Color.blue, MiniHexAirShip.State.Landed);
		MiniHexAirShip ship = (MiniHexAirShip)hex.m_POI;
		MiniHexAirShip landed = (MiniHexAirShip)other.m_POI;
		host.EnterHex(hero, hex);
		host.OpenLocationMenu(hero, ship);
		host.ClickEntry("OnLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.EnterHex(ally, other);
		host.OpenLocationMenu(ally, landed);
		Assert.DoesNotContain("OnLoadParty", host.MenuEntries());
		Assert.Equal(new[] { hero }, ship.m_CarryingPlayers);
		host.ClickEntry("OnLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		host.OpenLocationMenu(ally, landed);
		host.ClickEntry("OnLoadPartyAndLaunch");
		host.Run(3);
		Assert.Empty(ship.m_CarryingPlayers);
		Assert.Equal(new[] { ally, hero }, landed.m_CarryingPlayers);
		Assert.True(hero.IsInAir());
		uiPortraitActionPoint portrait = host.m_PortraitActionPoint;
		portrait.Show(null, false, hero);
		Assert.True(portrait.gameObject.activeSelf);

		hero.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		host.EndTurn();
		host.EndTurn();
		host.ClickChoice("Yes");
		host.ClickReward(FTKHub.Instance.m_StartTown.GetPOIDisplayValue());
		Assert.Equal(new[] { ally }, landed.m_CarryingPlayers);
		Assert.False(hero.IsInAir());
		Assert.True(hero.m_Avatar.gameObject.activeSelf);
		portrait.Show(null, false, hero);
		Assert.False(portrait.gameObject.activeSelf);
	}

	// J37, J46 (issue 59): an ordinary dungeon's party takes nobody in the air: with an ally aboard a flying airship beside
	// the Crypt, its entry waits (the message naming the realm), the ally aboard, in the air and hidden; once the ship has
	// landed, both go in.
	[Fact]
	public void DungeonPartyWaitsForHeroesInTheAir()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexDungeon dungeon = host.m_Dungeon;
		dungeon.UnlockMiniHex();
		HexLand hex = host.FreeLandNear(dungeon.m_HexLand);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		MiniHexAirShip ship = (MiniHexAirShip)hex.m_POI;
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.EnterHex(ally, hex);
		host.OpenLocationMenu(ally, ship);
		host.ClickEntry("OnLaunch");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);

		host.EnterHex(hero, dungeon.m_HexLand);
		host.OpenLocationMenu(hero, dungeon);
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());
		Assert.StartsWith("STR_EntirePartyReady", (string)MessageCoordinator.Instance.m_Current.m_Params[0]);
		Assert.Equal(new[] { ally }, ship.m_CarryingPlayers);
		Assert.True(ally.IsInAir());
		Assert.False(ally.IsVisible());
		host.CloseMessages();

		host.OpenLocationMenu(ally, ship);
		host.ClickEntry("OnLand");
		host.RunSeconds(VisualParams.Instance.m_AirShipLaunchTime + 0.5f);
		host.OpenLocationMenu(hero, dungeon);
		host.ClickEntry("OnLoadParty");
		host.Run(3);
		Assert.True(hero.m_EnteredDungeon);
		Assert.True(ally.m_EnteredDungeon);
	}

	static int LandAck(MiniHexAirShip _ship)
	{
		return (int)typeof(MiniHexAirShip).GetField("m_LandAck", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(_ship);
	}

	// J47: a port spawned on the shore by the game flow takes its dock name and stocks boats; its menu opens the
	// boat shop and a paid repair mends the boat beside it.
	[Fact]
	public void PortStocksBoatsAndRepairs()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand[] shore = Host.Shore();
		GameFlowMC.Instance.SpawnBoatDockHex(shore[0].m_ParentIndex, shore[0].m_Index, "dock00");
		MiniHexUtility port = Assert.IsType<MiniHexUtility>(shore[0].m_POI);
		Assert.Equal(FTKHub.Localized<Google2u.BoatDockNames>("dock00"), port.GetPOIDisplayValue());
		port.PopulateShopItems();
		Assert.Equal(GameDefinition.Instance.m_PortInventory.OrderBy(i => i), port.m_ShopItemStock.Keys.OrderBy(i => i));
		GameFlowMC.Instance.SpawnBoatHex(shore[1].m_ParentIndex, shore[1].m_Index, (int)FTK_itembase.ID.boat, Color.blue);
		MiniHexBoat boat = (MiniHexBoat)shore[1].m_POI;
		boat.m_Health = 10f;

		host.EnterHex(hero, shore[0]);
		host.OpenLocationMenu(hero, port);
		Assert.Equal(new[] { "OnPurchaseBoat", "OnRepairBoat" }, host.MenuEntries().OrderBy(n => n));
		host.ClickEntry("OnPurchaseBoat");
		Assert.True(uiBuyMenuHud.Instance.m_IsShowing);
		Assert.Same(port, uiBuyMenuHud.Instance.m_ThisHex);
		hero.m_CharacterStats.m_Gold = 1000;
		host.OpenLocationMenu(hero, port);
		host.ClickEntry("OnRepairBoat");
		Assert.Equal(1000 - port.GetCost(hero), hero.m_CharacterStats.m_Gold);
		Assert.Equal(boat.m_FullHealth, boat.m_Health);
	}

	// J47: a night market opens only at night and stocks 12 items; a stone table glows while unused, costs 20 max HP,
	// then offers a reward.
	[Fact]
	public void NightMarketAndStoneTable()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand hex = host.FreeLandNear(hero.m_HexLand, 0);
		MiniHexUtility market = FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", hex.gameObject, new object[] { FTK_utility.ID.NightMarket }).GetComponent<MiniHexUtility>();
		market.PopulateShopItems();
		Assert.Equal(12, market.m_ShopItemStock.Count);
		Assert.False(market.ShowLocationMenu());
		GameCheat.Instance.m_IsNight = true;
		host.EnterHex(hero, hex);
		host.OpenLocationMenu(hero, market);
		Assert.Equal(new[] { "OnEnterNightMarket" }, host.MenuEntries());
		host.ClickEntry("OnEnterNightMarket");
		Assert.Same(market, uiBuyMenuHud.Instance.m_ThisHex);

		HexLand tableHex = host.FreeLandNear(hero.m_HexLand, 1);
		MiniHexUtility table = FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", tableHex.gameObject, new object[] { FTK_utility.ID.StoneTable }).GetComponent<MiniHexUtility>();
		Assert.True(table.m_ActiveFX.activeSelf);
		int augment = hero.m_CharacterStats.m_AugmentedMaxHealth;
		host.EnterHex(hero, tableHex);
		List<string> done = host.OpenLocationMenu(hero, table);
		host.ClickEntry("OnUseStoneTable");
		Assert.Equal(augment - 20, hero.m_CharacterStats.m_AugmentedMaxHealth);
		Assert.True(table.m_UtilityActivated);
		Assert.False(table.m_ActiveFX.activeSelf);
		Assert.Equal(MessageCoordinator.MessageType.ChooseReward, MessageCoordinator.Instance.m_Current.m_Type);
		Assert.False(table.ShowLocationMenu());
		// The chosen reward is applied and the menu's graph shuts the menu, which goes on.
		int life = GameFlow.Instance.m_LifePool;
		host.ClickReward(host.RewardOptions()[0]);
		host.Run(2);
		Assert.True(GameFlow.Instance.m_LifePool > life);
		Assert.False(uiLocationMenuDisplay.Instance.IsShowing());
		Assert.Equal(new[] { "continue" }, done);
	}

	// J47, J53 (issue 27): the stone table's "-2 Chaos" reward lowers chaos by 2 through the chaos message, which goes on.
	[Fact]
	public void StoneTableChaosRewardLowersChaos()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		GameFlow.Instance.RPCAllSelf("SetChaos", 3);
		HexLand tableHex = host.FreeLandNear(hero.m_HexLand, 1);
		MiniHexUtility table = FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", tableHex.gameObject, new object[] { FTK_utility.ID.StoneTable }).GetComponent<MiniHexUtility>();
		host.EnterHex(hero, tableHex);
		List<string> done = host.OpenLocationMenu(hero, table);
		host.ClickEntry("OnUseStoneTable");
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardChaos"), -2));
		Assert.Equal(1, GameFlow.Instance.m_Chaos);
		host.CloseMessages();
		host.Run(2);
		Assert.Equal(1, GameFlow.Instance.m_Chaos);
		Assert.Equal(new[] { "continue" }, done);
	}

	// J45-J47, J40 (issue 30): the port, stone table, stone hero, kraken ward, boat and airship entries read their
	// TextMenu labels, in English and in French.
	[Fact]
	public void UtilityBoatAndAirShipEntriesReadTheirLabels()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		HexLand[] shore = Host.Shore();
		GameFlowMC.Instance.SpawnBoatDockHex(shore[0].m_ParentIndex, shore[0].m_Index, "dock00");
		GameFlowMC.Instance.SpawnBoatHex(shore[1].m_ParentIndex, shore[1].m_Index, (int)FTK_itembase.ID.boat, Color.blue);
		HexLand hex = host.FreeLandNear(hero.m_HexLand, 0);
		GameFlowMC.Instance.SpawnAirShipMiniHex(hex.m_ParentIndex, hex.m_Index, Color.red, MiniHexAirShip.State.Landed);
		MiniHexUtility table = FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", host.FreeLandNear(hero.m_HexLand, 1).gameObject, new object[] { FTK_utility.ID.StoneTable }).GetComponent<MiniHexUtility>();
		MiniHexUtility ward = FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", host.FreeLandNear(hero.m_HexLand, 2).gameObject, new object[] { FTK_utility.ID.KrakenWard }).GetComponent<MiniHexUtility>();
		MiniHexInfo[] pois = { shore[0].m_POI, table, Host.Poi<MiniHexStoneHero>(MiniHexInfo.MiniHexType.StoneHero), ward, shore[1].m_POI, hex.m_POI, hex.m_POI };
		string[] entries = { "OnPurchaseBoat", "OnUseStoneTable", "OnReadInscription", "OnActivateKrakenWard", "OnLoadParty", "OnLoadParty", "OnLoadPartyAndLaunch" };
		host.EnterHex(hero, hex);
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.EnterHex(hero, shore[0]);
		System.Func<string[]> labels = () => pois.Select((p, i) => { host.OpenLocationMenu(hero, p); return host.MenuEntry(entries[i]).m_Text.text; }).ToArray();
		Assert.Equal(new[] { "Buy", "Use", "Decipher", "Use", "Embark", "Embark", "Launch" }, labels());
		FTKHub.Instance.m_Language = FTKHub.LanguageCode.fr;
		Assert.Equal(new[] { "Acheter", "Utiliser", "Déchiffrer", "Utiliser", "Embarquer", "Embarquer", "Lancer" }, labels());
	}
}

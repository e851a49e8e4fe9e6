using System.Linq;
using GridEditor;
using UnityEngine;
using Xunit;

public class CharacterTests
{
	static string LastHud()
	{
		return HudTextManager.Instance.m_Spawned.Last().m_Text;
	}

	// J18: the hero wakes with its class's stats (plus the difficulty's bonus), the start kit, gold,
	// full health and focus and the first pipe; XP past the level value levels up on the next frame.
	[Fact]
	public void HeroStartsWithClassKitAndLevelsUp()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		CharacterStats s = hero.m_CharacterStats;
		FTK_playerGameStart cls = FTK_playerGameStartDB.Get(FTK_playerGameStart.ID.blacksmith);
		FTK_gameDifficulty diff = GameFlow.Instance.GetGameDifficulty();
		Assert.Equal(cls._toughness + diff.m_StatBonus, s.Toughness, 3);
		Assert.Equal(cls._startinggold + diff.m_ExtraGold, s.m_Gold);
		Assert.Equal(cls.m_StartWeapon, hero.m_WeaponID);
		Assert.True(hero.HasInventoryItem(FTK_itembase.ID.herbPanax1));
		Assert.Equal(s.MaxHealth, s.m_HealthCurrent);
		Assert.Equal(cls._basefocus + diff.m_ExtraFocus, s.MaxFocus);
		Assert.Equal(s.MaxFocus, s.m_FocusPoints);
		Assert.Equal(FTK_pipe.ID.pipe1, s.m_Pipe);
		Assert.Equal(0, s.m_PlayerLevel);

		int maxHp = s.MaxHealth;
		s.SetSpecificHealth(maxHp - 4, true);
		s.UpdateXP(50, true, true);
		Assert.Equal(0, s.m_PlayerLevel);
		host.Run(1);
		Assert.Equal(2, s.m_PlayerLevel);
		Assert.True(s.MaxHealth > maxHp);
		Assert.Equal(s.MaxHealth - FTKUtil.RoundToInt(4 * diff.m_LevelUpHealthDifference), s.m_HealthCurrent);
		Assert.Equal(1, hero.m_OverworldDummyFX.m_LevelUpCount);
		Assert.Equal("STR_HudLevelUp", LastHud());
		Assert.Equal(GameFlow.Instance.m_LevelXpValues[2] - 50, s.GetXpTillNextPlayerLevel());
	}

	// J18: the start-at-act cheat kit is only for development builds.
	[Fact]
	public void CheatKitOnlyInDevelopmentBuild()
	{
		Host host = Host.StartNewGame();
		GameCheat.Instance.m_StartGameAt = GameDefinition.KillVexorStage.ActII;
		Assert.False(FTKVersion.Instance.m_IsDevelopment);
		CharacterOverworld second = host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		Assert.Equal(FTK_itembase.ID.ancientLute, second.m_WeaponID);
		Assert.False(second.HasInventoryItem(FTK_itembase.ID.bladeCursed));
	}

	// J18: an outfit gives the helmet of its chosen row (each with its own hair flags).
	[Fact]
	public void OutfitGivesTheChosenHelmet()
	{
		CustomOutfit outfit = new CustomOutfit { m_HelmetID = FTK_customizeHelmet.ID.helmetMoose };
		Assert.True(outfit.GetHelmet().m_IsHairBottomOn);
		outfit.m_HelmetID = FTK_customizeHelmet.ID.helmetKS;
		Assert.False(outfit.GetHelmet().m_IsHairBottomOn);
	}

	// J19: health is capped at the maximum; a heal shows HUD text with the amount; damage to 0 without help kills.
	[Fact]
	public void HealthHealDamageAndDeath()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		s.SetSpecificHealth(1000, true);
		Assert.Equal(s.MaxHealth, s.m_HealthCurrent);
		s.SetSpecificHealth(2, true);
		s.GainSpecificHealth(3);
		Assert.Equal(5, s.m_HealthCurrent);
		Assert.Equal("STR_HudHpGain 3", LastHud());
		s.PlayerFullHeal1();
		Assert.Equal(s.MaxHealth, s.m_HealthCurrent);
		s.TakeSecondaryDamageNonCombat(3, CharacterStats.SecondayDamageType.Default);
		Assert.Equal(s.MaxHealth - 3, s.m_HealthCurrent);
		Assert.False(host.m_Hero.m_WaitForRespawn);
		s.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		Assert.True(host.m_Hero.m_WaitForRespawn);
		Assert.Equal(0, s.m_HealthCurrent);
	}

	// J19: a resist-death point leaves the hero at 1 health and is used up.
	[Fact]
	public void ResistDeathSavesOnce()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		s.UpdateResistDeathPoints(1);
		s.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		Assert.Equal(1, s.m_HealthCurrent);
		Assert.False(s.IsResistDeath);
		Assert.False(host.m_Hero.m_WaitForRespawn);
	}

	// J19, J40: a hero devoted to a sanctum, felled by poison, is raised where it fell at its turn's end with what a
	// fight's revive gives (part of its health, focus, the poison gone) and plays its next turn; the sanctum is used up,
	// the devotion ends, and a second fall is not raised.
	[Fact]
	public void FallenHeroDevotedToASanctumIsRaisedAtTurnEnd()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		HexLand fell = host.m_Hero.m_HexLand;
		MiniHexSanctum sanctum = Host.Poi<MiniHexSanctum>(MiniHexInfo.MiniHexType.Sanctum);
		sanctum.ClaimSanctum(host.m_Hero.m_FTKPlayerID, true);
		host.RunSeconds(1f);
		s.m_HealthCurrent = 1;
		s.m_FocusPoints = 0;
		s.SetPoison(1);
		host.EndTurn();
		Assert.False(host.m_Hero.m_WaitForRespawn);
		Assert.Same(fell, host.m_Hero.m_HexLand);
		Assert.Equal(FTKUtil.RoundToInt(s.MaxHealth * GameLogic.Instance.m_ReviveMaxHealthGain), s.m_HealthCurrent);
		Assert.Equal(GameLogic.Instance.m_ReviveFocusGain, s.m_FocusPoints);
		Assert.Equal(0, s.m_PoisonLvl);
		Assert.Contains("resurrectionComplete", host.m_Hero.m_TurnEngage.SentEvents);
		Assert.Equal("Continue", host.m_Hero.m_TurnEngage.SentEvents.Last());
		host.RunSeconds(3f);
		Assert.True(sanctum.m_SanctumBroken);
		Assert.Null(s.m_DevotedSanctum);
		s.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		host.EndTurn();
		Assert.True(host.m_Hero.m_WaitForRespawn);
		Assert.True(FTKUI.Instance.m_GlobalMessage.m_Root.activeSelf);
	}

	// J20: focus stays within 0..MaxFocus and is recorded; spent focus is refunded.
	[Fact]
	public void FocusClampedAndRefunded()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		s.UpdateFocusPoints(1000);
		Assert.Equal(s.MaxFocus, s.m_FocusPoints);
		s.UpdateFocusPoints(-1000);
		Assert.Equal(0, s.m_FocusPoints);
		Assert.False(s.CanFocus());
		s.SpentFocus = 2;
		s.ResetSpentFocus(true);
		Assert.Equal(2, s.m_FocusPoints);
		Assert.Equal(0, s.SpentFocus);
		Assert.True(s.CanFocus());
	}

	// J21: a curse lowers its stat until lifted; poison is capped by the tier; an immunity blocks its curse or poison.
	[Fact]
	public void CursePoisonAndImmunity()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		float tough = s.Toughness;
		s.SetNewCurse(CharacterStats.CurseType.Feeble);
		Assert.True(s.HasCurse(CharacterStats.CurseType.Feeble));
		Assert.True(s.Toughness < tough);
		Assert.Contains(ProficiencyBase.Category.Curse, host.m_Hero.m_OverworldDummyFX.m_FollowFx);
		s.RemoveAllActiveCurses(true);
		Assert.False(s.IsCursed);
		Assert.Equal(tough, s.Toughness);

		s.SetPoison(50);
		Assert.Equal(GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_PoisonLevelCap, s.m_PoisonLvl);
		s.PlayerFullHeal2();
		Assert.Equal(0, s.m_PoisonLvl);

		s.AddCharacterMod(FTK_characterModifier.ID.trinketCurseImmune);
		s.SetNewCurse(CharacterStats.GetRandomCurse());
		Assert.False(s.IsCursed);
		Assert.Equal("STR_ImmuneHud", LastHud());
		s.AddCharacterMod(FTK_characterModifier.ID.trinketPoisonImmune1);
		s.SetPoison(1);
		Assert.False(s.IsPoisoned);
		s.RemoveCharacterMod(FTK_characterModifier.ID.trinketCurseImmune);
		s.SetNewCurse(CharacterStats.CurseType.Blind);
		Assert.True(s.IsCursed);
	}

	// J21, issue 21: each curse lowers the stat its tag names (Lethargic: Quickness, not Fortitude).
	[Fact]
	public void LethargicLowersQuickness()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		float quick = s.Quickness;
		float fort = s.Fortitude;
		s.SetNewCurse(CharacterStats.CurseType.Lethargic);
		Assert.True(s.Quickness < quick);
		Assert.Equal(fort, s.Fortitude);
	}

	// J22: gold never goes below 0, shows HUD text with the change; items are stolen from pack and hand;
	// the last pipe earns ACH_FULL_PIPE.
	[Fact]
	public void GoldTheftAndPipe()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		CharacterStats s = hero.m_CharacterStats;
		Assert.True(s.CanAfford(s.m_Gold));
		Assert.False(s.CanAfford(s.m_Gold + 1));
		s.ChangeGold(-10000);
		Assert.Equal(0, s.m_Gold);
		Assert.Equal("STR_HudGoldSteal -10000", LastHud());
		s.ChangeGold(25);
		Assert.Equal(25, s.m_Gold);

		FTK_itembase.ID item = s.GetRandomPackItem();
		Assert.Equal(FTK_itembase.ID.herbPanax1, item);
		s.StealPackItem(item);
		Assert.False(hero.HasInventoryItem(item));

		s.StealEquippedItem(FTK_itembase.ID.unarmed);
		Assert.True(hero.m_PlayerInventory.Get(PlayerInventory.ContainerID.RightHand).IsEmpty());

		StatsAchievements.Achievement full = StatsAchievements.FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_FULL_PIPE);
		full.IsAchieved = false;
		s.SetNewPipe(FTK_pipe.ID.pipe3);
		Assert.False(full.IsAchieved);
		s.SetNewPipe(FTK_pipe.ID.pipe4);
		Assert.Equal(FTK_pipe.ID.pipe4, s.m_Pipe);
		Assert.True(full.IsAchieved);
	}

	// J23: two heroes' turns alternate; a minstrel next to a town by day entertains at its turn's end for 2..4 x (level+1) gold.
	[Fact]
	public void MinstrelEntertainsAtItsTurnsEnd()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld bard = host.AddHero(FTK_playerGameStart.ID.minstrel, "Bard");
		CharacterStats s = bard.m_CharacterStats;
		Assert.True(bard.HasInventoryItem(FTK_itembase.ID.conLockpicks));
		int gold = s.m_Gold;
		host.EndTurn();
		Assert.Same(bard, GameLogic.Instance.GetCurrentCOW());
		Assert.Equal(gold, s.m_Gold);
		host.EndTurn();
		Assert.Same(host.m_Hero, GameLogic.Instance.GetCurrentCOW());
		Assert.InRange(s.m_Gold - gold, 2, 4);
	}

	// J23: refocus gives one focus while below the maximum, nothing when full.
	[Fact]
	public void RefocusOnlyBelowMax()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		Assert.False(CharacterAbility.Refocus(hero));
		hero.m_CharacterStats.UpdateFocusPoints(-2);
		bool done = false;
		for (int i = 0; i < 50 && !done; i++)
		{
			done = CharacterAbility.Refocus(hero);
		}
		Assert.True(done);
		Assert.Equal(hero.m_CharacterStats.MaxFocus - 1, hero.m_CharacterStats.m_FocusPoints);
		Assert.Equal("STR_HudRefocus", LastHud());
		Assert.Equal(0, CharacterAbility.GetEnergyBoost(hero));
	}

	// J20, J24: a new turn has spent focus refunded, ghost points and auras counted down, and goes on to the player;
	// the turn's end disables the move label and the end-turn button.
	[Fact]
	public void StartTurnRefundsAndCountsDown()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		s.UpdateFocusPoints(-2);
		s.SpentFocus = 2;
		s.UpdateGhostPoints(1);
		s.SetNewAura(CharacterStats.AuraType.InfiniteFocus, 1);
		host.EndTurn();
		Assert.Equal("Continue", host.m_Hero.m_TurnEngage.SentEvents.Last());
		Assert.Equal(s.MaxFocus, s.m_FocusPoints);
		Assert.False(s.IsGhost);
		Assert.Empty(s.m_ActiveAuras);

		uiActionPointLabel label = uiActionPointLabel.Instance;
		uiEndTurnButton.Instance.m_Button.interactable = true;
		s.DisablePlayerUiElements();
		Assert.False(label.gameObject.activeSelf);
		Assert.False(uiEndTurnButton.Instance.interactable);
	}

	// J21, J24: a poisoned hero loses its poison's damage at each of its turns' ends; after two, the next turn's start
	// takes a level off.
	[Fact]
	public void PoisonHurtsAtTurnEndsAndWearsOff()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		s.SetPoison(1);
		int hp = s.m_HealthCurrent;
		host.EndTurn();
		Assert.Equal(hp - GameLogic.Instance.m_PoisonDmgPerLvl, s.m_HealthCurrent);
		Assert.Equal(1, s.m_PoisonLvl);
		host.EndTurn();
		Assert.Equal(hp - 2 * GameLogic.Instance.m_PoisonDmgPerLvl, s.m_HealthCurrent);
		Assert.Equal(0, s.m_PoisonLvl);
	}

	// J19, J24: a hero fallen on the overworld is asked at its next turn's start (End Turn does nothing meanwhile): No
	// leaves it fallen and passes the turn (it is asked again); Yes opens the town-respawn menu, and the town picked there
	// has it stand there alive, its End Turn on.
	[Fact]
	public void FallenHeroIsAskedToRespawnInATown()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexInfo town = FTKHub.Instance.m_StartTown;
		host.EnterHex(hero, host.FreeLandNear(hero.m_HexLand));
		hero.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default);
		host.EndTurn();
		uiGlobalMessage choice = FTKUI.Instance.m_GlobalMessage;
		Assert.True(choice.m_Root.activeSelf);
		Assert.StartsWith("STR_RespawnInTown", choice.m_Message.text);
		int round = GameFlow.Instance.m_RoundCount;
		host.ClickEndTurn();
		Assert.Equal("respawnOption", hero.m_TurnEngage.SentEvents.Last());
		host.ClickChoice("No");
		host.RunUntil(() => choice.m_Root.activeSelf);
		Assert.Equal(round + 1, GameFlow.Instance.m_RoundCount);
		Assert.True(hero.m_WaitForRespawn);
		Assert.Equal(2, hero.m_CharacterStats.m_RoundsAbandoned);
		host.ClickChoice("Yes");
		host.ClickReward(town.GetPOIDisplayValue());
		Assert.False(hero.m_WaitForRespawn);
		Assert.Same(town.m_HexLand, hero.m_HexLand);
		Assert.Equal(hero.m_CharacterStats.MaxHealth, hero.m_CharacterStats.m_HealthCurrent);
		Assert.Equal("respawnYes", hero.m_TurnEngage.SentEvents.Last());
		Assert.True(uiEndTurnButton.Instance.interactable);
	}

	// J13, J24 (issue 46): the player's click on End Turn ends a played turn (the first, after a fight, after a load); a
	// click while the turn's end steps run, or while a stay's passed-over turn goes by, does nothing.
	[Fact]
	public void EndTurnClickEndsOnlyAPlayedTurn()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		System.Func<int> ends = () => hero.m_TurnEngage.SentEvents.Count(e => e == "endTurn");
		// An inn stay of two: this turn's end takes one, the next turn is passed over.
		hero.m_CharacterStats.m_InnQue = 2;
		Assert.True(uiEndTurnButton.Instance.interactable);
		host.ClickEndTurn();
		host.ClickEndTurn();
		host.RunUntil(() => ends() == 2);
		host.ClickEndTurn();
		host.RunUntil(() => uiEndTurnButton.Instance.interactable);
		Assert.Equal(2, ends());
		Assert.Equal(2, GameFlowMC.Instance.m_EndTurnCount);
		host.MeetEnemy("batA");
		host.StartFight();
		Assert.True(host.FightToTheEnd());
		Assert.True(uiEndTurnButton.Instance.interactable);
		host.EndTurn();
		Assert.Equal(3, ends());
		string file = host.SaveGame("endturn");
		Host.Start().LoadGame(file);
		Assert.True(uiEndTurnButton.Instance.interactable);
	}

	// J20: in combat an Illuminated dummy reads as all focus spent, a Darkened one as none; neither can focus, and
	// a refund then leaves the stored focus alone.
	[Fact]
	public void IlluminatedAndDarknessOverrideSpentFocus()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		CharacterDummy dummy = host.HeroDummy();
		s.SpentFocus = 1;
		dummy.Illuminated = true;
		Assert.Equal(s.MaxFocus, s.SpentFocus);
		Assert.False(s.CanFocus());
		int focus = s.m_FocusPoints;
		s.ResetSpentFocus(true);
		Assert.Equal(focus, s.m_FocusPoints);
		dummy.Illuminated = false;
		dummy.Darkness = true;
		Assert.Equal(0, s.SpentFocus);
		dummy.Darkness = false;
		Assert.Equal(1, s.SpentFocus);
	}

	// J19: in combat a hit shows on the dummy; a killing blow is turned by the devoted sanctum, which crumbles and is let go.
	[Fact]
	public void CombatDamageAndSanctumRevive()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		CharacterDummy dummy = host.HeroDummy();
		MiniHexSanctum sanctum = (MiniHexSanctum)GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Sanctum)[0];
		sanctum.m_SanctumClaimed = true;
		sanctum.AssignSanctum(host.m_Hero.m_FTKPlayerID);
		int hp = s.m_HealthCurrent;
		Assert.False(s.TakeSecondaryDamageCombat(2, FTK_proficiencyTable.ID.None));
		Assert.Equal(hp - 2, s.m_HealthCurrent);
		Assert.Equal(CharacterEventListener.CombatAnimTrigger.Damaged, dummy.m_EventListener.m_LastTrigger);
		Assert.True(s.TakeSecondaryDamageCombat(1000, FTK_proficiencyTable.ID.None));
		Assert.Equal(FTKUtil.RoundToInt(s.MaxHealth * GameLogic.Instance.m_ReviveMaxHealthGain), s.m_HealthCurrent);
		host.RunSeconds(2f);
		Assert.True(sanctum.m_SanctumBroken);
		Assert.False(s.m_DevotedSanctum);
		Assert.False(host.m_Hero.m_WaitForRespawn);
	}

	// J18: XP is capped one below the top level's value, and losing XP never lowers the level.
	[Fact]
	public void XpCappedAndLevelNeverDrops()
	{
		Host host = Host.StartNewGame();
		CharacterStats s = host.m_Hero.m_CharacterStats;
		GameFlow flow = GameFlow.Instance;
		s.UpdateXP(100000, true);
		Assert.Equal(flow.m_LevelXpValues[flow.m_MaxCharacterLevels] - 1, s.m_PlayerXP);
		host.Run(1);
		Assert.Equal(flow.m_MaxCharacterLevels, s.m_PlayerLevel);
		s.UpdateXP(100000, false);
		host.Run(1);
		Assert.Equal(0, s.m_PlayerXP);
		Assert.Equal(flow.m_MaxCharacterLevels, s.m_PlayerLevel);
	}

	// J19, J20: on the first turn the hero's HUD shows the filled health and focus.
	[Fact]
	public void HudShowsFullHealthAndFocusOnFirstTurn()
	{
		Host host = Host.StartNewGame();
		uiPlayerMainHud hud = host.m_Hero.m_UIPlayMainHud;
		Assert.Equal(10, hud.m_HealthShown);
		Assert.Equal(10, hud.m_MaxHealthShown);
		Assert.Equal(4, hud.m_FocusShown);
	}
}

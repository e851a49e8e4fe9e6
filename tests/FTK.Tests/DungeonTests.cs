using System.Collections.Generic;
using System.Linq;
using GridEditor;
using StatsAchievements;
using UnityEngine;
using Xunit;

public class DungeonTests
{
	static string Layout(Dictionary<int, List<MiniHexDungeon.RoomInfo>> _floors)
	{
		return string.Join(" | ", _floors.Keys.OrderBy(k => k).Select(k => string.Join(",", _floors[k].Select(r => r.m_Type + ":" + r.m_Context + ":" + string.Join("+", r.m_EncounterObjects)))));
	}

	static List<MiniHexDungeon.EncounterType> Types(List<MiniHexDungeon.RoomInfo> _floor)
	{
		return _floor.Select(r => r.m_Type).ToList();
	}

	static bool Posted(string _name)
	{
		return AkSoundEngine.PostedEvents.Any(e => e.Name == _name);
	}

	static MiniHexDungeon.RoomInfo Room(MiniHexDungeon.EncounterType _type, string _object)
	{
		return new MiniHexDungeon.RoomInfo(_type, new[] { _object });
	}

	// J31: the map's main dungeon (depth 3, 5 rooms, default bags): every floor has its 3 enemies, floors end in a
	// stair, the last floor in boss door, boss and royal chest; the same seed gives the same layout; the floor
	// difficulty rises by one a floor from the tier's start.
	[Fact]
	public void LayoutPerFloorFollowsTheSeed()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		Dictionary<int, List<MiniHexDungeon.RoomInfo>> floors = MiniHexDungeon.GenerateDungeonEncounters(d, 7);
		Assert.Equal(new[] { 0, 1, 2, 3 }, floors.Keys.OrderBy(k => k));
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(5, floors[i].Count);
			Assert.Equal(MiniHexDungeon.EncounterType.Stair, floors[i][4].m_Type);
			Assert.Equal(3, floors[i].Count(r => r.m_Type == MiniHexDungeon.EncounterType.Enemy));
		}
		List<MiniHexDungeon.RoomInfo> last = floors[3];
		Assert.Equal(new[] { MiniHexDungeon.EncounterType.Door, MiniHexDungeon.EncounterType.Enemy, MiniHexDungeon.EncounterType.RoyalChest }, Types(last).Skip(2));
		Assert.Equal(1, last[2].m_Context);
		Assert.Equal((int)FTK_enemySet.ID.Haunt06, last[3].m_Context);
		Assert.Equal(new[] { "scourgeH" }, last[3].m_EncounterObjects);
		Assert.Equal(Layout(floors), Layout(MiniHexDungeon.GenerateDungeonEncounters(d, 7)));
		Assert.NotEqual(Layout(floors), Layout(MiniHexDungeon.GenerateDungeonEncounters(d, 8)));
		DungeonTypePropteries props = d.GetDungeonProperties();
		Assert.Equal(1, props.GetDifficulty(d, 0));
		Assert.Equal(4, props.GetDifficulty(d, 3));
	}

	// J31: Harazuel's fixed floors (boss, stair; last: royal chest, boss) and SnowMountain's last floor (its boss only).
	[Fact]
	public void FixedDungeonsKeepTheirFixedRooms()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		d.m_ID = FTK_dungeonEncounter.ID.Harazuel;
		Dictionary<int, List<MiniHexDungeon.RoomInfo>> harazuel = MiniHexDungeon.GenerateDungeonEncounters(d, 3);
		Assert.Equal(3, harazuel.Count);
		Assert.Equal(new[] { MiniHexDungeon.EncounterType.Enemy, MiniHexDungeon.EncounterType.Stair }, Types(harazuel[1]));
		Assert.Equal(new[] { MiniHexDungeon.EncounterType.RoyalChest, MiniHexDungeon.EncounterType.Enemy }, Types(harazuel[2]));
		d.m_ID = FTK_dungeonEncounter.ID.SnowMountain;
		Dictionary<int, List<MiniHexDungeon.RoomInfo>> snow = MiniHexDungeon.GenerateDungeonEncounters(d, 3);
		Assert.Equal(4, snow[0].Count);
		Assert.Equal(MiniHexDungeon.EncounterType.Stair, snow[0][3].m_Type);
		Assert.Equal(new[] { "scourgeH" }, Assert.Single(snow[1]).m_EncounterObjects);
	}

	// J31: a boss floor with no custom or quest boss takes the generic boss set of the map's tier.
	[Fact]
	public void BossFloorWithoutCustomBossTakesTheTiersGenericBoss()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		d.m_DestForQuests.Clear();
		d.GetDungeonProperties().m_UseCustomBoss = false;
		MiniHexDungeon.RoomInfo boss = MiniHexDungeon.GenerateDungeonEncounters(d, 7)[3][3];
		Assert.Equal(FTK_progressionTierDB.GetDB().GetNaturalProgressionTierOfDungeon(d), FTK_enemySetDB.Get((FTK_enemySet.ID)boss.m_Context).m_GenericBossTier);
		Assert.Equal(new[] { "scourgeE" }, boss.m_EncounterObjects);
	}

	// J31: explicit floors past the table's end take its last entry; an override levelling up by the table adds
	// the entry for the dungeons of the kind cleared so far.
	[Fact]
	public void DifficultyExplicitAndLevelUpTable()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		DungeonTypePropteries explicitTable = new DungeonTypePropteries { m_StartDifficulty = DungeonTypePropteries.StartDungeonDifficulty.Explicit, m_ExplicitTable = new[] { 2, 3, 5 } };
		Assert.Equal(3, explicitTable.GetDifficulty(d, 1));
		Assert.Equal(5, explicitTable.GetDifficulty(d, 6));
		DungeonTypePropteries levelUp = new DungeonTypePropteries { m_StartDifficulty = DungeonTypePropteries.StartDungeonDifficulty.Override, m_StartDifficultyLevel = 2, m_LevelUpMethod = DungeonTypePropteries.DungeonLevelUp.Table };
		Assert.Equal(3, levelUp.GetDifficulty(d, 1));
		GameDefinition.Instance.m_GameDefData.m_MainDungeonCleared = 2;
		GameDefinition.Instance.m_DungeonLvlUpTable = new Dictionary<MiniHexDungeon.DungeonType, int[]> { { MiniHexDungeon.DungeonType.Main, new[] { 0, 1, 2 } } };
		Assert.Equal(5, levelUp.GetDifficulty(d, 1));
	}

	// J35: a trap vote alone offers Disarm and Proceed (no Pass); the disarm skill marks Disarm; a golfwaxit adds
	// Destroy tied to that item. A locked chest ties Unlocked to lockpicks; gold loot's Pass reads DISCARD.
	// Deciding shows only the prompt.
	[Fact]
	public void VoteButtonsPerVoteType()
	{
		Host host = Host.StartNewGame();
		VoteButtonContainer votes = host.m_VoteButtons;
		CharacterOverworld hero = host.m_Hero;
		hero.m_CharacterStats.m_CharacterSkills.m_TrapDisarm = true;
		votes.Show(EncounterSessionMC.VoteType.Trap);
		Assert.Equal(new[] { VoteButton.VoteOption.Disarm, VoteButton.VoteOption.Proceed }, Shown(votes));
		Assert.True(votes.m_VoteButtonTable[VoteButton.VoteOption.Disarm].m_CharacterAbilityMark.activeSelf);
		Assert.False(votes.m_VoteButtonTable[VoteButton.VoteOption.Proceed].m_CharacterAbilityMark.activeSelf);
		hero.AddItemToBackpack(FTK_itembase.ID.conGolfwaxit, false);
		votes.RefreshVoteButtons();
		Assert.Equal(new[] { VoteButton.VoteOption.Destroy, VoteButton.VoteOption.Disarm, VoteButton.VoteOption.Proceed }, Shown(votes));
		Assert.Equal(FTK_itembase.ID.conGolfwaxit, votes.m_VoteButtonTable[VoteButton.VoteOption.Destroy].m_AssociatedItem);

		votes.Show(EncounterSessionMC.VoteType.Locked);
		Assert.Equal(new[] { VoteButton.VoteOption.Pass, VoteButton.VoteOption.Unlocked }, Shown(votes));
		Assert.Equal(FTK_itembase.ID.conLockpicks, votes.m_VoteButtonTable[VoteButton.VoteOption.Unlocked].m_AssociatedItem);
		Assert.Equal(FTKHub.Localized<Google2u.TextMenu>("STR_voteButtonsChooseAnAction"), votes.m_Prompt.text);

		EncounterSession.Instance.m_LootItem = "reward_gold_low";
		votes.Show(EncounterSessionMC.VoteType.Loot);
		Assert.Equal(new[] { VoteButton.VoteOption.Collect, VoteButton.VoteOption.Pass }, Shown(votes));
		Assert.Equal(FTKHub.Localized<Google2u.TextMenu>("STR_buttonDiscard").ToUpper(), Label(votes, VoteButton.VoteOption.Pass));

		votes.Hide();
		votes.ShowDeciding(EncounterSessionMC.VoteType.Ready);
		Assert.Empty(Shown(votes));
		Assert.Equal(FTKHub.Localized<Google2u.TextMenu>("STR_voteButtonsWaiting"), votes.m_Prompt.text);
	}

	// J35: an item picked up while a trap vote is open is offered at once (the inventory event rebuilds the vote).
	[Fact]
	public void PickedUpItemJoinsAnOpenVote()
	{
		Host host = Host.StartNewGame();
		host.m_VoteButtons.Show(EncounterSessionMC.VoteType.Trap);
		host.m_Hero.AddItemToBackpack(FTK_itembase.ID.conGolfwaxit, true);
		host.Run(1);
		Assert.Contains(VoteButton.VoteOption.Destroy, Shown(host.m_VoteButtons));
	}

	static VoteButton.VoteOption[] Shown(VoteButtonContainer _votes)
	{
		return _votes.m_VoteButtonTable.Values.Where(b => b.gameObject.activeSelf).Select(b => b.m_Option).OrderBy(o => o).ToArray();
	}

	static string Label(VoteButtonContainer _votes, VoteButton.VoteOption _option)
	{
		return _votes.m_VoteButtonTable[_option].GetComponentInChildren<UnityEngine.UI.Text>().text;
	}

	// J33: the party scrolls into a trap room: the trap is set and named; a failed disarm roll (legend row 0)
	// plays "TrapActivate", the hit takes the row's damage and the failed disarm shakes the camera.
	[Fact]
	public void TrapDisarmFailureHurts()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.Trap1, "trap"));
		CharacterOverworld hero = host.m_Hero;
		DungeonTrap trap = FTKHub.Instance.GetDioramaDungeon().m_ActiveTrap;
		Assert.Equal(FTK_dungeonTrap.ID.spikesGeneric, trap.m_ID);
		Assert.True(trap.gameObject.activeSelf);
		Assert.Equal("STR_spikesGeneric", uiStaticMessageHud.Instance.m_Message.text);
		trap.DisarmSlotsAndLegend(hero);
		Assert.Equal(FTK_slotOutput.ID.trapDisarm, uiSlotLegend.Instance.m_Output);
		Assert.Equal("0: Damage", uiSlotLegend.Instance.m_Entries[0].text);
		trap.m_TrapOutput = uiSlotLegend.Instance.GetSlotOutputResult(0, trap.GetDisarmOutput(hero), FTK_progressionTier.ID.Tier1);
		int health = hero.m_CharacterStats.m_HealthCurrent;
		trap.Activate(hero.m_CurrentDummy, true);
		Assert.True(trap.m_Animator.GetBool("TrapActivate"));
		trap.HitCharacterDummy();
		host.Run(2);
		Assert.Equal(health - 4, hero.m_CharacterStats.m_HealthCurrent);
		Assert.True(Posted("Play_sfx_trap_impact"));
		Camera cam = FTKHub.Instance.m_OverlayCamera;
		Vector3 before = cam.transform.position;
		trap.DisarmTrapFail();
		host.Run(2);
		Assert.NotEqual(before, cam.transform.position);
	}

	// J33: a passed disarm (legend's last row) does no harm, disarms the trap and counts STAT_TRAPS_DISARMED.
	[Fact]
	public void TrapDisarmSuccessCounts()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.Trap2, "trap"));
		CharacterOverworld hero = host.m_Hero;
		DungeonTrap trap = FTKHub.Instance.GetDioramaDungeon().m_ActiveTrap;
		Assert.Equal(FTK_dungeonTrap.ID.axesGeneric, trap.m_ID);
		trap.m_TrapOutput = uiSlotLegend.Instance.GetSlotOutputResult(5, trap.GetDisarmOutput(hero), FTK_progressionTier.ID.Tier1);
		int health = hero.m_CharacterStats.m_HealthCurrent;
		trap.Activate(hero.m_CurrentDummy, true);
		trap.HitCharacterDummy();
		trap.DisarmTrap();
		host.Run(2);
		Assert.Equal(health, hero.m_CharacterStats.m_HealthCurrent);
		Assert.True(trap.m_Disarmed);
		Assert.Equal(1, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_TRAPS_DISARMED).Value);
		Assert.True(Posted("Play_gui_ex_trap_disarm"));
	}

	// J33: proceeding through a trap with less health than its damage kills the hero: ACH_DIE_FROM_TRAP.
	[Fact]
	public void TrapKillingAHeroAwardsTheAchievement()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.Trap1, "trap"));
		CharacterOverworld hero = host.m_Hero;
		DungeonTrap trap = FTKHub.Instance.GetDioramaDungeon().m_ActiveTrap;
		hero.m_CharacterStats.m_HealthCurrent = 2;
		trap.m_TrapOutput = uiSlotLegend.Instance.GetSlotOutputResult(0, trap.GetProceedOutput(hero), FTK_progressionTier.ID.Tier1);
		trap.Activate(hero.m_CurrentDummy, false);
		trap.HitCharacterDummy();
		host.Run(2);
		Assert.True(hero.m_WaitForRespawn);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_DIE_FROM_TRAP).IsAchieved);
	}

	// J34: the chaos generator room: its object stands in the room; a passed attempt destroys it, the animation's
	// events clear the dungeon (party out, cleared count) and, once every client is ready, "encounterFinished".
	[Fact]
	public void ChaosGeneratorClearsTheDungeon()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.DungeonMiniEncounter, "VexorGenerator"));
		MiniHexDungeon d = host.m_Dungeon;
		DungeonEncounterReceiver receiver = FTKHub.Instance.GetDioramaDungeon().m_DungeonEncounter;
		Assert.Equal(FTK_dungeonMiniEncounter.ID.VexorGenerator, receiver.m_ID);
		ChaosGeneratorDungeonEncounter generator = Assert.IsType<ChaosGeneratorDungeonEncounter>(receiver.m_EncounterObject);
		Assert.Equal("STR_dungeonChaosGenerator", uiStaticMessageHud.Instance.m_Message.text);
		receiver.m_SlotOutput = new uiSlotLegend.SlotOutput { m_Passed = true };
		receiver.AttemptCallBack(host.m_Hero);
		Assert.True(generator.m_Animator.GetBool("destroy"));
		Assert.True(Posted("Play_sfx_chaos_gen_destroy"));
		List<string> vote = EncounterSessionMC.Instance.m_VoteFSM.SentEvents;
		Assert.DoesNotContain("encounterFinished", vote);
		generator.CameraShake(1);
		generator.WhiteFade();
		generator.ClearDungeon();
		host.Run(2);
		Assert.True(generator.m_DestructionFX.activeSelf);
		Assert.True(d.m_Deactivated);
		Assert.Equal(MiniHexDungeon.EncounterType.Cleared, d.m_EncounterType);
		Assert.False(host.m_Hero.m_EnteredDungeon);
		Assert.Equal(1, GameDefinition.Instance.m_GameDefData.m_MainDungeonCleared);
		Assert.Single(vote, "encounterFinished");
		host.RunSeconds(2.5f);
		Assert.False(FTKUI.Instance.m_InGameFade.gameObject.activeSelf);
	}

	// J34: the generator's loop sound starts with it; its slots show the row's roll, a failed attempt (legend row 0)
	// applies that outcome (damage) and reports "encounterFailed" a second later; the reset stops the loop.
	[Fact]
	public void FailedMiniEncounterAppliesItsOutcome()
	{
		Host host = Host.StartNewGame();
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.DungeonMiniEncounter, "VexorGenerator"));
		DungeonEncounterReceiver receiver = FTKHub.Instance.GetDioramaDungeon().m_DungeonEncounter;
		Assert.True(Posted("Play_sfx_chaos_gen_lp"));
		receiver.DisplaySlotsAndLegend(host.m_Hero);
		Assert.Equal(FTK_slotOutput.ID.vexorGenerator, uiSlotLegend.Instance.m_Output);
		Assert.Equal("0: Damage", uiSlotLegend.Instance.m_Entries[0].text);
		int health = host.m_Hero.m_CharacterStats.m_HealthCurrent;
		receiver.m_SlotOutput = uiSlotLegend.Instance.GetSlotOutputResult(0, receiver.GetDBEntry().m_SlotRoll, FTK_progressionTier.ID.Tier1);
		receiver.AttemptCallBack(host.m_Hero);
		host.Run(2);
		Assert.Equal(health - 4, host.m_Hero.m_CharacterStats.m_HealthCurrent);
		Assert.True(Posted("Play_sfx_chaos_gen_imp"));
		Assert.DoesNotContain("encounterFailed", EncounterSessionMC.Instance.m_VoteFSM.SentEvents);
		host.RunSeconds(1.2f);
		Assert.Contains("encounterFailed", EncounterSessionMC.Instance.m_VoteFSM.SentEvents);
		Assert.False(host.m_Dungeon.m_Deactivated);
		receiver.ResetDungeonEncounter();
		Assert.True(Posted("Stop_sfx_chaos_gen_lp"));
	}

	// J34: a passed plain encounter finishes once and reveals its lore; the monk rescue's success also finishes once.
	[Fact]
	public void PassedEncounterFinishesOnceAndRevealsLore()
	{
		Host host = Host.StartNewGame();
		FTK_dungeonMiniEncounterDB.Get(FTK_dungeonMiniEncounter.ID.DungeonMerchant).m_LoreItemUnlock = "Busker";
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.DungeonMiniEncounter, "DungeonMerchant"));
		DungeonEncounterReceiver receiver = FTKHub.Instance.GetDioramaDungeon().m_DungeonEncounter;
		receiver.m_SlotOutput = new uiSlotLegend.SlotOutput { m_Passed = true };
		receiver.AttemptCallBack(host.m_Hero);
		host.Run(2);
		Assert.Single(EncounterSessionMC.Instance.m_VoteFSM.SentEvents, "encounterFinished");
		Assert.True(GameLogic.Instance.m_NewLore);

		GameObject monk = new GameObject("MonkRescue");
		monk.AddComponent<Animator>();
		receiver.m_EncounterObject = monk.AddComponent<MonkRescueDungeonEncounter>();
		receiver.AttemptCallBack(host.m_Hero);
		host.Run(2);
		Assert.Equal(2, EncounterSessionMC.Instance.m_VoteFSM.SentEvents.Count(e => e == "encounterFinished"));
	}

	// J32: the party goes from room to room: the flow graph hears each step, the camera ends at the next room's
	// scroll start, the room's content is set up; cleared rooms advance room then floor; the last clear marks the
	// dungeon cleared and SetClear records it.
	[Fact]
	public void RoomToRoomScrollAndProgress()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		host.EnterDungeon();
		Assert.Equal(0, d.m_Level);
		Assert.Equal(0, d.m_RoomIndex);
		d.m_DungeonEncounters[0][0] = Room(MiniHexDungeon.EncounterType.Trap1, "trap");
		d.m_DungeonEncounters[0][1] = new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.Stair);
		host.ScrollToCurrentRoom();
		Assert.Equal(new[] { "startWait", "scrollDone", "waitCameraCut", "gotoComplete" }, host.m_DungeonFlow.SentEvents);
		Assert.Equal(MiniHexDungeon.EncounterType.Trap1, EncounterSessionMC.Instance.m_EncounterType);
		Assert.True(Posted("Play_sfx_dungeon_tunnel_transition"));
		DioramaDungeon first = host.m_Scroller.m_SectionCurrent;
		Vector3 shot = first.GetComponentInChildren<CameraShotManager>().transform.Find("ScrollStart").position;
		Assert.Equal(shot, FTKHub.Instance.m_OverlayCamera.transform.position);

		d.ClearedRoom();
		Assert.Equal(1, d.m_RoomIndex);
		host.ScrollToCurrentRoom();
		Assert.NotSame(first, host.m_Scroller.m_SectionCurrent);
		Assert.True(host.m_Scroller.m_SectionCurrent.m_Stair.gameObject.activeSelf);
		Assert.Equal("STR_dungeonNextLevel", uiStaticMessageHud.Instance.m_Message.text);

		d.m_RoomIndex = d.m_DungeonEncounters[0].Count - 1;
		d.ClearedRoom();
		Assert.Equal(1, d.m_Level);
		Assert.Equal(0, d.m_RoomIndex);
		d.m_Level = d.MaxLevel;
		d.m_RoomIndex = d.m_DungeonEncounters[d.MaxLevel].Count - 1;
		Assert.True(d.IsInLastRoom());
		d.ClearedRoom();
		Assert.True(d.IsDungeonCleared());
		d.RPCAllSelf("SetClear");
		host.Run(1);
		Assert.True(d.m_Deactivated);
		Assert.False(host.m_Hero.m_EnteredDungeon);
		Assert.Equal(1, GameDefinition.Instance.m_GameDefData.m_MainDungeonCleared);
	}

	// J32, issue 21: an enemy room's fight starts when the scroll reaches the room, with that room's enemies only:
	// SnowMountain's first rooms (enemies) are fought in place, one after the other.
	[Fact]
	public void SnowMountainEnemyRoomsFightInPlace()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		d.m_ID = FTK_dungeonEncounter.ID.SnowMountain;
		host.EnterDungeon();
		for (int room = 0; room < 3; room++)
		{
			MiniHexDungeon.RoomInfo info = d.m_DungeonEncounters[0][room];
			Assert.Equal(MiniHexDungeon.EncounterType.Enemy, info.m_Type);
			host.ScrollToCurrentRoom();
			Assert.True(EncounterSessionMC.Instance.m_IsInCombat);
			Assert.Equal(info.m_EncounterObjects, EncounterSession.Instance.m_EnemyDummies.Values.Select(e => e.m_EnemyType));
			Assert.True(host.FightToTheEnd());
			Assert.Contains("Combat won", EncounterSession.Instance.m_CombatLog);
			d.ClearedRoom();
		}
	}

	// J31, J32 (issue 43): Harazuel's rooms, alternating its two dioramas, play floor by floor (fights, stairs, royal
	// chest), and clearing its last fight takes the party out.
	[Fact]
	public void HarazuelRoomsFightsAndExitPlay()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		d.m_ID = FTK_dungeonEncounter.ID.Harazuel;
		host.EnterDungeon();
		// Bats stand in for its bosses, which one new hero does not beat.
		foreach (List<MiniHexDungeon.RoomInfo> floor in d.m_DungeonEncounters.Values)
		{
			floor[floor.FindIndex(r => r.m_Type == MiniHexDungeon.EncounterType.Enemy)] = Room(MiniHexDungeon.EncounterType.Enemy, "batA");
		}
		while (!d.IsDungeonCleared())
		{
			host.ScrollToCurrentRoom();
			if (d.m_EncounterType == MiniHexDungeon.EncounterType.Enemy)
			{
				Assert.True(host.FightToTheEnd());
				Assert.Contains("Combat won", EncounterSession.Instance.m_CombatLog);
			}
			d.ClearedRoom();
		}
		d.RPCAllSelf("SetClear");
		host.m_Scroller.DungeonExit();
		host.Run(1);
		Assert.True(d.m_Deactivated);
		Assert.False(host.m_Hero.m_EnteredDungeon);
	}

	// J32 (issue 31): the map's main dungeon's boss-floor door: a Knockdown vote rolls the door's bash (unskilled, then
	// skilled with the door-bash skill), each passed roll is heard by the vote graph; the door opens and the party goes
	// on to the boss.
	[Fact]
	public void BossFloorDoorIsKnockedDown()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		CharacterOverworld hero = host.m_Hero;
		host.EnterDungeon();
		d.m_Level = d.MaxLevel;
		d.m_RoomIndex = d.m_DungeonEncounters[d.MaxLevel].FindIndex(r => r.m_Type == MiniHexDungeon.EncounterType.Door);
		host.ScrollToCurrentRoom();
		DungeonDoor door = FTKHub.Instance.GetDioramaDungeon().m_DoorToBash;
		Assert.Same(host.m_Scroller.m_SectionCurrent.m_BossDoor, door);
		host.m_VoteButtons.Show(EncounterSessionMC.VoteType.LockedDoor);
		host.m_VoteButtons.m_VoteButtonTable[VoteButton.VoteOption.Knockdown].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		List<string> vote = EncounterSessionMC.Instance.m_VoteFSM.SentEvents;
		Assert.Equal("Knockdown", vote.Last());
		foreach (bool skilled in new[] { false, true })
		{
			hero.m_CharacterStats.m_CharacterSkills.m_DoorBash = skilled;
			FTK_slotOutput.ID bash = door.GetDoorBashOutput(hero);
			uiSlotLegend.Instance.InitializeLegend(hero, bash, FTK_slotOutputDB.GetDB().GetEntry(bash).m_TestSkill);
			hero.m_CharacterStats.SpentFocus = 3;
			host.Roll(() => FTKUI.Instance.m_PlayerSlots.ComputeSkillTestResults(hero, FTK_slotOutputDB.GetDB().GetEntry(bash).m_TestSkill, SlotSystemBase.SlotType.doorbash, 3));
			Assert.Equal("votePassed", vote.Last());
		}
		host.m_Scroller.DoorOpenProceed();
		d.ClearedRoom();
		host.ScrollToCurrentRoom();
		Assert.Equal(MiniHexDungeon.EncounterType.Enemy, EncounterSessionMC.Instance.m_EncounterType);
		Assert.True(EncounterSessionMC.Instance.m_IsInCombat);
	}

	// J32: a "dungeon back" outcome goes back over the floor's start to the last room of the floor before (left one
	// short, so the next clear lands on it) and lays out the rooms anew from the session's seed.
	[Fact]
	public void GoingBackARoomReshufflesTheDungeon()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		host.EnterDungeon();
		Dictionary<int, List<MiniHexDungeon.RoomInfo>> before = d.m_DungeonEncounters;
		d.m_Level = 1;
		d.m_RoomIndex = 0;
		EncounterSession.Instance.m_Random = new FTKRandom(42);
		int seed = new FTKRandom(42).Next();
		d.SkipRoomsAndShuffleDungeon(-1);
		Assert.Equal(0, d.m_Level);
		Assert.Equal(3, d.m_RoomIndex);
		Assert.NotSame(before, d.m_DungeonEncounters);
		Assert.Equal(Layout(MiniHexDungeon.GenerateDungeonEncounters(d, seed)), Layout(d.m_DungeonEncounters));
		d.ClearedRoom();
		Assert.Equal(MiniHexDungeon.EncounterType.Stair, d.m_DungeonEncounters[0][d.m_RoomIndex].m_Type);
	}

	// J32, J28 (issue 43): the program's own game: the party's entry pulls in an ally of the realm, and the two win the
	// dungeon's first (enemy) room, each rewarded; the hero opens the chest of the next: the chest prop stands with its
	// message and opening it pays the reward.
	[Fact]
	public void MapDungeonEnemyRoomThenChestRoom()
	{
		Host host = Host.StartNewGame();
		MiniHexDungeon d = host.m_Dungeon;
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		ally.SnapTo(host.FreeLandNear(d.m_HexLand));
		host.EnterAndScrollTo(new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.Enemy, new[] { "batA" }));
		Assert.True(ally.m_EnteredDungeon);
		Assert.Equal(new[] { host.m_Hero.m_FTKPlayerID, ally.m_FTKPlayerID }, EncounterSessionMC.Instance.m_Players);
		Assert.True(host.FightToTheEnd());
		Assert.Contains("Combat won", EncounterSession.Instance.m_CombatLog);
		Assert.Equal(20, ally.m_CharacterStats.m_PlayerXP);
		d.ClearedRoom();
		d.m_DungeonEncounters[0][d.m_RoomIndex] = new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.UnlockedChest, new[] { "Regular" });
		host.ScrollToCurrentRoom();
		Assert.IsType<EncounterChest>(host.m_Scroller.m_SectionCurrent.m_EncounterProps);
		Assert.Equal("STR_dungeonTreasureChest", uiStaticMessageHud.Instance.m_Message.text);
		int gold = stats.m_Gold;
		host.m_Scroller.EncounterOpen(host.m_Hero.m_FTKPlayerID);
		host.RunSeconds(2f);
		Assert.True(host.m_Scroller.m_SectionCurrent.m_EncounterProps.m_IsOpen);
		Assert.True(stats.m_Gold > gold);
	}

	// J32 (issue 31): a mimic chest: opening it reveals a mimic, and the room turns into a fight against the mimic enemy;
	// the fight is won and the kill counts STAT_KILLED_MIMICS. J31 (issue 35): no ordinary room of 40 Crypt layouts draws it.
	[Fact]
	public void MimicChestTurnsIntoAFightAgainstAMimic()
	{
		Host host = Host.StartNewGame();
		for (int seed = 0; seed < 40; seed++)
		{
			Assert.DoesNotContain(MiniHexDungeon.GenerateDungeonEncounters(host.m_Dungeon, seed).Values.SelectMany(f => f), r => r.m_EncounterObjects.Contains("mimicA"));
		}
		int killed = FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_KILLED_MIMICS).Value;
		host.EnterAndScrollTo(new MiniHexDungeon.RoomInfo(MiniHexDungeon.EncounterType.UnlockedChestMimic, new[] { "Regular" }));
		host.m_Scroller.EncounterOpen(host.m_Hero.m_FTKPlayerID);
		host.RunSeconds(2f);
		Assert.True(EncounterSessionMC.Instance.m_IsInCombat);
		Assert.Equal(new[] { "mimicA" }, EncounterSession.Instance.m_EnemyDummies.Values.Select(e => e.m_EnemyType));
		Assert.True(host.FightToTheEnd());
		Assert.Contains("Combat won", EncounterSession.Instance.m_CombatLog);
		Assert.Equal(killed + 1, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_KILLED_MIMICS).Value);
	}

	// J24: a hero fallen in a dungeon has its turns passed over: the other hero's end turn comes back to that hero
	// (issue 47: with it standing inside, the fallen one stays inside).
	[Fact]
	public void FallenHeroInADungeonIsPassedOver()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		host.EnterDungeon();
		Assert.True(ally.m_EnteredDungeon);
		ally.DieRPC();
		host.EndTurn();
		Assert.Same(host.m_Hero, GameLogic.Instance.GetCurrentCOW());
		Assert.Equal("endTurnNoDisplay", ally.m_TurnEngage.SentEvents.Last());
		Assert.True(ally.m_WaitForRespawn);
		Assert.True(ally.m_EnteredDungeon);
	}

	// J24, J31, J54 (issue 47): a poisoned hero ends its first dungeon turn right after the party's entry, and again in
	// the game saved there and loaded: each time it loses its poison's damage and the turn passes.
	[Fact]
	public void PoisonedHeroEndsItsFirstDungeonTurn()
	{
		Host host = Host.StartNewGame();
		host.EnterDungeon();
		string file = host.SaveGame("poisoned");
		for (int i = 0; i < 2; i++)
		{
			if (i == 1)
			{
				host = Host.Start();
				host.LoadGame(file);
			}
			CharacterStats s = FTKHub.Instance.m_CharacterOverworlds[0].m_CharacterStats;
			s.SetPoison(1);
			int hp = s.m_HealthCurrent;
			int turns = GameFlowMC.Instance.m_EndTurnCount;
			host.EndTurn();
			Assert.Equal(hp - GameLogic.Instance.m_PoisonDmgPerLvl, s.m_HealthCurrent);
			Assert.Equal(turns + 1, GameFlowMC.Instance.m_EndTurnCount);
		}
	}

	// J31, J19, J13 (issue 47): with nobody standing inside, everyone on the tile is taken out: a lone hero felled by a
	// Crypt room's bat, and a two-hero party felled inside, are asked at their next turn's start to respawn in a town.
	[Fact]
	public void PartyFelledInsideIsTakenOutToRespawn()
	{
		Host host = Host.StartNewGame();
		host.m_Hero.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Lethargic);
		host.m_Hero.m_CharacterStats.m_HealthCurrent = 1;
		host.EnterAndScrollTo(Room(MiniHexDungeon.EncounterType.Enemy, "batA"));
		for (int i = 0; i < 2; i++)
		{
			if (i == 1)
			{
				host = Host.StartNewGame();
				host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
				host.EnterDungeon();
				FTKHub.Instance.m_CharacterOverworlds.ForEach(c => c.m_CharacterStats.TakeSecondaryDamageNonCombat(1000, CharacterStats.SecondayDamageType.Default));
			}
			Assert.All(FTKHub.Instance.m_CharacterOverworlds, c => Assert.True(c.m_EnteredDungeon && c.m_WaitForRespawn));
			host.EndTurn();
			Assert.DoesNotContain(FTKHub.Instance.m_CharacterOverworlds, c => c.m_EnteredDungeon);
			Assert.StartsWith("STR_RespawnInTown", FTKUI.Instance.m_GlobalMessage.m_Message.text);
			Assert.True(FTKUI.Instance.m_GlobalMessage.m_Root.activeSelf);
		}
	}
}

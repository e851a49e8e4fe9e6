using System.Collections.Generic;
using System.Linq;
using GridEditor;
using StatsAchievements;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static Host StartFightWith(string _enemy, out List<string> _done)
	{
		Host host = Host.StartNewGame();
		host.m_Hero.EquipItemRPC(FTK_itembase.ID.bluntBone);
		host.MeetEnemy(_enemy);
		_done = host.StartFight("fight");
		return host;
	}

	// J25: a hero on an enemy's hex starts a fight: the enemy and its tile go to the session as parallel lists,
	// the realm's diorama is shown, the hero is in it; the fight is played to the end (the bat falls), the
	// hero gets the reward and the encounter graph goes on.
	[Fact]
	public void OverworldFightStartsAndIsFoughtToTheEnd()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		MiniHexEnemy bat = host.MeetEnemy("batA");
		int gold = hero.m_CharacterStats.m_Gold;
		List<string> done = host.StartFight("fight");
		EncounterSessionMC mc = EncounterSessionMC.Instance;
		Assert.True(mc.m_IsInCombat);
		Assert.Equal(GameFlow.CombatType.Fight, mc.m_CombatType);
		Assert.Equal(new[] { "batA" }, mc.m_EnemyCodes);
		Assert.Equal(new[] { bat.m_HexLand.GetHexLandID() }, mc.m_EnemyHexes);
		Assert.Equal(new[] { hero.m_FTKPlayerID }, mc.m_Players);
		Assert.Same(host.m_CombatDiorama, FTKHub.Instance.m_ActiveDiorama);
		Assert.True(host.m_CombatDiorama.gameObject.activeSelf);
		Assert.True(hero.m_CharacterStats.m_IsInCombat);
		Assert.Empty(done);

		Assert.True(host.FightToTheEnd());
		Assert.Equal(new[] { "batA" }, mc.m_KilledEnemies);
		Assert.Contains("Combat won", EncounterSession.Instance.m_CombatLog);
		Assert.True(hero.m_CharacterStats.m_Gold > gold);
		Assert.False(hero.m_CharacterStats.m_IsInCombat);
		Assert.False(host.m_CombatDiorama.gameObject.activeSelf);
		Assert.Equal(new[] { "continue" }, done);
	}

	// J25: an ambush is its own combat type; a hero at 1 health against the quicker chaos beast falls, the
	// fight is lost and the encounter graph goes on.
	[Fact]
	public void AmbushLostWhenTheHeroFalls()
	{
		Host host = Host.StartNewGame();
		host.m_Hero.m_CharacterStats.m_HealthCurrent = 1;
		host.MeetEnemy("chaosBeast");
		List<string> done = host.StartFight("ambush");
		host.FightToTheEnd();
		Assert.Equal(GameFlow.CombatType.Ambush, EncounterSessionMC.Instance.m_CombatType);
		Assert.False(EncounterSessionMC.Instance.m_IsInCombat);
		Assert.Contains("Combat lost", EncounterSession.Instance.m_CombatLog);
		Assert.False(host.m_Hero.m_CurrentDummy.m_IsAlive);
		Assert.Empty(EncounterSessionMC.Instance.m_KilledEnemies);
		Assert.Equal(new[] { "continue" }, done);
	}

	// J25, issue 21: the chaos beast fights the whole party: a hero elsewhere on the map joins.
	[Fact]
	public void FarHeroJoinsTheChaosBeast()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld ally = host.AddHero(FTK_playerGameStart.ID.minstrel, "Ally");
		ally.SnapTo(GameLogic.Instance.m_AllLandHexes.Last(h => h.m_HexInfo != host.m_Hero.m_HexLand.m_HexInfo));
		host.MeetEnemy("chaosBeast");
		host.StartFight("fight");
		Assert.Equal(new[] { host.m_Hero.m_FTKPlayerID, ally.m_FTKPlayerID }, EncounterSessionMC.Instance.m_Players);
	}

	// J25, issue 21: a beaten overworld enemy decays away and frees its hex.
	[Fact]
	public void BeatenEnemyLeavesItsHex()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		MiniHexEnemy bat = (MiniHexEnemy)host.m_Hero.m_HexLand.m_POI;
		Assert.True(host.FightToTheEnd());
		host.RunSeconds(5f);
		Assert.True(bat == null);
		Assert.Null(host.m_Hero.m_HexLand.m_POI);
	}

	// J26: the roll is computed and shown on the slot row: each slot's icon is the weapon's skill or a miss,
	// the dummy hears "StanceSelected", and the damage matches the hits: max damage x hits / slots.
	[Fact]
	public void AttackRollIsShownAndItsHitsDealTheDamage()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		CharacterOverworld hero = host.m_Hero;
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		bat.m_CurrentHealth = 100;
		string[] shown = host.Roll(() => FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(hero, true));
		Assert.Equal(3, shown.Length);
		Assert.All(shown, s => Assert.Contains(s, new[] { "toughness", "miss" }));
		int hits = shown.Count(s => s == "toughness");
		Assert.Contains("StanceSelected", hero.m_CurrentDummy.m_CharacterDummyFSM.Fsm.SentEvents);
		Assert.Equal(100 - Mathf.RoundToInt(hero.m_CharacterStats.GetWeaponMaxDamage() * hits / 3f), bat.m_CurrentHealth);
		Assert.Equal("100 - " + (100 - bat.m_CurrentHealth), "100 - " + (100 - int.Parse(FTKUI.Instance.m_EnemyHud.m_Entries.Find(e => e.m_Enemy == bat).m_Health.text.Split('/')[0])));
		Assert.False(FTKUI.Instance.m_PlayerSlots.m_SlotParent.activeSelf);
	}

	// J26: with more focus spent than the action has slots (focus put on a longer action first), every slot is
	// sure and the hit rate is 1, not spent/slots; the extra focus point is refunded.
	[Fact]
	public void AllSlotsFocusedHitsWithFullDamageOnly()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		bat.m_CurrentHealth = 100;
		stats.m_FocusPoints = 0;
		stats.SpentFocus = 4;
		Assert.Equal(new[] { "toughness", "toughness", "toughness" }, host.Roll(() => FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(host.m_Hero, true)));
		Assert.Equal(100 - stats.GetWeaponMaxDamage(), bat.m_CurrentHealth);
		Assert.Equal(0, stats.SpentFocus);
		Assert.Equal(1, stats.m_FocusPoints);
	}

	// J26: a hero in darkness rolls only darkness slots: the attack misses and deals nothing.
	[Fact]
	public void DarkenedRollMissesAndDealsNothing()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		host.m_Hero.m_CurrentDummy.Darkness = true;
		Assert.Equal(new[] { "darkness", "darkness", "darkness" }, host.Roll(() => FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(host.m_Hero, true)));
		Assert.Equal(8, bat.m_CurrentHealth);
		Assert.Contains("STR_HudMissed", bat.m_HudMessageQue);
	}

	// J26: flee needs a perfect roll: a failed flee keeps the hero in the fight; with every slot focused the
	// hero gets away and the fight ends without a victory.
	[Fact]
	public void FleeSucceedsOnlyOnAPerfectRoll()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		CharacterDummy dummy = host.m_Hero.m_CurrentDummy;
		dummy.Darkness = true;
		host.CombatAction(FTKUI.Instance.m_BattleStanceButtons.m_FleeButton);
		Assert.Contains("FleeSelected", dummy.m_CharacterDummyFSM.Fsm.SentEvents);
		Assert.True(dummy.m_AttemptToFlee);
		Assert.False(dummy.m_HasFled);
		Assert.True(EncounterSessionMC.Instance.m_IsInCombat);

		dummy.Darkness = false;
		host.m_Hero.m_CharacterStats.SpentFocus = GameFlow.Instance.m_DefaultSlots;
		host.CombatAction(FTKUI.Instance.m_BattleStanceButtons.m_FleeButton);
		Assert.True(dummy.m_HasFled);
		Assert.False(EncounterSessionMC.Instance.m_IsInCombat);
		Assert.Contains("Combat lost", EncounterSession.Instance.m_CombatLog);
		Assert.Equal(new[] { "continue" }, done);
	}

	// J26: a taunt with every slot a success puts the taunt on the hero and skips the attack roll (SkipSelected,
	// then SkipFinished); the enemy then must pick the taunting hero and makes no proficiency attack.
	[Fact]
	public void PerfectTauntTauntsAndSkipsTheRoll()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		CharacterDummy dummy = host.m_Hero.m_CurrentDummy;
		host.m_Hero.m_CharacterStats.SpentFocus = GameFlow.Instance.m_DefaultSlots;
		Assert.Equal(new[] { "vitality", "vitality", "vitality" }, host.Roll(() => FTKUI.Instance.m_PlayerSlots.ComputeShieldTauntSlotResults(host.m_Hero, true)));
		host.RunSeconds(1.5f);
		Assert.True(dummy.HasProf(FTK_proficiencyTable.ID.taunt));
		Assert.True(EncounterSession.Instance.AnyPlayersTaunting());
		Assert.Equal(new[] { "SkipSelected", "SkipFinished" }, dummy.m_CharacterDummyFSM.Fsm.SentEvents.Where(e => e.StartsWith("Skip")).ToArray());
		Assert.Equal(8, EncounterSession.Instance.GetCurrentEnemy().m_CurrentHealth);
	}

	// J26: a general skill test rolls the asked number of slots on the skill, tells "AfterSkillRoll" before the
	// results go out, and shows the row at the action spot.
	[Fact]
	public void SkillTestRollsAndTellsAfterSkillRoll()
	{
		Host host = Host.StartNewGame();
		SlotControl slots = FTKUI.Instance.m_PlayerSlots;
		int told = 0;
		slots.m_Events.RegisterEvent("AfterSkillRoll", p => told++);
		host.m_Hero.m_CharacterStats.SpentFocus = 1;
		slots.ComputeSkillTestResults(host.m_Hero, FTK_weaponStats2.SkillType.awareness, SlotSystemBase.SlotType.action, 2);
		Assert.Equal(1, told);
		Assert.Equal(FTKUI.Instance.m_ActionSlotTarget.localPosition, slots.transform.localPosition);
		string[] shown = host.Roll(() => { });
		Assert.Equal("awareness", shown[0]);
		Assert.Contains(shown[1], new[] { "awareness", "miss" });
		Assert.Equal(2, shown.Length);
		Assert.Equal(FTKUI.Instance.m_CombatSlotTarget.localPosition, slots.transform.localPosition);
	}

	// J27: the hero's turn shows the bar: attack, flee and a button per weapon proficiency; pointing at attack
	// shows its damage, accuracy and preview slots; focusing spends a point and makes a preview slot sure;
	// a proficiency click starts its roll (its slot count) and hides the bar.
	[Fact]
	public void BattleStanceBarPreviewsFocusesAndAttacks()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		CharacterStats stats = host.m_Hero.m_CharacterStats;
		uiBattleStanceButtons bar = FTKUI.Instance.m_BattleStanceButtons;
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		Assert.True(bar.m_Initialized);
		Assert.True(bar.m_DisplayRoot.activeSelf);
		Assert.True(bar.m_AttackButton.gameObject.activeSelf);
		Assert.True(bar.m_FleeButton.m_Button.interactable);
		Assert.False(bar.m_ShieldTauntButton.gameObject.activeSelf);
		uiBattleStanceButtons.ProfValues prof = Assert.Single(bar.m_Proficiencies);
		Assert.Equal(FTK_proficiencyTable.ID.powerStrike, prof.m_Prof);
		Assert.True(prof.m_Button.gameObject.activeSelf);
		Assert.Equal(bat.FID, host.m_Hero.m_CurrentDummy.m_CurrentVictimID);

		bar.DisplayBattleActionInfo(bar.m_AttackButton, true);
		Assert.Equal(stats.GetWeaponMaxDamage(bat.m_EnemyCombat.m_RaceTypes).ToString(), bar.m_InfoPanel.m_DamageValue.text);
		Assert.Equal(Mathf.RoundToInt(stats.GetSkillValue(FTK_weaponStats2.SkillType.toughness, true, 0f) * 100) + "%", bar.m_InfoPanel.m_ACCValue.text);
		SlotProperty[] preview = FTKUI.Instance.m_PlayerSlots.m_Slots;
		Assert.True(preview[2].gameObject.activeSelf);
		Assert.False(preview[3].gameObject.activeSelf);
		Assert.True(uiToolTipFocusable.gCanFocus);

		int focus = stats.m_FocusPoints;
		bar.FocusSlot(bar.m_AttackButton);
		Assert.Equal(focus - 1, stats.m_FocusPoints);
		Assert.Equal(1, stats.SpentFocus);
		Assert.Equal(VisualParams.Instance.m_ColorTints.m_Gold, preview[0].m_combo.color);
		Assert.NotEqual(VisualParams.Instance.m_ColorTints.m_Gold, preview[1].m_combo.color);

		bar.DisplayBattleActionInfo(prof.m_Button, true);
		Assert.Equal(Mathf.RoundToInt(stats.GetWeaponMaxDamage(bat.m_EnemyCombat.m_RaceTypes) * 1.5f).ToString(), bar.m_InfoPanel.m_DamageValue.text);
		Assert.True(preview[3].gameObject.activeSelf);
		string[] shown = host.Roll(() =>
		{
			prof.m_Button.m_Button.onClick.Invoke();
			Assert.False(bar.m_DisplayRoot.activeSelf);
		});
		Assert.Equal(4, shown.Length);
		Assert.Equal("toughness", shown[0]);
		Assert.True(bat.m_CurrentHealth < 8 || bat.m_HudMessageQue.Contains("STR_HudMissed"));
	}

	// J27: selecting another enemy makes it the hero's target and the session's current enemy.
	[Fact]
	public void SelectEnemyDummyRetargets()
	{
		Host host = Host.StartNewGame();
		host.MeetEnemy("batA");
		EncounterSessionMC.Instance.InitiateCombateSession(host.m_Hero.m_FTKPlayerID, new[] { host.m_Hero.m_FTKPlayerID }, "GuardianForest", EncounterSessionMC.EncounterLocation.Diorama, null, MiniHexDungeon.EncounterType.Enemy, 0,
			new[] { "batA", "batA" }, new[] { host.m_Hero.m_HexLand.GetHexLandID(), host.m_Hero.m_HexLand.GetHexLandID() }, GameFlow.CombatType.Fight, null, 0, 0, 0, 0, "", "", HexLandID.NullHexLandID, null);
		host.Run(2);
		EnemyDummy second = EncounterSession.Instance.m_EnemyDummies.Values.Last();
		Assert.NotSame(second, EncounterSession.Instance.GetCurrentEnemy());
		FTKUI.Instance.m_BattleStanceButtons.SelectEnemyDummy(second.FID);
		Assert.Equal(second.FID, host.m_Hero.m_CurrentDummy.m_CurrentVictimID);
		Assert.Same(second, EncounterSession.Instance.GetCurrentEnemy());
		Assert.Equal(new List<CharacterDummy> { second }, EncounterSession.Instance.m_MarkedDummies);
	}

	// J28: the enemy stands on the diorama's first stand with its table stats and HUD entry; without a schedule
	// it attacks the hero by weighted chance (plain or its weapon's special); its death by damage shows on the HUD and is reported.
	[Fact]
	public void EnemyIsPlacedAttacksAndDies()
	{
		List<string> done;
		Host host = StartFightWith("batA", out done);
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		Assert.Equal(host.m_CombatDiorama.m_EnemyTargets[0].position, bat.transform.position);
		Assert.Equal(0, bat.m_DioramaTargetIndex);
		Assert.Equal(0.6f, bat.m_EnemyCombat._accuracy);
		Assert.NotNull(bat.m_EventListener.m_Weapon);
		Assert.Null(bat.m_AttackSchedule);
		List<FTK_proficiencyTable.ID> picks = Enumerable.Range(0, 30).Select(i => bat.SetAttackDecision().m_Prof).ToList();
		Assert.Contains(FTK_proficiencyTable.ID.powerStrike, picks);
		Assert.Contains(FTK_proficiencyTable.ID.None, picks);
		uiEnemyHud.EnemyEntry entry = FTKUI.Instance.m_EnemyHud.m_Entries.Find(e => e.m_Enemy == bat);
		Assert.Equal("8/8", entry.m_Health.text);
		Assert.Equal(FTKHub.Localized<Google2u.TextEnemy>("STR_batA"), entry.m_Name.text);

		int health = host.m_Hero.m_CharacterStats.m_HealthCurrent;
		EncounterSessionMC.Instance.m_FightOrderIndex = EncounterSessionMC.Instance.m_FightOrder.FindIndex(e => e.m_FID == host.m_Hero.m_FTKPlayerID);
		EncounterSessionMC.Instance.CombatTurnFinished();
		Assert.Contains(EncounterSession.Instance.m_ActiveLogEntry, l => l.StartsWith("batA(100) attacks Hero(0)"));
		Assert.True(host.m_Hero.m_CharacterStats.m_HealthCurrent <= health);
		Assert.True(bat.m_IsAttacking == false);

		bat.TakeSecondaryDamage("STR_poison", 3, FTK_proficiencyTable.ID.None, true, host.m_Hero.m_FTKPlayerID);
		Assert.Equal("5/8", entry.m_Health.text);
		Assert.Contains("STR_poison -3", bat.m_HudMessageQue);
		Assert.Equal(CharacterEventListener.CombatAnimTrigger.Damaged, bat.m_EventListener.m_LastTrigger);
		bat.TakeSecondaryDamage("", 9, FTK_proficiencyTable.ID.None, true, host.m_Hero.m_FTKPlayerID);
		Assert.Equal(0, bat.m_CurrentHealth);
		Assert.False(bat.m_IsAlive);
		Assert.False(entry.m_Root.activeSelf);
		Assert.Equal(CharacterEventListener.CombatAnimTrigger.DeathLight, bat.m_EventListener.m_LastTrigger);
		Assert.Equal(new[] { "batA" }, EncounterSessionMC.Instance.m_KilledEnemies);
	}

	// J28: an enemy whose weapon carries a schedule follows it (specials by their proficiency) and, when the
	// schedule runs out and shuffles, follows the shuffled order (which all clients get).
	[Fact]
	public void EnemyFollowsItsShuffledSchedule()
	{
		Host host = Host.StartNewGame();
		AttackSchedule schedule = FTK_enemyCombatDB.GetDB().GetEntry(FTK_enemyCombat.ID.batA).m_WeaponAsset.gameObject.AddComponent<AttackSchedule>();
		AttackSchedule.AttackType[] order = { AttackSchedule.AttackType.Special1, AttackSchedule.AttackType.Normal, AttackSchedule.AttackType.Special2, AttackSchedule.AttackType.Normal, AttackSchedule.AttackType.Special3, AttackSchedule.AttackType.Normal };
		schedule.m_Schedule = order.ToList();
		schedule.m_Shuffle = true;
		schedule.m_SpecialProficiencies = new List<FTK_proficiencyTable.ID> { FTK_proficiencyTable.ID.powerStrike, FTK_proficiencyTable.ID.None, FTK_proficiencyTable.ID.powerStrike };
		host.MeetEnemy("batA");
		host.StartFight();
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		Assert.NotNull(bat.m_AttackSchedule);
		List<FTK_proficiencyTable.ID> first = Enumerable.Range(0, 6).Select(i => bat.SetAttackDecision().m_Prof).ToList();
		Assert.Equal(new[] { FTK_proficiencyTable.ID.powerStrike, FTK_proficiencyTable.ID.None, FTK_proficiencyTable.ID.None, FTK_proficiencyTable.ID.None, FTK_proficiencyTable.ID.powerStrike, FTK_proficiencyTable.ID.None }, first);
		FTK_proficiencyTable.ID next = bat.SetAttackDecision().m_Prof;
		Assert.NotEqual(order, bat.m_AttackScheduleList);
		Assert.Equal(bat.m_AttackSchedule.m_Schedule, bat.m_AttackScheduleList);
		Assert.Equal(bat.m_AttackSchedule.GetProficiency(bat.m_AttackScheduleList[0]), next);
		Assert.Equal(1, bat.m_AttackScheduleIndex);
	}

	// J28: a proficiency of a limited kind the hero has just had is reconsidered, at most 5 times; then the
	// enemy makes that attack anyway.
	[Fact]
	public void EnemyReconsidersAtMostFiveTimes()
	{
		Host host = Host.StartNewGame();
		AttackSchedule schedule = FTK_enemyCombatDB.GetDB().GetEntry(FTK_enemyCombat.ID.batA).m_WeaponAsset.gameObject.AddComponent<AttackSchedule>();
		schedule.m_Schedule = new List<AttackSchedule.AttackType> { AttackSchedule.AttackType.Special1 };
		schedule.m_SpecialProficiencies = new List<FTK_proficiencyTable.ID> { FTK_proficiencyTable.ID.powerStrike };
		GameLogic.Instance.m_LimitEnemyBehaviour.Add(ProficiencyBase.Category.None);
		host.MeetEnemy("batA");
		host.StartFight();
		EnemyDummy bat = EncounterSession.Instance.GetCurrentEnemy();
		host.m_Hero.m_CurrentDummy.m_AttackProfHistory.Add(ProficiencyBase.Category.None);
		EncounterSession.Instance.m_ActiveLogEntry.Clear();
		bat.m_CurrentVictimID = host.m_Hero.m_FTKPlayerID;
		bat.SetAttackDecision();
		bat.EngageAttack();
		Assert.Equal(5, EncounterSession.Instance.m_ActiveLogEntry.Count(l => l.Contains("reconsidering")));
		Assert.Contains(EncounterSession.Instance.m_ActiveLogEntry, l => l.StartsWith("batA(100) attacks Hero(0) with powerStrike"));
	}

	// J29: the boat bar shows health / full; ship damage lowers the health, landing on 0 leaves the boat whole,
	// going below 0 breaks it (broken model, shipwreck achievement, sunk after its time); a wreck sets 0.
	[Fact]
	public void BoatHealthShipDamageAndWreck()
	{
		Host host = Host.StartNewGame();
		FTKStatsAndAchievements.Initialize();
		CharacterOverworld hero = host.m_Hero;
		HexLand water = GameFlowMC.Instance.m_HexInfoWater[0].m_HexLands[0];
		GameFlowMC.Instance.SpawnBoatHex(water.m_ParentIndex, water.m_Index, (int)FTK_itembase.ID.boat, Color.blue);
		MiniHexBoat boat = (MiniHexBoat)water.m_POI;
		hero.m_LastHexLand = water;
		EncounterSession.Instance.m_Boat = boat;
		SlotSystemBase slots = FTKUI.Instance.m_PlayerSlots;

		slots.ApplyQuickSlotOutputMeaning(hero, new uiSlotLegend.SlotOutput { m_Meaning = FTK_slotOutputMeaning.ID.ShipDamage, m_Value = 25 });
		Assert.Equal(boat.m_FullHealth - 25, boat.m_Health);
		uiBoatHealth.Instance.Show();
		Assert.True(uiBoatHealth.Instance.m_DisplayRoot.activeSelf);
		host.RunSeconds(3f);
		Assert.Equal(0.75f, uiBoatHealth.Instance.m_BoatHealthBar.m_MainSlider.value, 3);

		GameObject model = boat.m_AttachedObject;
		slots.ApplyQuickSlotOutputMeaning(hero, new uiSlotLegend.SlotOutput { m_Meaning = FTK_slotOutputMeaning.ID.ShipDamage, m_Value = 75 });
		Assert.Equal(0f, boat.m_Health);
		Assert.Same(model, boat.m_AttachedObject);
		slots.ApplyQuickSlotOutputMeaning(hero, new uiSlotLegend.SlotOutput { m_Meaning = FTK_slotOutputMeaning.ID.ShipDamage, m_Value = 1 });
		Assert.NotSame(model, boat.m_AttachedObject);
		Assert.StartsWith("BrokenBoat", boat.m_AttachedObject.name);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_SHIPWRECK).IsAchieved);
		Assert.False(boat.m_Sunk);
		host.RunSeconds(boat.m_DestroyTime + 0.5f);
		Assert.True(boat.m_Sunk);

		boat.m_Health = 40f;
		slots.ApplyOverWorldEventSlotOutputMeaning(null, null, new uiSlotLegend.SlotOutput { m_Meaning = FTK_slotOutputMeaning.ID.ShipWreck }, hero);
		Assert.Equal(0f, boat.m_Health);
	}

	// J30: a shield moving with its holder, knocked off, leaves its parent, is queued for the diorama's cleanup
	// and flies on at its last velocity x scale; a limb's pieces start hidden, and falling off hides the limb
	// (invisible material, hidden part) and pushes each piece away from their centre and along the blow.
	[Fact]
	public void ShieldAndLimbAreKnockedOff()
	{
		Host host = Host.StartNewGame();
		FTKHub.Instance.OnSetDiorama(host.m_CombatDiorama, false);
		GameObject holder = new GameObject("SHIELD_HOLDER");
		GameObject shieldGo = new GameObject("Shield");
		shieldGo.transform.SetParent(holder.transform, false);
		Rigidbody body = shieldGo.AddComponent<Rigidbody>();
		body.isKinematic = true;
		Shield shield = shieldGo.AddComponent<Shield>();
		shield.m_Rigidbody = body;
		shield.m_DetachVelScale = 2f;
		host.Run(1);
		holder.transform.position += new Vector3(1f, 0f, 0f);
		host.Run(1);
		shield.Detach();
		Assert.Null(shieldGo.transform.parent);
		Assert.Contains(shieldGo, host.m_CombatDiorama.m_DioramaCleanup);
		Assert.False(body.isKinematic);
		Assert.Equal(2f / Host.FrameTime, body.velocity.x, 2);

		GameObject limbGo = new GameObject("Limb");
		limbGo.SetActive(false);
		SkinnedMeshRenderer skin = new GameObject("Skin").AddComponent<SkinnedMeshRenderer>();
		skin.transform.SetParent(limbGo.transform, false);
		skin.materials = new[] { new Material((Shader)null), new Material((Shader)null) };
		FallOffLimb limb = limbGo.AddComponent<FallOffLimb>();
		limb.m_FallOffMaterialIndex = 1;
		limb.m_InvisibleMaterial = new Material((Shader)null) { name = "Invisible" };
		limb.m_HideWhenFallOff = new GameObject("Arm").transform;
		limb.m_Rigidbodies = new Rigidbody[2];
		for (int i = 0; i < 2; i++)
		{
			limb.m_Rigidbodies[i] = new GameObject("Piece" + i).AddComponent<Rigidbody>();
			limb.m_Rigidbodies[i].transform.SetParent(limbGo.transform, false);
			limb.m_Rigidbodies[i].transform.localPosition = new Vector3(0f, i * 2f, 0f);
		}
		limbGo.SetActive(true);
		Assert.Same(skin, limb.m_Renderer);
		Assert.All(limb.m_Rigidbodies, r => Assert.False(r.gameObject.activeSelf));
		limb.FallOff(new Vector3(1f, 0f, 0f));
		Assert.Equal("Invisible", skin.materials[1].name);
		Assert.False(limb.m_HideWhenFallOff.gameObject.activeSelf);
		Assert.All(limb.m_Rigidbodies, r => Assert.True(r.gameObject.activeSelf));
		float force = VisualParams.Instance.m_FallOffForce;
		Vector3 up = new Vector3(1f, 1f, 0f).normalized * force;
		Vector3 down = new Vector3(1f, -1f, 0f).normalized * force;
		Assert.Equal(down.x, limb.m_Rigidbodies[0].velocity.x, 3);
		Assert.Equal(down.y, limb.m_Rigidbodies[0].velocity.y, 3);
		Assert.Equal(up.y, limb.m_Rigidbodies[1].velocity.y, 3);
	}
}

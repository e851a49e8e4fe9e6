/*
 * Runs an enemy's side of a combat encounter. PreInit stores the enemy's ID and type.
 * InitEnemyDummyForCombat spawns the model, resets per-fight state, places the enemy at a diorama
 * slot, loads its stats and prepares its attack schedule. SetAttackDecision picks an attack
 * through automation, the weapon's schedule or a weighted roll. EngageAttack then lets
 * ReconsiderAttack replace choices that would be wasted before it flees or attacks. The owner
 * builds the schedule and sends it to other clients by RPC, and the schedule index is synced by
 * member name.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class EnemyDummy : EnemyInfo
{
	/// <summary>
	/// FID returns this value, and only PreInit sets it, so PreInit must run first.
	/// </summary>
	private FTKPlayerID m_EnemyFID;

	/// <summary>
	/// Selects the prefab, the weapon and the enemy combat DB entry.
	/// </summary>
	public string m_EnemyType;

	[System.NonSerialized]
	public float m_QuicknessRandomnes;

	/// <summary>
	/// Comes from the enemy weapon. When the weapon has none, decisions fall back to the weighted
	/// roll.
	/// </summary>
	[System.NonSerialized]
	public AttackSchedule m_AttackSchedule;

	/// <summary>
	/// Points at the next entry of m_AttackScheduleList. It is reset to 0 on init and when the
	/// schedule wraps.
	/// </summary>
	[ExplicitSync]
	public int m_AttackScheduleIndex;

	/// <summary>
	/// The list GetNextAttackScheduleItem reads from. The owner fills it in SyncAttackSchedule, and
	/// other clients fill it through the RPC.
	/// </summary>
	public List<AttackSchedule.AttackType> m_AttackScheduleList;

	public CharacterDummy m_LastAttackedBy;

	/// <summary>
	/// Holds the current decision. ReconsiderAttack checks its m_Prof and EngageAttack carries it
	/// out.
	/// </summary>
	private EnemyAttackDecision m_EnemyAttackDecision = new EnemyAttackDecision();

	public void PreInit(FTKPlayerID _fid, string _enemyType)
	{
		m_EnemyFID = _fid;
		m_EnemyType = _enemyType;
	}

	public override FTKPlayerID FID
	{
		get
		{
			return m_EnemyFID;
		}
	}

	public EnemyInfo GetEnemyInfo()
	{
		return this;
	}

	public void InitEnemyDummyForCombat(bool _useLightProbe)
	{
		// Spawns the enemy prefab and seats it at zero local position and rotation under this
		// dummy.
		CharacterEventListener component = Object.Instantiate<GameObject>(FTKHub.Instance.GetEnemyPrefab(m_EnemyType)).GetComponent<CharacterEventListener>();
		component.transform.parent = base.transform;
		component.transform.localPosition = Vector3.zero;
		component.transform.localRotation = Quaternion.identity;
		// Clears loot, flags and other state so the fight starts fresh.
		m_StolenItems.Clear();
		m_StolenGold = 0;
		m_IsAlive = true;
		m_IsAttacking = false;
		m_AttemptToFlee = false;
		m_SanctumRevived = false;
		m_EventListener = component;
		m_EventListener.m_UseLightProbe = _useLightProbe;
		m_EventListener.m_UpdateOffscreen = true;
		m_EventListener.RetrieveHolders();
		m_EventListener.m_Dummy = this;
		if (m_EventListener.m_Animator == null)
		{
			m_EventListener.m_Animator = m_EventListener.GetComponent<Animator>();
		}
		InitDummyIconsAndFx();
		// Passes this dummy to the engage-battle FSM.
		m_EngageBattleFSM.FsmVariables.GetFsmObject("compCharacterDummy").Value = this;
		m_EventListener.AssignEnemyWeapon(m_EnemyType);
		m_EventListener.SetDisplayLayer(CharacterEventListener.DisplayLayer.Overlay);
		FTKUtil.SetLightProbe(m_EventListener.gameObject, m_EventListener.m_UseLightProbe);
		FTKUtil.SetUpdateOffscreen(m_EventListener.gameObject, true);
		m_EventListener.PrepareDeathFade();
		SetFoleyMaterial();
		base.gameObject.layer = LayerMask.NameToLayer("DummyCapsule");
		Diorama activeDiorama = FTKHub.Instance.m_ActiveDiorama;
		// Takes a diorama enemy slot and moves the dummy to that slot's position and rotation,
		// which becomes m_StartRotation.
		activeDiorama.EnemyPopTarget(out m_DioramaTargetIndex, out m_DioramaTargetID);
		Transform targetEnemy = activeDiorama.GetTargetEnemy(m_DioramaTargetID);
		base.transform.position = targetEnemy.position;
		base.transform.rotation = targetEnemy.rotation;
		m_StartRotation = base.transform.rotation;
		m_CurrentVictimID = FTKPlayerID.Null;
		// Loads stats from the enemy combat DB entry for m_EnemyType.
		SetEnemyStats(m_EnemyType, GridEditor.TableManager.Instance.Get<GridEditor.FTK_enemyCombatDB>().GetEntryByStringID(m_EnemyType));
		StartCombat();
		m_HudMessageProfQue.Clear();
		m_HudMessageTypeQue.Clear();
		m_HudMessageQue.Clear();
		m_HudMessageDisplaying = false;
		FTKUI.Instance.m_EnemyHud.InitializeEnemyHud(this, m_EnemyFID.TurnIndex);
		m_AttackSlide = targetEnemy.GetComponent<DummyAttackSlide>();
		RemoveAllProficiencies();
		m_QuicknessRandomnes = 1f;
		m_ActionAnimationPlayed = false;
		m_IsDeathAnimationPlayed = false;
		m_RushInterrupt = Proficiency_RushInterrupt.None;
		m_JustChangedSpeed = false;
		m_JustStunned = false;
		m_AttackSchedule = m_EventListener.m_Weapon.GetComponent<AttackSchedule>();
		if (m_AttackSchedule)
		{
			m_AttackSchedule.Initialize();
			m_AttackScheduleIndex = 0;
			// Only the owner sends the initial schedule to other clients.
			if (IsOwner)
			{
				SyncAttackSchedule();
			}
		}
	}

	/// <summary>
	/// Copies the weapon's schedule (in its current, possibly shuffled, order) into
	/// m_AttackScheduleList and sends the copy to every other client.
	/// </summary>
	private void SyncAttackSchedule()
	{
		// Makes a new list, so m_AttackScheduleList is a separate object from the weapon's
		// m_Schedule.
		m_AttackScheduleList = new List<AttackSchedule.AttackType>(m_AttackSchedule.m_Schedule);
		AttackSchedule.AttackType[] sch = FTKUtil.ListToArray(m_AttackScheduleList);
		// Converts the list to an array before sending it by RPC.
		RPCAllButSelf("SyncAttackScheduleRPC", sch);
	}

	[PunRPC]
	public void SyncAttackScheduleRPC(AttackSchedule.AttackType[] sch)
	{
		m_AttackScheduleList = FTKUtil.ArrayToList(sch);
	}

	public string GetEnemyWeaponType()
	{
		return m_EnemyCombat.m_WeaponAsset.m_WeaponType.ToString();
	}

	public void GainSpecificHealth(int _gain)
	{
		// Health is clamped to 0 through m_HealthTotal. At 95 of 100, a gain of 10 ends at 100,
		// yet the HUD still shows "+10".
		m_CurrentHealth = Mathf.Clamp(m_CurrentHealth + _gain, 0, m_EnemyCombat.m_HealthTotal);
		EncounterSession.Instance.UpdateEnemyHealthRPC(FID, m_CurrentHealth);
		SpawnHudTextRPC("+" + _gain, string.Empty, HudTextManager.HudTextID.ProfDamage, GridEditor.FTK_proficiencyTable.ID.None);
	}

	public void TakeSecondaryDamage(string _type, int _dmg, GridEditor.FTK_proficiencyTable.ID _profID, bool _spawnHud, FTKPlayerID _attackerID)
	{
		// Combat automation can cancel damage entirely.
		if (CombatAutomation.Auto && !CombatAutomation.Instance.GetInstructions(this).m_AllowTakeDamage)
		{
			_dmg = 0;
		}
		m_CurrentHealth -= _dmg;
		if (m_CurrentHealth <= 0)
		{
			m_CurrentHealth = 0;
			m_IsAlive = false;
		}
		if (!m_IsAlive)
		{
			// Automation can forbid a death from secondary damage. In that case the enemy stays at
			// 1 health and plays the Damaged animation.
			if (CombatAutomation.Auto && !CombatAutomation.Instance.GetInstructions(this).m_AllowSecondaryDie)
			{
				m_CurrentHealth = 1;
				m_IsAlive = true;
				m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Damaged);
			}
			else
			{
				m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.DeathLight);
				GameLogic.Instance.OnEnemyDie(this);
			}
		}
		else
		{
			m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Damaged);
		}
		EncounterSession.Instance.UpdateEnemyHealthRPC(FID, m_CurrentHealth);
		if (_spawnHud)
		{
			SpawnHudTextRPC(_type + " -" + _dmg, string.Empty, HudTextManager.HudTextID.RegularDamage, _profID);
		}
		// Only the owner sends the CombatEnemyDie RPC.
		if (!m_IsAlive && IsOwner)
		{
			EncounterSessionMC.Instance.RPC("CombatEnemyDie", m_EnemyFID, _attackerID);
		}
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(string.Concat(GameLogID, " takes secondary damage (", _dmg, ") new health is ", m_CurrentHealth), false);
	}

	public override bool CanDistract()
	{
		return m_EnemyCombat.m_Distract;
	}

	public override bool CanEncourage()
	{
		return m_EnemyCombat.m_Encourage;
	}

	public override float GetCombatQuickness(bool _withProfMod)
	{
		if (_withProfMod)
		{
			float maxQuicknessOverdrive = GameFlow.Instance.m_MaxQuicknessOverdrive;
			// Quickness is clamped between m_MinCharacterStat and m_MaxQuicknessOverdrive, with or
			// without the proficiency modifier.
			return Mathf.Clamp(FTKUtil.GetQuicknessMod(m_EnemyCombat._quickness, QuicknessMod), GameFlow.Instance.m_MinCharacterStat, maxQuicknessOverdrive);
		}
		float maxQuickness = GameFlow.Instance.m_MaxQuicknessOverdrive;
		return Mathf.Clamp(m_EnemyCombat._quickness, GameFlow.Instance.m_MinCharacterStat, maxQuickness);
	}

	public void ToggleProfCoolDown(bool _toggle)
	{
		m_ProfCoolDown = _toggle;
		// Pushes the new value of the named member to other clients.
		SyncMember("m_ProfCoolDown");
	}

	public void ToggleDodgeCoolDown(bool _toggle)
	{
		m_DodgeCoolDown = _toggle;
		SyncMember("m_DodgeCoolDown");
	}

	public void SetToFlee()
	{
		m_AttemptToFlee = true;
	}

	[PunRPC]
	public void AddStolen(GridEditor.FTK_itembase.ID _item, int _gold)
	{
		// ID None adds gold only.
		if (_item != GridEditor.FTK_itembase.ID.None)
		{
			m_StolenItems.Add(_item);
		}
		m_StolenGold += _gold;
	}

	public override void EngageAttack()
	{
		LogPreAttackStatus();
		PreAttackDummyReset();
		// The victim comes from the global FSM variable compCombatDummy.
		CharacterDummy characterDummy = (CharacterDummy)FsmVariables.GlobalVariables.GetFsmObject("compCombatDummy").Value;
		// Each reconsideration replaces the decision and spends a try, so at most 5 replacements
		// happen. At 0 tries, ReconsiderAttack returns false.
		int triesLeft = 5;
		bool reconsidered;
		do
		{
			reconsidered = ReconsiderAttack(characterDummy, ref triesLeft);
		}
		while (reconsidered);
		ReconsiderAttack(characterDummy, ref triesLeft);
		// The enemy flees only while no player is taunting.
		if (m_AttemptToFlee && !EncounterSession.Instance.AnyPlayersTaunting())
		{
			m_EnemyAttackDecision.DoFlee(characterDummy.m_CharacterOverworld, this);
		}
		else
		{
			m_EnemyAttackDecision.DoAttack(characterDummy.m_CharacterOverworld, this);
		}
	}

	public EnemyAttackDecision SetAttackDecision()
	{
		// The decision source is chosen in this order: automation, then the attack schedule, then
		// the weighted roll.
		m_EnemyAttackDecision = new EnemyAttackDecision();
		if (CombatAutomation.Auto)
		{
			GridEditor.FTK_proficiencyTable.ID nextAction = CombatAutomation.Instance.GetInstructions(this).GetNextAction();
			m_EnemyAttackDecision = new EnemyAttackDecision(nextAction);
		}
		else if (m_AttackSchedule != null)
		{
			m_EnemyAttackDecision = GetScheduleAttackDecision();
		}
		else
		{
			m_EnemyAttackDecision = GetRNGAttackDecision();
		}
		return m_EnemyAttackDecision;
	}

	private EnemyAttackDecision GetScheduleAttackDecision()
	{
		AttackSchedule.AttackType attackType = AttackSchedule.AttackType.Normal;
		GridEditor.FTK_proficiencyTable.ID prof = GridEditor.FTK_proficiencyTable.ID.None;
		// A Normal entry becomes the weapon's first proficiency when m_UseFirstProfAsReg is set,
		// and otherwise a plain attack. Other entries map to a proficiency through the schedule.
		attackType = GetNextAttackScheduleItem();
		if (attackType == AttackSchedule.AttackType.Normal)
		{
			if (m_EnemyCombat.m_UseFirstProfAsReg)
			{
				prof = m_EventListener.m_Weapon.GetProficiencyIDs()[0];
			}
		}
		else
		{
			prof = m_AttackSchedule.GetProficiency(attackType);
		}
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(GameLogID + " is attempting scheduled attack(" + attackType.ToString() + ")", true);
		// Syncs the index that GetNextAttackScheduleItem just advanced.
		SyncMember("m_AttackScheduleIndex");
		return new EnemyAttackDecision(prof);
	}

	private EnemyAttackDecision GetRNGAttackDecision()
	{
		// profWeight is the weight for a proficiency attack, and normalWeight the weight for a
		// normal one. For example, with m_ChanceToProf 0.3 the weights are 0.7 and 0.3.
		float profWeight = m_EnemyCombat.m_ChanceToProf;
		// The clamp means an m_ChanceToProf of 1 or more leaves a normal weight of 0.
		float normalWeight = Mathf.Clamp(1f - profWeight, 0f, 1f);
		GridEditor.FTK_proficiencyTable.ID prof = GridEditor.FTK_proficiencyTable.ID.None;
		// After a proficiency attack, the cooldown forces the next attack to be normal and is then
		// cleared. Taunting also forces a normal attack. Neither applies when the normal weight is
		// 0.
		if (m_ProfCoolDown && normalWeight > 0f)
		{
			profWeight = 0f;
			ToggleProfCoolDown(false);
		}
		else if (EncounterSession.Instance.AnyPlayersTaunting() && normalWeight > 0f)
		{
			profWeight = 0f;
		}
		// Draws "norm" or "prof" according to the two weights.
		string text = (string)FTKUtil.RandomStringWeighted(null, "norm", normalWeight, "prof", profWeight);
		// With m_UseFirstProfAsReg, a normal attack is turned into the first proficiency.
		if (text == "norm" && m_EnemyCombat.m_UseFirstProfAsReg)
		{
			text = "prof";
		}
		if (text != null && text == "prof")
		{
			List<GridEditor.FTK_proficiencyTable.ID> proficiencyIDs = m_EventListener.m_Weapon.GetProficiencyIDs();
			// A weapon with no proficiencies leaves prof as None. Otherwise the index is drawn
			// from 0 to Count − 1.
			if (proficiencyIDs.Count > 0)
			{
				if (m_EnemyCombat.m_UseFirstProfAsReg)
				{
					prof = proficiencyIDs[0];
				}
				else
				{
					prof = proficiencyIDs[Random.Range(0, proficiencyIDs.Count)];
				}
				if (prof != GridEditor.FTK_proficiencyTable.ID.None)
				{
					ToggleProfCoolDown(true);
				}
			}
		}
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(GameLogID + " is attempting " + text + "(" + prof.ToString() + ")", true);
		return new EnemyAttackDecision(prof);
	}

	private AttackSchedule.AttackType GetNextAttackScheduleItem()
	{
		// At the end of the schedule the index wraps to 0, so a 3-entry schedule plays 0, 1, 2, 0
		// and so on. A shuffled schedule is reordered and sent again on each wrap.
		if (m_AttackScheduleIndex == m_AttackSchedule.m_Schedule.Count)
		{
			m_AttackScheduleIndex = 0;
			if (m_AttackSchedule.m_Shuffle)
			{
				FTKUtil.Shuffle(m_AttackSchedule.m_Schedule);
				SyncAttackSchedule();
			}
		}
		AttackSchedule.AttackType result = m_AttackScheduleList[m_AttackScheduleIndex];
		m_AttackScheduleIndex++;
		return result;
	}

	public bool ReconsiderAttack(CharacterDummy _victim, ref int _try)
	{
		// Keeps the decision when no tries remain or it is a plain attack.
		if (_try == 0)
		{
			return false;
		}
		if (m_EnemyAttackDecision.m_Prof == GridEditor.FTK_proficiencyTable.ID.None)
		{
			return false;
		}
		GridEditor.FTK_proficiencyTable entry = GridEditor.FTK_proficiencyTableDB.Get(m_EnemyAttackDecision.m_Prof);
		// A friendly-targeting proficiency uses the enemy itself as the primary target.
		if (entry.m_TargetFriendly || entry.m_Target == CharacterDummy.TargetType.OthersFriendly)
		{
			_victim = this;
		}
		List<CharacterDummy> aoeTargets = EncounterSession.Instance.GetAoeTargets(_victim, entry.m_Target);
		// The primary target is checked first, then the area-of-effect targets.
		aoeTargets.Insert(0, _victim);
		bool result = false;
		string text = string.Empty;
		foreach (CharacterDummy item in aoeTargets)
		{
			// Reconsiders when the category is limited and this target recently suffered it, when
			// a Scare targets someone who can't flee, or when an OthersFriendly proficiency has no
			// allies to hit. The first failing target draws a new decision, spends a try and ends
			// the loop.
			if (GameLogic.Instance.m_LimitEnemyBehaviour.Contains(entry.GetCategory()) && item.m_AttackProfHistory.Contains(entry.GetCategory()))
			{
				text = item.GameLogID + " recently inflicted with " + entry.GetCategory() + ", " + GameLogID + " reconsidering " + m_EnemyAttackDecision.m_Prof;
				result = true;
			}
			if (entry.GetCategory() == ProficiencyBase.Category.Scare && item.m_CharacterOverworld && !item.m_CharacterOverworld.CanFlee())
			{
				text = item.GameLogID + " can't flee, don't do " + m_EnemyAttackDecision.m_Prof;
				result = true;
			}
			if (entry.m_Target == CharacterDummy.TargetType.OthersFriendly && EncounterSession.Instance.GetAoeTargets(this, entry.m_Target).Count == 0)
			{
				text = item.GameLogID + " has no friendlies, don't do " + m_EnemyAttackDecision.m_Prof;
				result = true;
			}
			if (result)
			{
				SetAttackDecision();
				_try--;
				EncounterSession.Instance.AddCombatEventToActiveLogEntry(text, true);
				break;
			}
		}
		return result;
	}

	public override void EngageDirectAttack(GridEditor.FTK_proficiencyTable.ID _prof)
	{
		CharacterDummy attacker = this;
		// The victim is looked up by m_CurrentVictimID, and the attack uses the given proficiency.
		CharacterDummy victim = EncounterSession.Instance.m_Dummies[m_CurrentVictimID];
		attacker.SetMarkersOff();
		GameLogic.Instance.m_DamageCalculator.StartEngageAttack(attacker, victim, 1f, 0, _prof, true);
	}

	public override void UpdateDummyStatusIcons()
	{
		// Refreshes this enemy's icons on the enemy HUD.
		FTKUI.Instance.m_EnemyHud.RefreshStatusIcons(this);
	}

	public override void LateUpdate()
	{
		base.LateUpdate();
	}
}

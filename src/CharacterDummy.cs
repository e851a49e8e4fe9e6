/*
 * Keeps one combatant's fight state: status flags and modifiers, per-attack and per-fight flags,
 * HUD message queues, and animation callbacks keyed by combat trigger. StartCombat and
 * CombatFinished bracket a fight, and PreAttackDummyReset clears the per-attack flags before each
 * attack. The public wrappers PlayAnimRPC, PlayCharacterAbilityEvent and SpawnHudText pass the
 * name of a [PunRPC] method to RPCAllSelf. Every frame, Update checks the animator's current state
 * and runs the update callbacks whose trigger name matches it. LateUpdate fires Idle once after
 * WaitReturnToIdle has asked for it.
 */
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// A combatant in a combat diorama: a hero's combat dummy (m_CharacterOverworld set) or, through
/// EnemyInfo, an enemy. Holds the per-fight state, the status effects and the HUD text calls.
/// </summary>
public class CharacterDummy : FTKNetworkNonMC
{
	/// <summary>
	/// Stored beside the victim by SetEnemyDummy and handed to the defend markers.
	/// </summary>
	public enum TargetType
	{
		None,
		Single,
		Splash,
		Aoe,
		PickFriendly,
		OthersFriendly,
	}

	public enum SpecialAttack
	{
		None,
		Justice,
		CalledShot,
		Discipline,
	}

	/// <summary>
	/// Runs every frame, with the layer-0 state info, for as long as the animator is in the state
	/// named after its trigger.
	/// </summary>
	public delegate void AnimStateUpdateDelegate(AnimatorStateInfo _info);

	/// <summary>
	/// Runs each time PlayAnim fires the trigger it was registered for.
	/// </summary>
	public delegate void AnimStateEnterDelegate();

	public CharacterOverworld m_CharacterOverworld;
	public CharacterEventListener m_EventListener;
	public DummyFX m_DummyFX;
	public PlayMakerFSM m_CharacterDummyFSM;
	public PlayMakerFSM m_EngageBattleFSM;

	// Status effects (set by the proficiencies applied to this dummy)
	public bool Illuminated { get; set; }
	public bool Darkness { get; set; }
	/// <summary>
	/// AddProfToDummy sets Shocked for a Lightning-category proficiency and Frozen for an Ice one;
	/// RemoveAllProficiencies clears both.
	/// </summary>
	public bool Shocked { get; set; }
	public bool Frozen { get; set; }

	/// <summary>
	/// RemoveAllProficiencies sets all five modifiers to zero; QuicknessMod is applied in
	/// GetCombatQuickness.
	/// </summary>
	public int ArmorMod { get; set; }
	public int ResistMod { get; set; }
	public float EvadeMod { get; set; }
	public float AttackDmgMod { get; set; }
	public float QuicknessMod { get; set; }

	// Per attack
	public bool m_JustChangedSpeed;
	/// <summary>
	/// Set by AddProfToDummy for a Stunned-category proficiency and cleared by PreAttackDummyReset.
	/// </summary>
	public bool m_JustStunned;
	public bool m_CriticalStrike;
	public bool m_PauseRun;
	public bool m_RunHit;
	/// <summary>
	/// A one-shot request: WaitReturnToIdle sets it, and LateUpdate clears it and fires the Idle
	/// trigger.
	/// </summary>
	public bool m_BackToIdle;
	public SpecialAttack m_SpecialAttack;

	// Per fight
	public bool m_IsAlive = true;
	/// <summary>
	/// EngageAttack sets this flag and CombatFinished clears it.
	/// </summary>
	public bool m_IsAttacking;
	/// <summary>
	/// Flee sets this even when the attempt fails; StartCombat and CombatFinished both clear it.
	/// </summary>
	public bool m_AttemptToFlee;
	public bool m_SanctumRevived;
	public bool m_ActionAnimationPlayed;
	public bool m_IsDeathAnimationPlayed;
	public bool m_HudMessageDisplaying;
	/// <summary>
	/// StartCombat resets both cooldown flags to false.
	/// </summary>
	[ExplicitSync]
	public bool m_ProfCoolDown;
	[ExplicitSync]
	public bool m_DodgeCoolDown;
	public bool m_HasFled;
	public List<FTK_itembase.ID> m_StolenItems = new List<FTK_itembase.ID>();
	public int m_StolenGold;
	public int m_DioramaTargetIndex;
	public int m_DioramaTargetID;
	public Quaternion m_StartRotation;
	/// <summary>
	/// SetEnemyDummy sets this, EngageDirectAttack uses it to look up the victim, and
	/// CombatFinished resets it to FTKPlayerID.Null.
	/// </summary>
	public FTKPlayerID m_CurrentVictimID;
	public TargetType m_CurrentTargetType;
	/// <summary>
	/// SpawnHudTextRPC fills the three HUD queues in step, so the nth entries of the proficiency,
	/// type and text queues describe the same message.
	/// </summary>
	public Queue<FTK_proficiencyTable.ID> m_HudMessageProfQue = new Queue<FTK_proficiencyTable.ID>();
	public Queue<HudTextManager.HudTextID> m_HudMessageTypeQue = new Queue<HudTextManager.HudTextID>();
	public Queue<string> m_HudMessageQue = new Queue<string>();
	public DummyAttackSlide m_AttackSlide;
	public Proficiency_RushInterrupt m_RushInterrupt;
	/// <summary>
	/// Gets one entry for every applied proficiency that has a table entry, repeats included,
	/// unlike m_ActiveProficiencies. It is cleared by StartCombat, not by CombatFinished.
	/// </summary>
	public List<ProficiencyBase.Category> m_AttackProfHistory = new List<ProficiencyBase.Category>();
	/// <summary>
	/// Holds each proficiency once; AddProfToDummy skips duplicates.
	/// </summary>
	public List<FTK_proficiencyTable.ID> m_ActiveProficiencies = new List<FTK_proficiencyTable.ID>();

	// Combat stats of an enemy (a hero reads its CharacterStats)
	public string m_StatsName;
	/// <summary>
	/// SetEnemyStats sets this together with m_StatsName; GameLogID falls back to m_StatsName when
	/// no overworld character is set.
	/// </summary>
	public FTK_enemyCombat m_StatsEntry;

	/// <summary>
	/// Several callbacks can share a trigger, because registering combines delegates with +.
	/// </summary>
	Dictionary<CharacterEventListener.CombatAnimTrigger, AnimStateUpdateDelegate> m_AnimStateUpdate = new Dictionary<CharacterEventListener.CombatAnimTrigger, AnimStateUpdateDelegate>();
	Dictionary<CharacterEventListener.CombatAnimTrigger, AnimStateEnterDelegate> m_AnimStateEnter = new Dictionary<CharacterEventListener.CombatAnimTrigger, AnimStateEnterDelegate>();

	/// <summary>
	/// The base getter reads through m_CharacterOverworld, so when that is unset it only works if a
	/// subclass overrides it; GameLogID calls it on both paths.
	/// </summary>
	public virtual FTKPlayerID FID
	{
		get { return m_CharacterOverworld.m_FTKPlayerID; }
	}

	/// <summary>
	/// A hero named Hero at turn index 2 gives "Hero(2)"; without an overworld character, the enemy
	/// stats name is used instead.
	/// </summary>
	public string GameLogID
	{
		get
		{
			if (m_CharacterOverworld)
			{
				return m_CharacterOverworld.m_CharacterStats.m_CharacterName + "(" + FID.TurnIndex + ")";
			}
			return m_StatsName + "(" + FID.TurnIndex + ")";
		}
	}

	public bool IsOwner
	{
		get { return m_PhotonView.isMine; }
	}

	// Overridden by EnemyDummy

	public virtual bool CanDistract()
	{
		return true;
	}

	public virtual bool CanEncourage()
	{
		return true;
	}

	/// <summary>
	/// Starts from the hero's Quickness and, when asked, adjusts it by QuicknessMod through
	/// FTKUtil.GetQuicknessMod. The result is then clamped between GameFlow's m_MinCharacterStat
	/// and m_MaxQuicknessOverdrive.
	/// </summary>
	public virtual float GetCombatQuickness(bool _withProfMod)
	{
		float quickness = m_CharacterOverworld.m_CharacterStats.Quickness;
		if (_withProfMod)
		{
			quickness = FTKUtil.GetQuicknessMod(quickness, QuicknessMod);
		}
		return Mathf.Clamp(quickness, GameFlow.Instance.m_MinCharacterStat, GameFlow.Instance.m_MaxQuicknessOverdrive);
	}

	/// <summary>
	/// A hero's attack: the roll was made by the slot panel, so this only readies the dummy.
	/// </summary>
	public virtual void EngageAttack()
	{
		// Clears the previous attack's crit, special attack and run flags before this one is
		// marked as attacking.
		PreAttackDummyReset();
		m_IsAttacking = true;
	}

	public virtual void EngageDirectAttack(FTK_proficiencyTable.ID _prof)
	{
		CharacterDummy victim = EncounterSession.Instance.m_Dummies[m_CurrentVictimID];
		// Markers are turned off before the damage calculator starts the attack on the victim
		// chosen through SetEnemyDummy.
		SetMarkersOff();
		GameLogic.Instance.m_DamageCalculator.StartEngageAttack(this, victim, 1f, 0, _prof, true);
	}

	public virtual void UpdateDummyStatusIcons()
	{
		// Only a dummy linked to an overworld character has a main HUD to refresh.
		if (m_CharacterOverworld)
		{
			m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
		}
	}

	public virtual void LateUpdate()
	{
		// The flag is cleared before the trigger fires, so one request plays Idle exactly once;
		// without a listener the request stays pending.
		if (m_BackToIdle && m_EventListener != null)
		{
			m_BackToIdle = false;
			m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Idle);
		}
	}

	// Setting up for a fight

	public void InitDummyIconsAndFx()
	{
		// An existing DummyFX, whether on the field or on the object, is reused, so repeated calls
		// never add a second component.
		if (m_DummyFX == null)
		{
			m_DummyFX = GetComponent<DummyFX>();
			if (m_DummyFX == null)
			{
				m_DummyFX = gameObject.AddComponent<DummyFX>();
			}
		}
		UpdateDummyStatusIcons();
	}

	public void SetFoleyMaterial()
	{
		if (m_EventListener != null)
		{
			FTKHub.Instance.CheckAddAkSoundComponents(m_EventListener.transform);
		}
	}

	public void SetEnemyStats(string _name, FTK_enemyCombat _entry)
	{
		m_StatsName = _name;
		m_StatsEntry = _entry;
		// For an EnemyInfo the entry is also passed to SetEnemyCombat; for any other dummy only
		// the two fields are stored.
		EnemyInfo enemy = this as EnemyInfo;
		if (enemy != null)
		{
			enemy.SetEnemyCombat(_entry);
		}
	}

	public void StartCombat()
	{
		// Resets the per-fight flags at the start of a fight; active proficiencies are left alone
		// here, since CombatFinished removes them.
		m_IsAlive = true;
		m_HasFled = false;
		m_AttemptToFlee = false;
		m_SpecialAttack = SpecialAttack.None;
		m_CriticalStrike = false;
		m_AttackProfHistory.Clear();
		m_ProfCoolDown = false;
		m_DodgeCoolDown = false;
	}

	/// <summary>
	/// End of a fight: every status, modifier and per-fight flag goes back to rest.
	/// </summary>
	public void CombatFinished()
	{
		// Removes the status effects first; that call also refreshes the icons.
		RemoveAllProficiencies();
		m_IsAttacking = false;
		m_AttemptToFlee = false;
		m_CurrentVictimID = FTKPlayerID.Null;
	}

	public void PreAttackDummyReset()
	{
		// Resets everything that applies to a single attack only.
		m_CriticalStrike = false;
		m_SpecialAttack = SpecialAttack.None;
		m_JustStunned = false;
		m_PauseRun = false;
		m_RunHit = false;
		m_ActionAnimationPlayed = false;
	}

	public void LogPreAttackStatus()
	{
		// A log entry reads, for example, "Hero(0) attacks (alive True, profs 2)".
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(GameLogID + " attacks (alive " + m_IsAlive + ", profs " + m_ActiveProficiencies.Count + ")", true);
	}

	// Proficiencies (status effects) on this dummy

	[PunRPC]
	public void AddProfToDummy(FTK_proficiencyTable.ID _prof)
	{
		// The list keeps each proficiency once, but the history and the status flags below are
		// updated on every call. A proficiency with no table entry is only listed.
		if (!m_ActiveProficiencies.Contains(_prof))
		{
			m_ActiveProficiencies.Add(_prof);
		}
		FTK_proficiencyTable entry = FTK_proficiencyTableDB.Get(_prof);
		if (entry != null)
		{
			ProficiencyBase.Category category = entry.GetCategory();
			m_AttackProfHistory.Add(category);
			// Using |= keeps a flag that is already set, so a later proficiency of another
			// category never clears Shocked, Frozen or m_JustStunned.
			Shocked |= category == ProficiencyBase.Category.Lightning;
			Frozen |= category == ProficiencyBase.Category.Ice;
			m_JustStunned |= category == ProficiencyBase.Category.Stunned;
		}
		UpdateDummyStatusIcons();
	}

	public void RemoveAllProficiencies()
	{
		m_ActiveProficiencies.Clear();
		Illuminated = false;
		Darkness = false;
		Shocked = false;
		Frozen = false;
		ArmorMod = 0;
		ResistMod = 0;
		EvadeMod = 0f;
		AttackDmgMod = 0f;
		QuicknessMod = 0f;
		UpdateDummyStatusIcons();
	}

	public bool HasProf(FTK_proficiencyTable.ID _prof)
	{
		return m_ActiveProficiencies.Contains(_prof);
	}

	// Targets and markers

	[PunRPC]
	public void SetEnemyDummy(FTKPlayerID _victim, TargetType _target, bool _friendly)
	{
		m_CurrentVictimID = _victim;
		m_CurrentTargetType = _target;
		EncounterSession.Instance.SetAllDefendMarkers(_victim, _target, true);
	}

	public void SetMarkersOff()
	{
		EncounterSession.Instance.TurnOffAllMarkers();
	}

	/// <summary>
	/// The flee roll played out: only a perfect roll (every slot a success) gets away; otherwise the
	/// dummy stays in the fight.
	/// </summary>
	public void Flee(bool _perfect)
	{
		// Marked before the result is checked, so a failed attempt is still recorded.
		m_AttemptToFlee = true;
		if (!_perfect)
		{
			EncounterSession.Instance.AddCombatEventToActiveLogEntry(GameLogID + " fails to flee", true);
			return;
		}
		// Only a perfect roll reaches DummyFled; a failed one is logged and the dummy stays in the
		// fight.
		EncounterSession.Instance.DummyFled(this, _perfect);
	}

	// Animation

	public void PlayAnimRPC(CharacterEventListener.CombatAnimTrigger _trigger)
	{
		RPCAllSelf("PlayAnim", _trigger);
	}

	[PunRPC]
	public void PlayAnim(CharacterEventListener.CombatAnimTrigger _trigger)
	{
		// Plays the trigger on the listener first, then runs the enter callbacks registered for
		// it, if any.
		m_EventListener.CombatTrigger(_trigger);
		AnimStateEnterDelegate enter;
		if (m_AnimStateEnter.TryGetValue(_trigger, out enter) && enter != null)
		{
			enter();
		}
	}

	public void WaitReturnToIdle()
	{
		m_BackToIdle = true;
	}

	public void RegisterAnimStateUpdate(CharacterEventListener.CombatAnimTrigger _trigger, AnimStateUpdateDelegate _callback)
	{
		AnimStateUpdateDelegate current;
		m_AnimStateUpdate.TryGetValue(_trigger, out current);
		// When nothing is registered yet, current is null, and null + callback is just the
		// callback.
		m_AnimStateUpdate[_trigger] = current + _callback;
	}

	public void UnregisterAnimStateUpdate(CharacterEventListener.CombatAnimTrigger _trigger, AnimStateUpdateDelegate _callback)
	{
		AnimStateUpdateDelegate current;
		if (m_AnimStateUpdate.TryGetValue(_trigger, out current))
		{
			// Removing the last callback leaves a null value under the key; Update and PlayAnim
			// skip null delegates.
			m_AnimStateUpdate[_trigger] = current - _callback;
		}
	}

	public void RegisterAnimStateEnter(CharacterEventListener.CombatAnimTrigger _trigger, AnimStateEnterDelegate _callback)
	{
		AnimStateEnterDelegate current;
		m_AnimStateEnter.TryGetValue(_trigger, out current);
		m_AnimStateEnter[_trigger] = current + _callback;
	}

	protected virtual void Update()
	{
		if (m_EventListener == null || m_EventListener.m_Animator == null)
		{
			return;
		}
		// Only animator layer 0 is checked.
		AnimatorStateInfo info = m_EventListener.m_Animator.GetCurrentAnimatorStateInfo(0);
		// Iterates over a copy, because a callback that registers or unregisters would otherwise
		// change the dictionary during enumeration, and Dictionary throws
		// InvalidOperationException in that case.
		foreach (KeyValuePair<CharacterEventListener.CombatAnimTrigger, AnimStateUpdateDelegate> pair in new List<KeyValuePair<CharacterEventListener.CombatAnimTrigger, AnimStateUpdateDelegate>>(m_AnimStateUpdate))
		{
			// A callback runs when the current state's name equals the trigger's enum name.
			if (pair.Value != null && info.IsName(pair.Key.ToString()))
			{
				pair.Value(info);
			}
		}
	}

	public void PlayCharacterAbilityEvent(CharacterEventListener.CombatAnimTrigger _trigger, bool _wait, string _text, string _sound)
	{
		RPCAllSelf("PlayCharacterAbilityEventRPC", _trigger, _wait, _text, _sound);
	}

	[PunRPC]
	public void PlayCharacterAbilityEventRPC(CharacterEventListener.CombatAnimTrigger _trigger, bool _wait, string _text, string _sound)
	{
		// With the None trigger no animation plays, but waiting and HUD text still apply.
		if (_trigger != CharacterEventListener.CombatAnimTrigger.None)
		{
			m_EventListener.CombatTrigger(_trigger);
		}
		if (_wait)
		{
			WaitReturnToIdle();
		}
		if (!string.IsNullOrEmpty(_text) || !string.IsNullOrEmpty(_sound))
		{
			// Calls the RPC method directly rather than SpawnHudText, so the text appears wherever
			// this RPC runs without sending a second RPC.
			SpawnHudTextRPC(_text, _sound, HudTextManager.HudTextID.CombatCommentary, FTK_proficiencyTable.ID.None);
		}
	}

	// HUD text

	public void SpawnHudText(string _text, string _sound, HudTextManager.HudTextID _id, FTK_proficiencyTable.ID _prof = FTK_proficiencyTable.ID.None)
	{
		// The name string must match the [PunRPC] method below; the proficiency defaults to None.
		RPCAllSelf("SpawnHudTextRPC", _text, _sound, _id, _prof);
	}

	/// <summary>
	/// Shows a text over the dummy on this client (with its sound, if any).
	/// </summary>
	[PunRPC]
	public void SpawnHudTextRPC(string _text, string _sound, HudTextManager.HudTextID _id, FTK_proficiencyTable.ID _prof)
	{
		// The three queues are filled in the same order every time so their entries stay aligned.
		m_HudMessageQue.Enqueue(_text);
		m_HudMessageTypeQue.Enqueue(_id);
		m_HudMessageProfQue.Enqueue(_prof);
		HudTextManager.Instance.SpawnHudText(transform, _text, _id);
		if (!string.IsNullOrEmpty(_sound))
		{
			AudioManager.Instance.AudioEvent(_sound, gameObject);
		}
	}
}

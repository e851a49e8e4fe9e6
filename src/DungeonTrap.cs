/*
 * Runs a dungeon trap shown inside a diorama. Setup links the trap to its diorama. Prepare takes
 * the current character's hex as the dungeon, makes this trap the diorama's active trap and shows
 * it along with its extra assets. Activate plays the trap sound, records the victim and whether
 * this is a disarm attempt, and fires "TrapActivate". HitCharacterDummy then applies m_TrapOutput,
 * which is set outside this class, to the victim, and the coroutines send vote FSM events after a
 * one-second wait. TrapCleanup hides the trap again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google2u;
using GridEditor;
using StatsAchievements;
using UnityEngine;

public class DungeonTrap : MonoBehaviour
{
	[NonSerialized]
	public DioramaDungeon m_ParentDiorama;

	[NonSerialized]
	public MiniHexDungeon m_DungeonHex;

	[NonSerialized]
	public MiniHexDungeon.EncounterType m_Type;

	[NonSerialized]
	public Animator m_Animator;

	public Weapon.WeaponType m_WeaponType;

	public Weapon.WeaponSubType m_WeaponSubType;

	public FTK_dungeonTrap.ID m_ID;

	[NonSerialized]
	public CharacterDummy m_TrapVictim;

	[NonSerialized]
	public bool m_Disarmed;

	public uiSlotLegend.SlotOutput m_TrapOutput;

	public List<GameObject> m_ExtraAssets = new List<GameObject>();

	public float m_TrapTime = 0.15f;

	public float m_TrapMissOffset = 0.3f;

	public GameObject m_SoundObject;

	/// <summary>
	/// Set by Activate; when true, a hit skips the run interruption and the queue removal and only
	/// checks the achievement.
	/// </summary>
	[NonSerialized]
	private bool m_IsDisarming;

	private void Awake()
	{
		// Activate needs this Animator to fire the trap trigger.
		this.m_Animator = base.GetComponentInChildren<Animator>();
		if (this.m_Animator == null)
		{
			Debug.LogError("No Animator Found On Trap");
		}
	}

	public FTK_slotOutput.ID GetProceedOutput(CharacterOverworld _cow)
	{
		// A character with the trap-proceed skill gets the skilled output; GetDisarmOutput does
		// the same with the disarm skill.
		if (_cow.m_CharacterStats.m_CharacterSkills.m_TrapProceed)
		{
			return this.GetDB().m_SkilledProceed;
		}
		return this.GetDB().m_Proceed;
	}

	public FTK_slotOutput.ID GetDisarmOutput(CharacterOverworld _cow)
	{
		if (_cow.m_CharacterStats.m_CharacterSkills.m_TrapDisarm)
		{
			return this.GetDB().m_SkilledDisarm;
		}
		return this.GetDB().m_Disarm;
	}

	public void Setup(DioramaDungeon _parent, MiniHexDungeon.EncounterType _type)
	{
		this.m_ParentDiorama = _parent;
		this.m_Type = _type;
	}

	public void DisplayStaticMessage()
	{
		string text = FTKHub.Localized<TextMisc>(this.GetDB().m_Display);
		uiStaticMessageHud.Instance.ShowStaticMessage(text, string.Empty);
	}

	public void Prepare()
	{
		this.m_DungeonHex = (MiniHexDungeon)GameLogic.Instance.GetCurrentCOW().m_HexLand.m_POI;
		this.m_Disarmed = false;
		this.m_ParentDiorama.m_ActiveTrap = this;
		base.gameObject.SetActive(true);
		this.ToggleExtraAssets(true);
	}

	public void Activate(CharacterDummy _victim, bool _isDisarming)
	{
		this.PlayTrapSound();
		this.m_IsDisarming = _isDisarming;
		this.m_TrapVictim = _victim;
		this.m_Animator.SetTrigger("TrapActivate");
	}

	public void HitCharacterDummy()
	{
		if (!this.m_TrapOutput.m_Passed)
		{
			this.PlayImpactSound();
			DummyDamageInfo dummyDamageInfo = new DummyDamageInfo();
			dummyDamageInfo.m_Damage = this.m_TrapOutput.m_Value;
			// Death deals the victim's whole current health. For example, with 7 health a value of
			// 3 leaves new health at 4, but Death gives damage 7 and new health 0.
			if (this.m_TrapOutput.m_Meaning == FTK_slotOutputMeaning.ID.Death)
			{
				dummyDamageInfo.m_Damage = this.m_TrapVictim.m_CharacterOverworld.m_CharacterStats.m_HealthCurrent;
			}
			// Worked out before the output meaning is applied below, so it uses the health the
			// victim had before the hit.
			dummyDamageInfo.m_NewHealth = this.m_TrapVictim.m_CharacterOverworld.m_CharacterStats.m_HealthCurrent - dummyDamageInfo.m_Damage;
			FTKUI.Instance.m_PlayerSlots.ApplyDungeonEventSlotOutputMeaning(this.m_TrapOutput, this.m_TrapVictim.m_CharacterOverworld);
			if (!this.m_IsDisarming)
			{
				this.m_TrapVictim.m_PauseRun = true;
				this.m_TrapVictim.m_RunHit = true;
				// A victim waiting for respawn gets a die-from-trap achievement attempt. With
				// m_DevotedSanctum it also leaves the queue, plays the death effects and respawns
				// through DeathAnimFinished; without it, only the achievement is tried here.
				if (this.m_TrapVictim.m_CharacterOverworld.m_WaitForRespawn)
				{
					FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_DIE_FROM_TRAP, true, true);
					if (this.m_TrapVictim.m_CharacterOverworld.m_CharacterStats.m_DevotedSanctum)
					{
						EncounterSessionMC.Instance.RemoveFromQueue(this.m_TrapVictim.FID);
						DefaultFXBundles.Instance.m_FXBundles["Death"].Play(this.m_TrapVictim.m_EventListener);
						FTKHub.Instance.m_CameraShakeManager.CameraShake(2, FTKHub.Instance.m_OverlayCamera);
						this.m_TrapVictim.RegisterAnimStateUpdate(CharacterEventListener.CombatAnimTrigger.DeathLight, new CharacterDummy.AnimStateUpdateDelegate(this.DeathAnimFinished));
					}
				}
				else
				{
					// A victim not waiting for respawn leaves the queue, plays the trap-hit
					// reaction and gets m_BackToIdle once it enters Idle again.
					EncounterSessionMC.Instance.RemoveFromQueue(this.m_TrapVictim.FID);
					this.m_TrapVictim.m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.TrapHit);
					DefaultFXBundles.Instance.m_FXBundles["DamagedHeavy"].Play(this.m_TrapVictim.m_EventListener);
					FTKHub.Instance.m_CameraShakeManager.CameraShake(1, FTKHub.Instance.m_OverlayCamera);
					this.m_TrapVictim.RegisterAnimStateEnter(CharacterEventListener.CombatAnimTrigger.Idle, new CharacterDummy.AnimStateEnterDelegate(this.ReturnToIdleFinished));
				}
			}
			else if (this.m_TrapVictim.m_CharacterOverworld.m_WaitForRespawn)
			{
				FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_DIE_FROM_TRAP, true, true);
			}
			HitEffectManager.Instance.GetDefaultHitEffect(this.m_WeaponType, this.m_WeaponSubType).Play(this.m_TrapVictim.m_EventListener, dummyDamageInfo, HitEffect.Flag.Normal, false);
			// Only while the vote FSM is in the "Disarm Trap Fail" state does a hit also send
			// "failFinished" one second later.
			if (EncounterSessionMC.Instance.m_VoteFSM.ActiveStateName == "Disarm Trap Fail")
			{
				base.StartCoroutine(this.DisarmFailSequence());
			}
		}
		else if (!this.m_IsDisarming)
		{
			// A passed roll deals no damage. A proceeding victim still leaves the queue, while a
			// passed disarm does nothing here.
			EncounterSessionMC.Instance.RemoveFromQueue(this.m_TrapVictim.FID);
		}
	}

	private void DeathAnimFinished(AnimatorStateInfo _sinfo)
	{
		// Runs on each animator update in DeathLight. Once the clip passes 90%, it unregisters
		// itself before respawning the victim at the current hex as a Sanctum resurrection, whose
		// continuation sets m_BackToIdle.
		if (_sinfo.normalizedTime > 0.9f)
		{
			this.m_TrapVictim.UnregisterAnimStateUpdate(CharacterEventListener.CombatAnimTrigger.DeathLight, new CharacterDummy.AnimStateUpdateDelegate(this.DeathAnimFinished));
			this.m_TrapVictim.m_CharacterOverworld.RespawnRPC(this.m_TrapVictim.m_CharacterOverworld.m_HexLand.GetHexLandID(), CharacterOverworld.ResurrectionType.Sanctum, new ContinueFSM(new Action(this.ReturnToIdleFinished), ContinueFSM.WaitClients.Self));
		}
	}

	private void ReturnToIdleFinished()
	{
		this.m_TrapVictim.m_BackToIdle = true;
	}

	public IEnumerator DisarmFailSequence()
	{
		yield return new WaitForSeconds(1f);
		EncounterSessionMC.Instance.m_VoteFSM.SendEvent("failFinished");
		yield break;
	}

	public IEnumerator DestroyTrapSequence()
	{
		yield return new WaitForSeconds(1f);
		// Only the master client sends "destroyTrapComplete", after the same one-second wait that
		// every client runs.
		if (EncounterSessionMC.Instance.IsMasterClient)
		{
			EncounterSessionMC.Instance.m_VoteFSM.SendEvent("destroyTrapComplete");
		}
		yield break;
	}

	private void ToggleExtraAssets(bool _toggle)
	{
		// Prepare shows these and TrapCleanup hides them along with the trap.
		foreach (GameObject gameObject in this.m_ExtraAssets)
		{
			gameObject.SetActive(_toggle);
		}
	}

	public void TrapCleanup()
	{
		base.gameObject.SetActive(false);
		this.ToggleExtraAssets(false);
	}

	public void DisarmTrap()
	{
		FTKHub.Instance.m_CameraShakeManager.CameraShake(1, FTKHub.Instance.m_OverlayCamera);
		this.m_Disarmed = true;
		// The FX is parented to the trap but moved to the encounter's position; each call raises
		// the disarm stat by 1.
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(FTKHex.Instance.m_TrapDisarmFX, base.transform, false);
		gameObject.transform.position = this.m_ParentDiorama.m_DungeonEncounter.transform.position;
		AudioManager.Instance.AudioEvent("Play_gui_ex_trap_disarm", null);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 1, true);
	}

	public void DisarmTrapFail()
	{
		FTKHub.Instance.m_CameraShakeManager.CameraShake(2, FTKHub.Instance.m_OverlayCamera);
	}

	public virtual void ProceedSlotsAndLegend(CharacterOverworld _cow)
	{
		FTK_slotOutput entry = FTK_slotOutputDB.GetDB().GetEntry(this.GetProceedOutput(_cow));
		uiSlotLegend.Instance.InitializeLegend(_cow, this.GetProceedOutput(_cow), entry.m_TestSkill);
	}

	public void DisarmSlotsAndLegend(CharacterOverworld _cow)
	{
		FTK_slotOutput entry = FTK_slotOutputDB.GetDB().GetEntry(this.GetDisarmOutput(_cow));
		uiSlotLegend.Instance.InitializeLegend(_cow, this.GetDisarmOutput(_cow), entry.m_TestSkill);
	}

	public void TrapCameraShake(int _lvl)
	{
		FTKHub.Instance.m_CameraShakeManager.CameraShake(_lvl, FTKHub.Instance.m_OverlayCamera);
	}

	public void PlayTrapSound()
	{
		AudioManager.Instance.AudioEvent(this.GetDB().m_TrapSound, this.m_SoundObject);
	}

	public void PlayImpactSound()
	{
		AudioManager.Instance.AudioEvent(this.GetDB().m_ImpactSound, this.m_SoundObject);
	}

	/// <summary>
	/// Looks the entry up by m_ID on every call, so a change to m_ID takes effect at once.
	/// </summary>
	public FTK_dungeonTrap GetDB()
	{
		return FTK_dungeonTrapDB.GetDB().GetEntry(this.m_ID);
	}
}

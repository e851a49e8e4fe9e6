using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// Works out and applies one attack in combat: the attacker's damage scaled by the slot roll's
/// hit rate and the proficiency, less the victim's armour or resist; an evaded or missed attack
/// deals nothing. Area proficiencies hit the victim's side as well, and a harmful proficiency's
/// effect is laid on every victim hit.
/// </summary>
public class DamageCalculator : MonoBehaviour
{
	/// <summary>
	/// The dummy the player picked for the next attack (from the choose-reward menu).
	/// </summary>
	public CharacterDummy m_UserPickAttackTarget;

	public void StartEngageAttack(CharacterDummy _attacker, CharacterDummy _victim, float _hitRate, int _focus, FTK_proficiencyTable.ID _prof, bool _direct, SlotControl.AttackCheatType _cheat = SlotControl.AttackCheatType.None)
	{
		if (m_UserPickAttackTarget != null)
		{
			_victim = m_UserPickAttackTarget;
			m_UserPickAttackTarget = null;
		}
		FTK_proficiencyTable prof = _prof != FTK_proficiencyTable.ID.None ? FTK_proficiencyTableDB.Get(_prof) : null;
		if (_cheat == SlotControl.AttackCheatType.Miss)
		{
			_hitRate = 0f;
		}
		_attacker.m_IsAttacking = true;
		if (_attacker is EnemyDummy)
		{
			EncounterSession.Instance.m_HasEnemyAttacked = true;
		}
		List<CharacterDummy> victims = new List<CharacterDummy>();
		victims.Add(_victim);
		if (prof != null)
		{
			victims.AddRange(EncounterSession.Instance.GetAoeTargets(_victim, prof.m_Target));
		}
		if (_cheat == SlotControl.AttackCheatType.KillAll && _victim is EnemyDummy)
		{
			victims = EncounterSession.Instance.GetOtherCombatEnemyMembers(null);
		}
		foreach (CharacterDummy victim in victims)
		{
			if (_cheat == SlotControl.AttackCheatType.KillSingle || _cheat == SlotControl.AttackCheatType.KillAll)
			{
				ApplyDamage(_attacker, victim, 100000, _prof);
				continue;
			}
			if (_hitRate <= 0f)
			{
				victim.SpawnHudTextRPC(FTKHub.Localized<Google2u.TextMisc>("STR_HudMissed"), string.Empty, HudTextManager.HudTextID.CombatCommentary, _prof);
				continue;
			}
			if (!_direct && Random.value < GetEvade(victim))
			{
				victim.SpawnHudTextRPC(FTKHub.Localized<Google2u.TextMisc>("STR_HudDodged"), string.Empty, HudTextManager.HudTextID.CombatCommentary, _prof);
				continue;
			}
			bool harmless = prof != null && prof.m_Harmless;
			if (!harmless)
			{
				ApplyDamage(_attacker, victim, GetDamage(_attacker, victim, _hitRate, prof), _prof);
			}
			if (prof != null && victim.m_IsAlive)
			{
				victim.AddProfToDummy(_prof);
			}
		}
		_attacker.m_IsAttacking = false;
		_attacker.WaitReturnToIdle();
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(_attacker.GameLogID + " attack finished (hit rate " + _hitRate + ", focus " + _focus + ")", true);
	}

	/// <summary>
	/// max damage x hit rate x proficiency multiplier (+ the attacker's damage mod), less the
	/// victim's armour (physical) or resist (magic), never below 0.
	/// </summary>
	public int GetDamage(CharacterDummy _attacker, CharacterDummy _victim, float _hitRate, FTK_proficiencyTable _prof)
	{
		float maxDamage;
		FTK_weaponStats2.DamageType type;
		if (_attacker.m_CharacterOverworld)
		{
			EnemyInfo enemy = _victim as EnemyInfo;
			maxDamage = _attacker.m_CharacterOverworld.m_CharacterStats.GetWeaponMaxDamage(enemy != null ? enemy.m_EnemyCombat.m_RaceTypes : null);
			type = FTK_weaponStats2DB.GetDB().GetEntry(_attacker.m_CharacterOverworld.m_WeaponID)._dmgtype;
		}
		else
		{
			EnemyInfo enemy = (EnemyInfo)_attacker;
			maxDamage = enemy.m_EnemyCombat._maxdmg;
			type = enemy.m_EnemyCombat._dmgtype;
		}
		float multiplier = 1f;
		if (_prof != null)
		{
			if (_prof.m_DmgMultiplier > 0f)
			{
				multiplier = _prof.m_DmgMultiplier;
			}
			if (_prof.m_DmgTypeOverride != FTK_weaponStats2.DamageType.none)
			{
				type = _prof.m_DmgTypeOverride;
			}
		}
		float damage = maxDamage * _hitRate * multiplier * (1f + _attacker.AttackDmgMod);
		int defense = type == FTK_weaponStats2.DamageType.magic ? GetResist(_victim) : GetArmor(_victim);
		return Mathf.Max(0, FTKUtil.RoundToInt(damage) - defense);
	}

	int GetArmor(CharacterDummy _dummy)
	{
		if (_dummy.m_CharacterOverworld)
		{
			return _dummy.m_CharacterOverworld.m_CharacterStats.DefensePhysical;
		}
		return _dummy.ArmorMod;
	}

	int GetResist(CharacterDummy _dummy)
	{
		if (_dummy.m_CharacterOverworld)
		{
			return _dummy.m_CharacterOverworld.m_CharacterStats.DefenseMagic;
		}
		return _dummy.ResistMod;
	}

	float GetEvade(CharacterDummy _dummy)
	{
		if (_dummy.m_CharacterOverworld)
		{
			return _dummy.m_CharacterOverworld.m_CharacterStats.EvadeRating;
		}
		return _dummy.EvadeMod;
	}

	void ApplyDamage(CharacterDummy _attacker, CharacterDummy _victim, int _damage, FTK_proficiencyTable.ID _prof)
	{
		EnemyDummy enemy = _victim as EnemyDummy;
		if (enemy != null)
		{
			enemy.m_LastAttackedBy = _attacker;
			enemy.TakeSecondaryDamage(string.Empty, _damage, _prof, true, _attacker.FID);
		}
		else
		{
			_victim.m_CharacterOverworld.m_CharacterStats.TakeSecondaryDamageCombat(_damage, _prof);
		}
	}
}

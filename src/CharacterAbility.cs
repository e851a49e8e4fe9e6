/*
 * Rolls whether a character's overworld or combat ability triggers. Each method first returns
 * false on blocking conditions such as being in the air, on a boat, poisoned, cursed, or in bad
 * weather. It then rolls Random.value against a chance taken from a stat or a fixed rate. On
 * success it applies the effect (an herb, gold, a focus point, XP or an energy boost), plays an
 * ability event and reports success. Justice, CalledShot and Discipline give up once the
 * attacker's m_SpecialAttack is not None, so only the first of them to succeed marks the attack.
 */
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

public class CharacterAbility : MonoBehaviour
{
	public static bool FindHerb(CharacterOverworld _cow)
	{
		// Any one of these conditions ends the search without a roll and leaves the round cooldown
		// untouched.
		if (_cow.IsInAir() || _cow.IsInBoat() || _cow.GetIsInPOI() || FTKHub.Instance.m_TimeOfDayProperties.IsItNight() || GameLogic.Instance.m_WeatherManager.IsItRaining() || GameLogic.Instance.m_WeatherManager.IsItChaosWeather() || _cow.m_CharacterStats.HasCurse(CharacterStats.CurseType.Blind))
		{
			return false;
		}
		// The chance is Fortitude / 2, so Fortitude 0.6 gives a 30% find. The round cooldown
		// blocks a find until GameFlow clears it.
		if (!GameFlow.Instance.m_FindHerbRoundCoolDown && Random.value < _cow.m_CharacterStats.Fortitude / 2f)
		{
			// The herb is drawn by weight at the item level of the current game stage.
			FTK_itembase.ID weightedDropItem = FTKHub.Instance.GetWeightedDropItem(FTK_itembase.ObjectType.herb, GameDefinition.Instance.GetGameStage().GetItemLevel());
			_cow.AddItemToBackpack(weightedDropItem, true);
			_cow.PlayCharacterAbilityEvent(string.Empty, "Play_exp_abi_find_herb");
			// The cooldown is set only after a successful find.
			GameFlow.Instance.UpdateFindHerbRoundCoolDown(true);
			return true;
		}
		return false;
	}

	public static bool Entertain(CharacterOverworld _cow)
	{
		if (_cow.IsInAir() || _cow.IsInBoat() || _cow.m_CharacterStats.m_PoisonLvl > 0)
		{
			return false;
		}
		if (_cow.IsInDungeon() || GameLogic.Instance.m_WeatherManager.IsItRaining() || GameLogic.Instance.m_WeatherManager.IsItChaosWeather())
		{
			return false;
		}
		List<HexLand> list = new List<HexLand>();
		// Collects the land hexes within range 1 of the character's hex into the list.
		_cow.m_HexLand.GetRange(1, HexLand.SelectType.Land, list);
		bool isNight = FTKHub.Instance.m_TimeOfDayProperties.IsItNight();
		bool hasAudience = false;
		// An audience is a town by day, a Night Market at night, or a Dark Carnival at any hour. A
		// POI with a siege quest never counts, and the first match ends the search.
		foreach (HexLand item in list)
		{
			if (item.m_POI)
			{
				if (item.m_POI.HasSiegeQuest())
				{
					continue;
				}
				if (item.m_POI is MiniHexTown)
				{
					if (!isNight)
					{
						hasAudience = true;
						break;
					}
				}
				else if (item.m_POI is MiniHexUtility)
				{
					MiniHexUtility miniHexUtility = (MiniHexUtility)item.m_POI;
					if (miniHexUtility.m_ID == FTK_utility.ID.NightMarket && isNight)
					{
						hasAudience = true;
						break;
					}
				}
				else if (item.m_POI is MiniEncounter)
				{
					MiniEncounter miniEncounter = (MiniEncounter)item.m_POI;
					if (miniEncounter.GetDBEntry().m_ID == FTK_miniEncounter.ID.DarkCarnival.ToString())
					{
						hasAudience = true;
						break;
					}
				}
			}
		}
		if (hasAudience)
		{
			_cow.PlayCharacterAbilityEvent(FTKHub.Localized<Google2u.TextMisc>("STR_HudEntertain"), string.Empty);
			// Unity's integer Random.Range excludes its maximum, so the roll is 2 to 4 times
			// (level + 1). For example, level 3 with a roll of 3 gives 12, and a GoldModifier of
			// 1.5 then gives 18.
			int gold = Random.Range(2, 5) * (_cow.m_CharacterStats.m_PlayerLevel + 1);
			gold = FTKUtil.RoundToInt(gold * _cow.m_CharacterStats.GoldModifier);
			_cow.m_CharacterStats.ChangeGold(gold, false, true);
			return true;
		}
		return false;
	}

	public static bool Refocus(CharacterOverworld _cow)
	{
		if (_cow.m_WaitForRespawn || _cow.IsInAir() || _cow.IsInBoat() || _cow.m_CharacterStats.IsPoisoned)
		{
			return false;
		}
		bool canRefocus = false;
		// Inside a dungeon, rain is ignored. Outside, rain blocks Refocus.
		if (_cow.m_EnteredDungeon)
		{
			canRefocus = true;
		}
		else if (!GameLogic.Instance.m_WeatherManager.IsItRaining())
		{
			canRefocus = true;
		}
		// The chance is Fortitude × 0.65, so 0.8 gives 52%. A roll only counts while focus is
		// below MaxFocus, and a success adds exactly one point.
		if (canRefocus && Random.value < _cow.m_CharacterStats.Fortitude * 0.65f && _cow.m_CharacterStats.m_FocusPoints < _cow.m_CharacterStats.MaxFocus)
		{
			int _val = 1;
			_cow.m_CharacterStats.UpdateFocusPoints(_val, true, true);
			string evt = "Play_exp_abi_refocus";
			string text = FTKHub.Localized<Google2u.TextMisc>("STR_HudRefocus");
			// In combat the event plays through the dummy with the ItemUse animation. Otherwise it
			// plays on the overworld character.
			if (_cow.m_CurrentDummy && _cow.m_CurrentDummy.m_EventListener)
			{
				_cow.m_CurrentDummy.PlayCharacterAbilityEvent(CharacterEventListener.CombatAnimTrigger.ItemUse, false, text, evt);
			}
			else
			{
				_cow.PlayCharacterAbilityEvent(text, evt);
			}
			return true;
		}
		return false;
	}

	public static int GetEnergyBoost(CharacterOverworld _cow)
	{
		// Any recorded skipped turn blocks the boost.
		if (_cow.IsInAir() || _cow.IsInBoat() || _cow.m_CharacterStats.HasCurse(CharacterStats.CurseType.Lethargic) || _cow.m_CharacterStats.IsPoisoned || _cow.m_SkipTurnHistory.Count > 0)
		{
			return 0;
		}
		// The boost rolls only on a hex with no POI, with a chance of Quickness / 2. It returns 1
		// on success and 0 in every other case.
		if (_cow.m_HexLand.m_POI == null)
		{
			if (Random.value < _cow.m_CharacterStats.Quickness / 2f)
			{
				int result = 1;
				_cow.PlayCharacterAbilityEvent(FTKHub.Localized<Google2u.TextMisc>("STR_HudEnergyBoost"), string.Empty);
				return result;
			}
			return 0;
		}
		return 0;
	}

	public static bool Justice(CharacterOverworld _cow)
	{
		if (_cow.m_CurrentDummy.m_SpecialAttack != CharacterDummy.SpecialAttack.None)
		{
			return false;
		}
		if (_cow.m_CurrentDummy.Shocked)
		{
			return false;
		}
		if (!_cow.m_CharacterStats.m_CharacterSkills.m_Justice)
		{
			return false;
		}
		if (_cow.m_CurrentDummy && _cow.m_CurrentDummy.m_EventListener)
		{
			Weapon weapon = null;
			weapon = _cow.m_CurrentDummy.m_EventListener.m_Weapon;
			if (!weapon)
			{
				Debug.LogError("Function not used correctly");
				return false;
			}
			// Justice needs a two-handed weapon from the DB entry for m_WeaponID, a melee-style
			// weapon type, and at least one splash target around the current enemy.
			if (FTK_weaponStats2DB.GetDB().GetEntry(_cow.m_WeaponID).m_ObjectSlot == FTK_itembase.ObjectSlot.twoHands)
			{
				if (weapon.m_WeaponType == Weapon.WeaponType.axe || weapon.m_WeaponType == Weapon.WeaponType.blunt || weapon.m_WeaponType == Weapon.WeaponType.melee || weapon.m_WeaponType == Weapon.WeaponType.spear)
				{
					CharacterDummy.TargetType target = CharacterDummy.TargetType.Splash;
					CharacterDummy currentEnemy = EncounterSession.Instance.GetCurrentEnemy();
					if (EncounterSession.Instance.GetAoeTargets(currentEnemy, target).Count > 0)
					{
						// The chance is 15% plus 3% per spent focus, so 2 spent focus gives 21%.
						float justiceChance = 0.15f;
						justiceChance += 0.03f * _cow.m_CharacterStats.SpentFocus;
						if (Random.value < justiceChance)
						{
							_cow.m_CurrentDummy.m_SpecialAttack = CharacterDummy.SpecialAttack.Justice;
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	public static bool CalledShot(CharacterOverworld _cow)
	{
		if (_cow.m_CurrentDummy.m_SpecialAttack != CharacterDummy.SpecialAttack.None)
		{
			return false;
		}
		if (_cow.m_CurrentDummy.Shocked)
		{
			return false;
		}
		if (FTK_weaponStats2DB.GetDB().GetEntry(_cow.m_WeaponID).m_NoFocus)
		{
			return false;
		}
		// A called shot is possible only when no focus was spent and the weapon allows focus. It
		// then needs a ranged weapon and a 10% roll, and a success marks both a critical strike
		// and the special attack.
		if (_cow.m_CharacterStats.SpentFocus > 0)
		{
			return false;
		}
		if (_cow.m_CharacterStats.m_CharacterSkills.m_CalledShot && _cow.m_CurrentDummy.m_EventListener.m_Weapon.m_WeaponType == Weapon.WeaponType.ranged && Random.value < 0.1f)
		{
			_cow.m_CurrentDummy.m_CriticalStrike = true;
			_cow.m_CurrentDummy.m_SpecialAttack = CharacterDummy.SpecialAttack.CalledShot;
			return true;
		}
		return false;
	}

	public static bool Discipline(CharacterOverworld _cow, bool _killshot = false)
	{
		if (_cow.m_CurrentDummy.m_SpecialAttack != CharacterDummy.SpecialAttack.None)
		{
			return false;
		}
		// Discipline triggers on a killshot or a critical strike. It needs another player in the
		// fight with zero focus, and the first such player found ends the check.
		if (_cow.m_CharacterStats.m_CharacterSkills.m_Discipline && (_killshot || _cow.m_CurrentDummy.m_CriticalStrike))
		{
			List<CharacterDummy> otherCombatPlayerMembers = EncounterSession.Instance.GetOtherCombatPlayerMembers(_cow.m_CurrentDummy);
			foreach (CharacterDummy item in otherCombatPlayerMembers)
			{
				if (item.m_CharacterOverworld.m_CharacterStats.m_FocusPoints == 0)
				{
					_cow.m_CurrentDummy.m_SpecialAttack = CharacterDummy.SpecialAttack.Discipline;
					return true;
				}
			}
		}
		return false;
	}

	public static bool Inspire(CharacterOverworld _cow)
	{
		if (_cow.IsInAir() || _cow.IsInBoat() || _cow.m_CharacterStats.m_PoisonLvl > 0)
		{
			return false;
		}
		if (GameLogic.Instance.m_WeatherManager.IsItRaining() || GameLogic.Instance.m_WeatherManager.IsItChaosWeather() || _cow.IsInDungeon() || _cow.m_CharacterStats.IsCursed || _cow.GetIsInPOI())
		{
			return false;
		}
		// Talent itself is the chance that Inspire triggers.
		if (Random.value < _cow.m_CharacterStats.Talent)
		{
			bool inspiredAny = false;
			List<CharacterOverworld> linkedPlayers = _cow.GetLinkedPlayers(true);
			// Each other linked player outside a dungeon rolls 50% to gain 10% of a level's XP for
			// the inspirer's level. The first failed roll stops the loop, so later players get
			// nothing. Players inside a dungeon are skipped without a roll.
			foreach (CharacterOverworld item in linkedPlayers)
			{
				if (item == _cow)
				{
					continue;
				}
				if (!item.IsInDungeon())
				{
					if (Random.value < 0.5f)
					{
						item.m_CharacterStats.UpdateXP(GameFlow.Instance.GetXpLevelPercent(0.1f, _cow.m_CharacterStats.m_PlayerLevel), true, true);
						item.PlayCharacterAbilityEvent(string.Empty, string.Empty);
						inspiredAny = true;
					}
					else
					{
						break;
					}
				}
			}
			// The inspirer's own event plays and success is reported only if at least one player
			// gained XP.
			if (inspiredAny)
			{
				_cow.PlayCharacterAbilityEvent(FTKHub.Localized<Google2u.TextMisc>("STR_HudInspire"), "Play_exp_abi_inspire");
				return true;
			}
		}
		return false;
	}

	public static bool CriticalStrike(CharacterDummy _dummy)
	{
		if (_dummy.Shocked)
		{
			return false;
		}
		float critChance = 0f;
		// An enemy uses its combat crit chance as it is. A player adds 5% per spent focus, so
		// ChanceToCrit 0.1 with 2 spent focus gives 0.2.
		if (_dummy is EnemyDummy)
		{
			EnemyDummy enemyDummy = (EnemyDummy)_dummy;
			critChance = enemyDummy.m_EnemyCombat.m_ChanceToCrit;
		}
		else
		{
			critChance = _dummy.m_CharacterOverworld.m_CharacterStats.ChanceToCrit;
			critChance += 0.05f * _dummy.m_CharacterOverworld.m_CharacterStats.SpentFocus;
		}
		if (Random.value < critChance)
		{
			_dummy.m_CriticalStrike = true;
			return true;
		}
		return false;
	}
}

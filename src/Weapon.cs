using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// A weapon model (an enemy's weapon asset or a hero's): its kind and the proficiencies it can
/// use in combat.
/// </summary>
public class Weapon : MonoBehaviour
{
	public enum WeaponType
	{
		none,
		axe,
		bladed,
		blunt,
		melee,
		ranged,
		spear,
		magic,
	}

	public enum WeaponSubType
	{
		none,
		oneHand,
		twoHand,
	}

	public WeaponType m_WeaponType;
	public WeaponSubType m_WeaponSubType;
	public List<FTK_proficiencyTable.ID> m_Proficiencies = new List<FTK_proficiencyTable.ID>();
	/// <summary>The sound of a hit, set by AudioManager.AssignWeaponImpactSound.</summary>
	public AkEventID m_ImpactSound;
	/// <summary>This weapon's own hit sound; an event id of 0 means none.</summary>
	public AkEventID m_ImpactSoundOverride;
	/// <summary>A bow's string (null for other weapons).</summary>
	public BowStringRenderer m_BowStringRenderer;

	public List<FTK_proficiencyTable.ID> GetProficiencyIDs()
	{
		return new List<FTK_proficiencyTable.ID>(m_Proficiencies);
	}
}

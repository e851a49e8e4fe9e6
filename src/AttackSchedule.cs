using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// Sits beside an enemy's Weapon: the fixed order of its attacks (normal or one of its special
/// attacks) and whether that order is shuffled each time it runs out.
/// </summary>
public class AttackSchedule : MonoBehaviour
{
	public enum AttackType
	{
		Normal,
		Special1,
		Special2,
		Special3,
	}

	public List<AttackType> m_Schedule = new List<AttackType>();
	public bool m_Shuffle;
	/// <summary>
	/// The proficiency of each special attack, Special1 first.
	/// </summary>
	public List<FTK_proficiencyTable.ID> m_SpecialProficiencies = new List<FTK_proficiencyTable.ID>();

	/// <summary>
	/// An empty schedule means a normal attack every time.
	/// </summary>
	public void Initialize()
	{
		if (m_Schedule.Count == 0)
		{
			m_Schedule.Add(AttackType.Normal);
		}
	}

	public FTK_proficiencyTable.ID GetProficiency(AttackType _type)
	{
		int index = (int)_type - 1;
		if (index < 0 || index >= m_SpecialProficiencies.Count)
		{
			return FTK_proficiencyTable.ID.None;
		}
		return m_SpecialProficiencies[index];
	}
}

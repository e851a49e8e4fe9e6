using GridEditor;

/// <summary>
/// One hero's roll against one skill: a slot succeeds when a random draw falls under the skill's
/// value (plus a bonus).
/// </summary>
public class SkillRoll
{
	public CharacterOverworld m_Cow;
	public FTK_weaponStats2.SkillType m_Skill;

	public SkillRoll(CharacterOverworld _cow, FTK_weaponStats2.SkillType _skill)
	{
		m_Cow = _cow;
		m_Skill = _skill;
	}

	public bool Roll(float _bonus)
	{
		return UnityEngine.Random.value < m_Cow.m_CharacterStats.GetSkillValue(m_Skill, false, _bonus);
	}
}

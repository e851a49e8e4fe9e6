using System;

/// <summary>
/// Marks the stat property a curse lowers, so the worst curse can be found from the stats.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class CurseHelper : Attribute
{
	public CharacterStats.CurseType m_Curse;

	public CurseHelper(CharacterStats.CurseType _curse)
	{
		m_Curse = _curse;
	}
}

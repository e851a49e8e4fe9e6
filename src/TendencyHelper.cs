using System;

/// <summary>
/// Marks a hero stat an enemy tendency targets: the tendency, and whether the highest (true) or
/// lowest value is picked.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class TendencyHelper : Attribute
{
	public CharacterStats.EnemyTendency m_Tendency;
	public bool m_Highest;

	public TendencyHelper(CharacterStats.EnemyTendency _tendency, bool _highest)
	{
		m_Tendency = _tendency;
		m_Highest = _highest;
	}
}

using GridEditor;

/// <summary>
/// The enemy side of a combat dummy: its combat table entry and current health.
/// </summary>
public class EnemyInfo : CharacterDummy
{
	public FTK_enemyCombat m_EnemyCombat;
	[ExplicitSync]
	public int m_CurrentHealth;

	public override FTKPlayerID FID
	{
		get { return FTKPlayerID.Null; }
	}

	/// <summary>
	/// Takes the enemy's table entry and starts it at full health.
	/// </summary>
	public void SetEnemyCombat(FTK_enemyCombat _entry)
	{
		m_EnemyCombat = _entry;
		m_CurrentHealth = _entry.m_HealthTotal;
	}

	public override float GetCombatQuickness(bool _withProfMod)
	{
		return m_EnemyCombat._quickness;
	}
}

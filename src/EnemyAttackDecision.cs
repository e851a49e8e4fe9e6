using GridEditor;

/// <summary>
/// What an enemy chose to do on its turn: a normal attack (m_Prof None) or a proficiency
/// attack, carried out on the chosen hero.
/// </summary>
public class EnemyAttackDecision
{
	public FTK_proficiencyTable.ID m_Prof = FTK_proficiencyTable.ID.None;

	public EnemyAttackDecision()
	{
	}

	public EnemyAttackDecision(FTK_proficiencyTable.ID _prof)
	{
		m_Prof = _prof;
	}

	/// <summary>
	/// Attacks the hero: the enemy's slot roll on its accuracy gives the hit rate for the damage
	/// calculator.
	/// </summary>
	public void DoAttack(CharacterOverworld _cow, EnemyDummy _enemy)
	{
		int slots = _enemy.m_EnemyCombat._slots;
		int success = 0;
		for (int i = 0; i < slots; i++)
		{
			if (UnityEngine.Random.value < _enemy.m_EnemyCombat._accuracy)
			{
				success++;
			}
		}
		float hitRate = slots > 0 ? (float)success / slots : 1f;
		_enemy.m_CurrentVictimID = _cow.m_FTKPlayerID;
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(_enemy.GameLogID + " attacks " + _cow.m_CurrentDummy.GameLogID + " with " + m_Prof + " (" + success + "/" + slots + ")", true);
		GameLogic.Instance.m_DamageCalculator.StartEngageAttack(_enemy, _cow.m_CurrentDummy, hitRate, 0, m_Prof, false);
	}

	/// <summary>
	/// The enemy leaves the fight instead of attacking.
	/// </summary>
	public void DoFlee(CharacterOverworld _cow, EnemyDummy _enemy)
	{
		EncounterSession.Instance.AddCombatEventToActiveLogEntry(_enemy.GameLogID + " flees", true);
		EncounterSession.Instance.DummyFled(_enemy, true);
	}
}

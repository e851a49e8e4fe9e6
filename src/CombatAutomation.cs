using System.Collections.Generic;
using GridEditor;
using Newtonsoft.Json;

/// <summary>
/// Scripted combat (test runs): while Auto is on, each dummy follows its instructions - which
/// actions to take in turn, and whether it may take damage or die.
/// </summary>
public class CombatAutomation
{
	public class Instructions
	{
		public bool m_AllowTakeDamage = true;
		public bool m_AllowSecondaryDie = true;
		public List<FTK_proficiencyTable.ID> m_Actions = new List<FTK_proficiencyTable.ID>();
		public int m_NextAction;

		/// <summary>
		/// The next scripted action, wrapping round; None (a normal attack) when none is scripted.
		/// </summary>
		public FTK_proficiencyTable.ID GetNextAction()
		{
			if (m_Actions.Count == 0)
			{
				return FTK_proficiencyTable.ID.None;
			}
			FTK_proficiencyTable.ID action = m_Actions[m_NextAction % m_Actions.Count];
			m_NextAction++;
			return action;
		}
	}

	public static bool Auto;

	static CombatAutomation gInstance;

	public static CombatAutomation Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = new CombatAutomation();
			}
			return gInstance;
		}
	}

	public Instructions m_PlayerInstructions = new Instructions();
	public Instructions m_EnemyInstructions = new Instructions();

	public Instructions GetInstructions(CharacterDummy _dummy)
	{
		if (_dummy is EnemyDummy)
		{
			return m_EnemyInstructions;
		}
		return m_PlayerInstructions;
	}

	/// <summary>
	/// Takes the instructions sent by the master client (each side as JSON).
	/// </summary>
	public void ReceiveSyncDummyInstructions(string _player, string _enemy)
	{
		if (!string.IsNullOrEmpty(_player))
		{
			m_PlayerInstructions = JsonConvert.DeserializeObject<Instructions>(_player);
		}
		if (!string.IsNullOrEmpty(_enemy))
		{
			m_EnemyInstructions = JsonConvert.DeserializeObject<Instructions>(_enemy);
		}
	}
}

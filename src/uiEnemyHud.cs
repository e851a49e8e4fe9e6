using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The enemies' HUD in a fight (FTKUI.m_EnemyHud): one entry per enemy, by its turn index, with its name,
/// its health and its status icons (illuminated, darkness, shocked, frozen). A dead enemy's entry is hidden.
/// </summary>
public class uiEnemyHud : MonoBehaviour
{
	[Serializable]
	public class EnemyEntry
	{
		public GameObject m_Root;
		public Text m_Name;
		public Text m_Health;
		public GameObject m_Illuminated;
		public GameObject m_Darkness;
		public GameObject m_Shocked;
		public GameObject m_Frozen;
		[NonSerialized]
		public EnemyDummy m_Enemy;
	}

	public List<EnemyEntry> m_Entries = new List<EnemyEntry>();

	/// <summary>
	/// _index is the enemy's turn index (EncounterSession.EnemyTurnIndexBase + its place in the fight).
	/// </summary>
	public void InitializeEnemyHud(EnemyDummy _enemy, int _index)
	{
		if (_index >= EncounterSession.EnemyTurnIndexBase)
		{
			_index -= EncounterSession.EnemyTurnIndexBase;
		}
		while (m_Entries.Count <= _index)
		{
			m_Entries.Add(new EnemyEntry());
		}
		EnemyEntry entry = m_Entries[_index];
		entry.m_Enemy = _enemy;
		if (entry.m_Name)
		{
			entry.m_Name.text = FTKHub.Localized<Google2u.TextEnemy>("STR_" + _enemy.m_EnemyCombat.m_ID);
		}
		RefreshStatusIcons(_enemy);
	}

	public void RefreshStatusIcons(EnemyDummy _enemy)
	{
		EnemyEntry entry = m_Entries.Find(e => e.m_Enemy == _enemy);
		if (entry == null)
		{
			return;
		}
		if (entry.m_Root)
		{
			entry.m_Root.SetActive(_enemy.m_IsAlive);
		}
		if (entry.m_Health)
		{
			entry.m_Health.text = _enemy.m_CurrentHealth + "/" + _enemy.m_EnemyCombat.m_HealthTotal;
		}
		SetIcon(entry.m_Illuminated, _enemy.Illuminated);
		SetIcon(entry.m_Darkness, _enemy.Darkness);
		SetIcon(entry.m_Shocked, _enemy.Shocked);
		SetIcon(entry.m_Frozen, _enemy.Frozen);
	}

	static void SetIcon(GameObject _icon, bool _on)
	{
		if (_icon)
		{
			_icon.SetActive(_on);
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A combat stage (diorama). Enemies are placed on its stands (m_EnemyTargets) in order; objects spawned into it
/// for one encounter are listed in m_DioramaCleanup so they can be removed when it is reused.
/// </summary>
public class Diorama : MonoBehaviour
{
	public List<Transform> m_EnemyTargets = new List<Transform>();
	[NonSerialized]
	public List<GameObject> m_DioramaCleanup = new List<GameObject>();
	[NonSerialized]
	public bool m_PlayerCountChanged;
	[NonSerialized]
	public SceneDiorama m_SceneDiorama;
	[NonSerialized]
	public EncounterProps m_EncounterProps;
	[NonSerialized]
	public int m_EnemyTargetsUsed;

	protected virtual void OnEnable()
	{
		m_EnemyTargetsUsed = 0;
	}

	/// <summary>
	/// Hands out the next free enemy stand: its place in the row (_index) and which stand it is (_id), both
	/// counting from the first stand. Past the last stand it starts again at the first.
	/// </summary>
	public void EnemyPopTarget(out int _index, out int _id)
	{
		_index = m_EnemyTargetsUsed % m_EnemyTargets.Count;
		_id = _index;
		m_EnemyTargetsUsed++;
	}

	public Transform GetTargetEnemy(int _id)
	{
		return m_EnemyTargets[_id];
	}

	/// <summary>
	/// Removes the props (a chest) of the current encounter from the stage.
	/// </summary>
	public void ClearCurrentEncounterProps()
	{
		if (m_EncounterProps)
		{
			m_DioramaCleanup.Remove(m_EncounterProps.gameObject);
			Destroy(m_EncounterProps.gameObject);
			m_EncounterProps = null;
		}
	}
}

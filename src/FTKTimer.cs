using System;
using UnityEngine;

/// <summary>
/// A countdown of m_Duration seconds of game time: StartCountdown starts it, Update (once a frame)
/// counts it down and answers true on the frame it runs out, after which it is no longer counting.
/// </summary>
[Serializable]
public class FTKTimer
{
	public float m_Duration = 1f;

	[NonSerialized]
	float m_Remaining;
	[NonSerialized]
	bool m_Counting;

	public void StartCountdown()
	{
		m_Remaining = m_Duration;
		m_Counting = true;
	}

	public bool IsStillCounting()
	{
		return m_Counting;
	}

	public bool Update()
	{
		if (!m_Counting)
		{
			return false;
		}
		m_Remaining -= Time.deltaTime;
		if (m_Remaining <= 0f)
		{
			m_Counting = false;
			return true;
		}
		return false;
	}
}

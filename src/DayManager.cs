using UnityEngine;

/// <summary>Day/night settings; the time-lapse movie mode makes every round's lighting change take m_TimeLapseRoundTime.</summary>
public class DayManager : MonoBehaviour
{
	public bool m_IsTimeLapseMovie;
	public float m_TimeLapseRoundTime = 1f;
}

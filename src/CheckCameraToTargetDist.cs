using UnityEngine;

/// <summary>
/// Tells a coroutine when the overworld camera has finished panning: asked once a frame, it is close
/// enough once the camera moved less than the given distance since the previous frame.
/// </summary>
public class CheckCameraToTargetDist
{
	readonly float m_Threshold;
	Vector3 m_LastPosition;
	bool m_HasLast;

	public CheckCameraToTargetDist(float _threshold)
	{
		m_Threshold = _threshold;
	}

	public bool CloseEnough()
	{
		Vector3 pos = OverworldCamera.Instance.m_RtsCamera.transform.position;
		bool close = m_HasLast && (pos - m_LastPosition).magnitude < m_Threshold;
		m_LastPosition = pos;
		m_HasLast = true;
		return close;
	}
}

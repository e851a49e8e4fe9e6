using UnityEngine;

/// <summary>
/// The camera that shows the combat diorama over the map. Its start position is the "Start" shot (or, for a
/// scroll, "ScrollStart") under the active diorama's CameraShotManager.
/// </summary>
public class OverlayCamera : MonoBehaviour
{
	static OverlayCamera gInstance;

	public static OverlayCamera Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<OverlayCamera>();
			}
			return gInstance;
		}
	}

	public Camera m_Camera;
	Vector3 m_StartPosition;
	Quaternion m_StartRotation = Quaternion.identity;

	void Awake()
	{
		gInstance = this;
		if (m_Camera == null)
		{
			m_Camera = GetComponent<Camera>();
		}
	}

	/// <summary>
	/// Reads and keeps the start shot of the active diorama: "ScrollStart" when _scrollStart, else "Start".
	/// </summary>
	public Vector3 GetStartPosition(bool _scrollStart)
	{
		CameraShotManager shots = FTKHub.Instance.m_ActiveDiorama.GetComponentInChildren<CameraShotManager>();
		Transform shot = shots.transform.Find(_scrollStart ? "ScrollStart" : "Start");
		m_StartPosition = shot.position;
		m_StartRotation = shot.rotation;
		return m_StartPosition;
	}

	/// <summary>
	/// Puts the camera at the start shot last read by GetStartPosition.
	/// </summary>
	public void ApplyStartPosition()
	{
		transform.position = m_StartPosition;
		transform.rotation = m_StartRotation;
	}
}

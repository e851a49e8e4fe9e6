using UnityEngine;

/// <summary>The overworld camera object: its Camera and the RtsCamera that moves it.</summary>
public class OverworldCamera : MonoBehaviour
{
	static OverworldCamera gOverworldCamera;

	public Camera m_Camera;
	public RtsCamera m_RtsCamera;

	public static OverworldCamera Instance
	{
		get
		{
			if (gOverworldCamera == null)
			{
				gOverworldCamera = FindObjectOfType<OverworldCamera>();
			}
			return gOverworldCamera;
		}
	}

	void Awake()
	{
		if (!m_Camera) m_Camera = GetComponent<Camera>();
		if (!m_RtsCamera) m_RtsCamera = GetComponent<RtsCamera>();
	}

	/// <summary>The zoom as 0 (nearest) to 1 (farthest).</summary>
	public float NormalizedHeight()
	{
		return (m_RtsCamera.Distance - m_RtsCamera.MinDistance) / (m_RtsCamera.MaxDistance - m_RtsCamera.MinDistance);
	}

	/// <summary>Silences every realm's ambience: the realm volumes go to 0.</summary>
	public void TurnOffRealmAmbient()
	{
		foreach (GridEditor.FTK_realm.ID realm in new System.Collections.Generic.List<GridEditor.FTK_realm.ID>(AudioManager.Instance.m_RealmRTPC.Keys))
		{
			AudioManager.Instance.m_RealmRTPC[realm] = 0f;
		}
	}
}

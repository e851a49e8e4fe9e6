using UnityEngine;

/// <summary>
/// Lets the overworld camera be pointed at a POI (MiniHexInfo.m_FollowHelper).
/// </summary>
public class PoiFollowHelper : MonoBehaviour
{
	/// <summary>The helper the camera was last pointed at.</summary>
	public static PoiFollowHelper s_CameraTarget;

	/// <summary>Points the overworld camera at this POI; _follow keeps it there (else a single pan).</summary>
	public void SetCameraTarget(bool _follow)
	{
		s_CameraTarget = this;
		if (OverworldCamera.Instance)
		{
			OverworldCamera.Instance.m_RtsCamera.FollowPosition(transform.position);
		}
	}
}

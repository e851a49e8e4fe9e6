using UnityEngine;

/// <summary>
/// The overworld's strategy camera: it looks at a point (or follows a transform) from Distance
/// away, the look point shifted by m_TargetShift.
/// </summary>
public class RtsCamera : MonoBehaviour
{
	static RtsCamera gRtsCamera;

	public float m_TargetShift;
	public float m_TargetShiftAlpha;
	public float MinDistance = 10f;
	public float MaxDistance = 80f;
	public float Distance = 40f;
	public Vector3 LookAt;
	public float m_Tilt = 50f;
	Transform m_FollowTarget;
	Vector3 m_PlacedTarget;
	float m_PlacedDistance;
	Vector3 m_PlacedPosition;
	Vector3 m_LastPosition;

	public static RtsCamera Instance
	{
		get
		{
			if (gRtsCamera == null)
			{
				gRtsCamera = FindObjectOfType<RtsCamera>();
			}
			return gRtsCamera;
		}
	}

	public void FollowPosition(Vector3 _position)
	{
		FollowPosition(_position, false, false);
	}

	/// <summary>Looks at the position from now on (a snap places the camera at once).</summary>
	public void FollowPosition(Vector3 _position, bool _snap, bool _keepFollowing)
	{
		m_FollowTarget = null;
		LookAt = _position;
		if (_snap)
		{
			UpdatePosition();
		}
	}

	public void Follow(Transform _target, bool _snap, bool _keepFollowing)
	{
		m_FollowTarget = _target;
		LookAt = _target.position;
		if (_snap)
		{
			UpdatePosition();
		}
	}

	void LateUpdate()
	{
		if (m_FollowTarget != null)
		{
			LookAt = m_FollowTarget.position;
		}
		// The camera is placed again when its look point or distance moved, or when it stands still away from its place
		// (a shake that ended puts back where it started, though the look point moved meanwhile); a running shake, which
		// moves it every frame, is not undone.
		if (LookAt + new Vector3(0f, 0f, m_TargetShift) != m_PlacedTarget || Distance != m_PlacedDistance || (transform.position == m_LastPosition && transform.position != m_PlacedPosition))
		{
			UpdatePosition();
		}
		m_LastPosition = transform.position;
	}

	void UpdatePosition()
	{
		Distance = Mathf.Clamp(Distance, MinDistance, MaxDistance);
		Quaternion rotation = Quaternion.Euler(m_Tilt, 0f, 0f);
		Vector3 target = LookAt + new Vector3(0f, 0f, m_TargetShift);
		transform.position = target - rotation * Vector3.forward * Distance;
		transform.rotation = rotation;
		m_PlacedTarget = target;
		m_PlacedDistance = Distance;
		m_PlacedPosition = transform.position;
	}
}

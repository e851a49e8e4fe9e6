using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The overworld movement controller: the paths drawn for the current player, and whether the
/// camera tracks the moving player or a spectator watches. Its FSM's "Tracking" state means the
/// camera is following the player.
/// </summary>
public class Movement : MonoBehaviour
{
	public enum TrackingMode
	{
		None,
		Tracking,
		Spectator,
	}

	static Movement gMovement;

	public TrackingMode m_Mode = TrackingMode.None;
	public PlayMakerFSM m_MovementFSM;
	public List<HexLand> m_Path = new List<HexLand>();

	public static Movement Instance
	{
		get
		{
			if (gMovement == null)
			{
				gMovement = FindObjectOfType<Movement>();
			}
			return gMovement;
		}
	}

	void Awake()
	{
		if (!m_MovementFSM) m_MovementFSM = GetComponent<PlayMakerFSM>();
	}

	public void ClearAllPaths()
	{
		m_Path.Clear();
	}

	public void StopTracking()
	{
		m_Mode = TrackingMode.None;
		m_MovementFSM.Fsm.ActiveStateName = "Idle";
	}

	public void StartSpectator()
	{
		m_Mode = TrackingMode.Spectator;
	}

	/// <summary>Ends spectating; with _track the camera goes back to tracking the player.</summary>
	public void StopSpectator(bool _track)
	{
		m_Mode = _track ? TrackingMode.Tracking : TrackingMode.None;
	}
}

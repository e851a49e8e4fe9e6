using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the named camera cut sequences of the dungeon camera rig (an Animator trigger per
/// sequence) and tells whether one is still running.
/// </summary>
public class CameraCutManager : MonoBehaviour
{
	public Animator m_Animator;

	public float m_CutDuration = 1f;

	private Coroutine m_CutRoutine;

	private static CameraCutManager gInstance;

	public static CameraCutManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<CameraCutManager>();
			}
			return gInstance;
		}
	}

	public static bool IsCameraCutRunning
	{
		get
		{
			return Instance != null && Instance.m_CutRoutine != null;
		}
	}

	public void PlayCameraCutSequence(string _sequence)
	{
		ForceStopCameraCut();
		if (m_Animator != null)
		{
			m_Animator.SetTrigger(_sequence);
		}
		m_CutRoutine = StartCoroutine(CutCoroutine());
	}

	private IEnumerator CutCoroutine()
	{
		yield return new WaitForSeconds(m_CutDuration);
		m_CutRoutine = null;
	}

	public void ForceStopCameraCut()
	{
		if (m_CutRoutine != null)
		{
			StopCoroutine(m_CutRoutine);
			m_CutRoutine = null;
		}
	}

	public void SetPosition(Vector3 _pos)
	{
		base.transform.position = _pos;
	}
}

/*
 * Shakes cameras by offsetting their position with Perlin noise along the camera's right and up
 * axes, using per-level duration, magnitude and smoothing settings. CameraShake runs a timed shake
 * per camera and records it, so a new shake on the same camera first stops the old one and
 * restores the resting position. CameraShakeIndef runs an untracked shake for as long as the
 * camera stays enabled. Both restore the captured starting position when they end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShakeManager : MonoBehaviour
{
	[Serializable]
	public struct CameraShakeInfo
	{
		public float m_Duration;

		public float m_Magnitude;

		public float m_Smooth;
	}

	public CameraShakeManager.CameraShakeInfo[] m_CameraShakeLevels;

	public bool m_IsEnabled = true;

	/// <summary>
	/// Maps each camera to its running timed shake; a null value means the shake is starting or has
	/// already ended.
	/// </summary>
	private Dictionary<Camera, Coroutine> m_ActiveShakes = new Dictionary<Camera, Coroutine>();

	private Dictionary<Camera, Vector3> m_ShakeBasePositions = new Dictionary<Camera, Vector3>();

	public void CameraShake(int _level, Camera _cam)
	{
		// Restoring the saved base position first makes the new shake start from rest, not from an
		// offset left by the old shake.
		Coroutine running;
		if (m_ActiveShakes.TryGetValue(_cam, out running))
		{
			if (running != null)
			{
				base.StopCoroutine(running);
			}
			_cam.transform.position = m_ShakeBasePositions[_cam];
		}
		Vector3 position = _cam.transform.position;
		Matrix4x4 localToWorldMatrix = _cam.transform.localToWorldMatrix;
		Quaternion rotation = _cam.transform.rotation;
		m_ShakeBasePositions[_cam] = position;
		// StartCoroutine runs the coroutine up to its first yield; if the duration is zero or
		// less, it removes this entry right away, and the ContainsKey check then stops a finished
		// routine from being stored.
		m_ActiveShakes[_cam] = null;
		Coroutine routine = base.StartCoroutine(this.CameraShakeCoroutine(Time.time + m_CameraShakeLevels[_level].m_Duration, _level, _cam, position, localToWorldMatrix, rotation));
		if (m_ActiveShakes.ContainsKey(_cam))
		{
			m_ActiveShakes[_cam] = routine;
		}
	}

	public IEnumerator CameraShakeCoroutine(float _finishTime, int _level, Camera _cam, Vector3 _pos, Matrix4x4 _rot, Quaternion _quat)
	{
		// Noise is sampled from a random start in [0, 10), and x and y come from neighbouring
		// samples m_Smooth apart, so smaller m_Smooth gives slower motion.
		float currentX = UnityEngine.Random.value * 10f;
		float currentY = UnityEngine.Random.value * 10f;
		while (Time.time < _finishTime)
		{
			if (Time.timeScale != 0f)
			{
				float x = Mathf.PerlinNoise(currentX, currentY) * 2f - 1f;
				currentX += m_CameraShakeLevels[_level].m_Smooth;
				float y = Mathf.PerlinNoise(currentX, currentY) * 2f - 1f;
				currentX += m_CameraShakeLevels[_level].m_Smooth;
				// The noise is mapped to roughly [-1, 1]; for example, magnitude 0.2 with x 0.5
				// and y -0.25 moves the camera 0.1 along its right axis and -0.05 along its up
				// axis.
				Vector3 a = _pos + (Vector3)_rot.GetColumn(0) * m_CameraShakeLevels[_level].m_Magnitude * x + (Vector3)_rot.GetColumn(1) * m_CameraShakeLevels[_level].m_Magnitude * y;
				if (m_IsEnabled)
				{
					_cam.transform.position = a;
				}
				else
				{
					_cam.transform.position = _pos;
				}
			}
			yield return null;
		}
		m_ActiveShakes.Remove(_cam);
		_cam.transform.position = _pos;
		yield break;
	}

	/// <summary>
	/// Nothing records this shake in m_ActiveShakes, so CameraShake cannot stop it.
	/// </summary>
	public void CameraShakeIndef(int _level, Camera _cam)
	{
		Vector3 position = _cam.transform.position;
		Matrix4x4 localToWorldMatrix = _cam.transform.localToWorldMatrix;
		Quaternion rotation = _cam.transform.rotation;
		base.StartCoroutine(this.CameraShakeIndef_CR(_level, _cam, position, localToWorldMatrix, rotation));
	}

	public IEnumerator CameraShakeIndef_CR(int _level, Camera _cam, Vector3 _pos, Matrix4x4 _rot, Quaternion _quat)
	{
		float currentX = UnityEngine.Random.value * 10f;
		float currentY = UnityEngine.Random.value * 10f;
		while (_cam.enabled)
		{
			if (Time.timeScale != 0f)
			{
				// Each unpaused frame stops any running camera cut, so a cut cannot move the
				// camera during the shake.
				CameraCutManager.Instance.ForceStopCameraCut();
				float x = Mathf.PerlinNoise(currentX, currentY) * 2f - 1f;
				currentX += m_CameraShakeLevels[_level].m_Smooth;
				float y = Mathf.PerlinNoise(currentX, currentY) * 2f - 1f;
				currentX += m_CameraShakeLevels[_level].m_Smooth;
				Vector3 a = _pos + (Vector3)_rot.GetColumn(0) * m_CameraShakeLevels[_level].m_Magnitude * x + (Vector3)_rot.GetColumn(1) * m_CameraShakeLevels[_level].m_Magnitude * y;
				if (m_IsEnabled)
				{
					_cam.transform.position = a;
				}
				else
				{
					_cam.transform.position = _pos;
				}
			}
			yield return null;
		}
		_cam.transform.position = _pos;
		yield break;
	}
}

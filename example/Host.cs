using System;
using Rewired;
using Steamworks;
using UnityEngine;

/// <summary>
/// The host that plays the engine's part: it builds the scene objects the Unity scenes held, with the
/// project's own classes, and steps the player loop. The example program and the tests share it.
/// </summary>
public class Host
{
	public const float FrameTime = 1f / 30f;

	public GameObject m_MainCamera;

	public CameraShakeManager m_CameraShakeManager;

	/// <summary>Starts from an empty world and builds the first scene's objects.</summary>
	public static Host Start()
	{
		EngineLoop.Reset();
		SteamStandIn.Reset();
		AkSoundEngine.Reset();
		ReInput.Reset();
		Host host = new Host();
		host.BuildScene();
		host.Run(1);
		return host;
	}

	private void BuildScene()
	{
		m_MainCamera = new GameObject("Main Camera");
		m_MainCamera.tag = "MainCamera";
		m_MainCamera.AddComponent<Camera>();
		m_MainCamera.transform.position = new Vector3(0f, 20f, -10f);
		m_CameraShakeManager = new GameObject("CameraShakeManager").AddComponent<CameraShakeManager>();
		m_CameraShakeManager.m_CameraShakeLevels = new CameraShakeManager.CameraShakeInfo[]
		{
			new CameraShakeManager.CameraShakeInfo { m_Duration = 0.5f, m_Magnitude = 0.2f, m_Smooth = 0.1f },
			new CameraShakeManager.CameraShakeInfo { m_Duration = 1f, m_Magnitude = 0.5f, m_Smooth = 0.2f }
		};
		new GameObject("CameraCutManager").AddComponent<CameraCutManager>();
	}

	/// <summary>Runs that many frames of the player loop.</summary>
	public void Run(int _frames)
	{
		for (int i = 0; i < _frames; i++)
		{
			EngineLoop.Step(FrameTime);
		}
	}

	/// <summary>Runs frames until that much game time has passed.</summary>
	public void RunSeconds(float _seconds)
	{
		Run((int)Math.Ceiling(_seconds / FrameTime));
	}
}

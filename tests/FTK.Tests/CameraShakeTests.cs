using UnityEngine;
using Xunit;

public class CameraShakeTests
{
	// J69: the camera is jittered for the level's duration, then put back where it was, also when a second shake
	// starts during the first.
	[Fact]
	public void ShakeMovesTheCameraThenRestoresIt()
	{
		Host host = Host.Start();
		Camera cam = host.m_MainCamera.GetComponent<Camera>();
		Vector3 start = cam.transform.position;
		host.m_CameraShakeManager.CameraShake(0, cam);
		host.Run(3);
		Assert.NotEqual(start, cam.transform.position);
		Assert.True(Vector3.Distance(start, cam.transform.position) <= 0.2f * 1.5f);
		host.RunSeconds(0.6f);
		Assert.Equal(start, cam.transform.position);

		// A second shake started while the first still moves the camera ends at the same place.
		host.m_CameraShakeManager.CameraShake(0, cam);
		host.Run(3);
		host.m_CameraShakeManager.CameraShake(1, cam);
		host.RunSeconds(1.2f);
		Assert.Equal(start, cam.transform.position);
	}

	// J69: the endless shake runs while the camera is enabled and stops the camera cuts meanwhile.
	[Fact]
	public void IndefiniteShakeStopsWhenTheCameraIsDisabled()
	{
		Host host = Host.Start();
		Camera cam = host.m_MainCamera.GetComponent<Camera>();
		Vector3 start = cam.transform.position;
		CameraCutManager.Instance.PlayCameraCutSequence("ScrollStart");
		host.m_CameraShakeManager.CameraShakeIndef(1, cam);
		host.Run(2);
		Assert.False(CameraCutManager.IsCameraCutRunning);
		Assert.NotEqual(start, cam.transform.position);
		cam.enabled = false;
		host.Run(2);
		Assert.Equal(start, cam.transform.position);
	}

	// J69: a level the manager has no settings for is refused before any shake starts.
	[Fact]
	public void UnknownShakeLevelIsRefused()
	{
		Host host = Host.Start();
		Camera cam = host.m_MainCamera.GetComponent<Camera>();
		Vector3 start = cam.transform.position;
		Assert.Throws<System.IndexOutOfRangeException>(() => host.m_CameraShakeManager.CameraShake(host.m_CameraShakeManager.m_CameraShakeLevels.Length, cam));
		host.Run(3);
		Assert.Equal(start, cam.transform.position);
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Records where its object stood each time a camera drew it (the engine's OnWillRenderObject).</summary>
public class RenderProbe : MonoBehaviour
{
	public static List<Vector3> s_Seen = new List<Vector3>();

	void OnWillRenderObject()
	{
		s_Seen.Add(transform.position);
	}
}

public class CameraTests
{
	static void AssertNear(Vector3 _expected, Vector3 _actual)
	{
		Assert.True(Vector3.Distance(_expected, _actual) < 0.001f, "expected " + _expected + ", got " + _actual);
	}

	// J70: one camera per name and size, each 1000 units further along x, disabled and deferred, with its render texture.
	[Fact]
	public void OffscreenCamerasArePooledPerNameAndSize()
	{
		Host host = Host.Start();
		OffscreenCamManager manager = host.BuildOffscreenCameras();
		OffscreenCamera a = OffscreenCamManager.Instance.GetOSC("hero", 256, 256);
		OffscreenCamera c = manager.GetOSC("hero", 128, 64);
		Assert.Same(a, manager.GetOSC("hero", 256, 256));
		Assert.NotSame(a, c);
		Assert.Same(manager.transform, a.transform.parent);
		Assert.Equal(new Vector3(1000f, 0f, 0f), a.transform.localPosition);
		Assert.Equal(new Vector3(2000f, 0f, 0f), c.transform.localPosition);
		Assert.Equal(128, c.m_RenderTexture.width);
		Assert.Equal(64, c.m_RenderTexture.height);
		Camera cam = a.GetComponent<Camera>();
		Assert.False(cam.enabled);
		Assert.Equal(RenderingPath.DeferredShading, cam.renderingPath);
	}

	// J70: a portrait snapshot poses a clone (portrait clip at 1 s), puts it where the avatar's portrait camera point
	// says, renders it once into the texture and destroys the clone; the avatar itself is left alone.
	[Fact]
	public void PortraitSnapshotRendersAPosedCloneOnce()
	{
		Host host = Host.Start();
		OffscreenCamManager manager = host.BuildOffscreenCameras();
		CharacterEventListener hero = host.BuildHeroAvatar("Hero", true, new Vector3(5f, 0f, 5f));
		hero.transform.Find("Body").gameObject.AddComponent<RenderProbe>();
		RenderProbe.s_Seen.Clear();
		OffscreenCamera osc = manager.GetOSC("portrait", 128, 128);
		Camera cam = osc.GetComponent<Camera>();
		Texture2D tex = new Texture2D(128, 128, TextureFormat.ARGB32, false);

		osc.Snapshot(hero, tex, "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, true);

		Assert.Equal(1, cam.RenderCount);
		Assert.Same(osc.m_RenderTexture, cam.targetTexture);
		Assert.Single(RenderProbe.s_Seen);
		AssertNear(osc.transform.position + new Vector3(0f, -0.5f, 3f), RenderProbe.s_Seen[0]);
		AnimationClip portrait = hero.m_Animator.runtimeAnimatorController.animationClips[1];
		Assert.Equal(1f, portrait.LastSampledTime);
		GameObject clone = portrait.LastSampledObject;
		Assert.NotSame(hero.gameObject, clone);
		CharacterEventListener cloneListener = clone.GetComponent<CharacterEventListener>();
		Assert.Equal(CharacterEventListener.DisplayLayer.Overlay, cloneListener.m_DisplayLayer);
		Assert.Equal(AnimatorCullingMode.AlwaysAnimate, cloneListener.m_Animator.cullingMode);
		Assert.True(clone.GetComponentInChildren<SkinnedMeshRenderer>(true).updateWhenOffscreen);
		Assert.Null(osc.m_TargetObject);
		Assert.Null(osc.m_Texture2D);
		host.Run(1);
		Assert.False(clone);
		Assert.True(hero);
		Assert.Equal(AnimatorCullingMode.CullCompletely, hero.m_Animator.cullingMode);
		Assert.Equal(new Vector3(5f, 0f, 5f), hero.transform.position);
	}

	// J70: an avatar without the named camera point is shot 3 units in front of the camera, and the clone goes away.
	[Fact]
	public void SnapshotWithoutCameraPointShootsInFrontOfTheCamera()
	{
		Host host = Host.Start();
		OffscreenCamManager manager = host.BuildOffscreenCameras();
		CharacterEventListener hero = host.BuildHeroAvatar("Plain", false, Vector3.zero);
		hero.transform.Find("Body").gameObject.AddComponent<RenderProbe>();
		RenderProbe.s_Seen.Clear();
		OffscreenCamera osc = manager.GetOSC("portrait", 64, 64);

		osc.Snapshot(hero, new Texture2D(64, 64, TextureFormat.ARGB32, false), "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, false);

		Assert.Single(RenderProbe.s_Seen);
		AssertNear(osc.transform.position + new Vector3(0f, 1f, 3f), RenderProbe.s_Seen[0]);
		host.Run(1);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<CharacterEventListener>());
	}

	// J70: in the program's own game an enemy's model is posed and rendered once into the texture.
	[Fact]
	public void EnemySnapshotRenders()
	{
		Host host = Host.StartNewGame();
		OffscreenCamera osc = OffscreenCamManager.Instance.GetOSC("enemy", 64, 64);
		osc.Snapshot(FTK_enemyCombatDB.GetDB().GetEntry(FTK_enemyCombat.ID.batA), new Texture2D(64, 64, TextureFormat.ARGB32, false), "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, true);
		Assert.Equal(1, osc.GetComponent<Camera>().RenderCount);
		Assert.Same(osc.m_RenderTexture, osc.GetComponent<Camera>().targetTexture);
	}

	// J70: a loot icon is placed on the target holder turned 180°, rendered once, and stays until Clear.
	[Fact]
	public void LootSnapshotKeepsTheItemUntilClear()
	{
		Host host = Host.Start();
		OffscreenCamera osc = host.BuildOffscreenCameras().GetOSC("loot", 64, 64);
		osc.Snapshot(FTK_itembase.ID.ancientStaff, new Texture2D(64, 64, TextureFormat.ARGB32, false));
		GameObject item = osc.m_TargetObject;
		Assert.Equal("ancientStaff", item.name);
		Assert.Same(osc.m_TargetTransform, item.transform.parent);
		AssertNear(new Vector3(0f, 0f, -1f), item.transform.forward);
		Assert.Equal(1, osc.GetComponent<Camera>().RenderCount);
		host.Run(2);
		Assert.True(item);
		Assert.Equal(1, osc.GetComponent<Camera>().RenderCount);
		osc.Clear();
		host.Run(1);
		Assert.False(item);
	}

	// J70: a stream hands out the camera's render texture and renders every frame until stopped.
	[Fact]
	public void StreamRendersEveryFrameUntilStopped()
	{
		Host host = Host.Start();
		OffscreenCamera osc = host.BuildOffscreenCameras().GetOSC("loot", 64, 64);
		Camera cam = osc.GetComponent<Camera>();
		osc.SetTargetObject(FTK_itembase.ID.ancientStaff);
		GameObject item = osc.m_TargetObject;
		RawImage image = new GameObject("LootImage").AddComponent<RawImage>();
		Assert.Same(osc.m_RenderTexture, osc.StartRenderStream(image));
		host.Run(3);
		Assert.Equal(4, cam.RenderCount);
		osc.StopStream();
		host.Run(2);
		Assert.Equal(4, cam.RenderCount);
		Assert.False(item);
	}

	// J70: with ForceSnapShot the stream becomes a texture of the image's size times the AA factor, rendered now and
	// on two more frames, then the target is cleared.
	[Fact]
	public void ForcedSnapshotStreamRendersThreeFramesThenClears()
	{
		Host host = Host.Start();
		OffscreenCamera osc = host.BuildOffscreenCameras().GetOSC("hero", 64, 64);
		FTKHub.Instance.m_OffscreenAA = 2;
		Camera cam = osc.GetComponent<Camera>();
		CharacterEventListener hero = host.BuildHeroAvatar("Hero", true, Vector3.zero);
		osc.SetTargetObject(hero, "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, true);
		GameObject clone = osc.m_TargetObject;
		RawImage image = new GameObject("Portrait").AddComponent<RawImage>();
		image.rectTransform.sizeDelta = new Vector2(32f, 16f);
		OffscreenCamera.ForceSnapShot = true;
		try
		{
			Texture tex = osc.StartRenderStream(image);
			Assert.Same(image.texture, tex);
			Assert.Equal(64, tex.width);
			Assert.Equal(32, tex.height);
			host.Run(4);
			Assert.Equal(3, cam.RenderCount);
			Assert.Null(osc.m_TargetObject);
			Assert.False(clone);
		}
		finally
		{
			OffscreenCamera.ForceSnapShot = false;
		}
	}

	// J70: a mini diorama is taken from the hub's pool, shot from its "Start" point while streaming, and handed back
	// hidden (not destroyed) when stopped.
	[Fact]
	public void MiniDioramaIsShotFromItsStartPointAndReturnedToThePool()
	{
		Host host = Host.Start();
		OffscreenCamera osc = host.BuildOffscreenCameras().GetOSC("diorama", 64, 64);
		Camera cam = osc.GetComponent<Camera>();
		Transform pool = FTKHub.Instance.m_DioramaObjects;
		GameObject town = pool.Find("Diorama_Town").gameObject;
		Transform start = town.transform.Find("CameraShotManager/Start");
		osc.SetTargetMiniDiorama("Diorama_Town", new Texture2D(64, 64, TextureFormat.ARGB32, false));
		Assert.True(town.activeSelf);
		AssertNear(start.position, osc.transform.position);
		Assert.Equal(1, cam.RenderCount);
		host.Run(2);
		Assert.Equal(3, cam.RenderCount);
		osc.Stop();
		host.Run(1);
		Assert.True(town);
		Assert.False(town.activeSelf);
		Assert.Same(pool, town.transform.parent);
		Assert.Equal(3, cam.RenderCount);
	}

	// J71 (issue 31): the main camera's frame grabber, off until started, caps the frame time at 1/FPS and writes the
	// main camera to one numbered PNG per frame.
	[Fact]
	public void CaptureFrameWritesOnePngPerFrame()
	{
		Host host = Host.Start();
		string dir = Path.Combine(Path.GetTempPath(), "hE-capture-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		try
		{
			string root = Path.GetFullPath(Path.Combine(Application.dataPath, ".."));
			CaptureFrame capture = host.m_MainCamera.GetComponent<CaptureFrame>();
			capture.m_SavePath = Path.GetRelativePath(root, dir);
			capture.m_FPS = 60;
			host.Run(2);
			Assert.Empty(Directory.GetFiles(dir));
			capture.m_StartCapture = true;
			host.Run(3);
			capture.m_StartCapture = false;
			host.Run(2);
			Assert.Equal(1f / 60f, Time.maximumDeltaTime);
			Assert.Equal(1f / 60f, Time.deltaTime);
			Assert.Equal(3, host.m_MainCamera.GetComponent<Camera>().RenderCount);
			string[] files = Directory.GetFiles(dir);
			Array.Sort(files);
			Assert.Equal(new[] { "a0000.png", "a0001.png", "a0002.png" }, Array.ConvertAll(files, Path.GetFileName));
			foreach (string file in files)
			{
				Texture2D png = new Texture2D(1, 1, TextureFormat.RGB24, false);
				Assert.True(png.LoadImage(File.ReadAllBytes(file)));
				Assert.Equal(capture.m_Width, png.width);
				Assert.Equal(capture.m_Height, png.height);
			}
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	// J72 (issue 31): the scene's OnOffManager registers the select-screen camera under it (Instance and its Camera), and
	// a renderer's WillRenderNotifier hands the render call on to its avatar.
	[Fact]
	public void SelectCameraRegistersAndRenderIsForwardedToTheAvatar()
	{
		Host host = Host.Start();
		SelectScreenCamera select = UnityEngine.Object.FindObjectOfType<SelectScreenCamera>();
		Assert.NotNull(select.GetComponentInParent<OnOffManager>());
		Assert.Same(select, SelectScreenCamera.Instance);
		Assert.Same(select.GetComponent<Camera>(), select.m_Camera);
		CharacterEventListener hero = host.BuildHeroAvatar("Hero", true, new Vector3(0f, -1f, 5f));
		hero.m_OffscreenCamera = host.BuildOffscreenCameras().GetOSC("hero", 64, 64);
		hero.m_UpdateOffscreen = false;
		SelectScreenCamera.Instance.m_Camera.Render();
		Assert.True(hero.m_UpdateOffscreen);
	}
}

/*
 * Renders one staged target object into a render texture and can copy the result into a Texture2D.
 * Callers stage a target with Snapshot, SetTargetObject or SetTargetMiniDiorama, which place it in
 * front of this camera; StartRenderStream then renders it every Update until Stop. The Camera
 * component is kept disabled and draws only through DoRender. m_TargetType tells Clear whether to
 * destroy the target or return a shared diorama, and m_RenderOneFrame counts down the renders left
 * before the target is released.
 */
using GridEditor;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OffscreenCamera : MonoBehaviour
{
	/// <summary>
	/// When set, StartRenderStream fills a texture over a few frames and does not stream live.
	/// </summary>
	public static bool ForceSnapShot;

	/// <summary>
	/// Parent for loot items; Clear destroys an object under it without touching the parent.
	/// </summary>
	public Transform m_TargetTransform;

	public bool m_IsRendering;

	/// <summary>
	/// Each Update with a positive count renders once and counts down; at zero the texture link is
	/// dropped and the target cleared.
	/// </summary>
	public int m_RenderOneFrame;

	[NonSerialized]
	public RenderTexture m_RenderTexture;

	[NonSerialized]
	public Texture2D m_Texture2D;

	[NonSerialized]
	public GameObject m_TargetObject;

	[NonSerialized]
	public bool m_InUse;

	private Camera m_Camera;

	private GameObject m_ActiveMiniDiorama;

	private OffscreenCamera.TargetType m_TargetType;

	private int m_Width;

	private int m_Height;

	public bool test;

	private List<OffscreenCamera.SnapShotRequest> m_Requests = new List<OffscreenCamera.SnapShotRequest>();

	/// <summary>
	/// Must run before rendering, because Update skips work and DoRender draws nothing without
	/// m_RenderTexture.
	/// </summary>
	public void Init(int _w, int _h)
	{
		m_Width = _w;
		m_Height = _h;
		m_RenderTexture = new RenderTexture(m_Width, m_Height, 24);
	}

	private void Awake()
	{
		m_Camera = base.GetComponent<Camera>();
		m_Camera.renderingPath = RenderingPath.DeferredShading;
		// Disabled so Unity never renders it on its own.
		m_Camera.enabled = false;
		m_IsRendering = false;
	}

	/// <summary>
	/// Example: a ForceSnapShot stream sets the count to 2; the first Update renders and leaves 1,
	/// and the second renders, reaches 0 and calls Stop.
	/// </summary>
	private void Update()
	{
		if (!m_IsRendering && m_RenderOneFrame == 0)
		{
			return;
		}
		if (m_RenderTexture == null)
		{
			return;
		}
		DoRender();
		if (m_RenderOneFrame > 0)
		{
			m_RenderOneFrame--;
			if (m_RenderOneFrame == 0)
			{
				m_Texture2D = null;
				Stop();
			}
		}
	}

	/// <summary>
	/// ReadPixels reads from RenderTexture.active, so the camera's target is made active for the
	/// render and copy, then the previous active texture is restored. The copy covers the
	/// Texture2D's size from the origin, and Apply uploads it.
	/// </summary>
	public void DoRender()
	{
		m_Camera.targetTexture = m_RenderTexture;
		RenderTexture active = RenderTexture.active;
		RenderTexture.active = m_Camera.targetTexture;
		m_Camera.Render();
		if (m_Texture2D)
		{
			m_Texture2D.ReadPixels(new Rect(0f, 0f, m_Texture2D.width, m_Texture2D.height), 0, 0);
			m_Texture2D.Apply();
		}
		RenderTexture.active = active;
	}

	private void SetRenderTexture(Texture2D _texture)
	{
		m_Texture2D = _texture;
	}

	private RenderTexture GetRenderStream()
	{
		return m_RenderTexture;
	}

	private void InstantiateTarget(FTK_itembase.ID _itemID)
	{
		// The loot display object is activated and moved to the encounter layer.
		m_TargetObject = FTKHub.Instance.CreateLootDisplayObject(_itemID).gameObject;
		m_TargetObject.SetActive(true);
		FTKHub.SetEncounterLayer(m_TargetObject);
	}

	private void InstantiateTarget(MiniHexInfo _poi, CharacterEventListener.DisplayLayer _layer)
	{
		// Towns render their database asset. Other points clone their attached object, and enemies
		// on them are wired back to this camera and start their intro animation.
		if (_poi is MiniHexTown)
		{
			MiniHexTown miniHexTown = (MiniHexTown)((object)_poi);
			m_TargetObject = UnityEngine.Object.Instantiate(miniHexTown.GetTownDBEntry().m_RenderAsset);
		}
		else
		{
			m_TargetObject = UnityEngine.Object.Instantiate(_poi.m_AttachedObject);
			if (_poi.m_MiniHexType == MiniHexInfo.MiniHexType.Enemy || _poi.m_MiniHexType == MiniHexInfo.MiniHexType.EnemyCamp)
			{
				CharacterEventListener component = m_TargetObject.GetComponent<CharacterEventListener>();
				if (component)
				{
					component.m_OffscreenCamera = this;
					component.SetDisplayLayer(CharacterEventListener.DisplayLayer.Encounter, 0);
					component.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Intro);
				}
			}
		}
		// Parenting under this camera lets SetTargetPosition and Clear find the target.
		m_TargetObject.transform.parent = base.transform;
		FTKHub.SetEncounterLayer(m_TargetObject);
	}

	/// <summary>
	/// Walks the clip's events in array order. Each frame it fires every "Foley" event whose time
	/// has passed, sending its string to the audio manager, then adds deltaTime. It ends after the
	/// last event, or after one frame if there are none.
	/// </summary>
	private IEnumerator PlayIntoSoundCoroutine(AnimationClip _clip)
	{
		int nextEvent = 0;
		float playTime = 0f;
		do
		{
			bool done = false;
			while (!done && nextEvent < _clip.events.Length)
			{
				AnimationEvent animEvent = _clip.events[nextEvent];
				if (animEvent.time > (double)playTime)
				{
					done = true;
				}
				else
				{
					if (animEvent.functionName == "Foley")
					{
						AudioManager.Instance.AudioEvent(animEvent.stringParameter, null);
					}
					nextEvent++;
				}
			}
			playTime += Time.deltaTime;
			yield return null;
		}
		while (nextEvent < _clip.events.Length);
		yield break;
	}

	private void InstantiateTarget(CharacterEventListener _avatar, CharacterEventListener.DisplayLayer _layer, int _layerFlag, bool _isPoseState)
	{
		CharacterEventListener clone = UnityEngine.Object.Instantiate<CharacterEventListener>(_avatar);
		// AlwaysAnimate keeps the clone animating even though no enabled camera shows it.
		clone.m_Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		clone.SetVisible(true);
		m_TargetObject = clone.gameObject;
		clone.m_OffscreenCamera = this;
		if (clone.m_EnemyID != FTK_enemyCombat.ID.None)
		{
			// Enemy clones are set up as overworld hexes and scaled evenly by their overworld
			// scale.
			clone.InitializeOverworldHex(clone.m_EnemyID.ToString(), true);
			m_TargetObject.transform.parent = base.transform;
			m_TargetObject.transform.localScale = new Vector3(clone.m_OverworldScale, clone.m_OverworldScale, clone.m_OverworldScale);
		}
		clone.SetDisplayLayer(_layer, _layerFlag);
		clone.m_UseLightProbe = false;
		clone.m_UpdateOffscreen = true;
		FTKUtil.SetLightProbe(clone.gameObject, clone.m_UseLightProbe);
		FTKUtil.SetUpdateOffscreen(clone.gameObject, clone.m_UpdateOffscreen);
		// A character waiting to respawn plays its revive trigger and skips the portrait pose.
		if (clone.m_CharacterOverworld && clone.m_CharacterOverworld.m_WaitForRespawn)
		{
			_isPoseState = false;
			clone.GetComponent<Animator>().SetTrigger("Revive");
		}
		if (_isPoseState && clone.m_Animator)
		{
			AnimationClip x = null;
			// The last clip named "portrait" wins; the pose is set by playing "Portrait" and
			// sampling that clip at one second.
			foreach (AnimationClip animationClip in clone.m_Animator.runtimeAnimatorController.animationClips)
			{
				if (animationClip.name == "portrait")
				{
					x = animationClip;
				}
			}
			if (x)
			{
				clone.m_Animator.Play("Portrait");
				x.SampleAnimation(clone.gameObject, 1f);
			}
		}
	}

	/// <summary>
	/// Finds the first diorama child with the given name, shows it, moves this camera to its shot
	/// manager's "Start" transform, and starts streaming. If no child matches, only the texture is
	/// set.
	/// </summary>
	public void SetTargetMiniDiorama(string _miniDioramaName, Texture2D _texture)
	{
		SetRenderTexture(_texture);
		for (int i = 0; i < FTKHub.Instance.m_DioramaObjects.transform.childCount; i++)
		{
			if (FTKHub.Instance.m_DioramaObjects.GetChild(i).name == _miniDioramaName)
			{
				m_TargetObject = FTKHub.Instance.m_DioramaObjects.GetChild(i).gameObject;
				m_TargetObject.SetActive(true);
				FTKHub.SetEncounterLayer(m_TargetObject);
				CameraShotManager componentInChildren = m_TargetObject.GetComponentInChildren<CameraShotManager>();
				Transform transform = componentInChildren.transform.Find("Start");
				base.transform.position = transform.position;
				base.transform.rotation = transform.rotation;
				m_IsRendering = true;
				m_TargetType = OffscreenCamera.TargetType.MiniDiorama;
				DoRender();
				break;
			}
		}
	}

	/// <summary>
	/// Looks for the camera point in this order: a recursive search by name, then "CameraRoot/"
	/// plus the name, then "CameraRoot/DeadCam" for a character waiting to respawn.
	/// </summary>
	private void SetTargetPosition(string _camName)
	{
		bool foundCamTransform = false;
		Transform camTransform = null;
		// foundByRecursiveSearch is true when the camera transform was found anywhere under the
		// target by the recursive search. In that case the target is re-parented under that
		// transform so the transform sits at the camera origin.
		bool foundByRecursiveSearch = true;
		if (!string.IsNullOrEmpty(_camName))
		{
			camTransform = FTKUtil.FindTransformRecursive(m_TargetObject.transform, _camName);
			if (camTransform == null)
			{
				foundByRecursiveSearch = false;
				camTransform = m_TargetObject.transform.Find("CameraRoot/" + _camName);
			}
		}
		if (camTransform == null)
		{
			CharacterEventListener component = m_TargetObject.GetComponent<CharacterEventListener>();
			if (component && component.m_CharacterOverworld && component.m_CharacterOverworld.m_WaitForRespawn)
			{
				camTransform = m_TargetObject.transform.Find("CameraRoot/DeadCam");
				foundByRecursiveSearch = false;
			}
		}
		if (camTransform)
		{
			if (foundByRecursiveSearch)
			{
				// The point lies under the target, so it is detached first to avoid a parent loop;
				// the result is this camera, then the point, then the target, so the target is
				// seen from the point's pose.
				camTransform.parent = null;
				m_TargetObject.transform.parent = camTransform;
				camTransform.transform.parent = base.transform;
				camTransform.localPosition = Vector3.zero;
				camTransform.localRotation = Quaternion.identity;
			}
			else
			{
				// The target is parented under the point only to read its pose relative to the
				// point. That pose is copied under this camera, and the point goes back to its old
				// parent.
				Transform parent = camTransform.transform.parent;
				camTransform.transform.parent = null;
				m_TargetObject.transform.parent = camTransform;
				Vector3 targetLocalPosition = m_TargetObject.transform.localPosition;
				Quaternion targetLocalRotation = m_TargetObject.transform.localRotation;
				Vector3 targetLocalScale = m_TargetObject.transform.localScale;
				m_TargetObject.transform.parent = base.transform;
				m_TargetObject.transform.localPosition = targetLocalPosition;
				m_TargetObject.transform.localRotation = targetLocalRotation;
				m_TargetObject.transform.localScale = targetLocalScale;
				camTransform.transform.parent = parent;
			}
			foundCamTransform = true;
		}
		if (!foundCamTransform)
		{
			UnityEngine.Debug.Log("No camera transform found for " + m_TargetObject.name);
			m_TargetObject.transform.parent = base.transform;
			// With no camera point, the target is placed three units in front of the camera.
			m_TargetObject.transform.localPosition = Vector3.forward * 3f;
		}
	}

	/// <summary>
	/// Only sets the texture and type; it does not render.
	/// </summary>
	private void SnapshotInternal(Texture2D _texture)
	{
		SetRenderTexture(_texture);
		m_TargetType = OffscreenCamera.TargetType.Normal;
	}

	public void Snapshot(FTK_enemyCombat _ec, Texture2D _texture, string _camName, CharacterEventListener.DisplayLayer _layer, int _layerFlag, bool _isPoseState)
	{
		GameObject enemyPrefab = FTKHub.Instance.GetEnemyPrefab(_ec.m_ID);
		Snapshot(enemyPrefab.GetComponentInChildren<CharacterEventListener>(), _texture, _camName, _layer, _layerFlag, _isPoseState);
	}

	/// <summary>
	/// Renders once at once, then Stop destroys the clone, so the image is kept only in _texture
	/// and m_RenderTexture.
	/// </summary>
	public void Snapshot(CharacterEventListener _avatar, Texture2D _texture, string _camName, CharacterEventListener.DisplayLayer _layer, int _layerFlag, bool _isPoseState)
	{
		if (_isPoseState)
		{
			SetRenderTexture(_texture);
			InstantiateTarget(_avatar, _layer, _layerFlag, _isPoseState);
			SetTargetPosition(_camName);
			m_TargetType = OffscreenCamera.TargetType.Normal;
			DoRender();
			m_Texture2D = null;
			Stop();
		}
		else
		{
			SetRenderTexture(_texture);
			InstantiateTarget(_avatar, _layer, _layerFlag, _isPoseState);
			SetTargetPosition(_camName);
			m_TargetType = OffscreenCamera.TargetType.Normal;
			DoRender();
			m_Texture2D = null;
			Stop();
		}
	}

	public void Snapshot(FTK_itembase.ID _itemID, Texture2D _texture)
	{
		SetRenderTexture(_texture);
		InstantiateTarget(_itemID);
		FTK_itembase itemBase = FTK_itembase.GetItemBase(_itemID);
		if (itemBase.m_ObjectType == FTK_itembase.ObjectType.weapon)
		{
			Weapon componentInChildren = m_TargetObject.GetComponentInChildren<Weapon>();
			// A bow's string mesh is generated before the render so it shows in the image.
			if (componentInChildren && componentInChildren.m_BowStringRenderer)
			{
				componentInChildren.m_BowStringRenderer.GenMeshSnapShot();
			}
		}
		m_TargetObject.transform.parent = m_TargetTransform;
		m_TargetObject.transform.localPosition = Vector3.zero;
		m_TargetObject.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		m_TargetType = OffscreenCamera.TargetType.Normal;
		DoRender();
		// Unlike the avatar snapshot, the item stays staged and is not cleared.
		m_Texture2D = null;
	}

	public Texture StartRenderStream(RawImage _ri)
	{
		if (OffscreenCamera.ForceSnapShot)
		{
			if (_ri.texture == null)
			{
				// The size is the rect times the offscreen AA factor; a 128 by 64 rect with factor
				// 2 gives 256 by 128.
				_ri.texture = new Texture2D((int)_ri.rectTransform.rect.width * FTKHub.Instance.m_OffscreenAA, (int)_ri.rectTransform.rect.height * FTKHub.Instance.m_OffscreenAA, TextureFormat.ARGB32, true, false);
				_ri.texture.wrapMode = TextureWrapMode.Clamp;
			}
			SnapshotInternal((Texture2D)_ri.texture);
			DoRender();
			// Renders now, then two more times in Update before the target is released.
			m_RenderOneFrame = 2;
			return _ri.texture;
		}
		m_IsRendering = true;
		// Streaming returns the live render texture for the caller to display.
		RenderTexture renderStream = GetRenderStream();
		DoRender();
		return renderStream;
	}

	private IEnumerator SnapShotOneFrame(Texture2D _texture)
	{
		// Waits one frame before setting the texture.
		yield return null;
		SnapshotInternal(_texture);
		yield break;
	}

	/// <summary>
	/// These overloads stage a target without rendering; StartRenderStream renders it.
	/// </summary>
	public void SetTargetObject(MiniHexInfo _poi, string _camName, CharacterEventListener.DisplayLayer _displayLayer)
	{
		InstantiateTarget(_poi, _displayLayer);
		SetTargetPosition(_camName);
		m_TargetType = OffscreenCamera.TargetType.Normal;
	}

	public void SetTargetObject(CharacterEventListener _avatar, string _camName, CharacterEventListener.DisplayLayer _displayLayer, int _layerFlag, bool _IsPortrait)
	{
		InstantiateTarget(_avatar, _displayLayer, _layerFlag, _IsPortrait);
		SetTargetPosition(_camName);
		m_TargetType = OffscreenCamera.TargetType.Normal;
	}

	public void SetTargetObject(FTK_itembase.ID _lootItem)
	{
		InstantiateTarget(_lootItem);
		m_TargetObject.transform.parent = m_TargetTransform;
		m_TargetObject.transform.localPosition = Vector3.zero;
		m_TargetObject.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		m_TargetType = OffscreenCamera.TargetType.Normal;
	}

	public void StopStream()
	{
		Stop();
	}

	/// <summary>
	/// A normal target is hidden and destroyed. If its parent is a camera point set by
	/// SetTargetPosition, that parent is destroyed and takes the target with it. A diorama is
	/// returned to the shared diorama parent and hidden for reuse.
	/// </summary>
	public void Clear()
	{
		if (m_TargetObject)
		{
			if (m_TargetType == OffscreenCamera.TargetType.Normal)
			{
				m_TargetObject.gameObject.SetActive(false);
				GameObject gameObject = m_TargetObject.gameObject;
				if (m_TargetObject.transform.parent != m_TargetTransform && m_TargetObject.transform.parent != base.transform)
				{
					gameObject = m_TargetObject.transform.parent.gameObject;
				}
				UnityEngine.Object.Destroy(gameObject);
			}
			else if (m_TargetType == OffscreenCamera.TargetType.MiniDiorama)
			{
				m_TargetObject.transform.parent = FTKHub.Instance.m_DioramaObjects.transform;
				m_TargetObject.SetActive(false);
			}
		}
		m_TargetObject = null;
	}

	/// <summary>
	/// m_RenderOneFrame is not reset here.
	/// </summary>
	public void Stop()
	{
		Clear();
		m_IsRendering = false;
	}

	private class SnapShotRequest
	{
	}

	/// <summary>
	/// Chooses how Clear disposes of the target.
	/// </summary>
	public enum TargetType
	{
		Normal,
		MiniDiorama
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The camera and debug tools' scene objects: the offscreen camera pool (its camera prefab, the hub's mini dioramas),
/// a hero avatar to photograph, the cheat object with the UI it hides, the diorama test rig and the hex-marker baker.
/// Each builder reuses what the scene already has (FindObjectOfType) and makes the rest.
/// </summary>
public partial class Host
{
	static T CamEnsure<T>(string _name) where T : Component
	{
		T found = Object.FindObjectOfType<T>();
		return found != null ? found : new GameObject(_name).AddComponent<T>();
	}

	static GameObject CamChild(Transform _parent, string _name, Vector3 _localPos)
	{
		GameObject go = new GameObject(_name);
		go.transform.SetParent(_parent, false);
		go.transform.localPosition = _localPos;
		return go;
	}

	/// <summary>
	/// The offscreen camera manager with its camera prefab (a disabled-at-wake Camera, OffscreenCamera and a "Target"
	/// holder 3 units in front for loot), and the hub's pool of mini dioramas: "Diorama_Town" (hidden) with a
	/// CameraShotManager whose "Start" point the camera moves to.
	/// </summary>
	public OffscreenCamManager BuildOffscreenCameras()
	{
		Resources.RegisterPrefab("OffscreenCamera", () =>
		{
			GameObject go = new GameObject("OffscreenCamera");
			go.AddComponent<Camera>();
			OffscreenCamera osc = go.AddComponent<OffscreenCamera>();
			osc.m_TargetTransform = CamChild(go.transform, "Target", new Vector3(0f, 0f, 3f)).transform;
			return go;
		});
		OffscreenCamManager manager = CamEnsure<OffscreenCamManager>("OffscreenCamManager");
		manager.m_OffscreenCameraPrefab = Resources.Load<OffscreenCamera>("OffscreenCamera");
		FTKHub hub = CamEnsure<FTKHub>("FTKHub");
		if (hub.m_DioramaObjects == null)
		{
			hub.m_DioramaObjects = new GameObject("DioramaObjects").transform;
			hub.m_DioramaObjects.position = new Vector3(0f, -500f, 0f);
		}
		if (hub.m_DioramaObjects.Find("Diorama_Town") == null)
		{
			GameObject town = CamChild(hub.m_DioramaObjects, "Diorama_Town", Vector3.zero);
			CamChild(town.transform, "Ground", Vector3.zero).AddComponent<MeshRenderer>();
			GameObject shots = CamChild(town.transform, "CameraShotManager", Vector3.zero);
			shots.AddComponent<CameraShotManager>();
			GameObject start = CamChild(shots.transform, "Start", new Vector3(0f, 2f, -6f));
			start.transform.rotation = Quaternion.Euler(15f, 0f, 0f);
			town.SetActive(false);
		}
		return manager;
	}

	/// <summary>
	/// A hero avatar in the scene: CharacterEventListener with an Animator whose controller holds a "portrait" clip, a
	/// skinned "Body" whose WillRenderNotifier forwards to the listener, and (when asked) the portrait camera point
	/// "CameraRoot/Portrait" 1.5 up and 3 in front, looking back at the hero.
	/// </summary>
	public CharacterEventListener BuildHeroAvatar(string _name, bool _withCameraRoot, Vector3 _position)
	{
		GameObject go = new GameObject(_name);
		go.transform.position = _position;
		CharacterEventListener avatar = go.AddComponent<CharacterEventListener>();
		avatar.m_Animator = go.AddComponent<Animator>();
		avatar.m_Animator.cullingMode = AnimatorCullingMode.CullCompletely;
		AnimationClip portrait = new AnimationClip();
		portrait.name = "portrait";
		AnimationClip idle = new AnimationClip();
		idle.name = "idle";
		avatar.m_Animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new AnimationClip[] { idle, portrait } };
		GameObject body = CamChild(go.transform, "Body", new Vector3(0f, 1f, 0f));
		body.AddComponent<SkinnedMeshRenderer>();
		body.AddComponent<WillRenderNotifier>().m_Avatar = avatar;
		if (_withCameraRoot)
		{
			GameObject root = CamChild(go.transform, "CameraRoot", Vector3.zero);
			CamChild(root.transform, "Portrait", new Vector3(0f, 1.5f, 3f)).transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		}
		return avatar;
	}

	/// <summary>The scene's cheat object, in a development or a release build.</summary>
	public GameCheat BuildGameCheat(bool _development)
	{
		FTKVersion.Instance.m_BuildType = _development ? FTKVersion.BuildType.Development : FTKVersion.BuildType.Release;
		return GameCheat.Instance;
	}

	/// <summary>
	/// The diorama test rig: "Avatars" holding the four test characters (a CharacterDummy root with a model that has
	/// the CharacterEventListener) and one other hero; their weapons; and DioramaTesting whose second diorama
	/// (m_DioramaIndex 1, hidden) has the "targets/…" points and a CameraShotManager with "Start".
	/// </summary>
	public DioramaTesting BuildDioramaTesting(out Transform _otherAvatar)
	{
		Transform avatars = new GameObject("Avatars").transform;
		GameObject rig = new GameObject("DioramaTesting");
		rig.SetActive(false);
		DioramaTesting testing = rig.AddComponent<DioramaTesting>();
		testing.m_Camera = Camera.main;
		testing.m_Player1 = DioramaTestCharacter(avatars, "Player1");
		testing.m_Player2 = DioramaTestCharacter(avatars, "Player2");
		testing.m_Player3 = DioramaTestCharacter(avatars, "Player3");
		testing.m_Enemy = DioramaTestCharacter(avatars, "Enemy");
		_otherAvatar = DioramaTestCharacter(avatars, "OtherHero");
		testing.m_Player1Weapon = new GameObject("Sword").AddComponent<Weapon>().transform;
		testing.m_Player2Weapon = new GameObject("Bow").AddComponent<Weapon>().transform;
		testing.m_Player3Weapon = new GameObject("Staff").AddComponent<Weapon>().transform;
		testing.m_EnemyWeapon = new GameObject("Club").AddComponent<Weapon>().transform;
		CamChild(rig.transform, "Diorama_Forest", Vector3.zero).SetActive(false);
		GameObject diorama = CamChild(rig.transform, "Diorama_Plains", new Vector3(0f, 0f, 200f));
		Transform targets = CamChild(diorama.transform, "targets", Vector3.zero).transform;
		CamChild(targets, "Player 1_target", new Vector3(-3f, 0f, -2f));
		CamChild(targets, "Player 2_target", new Vector3(-4f, 0f, 0f));
		CamChild(targets, "Player 3_target", new Vector3(-3f, 0f, 2f));
		CamChild(targets, "enemy_target", new Vector3(4f, 0.5f, 0f));
		GameObject shots = CamChild(diorama.transform, "CameraShotManager", Vector3.zero);
		shots.AddComponent<CameraShotManager>();
		CamChild(shots.transform, "Start", new Vector3(0f, 3f, -10f)).transform.rotation = Quaternion.Euler(10f, 0f, 0f);
		diorama.SetActive(false);
		testing.m_DioramaIndex = 1;
		rig.SetActive(true);
		return testing;
	}

	static Transform DioramaTestCharacter(Transform _avatars, string _name)
	{
		GameObject go = CamChild(_avatars, _name, Vector3.zero);
		go.AddComponent<PhotonView>();
		go.AddComponent<CharacterDummy>();
		CamChild(go.transform, "Model", Vector3.zero).AddComponent<CharacterEventListener>();
		return go.transform;
	}

	/// <summary>The map tile's hex-marker baker with its marker children: three "regHex", a mesh and the "townHex" (before the last "regHex").</summary>
	public HexVector3Array BuildHexMarkers()
	{
		GameObject go = new GameObject("HexMarkers");
		go.transform.position = new Vector3(10f, 0f, 10f);
		HexVector3Array bake = go.AddComponent<HexVector3Array>();
		CamChild(go.transform, "regHex", new Vector3(1f, 0f, 0f));
		CamChild(go.transform, "regHex", new Vector3(-1f, 0f, 0.5f));
		CamChild(go.transform, "Mesh", Vector3.zero).AddComponent<MeshRenderer>();
		CamChild(go.transform, "townHex", new Vector3(0f, 0f, 2f));
		CamChild(go.transform, "regHex", new Vector3(0.5f, 0f, -1f));
		return bake;
	}
}

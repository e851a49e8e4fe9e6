/*
 * Builds, from bare GameObjects, every prefab the game loads by name, and registers one builder
 * per name with Resources.RegisterPrefab. BuildPoi makes the shared base for every point of
 * interest: a PhotonView, the kind's MiniHexInfo component with its type set, and an ActiveFX
 * child. The special builders start from that base and add the children and fields their kinds
 * read, using Child for each nested object and TwoMaterialRenderer where a mesh is tinted. Enemy
 * models and the land tile are built on their own, without a PhotonView.
 */
using System;
using UnityEngine;
using GridEditor;

/// <summary>
/// The prefabs the code loads by name (Resources.Load("MMland"), PhotonNetwork.InstantiateSceneObject("MMtown", ...)):
/// each is the plainest working object — the component the code expects, a PhotonView where it is
/// instantiated over the network, and the blank placeholder children and renderers the code reads.
/// Art comes from the table rows (m_ArtAsset ...), as in the game. Register() is called once by the host.
/// </summary>
public static class PrefabRegistry
{
	public static void Register()
	{
		Resources.RegisterPrefab("MMland", BuildLand);
		// Each lambda builds a new object per call and returns its GameObject, since BuildPoi
		// hands back the typed component.
		Resources.RegisterPrefab("MMtown", () => BuildPoi<MiniHexTown>("MMtown", MiniHexInfo.MiniHexType.Town).gameObject);
		Resources.RegisterPrefab("MMdungeon", () => BuildPoi<MiniHexDungeon>("MMdungeon", MiniHexInfo.MiniHexType.Dungeon).gameObject);
		Resources.RegisterPrefab("MMenemy", () => BuildPoi<MiniHexEnemy>("MMenemy", MiniHexInfo.MiniHexType.Enemy).gameObject);
		Resources.RegisterPrefab("MMenemycamp", BuildEnemyCamp);
		Resources.RegisterPrefab("MMsanctum", () => BuildPoi<MiniHexSanctum>("MMsanctum", MiniHexInfo.MiniHexType.Sanctum).gameObject);
		Resources.RegisterPrefab("MMstonehero", () => BuildPoi<MiniHexStoneHero>("MMstonehero", MiniHexInfo.MiniHexType.StoneHero).gameObject);
		Resources.RegisterPrefab("MMhaunt", () => BuildPoi<MiniHexHaunt>("MMhaunt", MiniHexInfo.MiniHexType.Haunt).gameObject);
		Resources.RegisterPrefab("MMdeadadventurer", () => BuildPoi<MiniHexDeadAdventurer>("MMdeadadventurer", MiniHexInfo.MiniHexType.DeadAdventurer).gameObject);
		Resources.RegisterPrefab("MMsafecamp", BuildSafeCamp);
		Resources.RegisterPrefab("MMboat", BuildBoat);
		Resources.RegisterPrefab("MMairship", BuildAirShip);
		Resources.RegisterPrefab("MMutility", () => BuildPoi<MiniHexUtility>("MMutility", MiniHexInfo.MiniHexType.Utility).gameObject);
		Resources.RegisterPrefab("MMminiencounter", () => BuildPoi<MiniEncounter>("MMminiencounter", MiniHexInfo.MiniHexType.MiniEncounter).gameObject);
		Resources.RegisterPrefab("MMfire", () => BuildPoi<MiniHexFire>("MMfire", MiniHexInfo.MiniHexType.Fire).gameObject);
		Resources.RegisterPrefab("MMchaos", () => BuildPoi<MiniHexChaos>("MMchaos", MiniHexInfo.MiniHexType.Chaos).gameObject);
		Resources.RegisterPrefab("MMcurse", () => BuildPoi<MiniHexCurse>("MMcurse", MiniHexInfo.MiniHexType.Curse).gameObject);
		Resources.RegisterPrefab("MMpoison", () => BuildPoi<MiniHexPoison>("MMpoison", MiniHexInfo.MiniHexType.Poison).gameObject);
		Resources.RegisterPrefab("MMvolcano", () => BuildPoi<MiniHexVolcano>("MMvolcano", MiniHexInfo.MiniHexType.Volcano).gameObject);
		// Not loaded by name in the code: HexGenerator.m_AlluringPoolPrefab and the portal pair the host places.
		Resources.RegisterPrefab("MMalluringpool", BuildAlluringPool);
		Resources.RegisterPrefab("MMportal", BuildPortal);
		// The effect played at both ends of a portal jump (MiniHexPortal via GameLogic.InstantiateGameObjectOnHexland).
		Resources.RegisterPrefab("fxUsePortal", () => { GameObject fx = new GameObject("fxUsePortal"); fx.AddComponent<ParticleSystem>(); return fx; });
		// The enemies' models, loaded by the enemy id (FTKHub.GetEnemyPrefab).
		foreach (FTK_enemyCombat.ID id in Enum.GetValues(typeof(FTK_enemyCombat.ID)))
		{
			// The local made inside the loop gives each lambda its own name. The models get no
			// PhotonView, so PhotonNetwork.Instantiate would refuse them; they are loaded
			// directly.
			string name = id.ToString();
			Resources.RegisterPrefab(name, () => BuildEnemyModel(name));
		}
	}

	/// <summary>An enemy model: an Animator (with its controller) and the CharacterEventListener that plays it.</summary>
	static GameObject BuildEnemyModel(string _name)
	{
		GameObject go = new GameObject(_name);
		Animator animator = go.AddComponent<Animator>();
		// The Animator gets an empty RuntimeAnimatorController, and the listener is wired to that
		// same Animator through m_Animator.
		animator.runtimeAnimatorController = new RuntimeAnimatorController();
		go.AddComponent<CharacterEventListener>().m_Animator = animator;
		return go;
	}

	/// <summary>A tile: HexLand on the "MMland" layer.</summary>
	static GameObject BuildLand()
	{
		GameObject go = new GameObject("MMland");
		// LayerMask.NameToLayer looks the layer up by name, so the project must define an MMland
		// layer.
		go.layer = LayerMask.NameToLayer("MMland");
		go.AddComponent<HexLand>();
		return go;
	}

	/// <summary>A POI: PhotonView, the kind's component and a blank "ActiveFX" child with a particle system.</summary>
	static T BuildPoi<T>(string _name, MiniHexInfo.MiniHexType _type) where T : MiniHexInfo
	{
		GameObject go = new GameObject(_name);
		// The PhotonView is what lets PhotonNetwork.Instantiate and InstantiateSceneObject accept
		// the prefab; both reject one without it.
		go.AddComponent<PhotonView>();
		T poi = go.AddComponent<T>();
		poi.m_MiniHexType = _type;
		poi.m_ActiveFX = Child(go, "ActiveFX");
		poi.m_ActiveFX.AddComponent<ParticleSystem>();
		// The typed component is returned so the special builders below can set their kind's own
		// fields on it.
		return poi;
	}

	static GameObject Child(GameObject _parent, string _name)
	{
		GameObject child = new GameObject(_name);
		// With worldPositionStays false the new child keeps its identity local position, rotation
		// and scale, so it sits exactly on its parent.
		child.transform.SetParent(_parent.transform, false);
		return child;
	}

	/// <summary>A renderer with two blank materials (the kinds tint the second one).</summary>
	static MeshRenderer TwoMaterialRenderer(GameObject _go)
	{
		MeshRenderer renderer = _go.AddComponent<MeshRenderer>();
		// The two entries are separate Material objects, so tinting one leaves the other
		// unchanged.
		renderer.sharedMaterials = new Material[] { new Material((Shader)null), new Material((Shader)null) };
		return renderer;
	}

	static GameObject BuildEnemyCamp()
	{
		MiniHexEnemyCamp camp = BuildPoi<MiniHexEnemyCamp>("MMenemycamp", MiniHexInfo.MiniHexType.EnemyCamp);
		camp.m_CampAssets = new System.Collections.Generic.Dictionary<FTK_enemyCombat.EnemyCampType, GameObject>();
		foreach (FTK_enemyCombat.EnemyCampType type in Enum.GetValues(typeof(FTK_enemyCombat.EnemyCampType)))
		{
			// Every EnemyCampType value gets its own child, named "Camp" plus the value's name, so
			// m_CampAssets has an object for any defined type.
			camp.m_CampAssets[type] = Child(camp.gameObject, "Camp" + type);
		}
		return camp.gameObject;
	}

	static GameObject BuildSafeCamp()
	{
		MiniHexSafeCamp camp = BuildPoi<MiniHexSafeCamp>("MMsafecamp", MiniHexInfo.MiniHexType.SafeCamp);
		// Among these builders, m_DecayOnTimer is set only for the safe camp and the portal.
		camp.m_DecayOnTimer = true;
		GameObject tent = Child(camp.gameObject, "Tent");
		// The one Tent child serves both as the tinted m_Tent renderer and as m_AttachedObject.
		camp.m_Tent = TwoMaterialRenderer(tent);
		camp.m_AttachedObject = tent;
		return camp.gameObject;
	}

	static GameObject BuildBoat()
	{
		MiniHexBoat boat = BuildPoi<MiniHexBoat>("MMboat", MiniHexInfo.MiniHexType.Boat);
		// The sail and the CausticInk particle system hang under the Boat model, while the health
		// bar is a separate child of the root.
		GameObject model = Child(boat.gameObject, "Boat");
		boat.m_AttachedObject = model;
		boat.m_Sail = TwoMaterialRenderer(Child(model, "Sail"));
		boat.m_CausticInkFX = Child(model, "CausticInk").AddComponent<ParticleSystem>();
		GameObject bar = Child(boat.gameObject, "HealthBar");
		// Adding RectTransform replaces the plain Transform, so the bar is laid out as UI before
		// uiBoatHealthOW is added.
		bar.AddComponent<RectTransform>();
		boat.m_BoathHealthBar = bar.AddComponent<uiBoatHealthOW>();
		// The bar points back at its boat, and the boat holds the bar in m_BoathHealthBar, so each
		// can reach the other.
		boat.m_BoathHealthBar.m_Boat = boat;
		boat.m_BoathHealthBar.m_HeightOffset = 2f;
		boat.m_BoathHealthBar.m_Size = 20f;
		// The hierarchy runs HealthBar, then Bar with the uiTransitionBar, then the Main and
		// Change sliders. The Change slider's Fill child is set as its fillRect.
		uiTransitionBar healthBar = Child(bar, "Bar").AddComponent<uiTransitionBar>();
		healthBar.m_MainSlider = Child(healthBar.gameObject, "Main").AddComponent<UnityEngine.UI.Slider>();
		healthBar.m_ChangeSlider = Child(healthBar.gameObject, "Change").AddComponent<UnityEngine.UI.Slider>();
		healthBar.m_ChangeSlider.fillRect = Child(healthBar.m_ChangeSlider.gameObject, "Fill").AddComponent<RectTransform>();
		boat.m_BoathHealthBar.m_HealthBar = healthBar;
		return boat.gameObject;
	}

	static GameObject BuildAirShip()
	{
		MiniHexAirShip ship = BuildPoi<MiniHexAirShip>("MMairship", MiniHexInfo.MiniHexType.AirShip);
		GameObject model = Child(ship.gameObject, "AirShip");
		// The AirShip component and the Animator sit on the model child, which is also the
		// attached object, not on the root.
		model.AddComponent<AirShip>();
		model.AddComponent<Animator>();
		ship.m_AttachedObject = model;
		ship.m_EntryGates = new string[]
		{
			"OnLoadParty=CheckLoadPartyButton",
			"OnLoadPartyAndLaunch=CheckLoadAndLaunchButton",
			"OnLaunch=CheckLaunchButton",
			"OnLand=CheckLandButton",
		};
		return ship.gameObject;
	}

	static GameObject BuildAlluringPool()
	{
		MiniHexAlluringPool pool = BuildPoi<MiniHexAlluringPool>("MMalluringpool", MiniHexInfo.MiniHexType.AlluringPool);
		pool.m_FX = Child(pool.gameObject, "FX");
		// m_Light holds the child GameObject; the Light component is added to it on the next line.
		pool.m_Light = Child(pool.gameObject, "Light");
		pool.m_Light.AddComponent<Light>();
		GameObject water = Child(pool.gameObject, "Water");
		pool.m_Water = water.AddComponent<MeshRenderer>();
		pool.m_PoolOn = new Material((Shader)null) { name = "PoolOn" };
		pool.m_PoolOff = new Material((Shader)null) { name = "PoolOff" };
		// Two separate materials, PoolOn and PoolOff, are kept on the pool, and the water starts
		// out showing PoolOn.
		pool.m_Water.sharedMaterial = pool.m_PoolOn;
		pool.m_AttachedObject = water;
		return pool.gameObject;
	}

	static GameObject BuildPortal()
	{
		MiniHexPortal portal = BuildPoi<MiniHexPortal>("MMportal", MiniHexInfo.MiniHexType.Portal);
		portal.m_DecayOnTimer = true;
		// The portal's attached object is an empty Portal child with no renderer.
		portal.m_AttachedObject = Child(portal.gameObject, "Portal");
		return portal.gameObject;
	}
}

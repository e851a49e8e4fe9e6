using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Combat: the scene pieces a fight uses (the master's encounter session, the combat diorama of each realm with
/// its sound, the slot row, the battle stance bar, the enemy HUD, the enemies' and the heroes' weapon models) and the
/// player's part in a fight. The dummy's PlayMaker graph is not rebuilt: the session puts the dummy in
/// "Wait For Stance" for its turn, and when the slot roll has played out the host says what the graph would
/// ("action over") through EncounterSessionMC.CombatTurnFinished.
/// </summary>
public partial class Host
{
	public const string CombatDiorama = "combatDiorama";

	public Diorama m_CombatDiorama;

	void BuildCombatScene()
	{
		Child<uiQuestMarkerManager>(FTKUI.Instance.m_MainCanvas.gameObject, "QuestMarkers");
		uiOptionsMenu options = new GameObject("OptionsMenu").AddComponent<uiOptionsMenu>();
		options.m_MainOptions = new GameObject("MainOptions").transform;
		options.m_MainOptions.SetParent(options.transform, false);
		options.m_MainOptions.gameObject.SetActive(false);
		BuildDiorama();
		BuildCombatUI();
		// The combat data the rows point at (assets): each enemy's weapon (with its special attack), the weapons' models.
		foreach (FTK_enemyCombat row in FTK_enemyCombatDB.GetDB().GetArray())
		{
			row.m_WeaponAsset = WeaponModel("EnemyWeapon_" + row.m_ID, Weapon.WeaponType.blunt);
			row.m_WeaponAsset.m_Proficiencies = new List<FTK_proficiencyTable.ID> { FTK_proficiencyTable.ID.powerStrike };
		}
		foreach (FTK_weaponStats2 row in FTK_weaponStats2DB.GetDB().GetArray())
		{
			if (row.m_Prefab == null)
			{
				row.m_Prefab = WeaponModel("Weapon_" + row.m_ID, Weapon.WeaponType.melee).gameObject;
			}
		}
		FTK_itembase boat = FTK_itembase.GetItemBase(FTK_itembase.ID.boat);
		if (boat != null && boat.m_BrokenPrefab == null)
		{
			boat.m_BrokenPrefab = Blank("BrokenBoat");
		}
		FTK_weaponStats2DB.GetDB().GetEntry(FTK_itembase.ID.bluntBone).m_Prefab.GetComponent<Weapon>().m_Proficiencies = new List<FTK_proficiencyTable.ID> { FTK_proficiencyTable.ID.powerStrike };
	}

	/// <summary>A weapon model prefab (a Weapon of that kind; its proficiencies are the row's data).</summary>
	static Weapon WeaponModel(string _name, Weapon.WeaponType _type)
	{
		Resources.RegisterPrefab(_name, () =>
		{
			Weapon weapon = new GameObject(_name).AddComponent<Weapon>();
			weapon.m_WeaponType = _type;
			return weapon.gameObject;
		});
		return Resources.Load<Weapon>(_name);
	}

	/// <summary>The combat diorama (three enemy stands with their attack slides, its sound), listed under every realm's diorama code.</summary>
	void BuildDiorama()
	{
		GameObject managerGo = new GameObject("DioramaManager");
		managerGo.SetActive(false);
		managerGo.AddComponent<DioramaManager>();
		GameObject sceneGo = new GameObject(CombatDiorama);
		sceneGo.transform.SetParent(managerGo.transform, false);
		SceneDiorama scene = sceneGo.AddComponent<SceneDiorama>();
		GameObject dioramaGo = new GameObject("Diorama");
		dioramaGo.transform.SetParent(sceneGo.transform, false);
		dioramaGo.transform.position = new Vector3(0f, -100f, 0f);
		m_CombatDiorama = dioramaGo.AddComponent<Diorama>();
		for (int i = 0; i < GameFlowMC.gMaxEnemies; i++)
		{
			GameObject stand = new GameObject("EnemyTarget" + i);
			stand.transform.SetParent(dioramaGo.transform, false);
			stand.transform.localPosition = new Vector3(2f * i - 3f, 0f, 4f);
			stand.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			stand.AddComponent<DummyAttackSlide>().m_SlideTarget = stand.transform;
			m_CombatDiorama.m_EnemyTargets.Add(stand.transform);
		}
		// The diorama's sound: its ambience; a particle effect whose particles each spawn an emitter (the prefab: an
		// AkGameObj) posting its event; an emitter following the first enemy stand.
		DioramaSound ambience = dioramaGo.AddComponent<DioramaSound>();
		ambience.m_StartEvent = AkEvent("Play_amb_diorama_forest");
		ambience.m_StopEvent = AkEvent("Stop_amb_diorama_forest");
		Resources.RegisterPrefab("ParticleSoundEmitter", () => new GameObject("ParticleSoundEmitter", typeof(AkGameObj)));
		GameObject particlesGo = new GameObject("ParticleSound");
		particlesGo.transform.SetParent(dioramaGo.transform, false);
		particlesGo.AddComponent<ParticleSystem>().Play();
		ParticleSound particleSound = particlesGo.AddComponent<ParticleSound>();
		particleSound.m_SoundObjPrefab = Resources.Load<GameObject>("ParticleSoundEmitter");
		particleSound.m_SoundEvent = AkEvent("Play_sfx_lava_bubble");
		GameObject followerGo = new GameObject("WwiseObject", typeof(AkGameObj));
		followerGo.transform.SetParent(dioramaGo.transform, false);
		followerGo.AddComponent<FTKWwiseObject>().m_FollowObject = m_CombatDiorama.m_EnemyTargets[0];
		scene.m_Prefab = m_CombatDiorama;
		dioramaGo.SetActive(false);
		managerGo.SetActive(true);
		// Every realm's code, and the chaos beast's (and a Demis haunt's) base camp.
		List<string> codes = new List<string> { "baseCH" };
		foreach (FTK_realm row in FTK_realmDB.GetDB().GetArray())
		{
			codes.Add(row.m_DioramaCode);
		}
		foreach (string code in codes)
		{
			if (!string.IsNullOrEmpty(code) && !DioramaManager.Instance.m_DioramaTable.ContainsKey(code))
			{
				DioramaManager.Instance.m_DioramaTable[code] = m_CombatDiorama;
			}
		}
	}

	/// <summary>The combat HUD under the main canvas: slot row (nine slots), slot legend, battle stance bar, enemy HUD.</summary>
	void BuildCombatUI()
	{
		FTKUI ui = FTKUI.Instance;
		GameObject canvas = ui.m_MainCanvas.gameObject;
		ui.m_ActionSlotTarget = Child<RectTransform>(canvas, "ActionSlotTarget");
		ui.m_ActionSlotTarget.localPosition = new Vector3(0f, 100f, 0f);
		ui.m_CombatSlotTarget = Child<RectTransform>(canvas, "CombatSlotTarget");
		ui.m_CombatSlotTarget.localPosition = new Vector3(0f, -100f, 0f);
		foreach (string icon in new[] { "miss", "vexxed", "distract", "illuminate", "darkness", "encourage", "deadslot", "scourgeCslot" })
		{
			ui.m_SlotIcons[icon] = SlotIcon(icon);
		}
		foreach (FTK_weaponStats2.SkillType skill in Enum.GetValues(typeof(FTK_weaponStats2.SkillType)))
		{
			ui.m_SlotIcons[skill.ToString()] = SlotIcon(skill.ToString());
		}

		uiSlotLegend legend = Child<uiSlotLegend>(canvas, "SlotLegend");
		legend.m_LegendRoot = Child<RectTransform>(legend.gameObject, "Root").gameObject;
		legend.m_Title = Child<Text>(legend.gameObject, "Title");
		for (int i = 0; i < 4; i++)
		{
			legend.m_Entries.Add(Child<Text>(legend.gameObject, "Entry" + i));
		}

		GameObject slotsGo = Child<RectTransform>(canvas, "PlayerSlots").gameObject;
		slotsGo.SetActive(false);
		slotsGo.AddComponent<PhotonView>();
		SlotControl slots = slotsGo.AddComponent<SlotControl>();
		slots.m_SlotParent = Child<RectTransform>(slotsGo, "Slots").gameObject;
		slots.m_SlotSuccessSoundID = AkEvent("Play_mus_slot_success");
		slots.m_SlotFailSoundID = AkEvent("Play_mus_slot_fail");
		slots.m_SlotBlank = SlotIcon("blank");
		for (int i = 0; i < slots.m_Slots.Length; i++)
		{
			SlotProperty slot = Child<SlotProperty>(slots.m_SlotParent, "Slot" + i);
			slot.m_result = Child<Image>(slot.gameObject, "Result");
			slot.m_combo = Child<Image>(slot.gameObject, "Combo");
			slots.m_Slots[i] = slot;
		}
		ui.m_PlayerSlots = slots;
		slotsGo.SetActive(true);

		GameObject barGo = Child<RectTransform>(canvas, "BattleStanceButtons").gameObject;
		barGo.SetActive(false);
		uiBattleStanceButtons bar = barGo.AddComponent<uiBattleStanceButtons>();
		bar.m_BattleStanceRoot = Child<RectTransform>(barGo, "Root");
		bar.m_DisplayRoot = bar.m_BattleStanceRoot.gameObject;
		GameObject root = bar.m_DisplayRoot;
		bar.m_FleeButton = BattleButton(root, "Flee", uiBattleButton.BattleButtonType.flee);
		bar.m_EquipRandomButton = BattleButton(root, "EquipRandom", uiBattleButton.BattleButtonType.equiprandom);
		bar.m_PartyHealButton = BattleButton(root, "PartyHeal", uiBattleButton.BattleButtonType.partyheal);
		bar.m_AttackButton = BattleButton(root, "Attack", uiBattleButton.BattleButtonType.attack);
		bar.m_ShieldTauntButton = BattleButton(root, "ShieldTaunt", uiBattleButton.BattleButtonType.shieldtaunt);
		bar.m_ProficiencyButtonMaster = BattleButton(Child<RectTransform>(root, "Proficiencies").gameObject, "Proficiency", uiBattleButton.BattleButtonType.proficiency);
		bar.m_BattleActionDisplay = Child<Text>(root, "ActionName");
		uiBattleButtonInfoPanel info = Child<uiBattleButtonInfoPanel>(root, "InfoPanel");
		info.m_Description = new[] { Child<Text>(info.gameObject, "Description0"), Child<Text>(info.gameObject, "Description1") };
		info.m_DMGRoot = Child<RectTransform>(info.gameObject, "DMG").gameObject;
		info.m_ACCRoot = Child<RectTransform>(info.gameObject, "ACC").gameObject;
		info.m_DamageValue = Child<Text>(info.m_DMGRoot, "Value");
		info.m_ACCValue = Child<Text>(info.m_ACCRoot, "Value");
		info.m_SkillText = Child<Text>(info.gameObject, "Skill");
		info.m_DamageTypeText = Child<Text>(info.gameObject, "DamageType");
		bar.m_InfoPanel = info;
		bar.m_DebugPanel = Child<RectTransform>(root, "DebugPanel").gameObject;
		ui.m_BattleStanceButtons = bar;
		barGo.SetActive(true);

		uiEnemyHud hud = Child<uiEnemyHud>(canvas, "EnemyHud");
		for (int i = 0; i < GameFlowMC.gMaxEnemies; i++)
		{
			GameObject entry = Child<RectTransform>(hud.gameObject, "Enemy" + i).gameObject;
			hud.m_Entries.Add(new uiEnemyHud.EnemyEntry { m_Root = entry, m_Name = Child<Text>(entry, "Name"), m_Health = Child<Text>(entry, "Health") });
		}
		ui.m_EnemyHud = hud;

		// The boat's health bar in a sea encounter.
		GameObject boatGo = new GameObject("BoatHealth", typeof(RectTransform));
		boatGo.SetActive(false);
		boatGo.transform.SetParent(canvas.transform, false);
		uiBoatHealth boatHealth = boatGo.AddComponent<uiBoatHealth>();
		boatHealth.m_DisplayRoot = Child<RectTransform>(boatHealth.gameObject, "Root").gameObject;
		uiTransitionBar bar2 = Child<uiTransitionBar>(boatHealth.m_DisplayRoot, "HealthBar");
		bar2.m_MainSlider = Child<Slider>(bar2.gameObject, "Main");
		bar2.m_ChangeSlider = Child<Slider>(bar2.gameObject, "Change");
		bar2.m_ChangeSlider.fillRect = Child<RectTransform>(bar2.m_ChangeSlider.gameObject, "Fill");
		boatHealth.m_BoatHealthBar = bar2;
		boatHealth.gameObject.SetActive(true);

		ui.m_ItemCardDisplay = Child<uiInventoryItemDisplay>(canvas, "ItemCard");
		ui.m_ItemCardDisplay.m_ItemName = Child<Text>(ui.m_ItemCardDisplay.gameObject, "Name");
		ui.m_ItemCardDisplay.m_CanvasGroup = ui.m_ItemCardDisplay.gameObject.AddComponent<CanvasGroup>();
		ui.m_ItemCardDisplay.gameObject.SetActive(false);
	}

	static Sprite SlotIcon(string _name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(1, 1, TextureFormat.RGBA32, false), new Rect(0f, 0f, 1f, 1f), new Vector2(0f, 0f));
		sprite.name = _name;
		return sprite;
	}

	static uiBattleButton BattleButton(GameObject _parent, string _name, uiBattleButton.BattleButtonType _type)
	{
		GameObject go = new GameObject(_name, typeof(RectTransform));
		go.SetActive(false);
		go.transform.SetParent(_parent.transform, false);
		go.AddComponent<Image>();
		uiBattleButton button = go.AddComponent<uiBattleButton>();
		button.m_Button = go.AddComponent<Button>();
		button.m_Selectable = go.AddComponent<FTKSelectable>();
		button.m_ButtonType = _type;
		go.SetActive(true);
		return button;
	}

	// ---- the player's part ----

	/// <summary>An enemy of that type is spawned on a free land tile beside the hero, and the hero walks onto it.</summary>
	public MiniHexEnemy MeetEnemy(string _enemy)
	{
		HexLand hex = null;
		List<HexLand> near = new List<HexLand>(m_Hero.m_HexLand.m_HexInfo.m_HexLands);
		// The hero's own big hex first; one all sea (aboard a boat) gives the nearest free land around the hero.
		for (int radius = 1; hex == null && radius < 100; radius++)
		{
			foreach (HexLand hl in near)
			{
				if (hl.m_Type == HexLand.Type.Land && !hl.m_POI && !hl.m_AirPOI && hl.m_PlayersInHex.Count == 0)
				{
					hex = hl;
					break;
				}
			}
			m_Hero.m_HexLand.GetRange(radius, HexLand.SelectType.Land, near);
		}
		GameFlowMC.Instance.SpawnEnemyHex(hex.m_ParentIndex, hex.m_Index, _enemy);
		Run(1);
		m_Hero.SnapTo(hex);
		if (hex.GetRealm() != AudioManager.Instance.m_Realm)
		{
			PlayRealmMusic(m_Hero);
		}
		return (MiniHexEnemy)hex.m_POI;
	}

	/// <summary>
	/// The encounter graph's "fight" (or "ambush"): the combat session starts with the returned continuation,
	/// which records the event it goes on with; the combat graph's music plays, the encounter's, then the fight's (which
	/// the session starts), updated after the turns the enemies open with.
	/// </summary>
	public List<string> StartFight(string _event = "fight")
	{
		List<string> done = new List<string>();
		AudioManager.Instance.PlayEnemyEncounter();
		GameFlow.Instance.LocalInitCombatSession(_event, new ContinueFSM((object o) => done.Add(o as string ?? "continue"), ContinueFSM.WaitClients.Self));
		Run(2);
		UpdateCombatMusic();
		return done;
	}

	/// <summary>
	/// The roll _start begins (a click or a Compute call) is played until its last slot is shown; returns the icons of
	/// the shown slots, then plays on until the row resets.
	/// </summary>
	public string[] Roll(Action _start)
	{
		SlotControl slots = FTKUI.Instance.m_PlayerSlots;
		slots.m_HasSlotRolled = false;
		_start();
		RunUntil(() => slots.m_HasSlotRolled);
		List<string> shown = new List<string>();
		foreach (SlotProperty slot in slots.m_Slots)
		{
			if (slot.gameObject.activeSelf)
			{
				// A focused slot stays on its ghost (combo) image; a rolled one shows its result image.
				shown.Add((slot.m_result.gameObject.activeSelf ? slot.m_result : slot.m_combo).sprite.name);
			}
		}
		WaitForSlots();
		return shown.ToArray();
	}

	/// <summary>Plays frames until the player's slot row has finished its roll (the row resets and hides).</summary>
	public void WaitForSlots()
	{
		SlotControl slots = FTKUI.Instance.m_PlayerSlots;
		RunUntil(() => slots.m_HasSlotRolled && !slots.m_SlotRolling && !slots.m_SlotParent.activeSelf);
		Run(2);
	}

	/// <summary>
	/// The hero clicks a battle-stance button; the roll plays out and the dummy graph's "action over" moves the fight on;
	/// the combat music graph updates.
	/// </summary>
	public string[] CombatAction(uiBattleButton _button)
	{
		string[] shown = Roll(_button.m_Button.onClick.Invoke);
		EncounterSessionMC.Instance.CombatTurnFinished();
		Run(1);
		UpdateCombatMusic();
		return shown;
	}

	/// <summary>The hero attacks until one side falls (at most _turns turns); returns whether the fight is over.</summary>
	public bool FightToTheEnd(int _turns = 50)
	{
		for (int i = 0; i < _turns && EncounterSessionMC.Instance.m_IsInCombat; i++)
		{
			CombatAction(FTKUI.Instance.m_BattleStanceButtons.m_AttackButton);
		}
		return !EncounterSessionMC.Instance.m_IsInCombat;
	}
}

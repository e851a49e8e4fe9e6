using GridEditor;
using UnityEngine;

/// <summary>
/// The hero's scene pieces beyond the core host: the hero prefab's effects holder and avatar (the model
/// whose animator plays "Death"), the sound manager, the overlay camera, the third camera-shake level,
/// the yes/no message box and the end-turn button; a second hero, and the hero's combat dummy.
/// </summary>
public partial class Host
{
	/// <summary>StartNewGame's steps with the hero's scene pieces in place before the hero is made.</summary>
	public static Host StartHero(string _name = "Hero")
	{
		Host host = Start();
		host.BuildCharacterScene();
		host.SinglePlayer();
		host.StartOfflineGame();
		host.SelectCharacter();
		host.NewGame(_name);
		return host;
	}

	/// <summary>The sound manager, overlay camera, shake level, message box, end-turn button, and the hero prefab with its FX and avatar.</summary>
	public void BuildCharacterScene()
	{
		BuildAudio();
		FTKHub.Instance.m_OverlayCamera.gameObject.AddComponent<OverlayCamera>();
		// A sanctum that crumbles (used up by a revive) shakes the camera at level 2.
		CameraShakeManager.CameraShakeInfo[] levels = m_CameraShakeManager.m_CameraShakeLevels;
		if (levels.Length < 3)
		{
			System.Array.Resize(ref levels, 3);
			levels[2] = new CameraShakeManager.CameraShakeInfo { m_Duration = 1.5f, m_Magnitude = 1f, m_Smooth = 0.3f };
			m_CameraShakeManager.m_CameraShakeLevels = levels;
		}
		uiGlobalMessage message = Child<uiGlobalMessage>(FTKUI.Instance.m_MainCanvas.gameObject, "GlobalMessage");
		message.m_Root = Child<RectTransform>(message.gameObject, "Root").gameObject;
		message.m_Root.SetActive(false);
		message.m_Message = Child<UnityEngine.UI.Text>(message.m_Root, "Message");
		FTKUI.Instance.m_GlobalMessage = message;
		if (uiEndTurnButton.Instance == null)
		{
			uiEndTurnButton endTurn = Child<uiEndTurnButton>(FTKUI.Instance.m_MainCanvas.gameObject, "EndTurnButton");
			endTurn.m_Button = endTurn.gameObject.AddComponent<UnityEngine.UI.Button>();
		}
		Resources.RegisterPrefab("CharacterOverworld", () =>
		{
			GameObject go = BuildHeroPrefab();
			CharacterOverworld cow = go.GetComponent<CharacterOverworld>();
			cow.m_OverworldDummyFX = go.AddComponent<DummyFX>();
			cow.m_Avatar = Child<CharacterEventListener>(go, "Avatar");
			cow.m_Avatar.m_Animator = cow.m_Avatar.gameObject.AddComponent<Animator>();
			cow.m_Avatar.m_CharacterOverworld = cow;
			return go;
		});
	}

	/// <summary>A second hero of that class on the first hero's hex (the next turn index).</summary>
	public CharacterOverworld AddHero(FTK_playerGameStart.ID _class, string _name)
	{
		int index = FTKHub.Instance.m_CharacterOverworlds.Count;
		CharacterOverworld cow = FTKHub.Instance.CreatePlayer(index, PhotonNetwork.player.ID, _name, (int)_class, 0, 0, Color.white, Color.white, Color.white, false,
			FTK_playerGameStart.SkinType.None, FTK_customizeHelmet.ID.None, FTK_customizeBackpack.ID.None);
		cow.SnapTo(m_Hero.m_HexLand);
		Run(1);
		return cow;
	}

	/// <summary>The hero's combat dummy (model with an animator, effects), set as its current dummy, the hero in combat.</summary>
	public CharacterDummy HeroDummy()
	{
		CharacterDummy dummy = new GameObject("HeroDummy").AddComponent<CharacterDummy>();
		dummy.m_CharacterOverworld = m_Hero;
		dummy.m_DummyFX = dummy.gameObject.AddComponent<DummyFX>();
		dummy.m_EventListener = Child<CharacterEventListener>(dummy.gameObject, "Model");
		dummy.m_EventListener.m_Animator = dummy.m_EventListener.gameObject.AddComponent<Animator>();
		m_Hero.m_CurrentDummy = dummy;
		m_Hero.m_CharacterStats.m_IsInCombat = true;
		return dummy;
	}
}

using GridEditor;
using UnityEngine;

/// <summary>
/// The hero's scene pieces of the main scene: the overlay camera, the yes/no message box and the end-turn
/// button; a second hero, and the hero's combat dummy.
/// </summary>
public partial class Host
{
	/// <summary>The overlay camera, message box and end-turn button (with its tooltip).</summary>
	void BuildCharacterScene()
	{
		FTKHub.Instance.m_OverlayCamera.gameObject.AddComponent<OverlayCamera>();
		uiGlobalMessage message = Child<uiGlobalMessage>(FTKUI.Instance.m_MainCanvas.gameObject, "GlobalMessage");
		message.m_Root = Child<RectTransform>(message.gameObject, "Root").gameObject;
		message.m_Root.SetActive(false);
		message.m_Message = Child<UnityEngine.UI.Text>(message.m_Root, "Message");
		FTKUI.Instance.m_GlobalMessage = message;
		uiEndTurnButton endTurn = Child<uiEndTurnButton>(FTKUI.Instance.m_MainCanvas.gameObject, "EndTurnButton");
		endTurn.m_Button = endTurn.gameObject.AddComponent<UnityEngine.UI.Button>();
		endTurn.m_Button.onClick.AddListener(endTurn.OnEndTurn);
		endTurn.gameObject.AddComponent<uiToolTipEndTurn>().m_EndTurnButton = endTurn;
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

using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// The hero's scene pieces of the main scene: the overlay camera, the yes/no message box and the end-turn
/// button; the hero's turn graph; a second hero, and the hero's combat dummy.
/// </summary>
public partial class Host
{
	/// <summary>The overlay camera, message box (its Yes and No buttons) and end-turn button (with its tooltip, in the main HUD group), off until a turn graph switches it on.</summary>
	void BuildCharacterScene()
	{
		FTKHub.Instance.m_OverlayCamera.gameObject.AddComponent<OverlayCamera>();
		uiGlobalMessage message = Child<uiGlobalMessage>(FTKUI.Instance.m_MainCanvas.gameObject, "GlobalMessage");
		message.m_Root = Child<RectTransform>(message.gameObject, "Root").gameObject;
		message.m_Root.SetActive(false);
		message.m_Message = Child<UnityEngine.UI.Text>(message.m_Root, "Message");
		UIButton("Yes", message.m_Root.transform, message.OnYes);
		UIButton("No", message.m_Root.transform, message.OnNo);
		FTKUI.Instance.m_GlobalMessage = message;
		uiEndTurnButton endTurn = Child<uiEndTurnButton>(uiCanvasGroupGameMain.Instance.gameObject, "EndTurnButton");
		endTurn.m_Button = endTurn.gameObject.AddComponent<UnityEngine.UI.Button>();
		endTurn.interactable = false;
		endTurn.m_Button.onClick.AddListener(endTurn.OnEndTurn);
		endTurn.gameObject.AddComponent<uiToolTipEndTurn>().m_EndTurnButton = endTurn;
	}

	/// <summary>The player clicks the message box's "Yes" or "No" button once the box shows.</summary>
	public void ClickChoice(string _button)
	{
		RunUntil(() => FTKUI.Instance.m_GlobalMessage.m_Root.activeSelf, 600);
		FTKUI.Instance.m_GlobalMessage.m_Root.transform.Find(_button).GetComponent<UnityEngine.UI.Button>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
		Run(1);
	}

	/// <summary>The player clicks the end-turn button (nothing happens while it is off).</summary>
	public void ClickEndTurn()
	{
		uiEndTurnButton.Instance.m_Button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
		Run(1);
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

	/// <summary>
	/// The hero's turn graph (m_TurnEngage, an asset, not rebuilt): each state calls its step and goes on with the
	/// event the step sends. "beginTurn": the start of the turn (the end-turn button off); its "endTurn" (a stay, a skipped turn), as the
	/// end-turn button's, leads to the end of the turn — the player's HUD put away (the button off), class abilities, then upkeep, then a
	/// sanctum's resurrection — after which the turn passes; so do "endTurnNoDisplay" and the respawn choice's "respawnNo".
	/// "Continue", "respawnYes" leave the turn to the player, the end-turn button on (the choice itself leaves it off), and the
	/// music graph plays the hero's music.
	/// </summary>
	class TurnGraph : MonoBehaviour
	{
		public CharacterOverworld m_Cow;
		int m_Seen;

		void Update()
		{
			List<string> sent = m_Cow.m_TurnEngage.SentEvents;
			CharacterStats stats = m_Cow.m_CharacterStats;
			// What a step sends is taken up the next frame, as a graph's transition is.
			int count = sent.Count;
			while (m_Seen < count)
			{
				switch (sent[m_Seen++])
				{
					case "beginTurn":
						stats.CheckStartTurnAction(new ContinueFSM(FTKUtil.GetCurrentSubFSM(m_Cow.m_TurnEngage), "Continue", ContinueFSM.WaitClients.Self));
						break;
					case "Continue":
					case "respawnYes":
						FTKUI.Instance.EnableEndTurnButton(true, m_Cow);
						PlayRealmMusic(m_Cow);
						break;
					case "endTurn":
						stats.DisablePlayerUiElements();
						stats.CheckEndTurnAbilities();
						break;
					case "abilityComplete":
						stats.CheckEndTurnAction();
						break;
					case "actionComplete":
						stats.CheckEndTurnResurrection();
						break;
					case "resurrectionComplete":
					case "endTurnNoDisplay":
					case "respawnNo":
						// The dungeon's graph as the turn passes: with nobody inside standing, everyone on its tile goes out
						// (a fallen hero is then asked at its turn's start to respawn in a town).
						MiniHexDungeon dungeon = m_Cow.GetPOI() as MiniHexDungeon;
						if (m_Cow.IsInDungeon() && dungeon.GetAlivePlayersInside().Count == 0)
						{
							dungeon.RPCAllSelf("SetAllEnteredDungeon", false);
						}
						GameFlow.Instance.EndTurn();
						break;
				}
			}
		}
	}

	static readonly string[] gTurnSteps = { "beginTurn", "Continue", "endTurn", "endTurnNoDisplay", "respawnOption", "respawnYes", "respawnNo" };

	/// <summary>The current hero's turn is the player's: its graph, gone on with "Continue" or "respawnYes", switched the End Turn button on, or it shows the respawn choice.</summary>
	static bool TurnPlayed()
	{
		CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
		string step = cow.m_TurnEngage.SentEvents.FindLast(e => Array.IndexOf(gTurnSteps, e) >= 0);
		return cow.m_CharacterStats.m_IsMyTurn && (uiEndTurnButton.Instance.interactable || step == "respawnOption" && FTKUI.Instance.m_GlobalMessage.m_Root.activeSelf);
	}
}

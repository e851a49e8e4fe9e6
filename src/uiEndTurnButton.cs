using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's End Turn button: interactable while the local player may end the turn; pressing it
/// (click or the EndTurn action) ends the current character's turn.
/// </summary>
public class uiEndTurnButton : MonoBehaviour
{
	public Button m_Button;

	static uiEndTurnButton gInstance;

	public static uiEndTurnButton Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiEndTurnButton>();
			}
			return gInstance;
		}
	}

	public bool interactable
	{
		get { return m_Button != null && m_Button.interactable; }
		set
		{
			if (m_Button != null)
			{
				m_Button.interactable = value;
			}
		}
	}

	public void OnEndTurn()
	{
		// The current character's turn graph plays the end of the turn, then the turn passes.
		GameLogic.Instance.GetCurrentCOW().m_TurnEngage.SendEvent("endTurn");
	}
}

/*
 * Starts a solo game: OnSinglePlayer shows a preparing message and hides two buttons, then a
 * coroutine sets the restart action.
 */
using System.Collections;
using Google2u;
using UnityEngine;
using UnityEngine.UI;
public class uiTitleScreen : MonoBehaviour
{
	public Text m_SoloText;

	public Transform m_OptionButton;

	public Transform m_LeaveButton;
	private void Start()
	{
	}

	private void Update()
	{
	}
	public void OnSinglePlayer()
	{
		m_SoloText.text = FTKHub.Localized<TextMisc>("STR_preparingAdventure");
		m_OptionButton.gameObject.SetActive(false);
		m_LeaveButton.gameObject.SetActive(false);
		StartCoroutine(StartGameCoroutine());
	}
	private IEnumerator StartGameCoroutine()
	{
		// Waiting for the end of the frame lets the new text and hidden buttons render before the
		// restart action is set.
		yield return new WaitForEndOfFrame();
		GameLogic.gAction = "restart";
	}
}

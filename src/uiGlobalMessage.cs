using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The yes/no message box of the HUD (FTKUI.m_GlobalMessage). It shows after a delay; OnYes/OnNo (the
/// buttons' handlers) close it and continue the matching ContinueFSM.
/// </summary>
public class uiGlobalMessage : MonoBehaviour
{
	public GameObject m_Root;
	public Text m_Message;
	ContinueFSM m_Yes;
	ContinueFSM m_No;

	public void InitializeChoiceMessage(string _message, ContinueFSM _yes, ContinueFSM _no, float _delay)
	{
		m_Yes = _yes;
		m_No = _no;
		if (m_Message)
		{
			m_Message.text = _message;
		}
		StopAllCoroutines();
		StartCoroutine(ShowAfter(_delay));
	}

	IEnumerator ShowAfter(float _delay)
	{
		if (_delay > 0f)
		{
			yield return new WaitForSeconds(_delay);
		}
		if (m_Root)
		{
			m_Root.SetActive(true);
		}
	}

	public void OnYes()
	{
		Answer(m_Yes);
	}

	public void OnNo()
	{
		Answer(m_No);
	}

	void Answer(ContinueFSM _cfsm)
	{
		StopAllCoroutines();
		m_Yes = null;
		m_No = null;
		if (m_Root)
		{
			m_Root.SetActive(false);
		}
		if (_cfsm != null)
		{
			_cfsm.Continue(null);
		}
	}
}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The quest confirmation box (FTKUI.m_QuestConfirm): a title and the quest's one-line description, shown
/// after a delay with the input focus; its OK button (OnOk) closes it and continues the ContinueFSM.
/// </summary>
public class uiQuestConfirm : FTKInputFocus
{
	public GameObject m_Root;
	public Text m_Title;
	public Text m_Description;
	public uiFTKButton m_OkButton;
	ContinueFSM m_ContinueFSM;

	public void InitializeMessage(FTKInput.InputMode _mode, Quest _quest, string _title, bool _enableButton, ContinueFSM _cfsm, float _delay)
	{
		m_InputMode = _mode;
		m_ContinueFSM = _cfsm;
		if (m_Title)
		{
			m_Title.text = _title;
		}
		if (m_Description)
		{
			m_Description.text = _quest.GetLocalizedOneLineDesc();
		}
		if (m_OkButton)
		{
			m_OkButton.gameObject.SetActive(_enableButton);
		}
		StartCoroutine(OpenAfter(_delay));
	}

	IEnumerator OpenAfter(float _delay)
	{
		if (_delay > 0f)
		{
			yield return new WaitForSeconds(_delay);
		}
		if (m_Root)
		{
			m_Root.SetActive(true);
		}
		FTKInput.Instance.SetFocus(this, m_OkButton);
	}

	public void OnOk()
	{
		Close();
	}

	public override void OnClose()
	{
		if (m_Root)
		{
			m_Root.SetActive(false);
		}
		base.OnClose();
		ContinueFSM cfsm = m_ContinueFSM;
		m_ContinueFSM = null;
		if (cfsm != null)
		{
			cfsm.Continue(null);
		}
	}
}

using System;
using System.Collections;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The talking-head message panel (FTKUI.m_PortraitMessage): a character's portrait and a text. It opens
/// after a delay with its sound; it closes through its OK button (OnOk) or, when allowed, a click on the
/// panel (OnPanelClick), and then runs the close callback once. It counts as open from the Show call on.
/// </summary>
public class uiPortraitMessage : MonoBehaviour
{
	public GameObject m_Root;
	public Text m_Message;
	public Image m_Portrait;
	public GameObject m_OkButton;
	[NonSerialized]
	public FTK_talkingHead.ID m_Talker = FTK_talkingHead.ID.None;
	bool m_Open;
	bool m_CloseOnClick;
	Action m_CloseCallback;

	public void Show(FTK_talkingHead.ID _talker, string _text, Action _closeCallback, float _delay, Sprite _portrait, string _sound, bool _closeOnClick, bool _enableButton)
	{
		StopAllCoroutines();
		m_Open = true;
		m_Talker = _talker;
		m_CloseCallback = _closeCallback;
		m_CloseOnClick = _closeOnClick;
		if (m_Message)
		{
			m_Message.text = _text;
		}
		if (m_Portrait && _portrait != null)
		{
			m_Portrait.sprite = _portrait;
		}
		if (m_OkButton)
		{
			m_OkButton.SetActive(_enableButton);
		}
		StartCoroutine(OpenAfter(_delay, _sound));
	}

	IEnumerator OpenAfter(float _delay, string _sound)
	{
		if (_delay > 0f)
		{
			yield return new WaitForSeconds(_delay);
		}
		if (m_Root)
		{
			m_Root.SetActive(true);
		}
		if (!string.IsNullOrEmpty(_sound))
		{
			AudioManager.Instance.AudioEvent(_sound);
		}
	}

	public bool IsMessagePanelOpen()
	{
		return m_Open;
	}

	public void EnableButton()
	{
		if (m_OkButton)
		{
			m_OkButton.SetActive(true);
		}
	}

	public void OnOk()
	{
		Close();
	}

	public void OnPanelClick()
	{
		if (m_CloseOnClick)
		{
			Close();
		}
	}

	void Close()
	{
		if (!m_Open)
		{
			return;
		}
		StopAllCoroutines();
		m_Open = false;
		if (m_Root)
		{
			m_Root.SetActive(false);
		}
		Action cb = m_CloseCallback;
		m_CloseCallback = null;
		if (cb != null)
		{
			cb();
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message that stays on screen while a room or encounter is shown (a title and a line under it), until
/// it is turned off.
/// </summary>
public class uiStaticMessageHud : MonoBehaviour
{
	static uiStaticMessageHud gInstance;

	public static uiStaticMessageHud Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiStaticMessageHud>();
			}
			return gInstance;
		}
	}

	public GameObject m_Root;
	public Text m_Message;
	public Text m_SubMessage;
	public bool m_StaticMessageOn;

	void Awake()
	{
		gInstance = this;
	}

	public void ShowStaticMessage(string _message, string _subMessage)
	{
		m_StaticMessageOn = true;
		if (m_Root)
		{
			m_Root.SetActive(true);
		}
		if (m_Message)
		{
			m_Message.text = _message;
		}
		if (m_SubMessage)
		{
			m_SubMessage.text = _subMessage;
		}
	}

	public void DisableStaticMessage()
	{
		m_StaticMessageOn = false;
		if (m_Root)
		{
			m_Root.SetActive(false);
		}
	}
}

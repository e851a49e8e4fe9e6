/*
 * Appends coloured "name: text" lines to one UI Text, rebuilding the whole text from m_Lines on
 * every message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The chat window: each message is a coloured "name: text" line.</summary>
public class uiChatBox : MonoBehaviour
{
	static uiChatBox gChatBox;

	public Text m_Text;
	public List<string> m_Lines = new List<string>();

	public static uiChatBox Instance
	{
		get
		{
			if (gChatBox == null)
			{
				gChatBox = FindObjectOfType<uiChatBox>();
			}
			return gChatBox;
		}
	}

	public void AddMessage(Color _color, string _name, string _text)
	{
		Color32 c = _color;
		// Color32 gives 0–255 channels, so red (1, 0, 0) becomes <color=#FF0000>, and alpha is
		// dropped.
		m_Lines.Add("<color=#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + ">" + _name + "</color>: " + _text);
		m_Text.text = string.Join("\n", m_Lines.ToArray());
	}
}

using UnityEngine.UI;

/// <summary>
/// A text-entry field the game's input can focus: m_TextButton opens it for typing, m_Text shows
/// what was typed. text holds the value the screens read and write.
/// </summary>
public class FTKInputFieldSelectable : FTKSelectable
{
	public Button m_TextButton;
	public Text m_Text;

	string m_Value = string.Empty;

	public string text
	{
		get { return m_Value; }
		set
		{
			m_Value = value ?? string.Empty;
			if (m_Text != null)
			{
				m_Text.text = m_Value;
			}
		}
	}

	public void SetInteractable(bool _on)
	{
		if (m_TextButton != null)
		{
			m_TextButton.interactable = _on;
		}
		if (GetUnitySelectable() != null)
		{
			m_UnitySelectable.interactable = _on;
		}
	}
}

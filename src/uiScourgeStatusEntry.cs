using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One haunt's line on the scourge status HUD (ScourgeStatusHud): its state, flashed when its scourge
/// uses its ability.
/// </summary>
public class uiScourgeStatusEntry : MonoBehaviour
{
	public Text m_Text;
	[System.NonSerialized]
	public MiniHexHaunt m_Haunt;
	/// <summary>How many times the entry was flashed (HighlightEntry).</summary>
	[System.NonSerialized]
	public int m_HighlightCount;

	public void UpdateEntry()
	{
		if (m_Text == null)
		{
			m_Text = gameObject.AddComponent<Text>();
		}
		string state = m_Haunt.m_HauntSealed ? "Sealed" : (m_Haunt.m_HauntActive ? "Active" : "Inactive");
		m_Text.text = m_Haunt.GetPOIDisplayValue() + " " + state;
	}

	public void HighlightEntry()
	{
		m_HighlightCount++;
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Something the game's input can put focus on (a button, an input field, a vote button): the Unity
/// Selectable it drives. An FTKInputFocus holds a list of these.
/// </summary>
public class FTKSelectable : MonoBehaviour
{
	public Selectable m_UnitySelectable;

	public Selectable GetUnitySelectable()
	{
		if (m_UnitySelectable == null)
		{
			m_UnitySelectable = GetComponent<Selectable>();
		}
		return m_UnitySelectable;
	}
}

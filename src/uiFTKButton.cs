using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's button (an FTKSelectable): wraps the Unity Selectable on the same object, runs m_OnSelect/m_OnDeselect
/// when focus moves onto or off it, and the click action given to AssignButtonClickAction.
/// </summary>
public class uiFTKButton : FTKSelectable
{
	[NonSerialized]
	public Action m_OnSelect;
	[NonSerialized]
	public Action m_OnDeselect;

	public virtual void Awake()
	{
		if (m_UnitySelectable == null)
		{
			m_UnitySelectable = GetComponent<Selectable>();
		}
	}

	/// <summary>The action runs when the button on this object is clicked.</summary>
	public void AssignButtonClickAction(Action _action)
	{
		Button button = GetComponent<Button>();
		if (button == null)
		{
			button = gameObject.AddComponent<Button>();
		}
		button.onClick.AddListener(() => _action());
	}

	/// <summary>Focus moved onto this button.</summary>
	public void SelectButton()
	{
		if (m_OnSelect != null)
		{
			m_OnSelect();
		}
	}

	/// <summary>Focus left this button.</summary>
	public void DeselectButton()
	{
		if (m_OnDeselect != null)
		{
			m_OnDeselect();
		}
	}
}

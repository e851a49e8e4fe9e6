using System;

/// <summary>
/// Names a UI canvas group (e.g. "uiGameMain") that an input focus makes non-interactable while it
/// holds the focus.
/// </summary>
[Serializable]
public class CanvasGroupID
{
	public string m_Name;

	public CanvasGroupID(string _name)
	{
		m_Name = _name;
	}
}

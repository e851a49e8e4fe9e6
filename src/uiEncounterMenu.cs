using UnityEngine;

/// <summary>
/// The encounter menu (FTKUI.m_EncounterMenu): the panel of choices shown at a point of interest or in a
/// dungeon room. m_ActiveSubPanel is the part shown now; m_ContinueFSM is what goes on when a choice ends it.
/// </summary>
public class uiEncounterMenu : MonoBehaviour
{
	public bool m_MenuOn;
	public MonoBehaviour m_ActiveSubPanel;
	public ContinueFSM m_ContinueFSM;

	/// <summary>
	/// Shows the active part again so it follows the new state; _restart turns it off first, so it starts
	/// over (its OnDisable/OnEnable run).
	/// </summary>
	public void MenuRefresh(bool _restart)
	{
		if (m_ActiveSubPanel == null)
		{
			return;
		}
		if (_restart)
		{
			m_ActiveSubPanel.gameObject.SetActive(false);
		}
		m_ActiveSubPanel.gameObject.SetActive(true);
	}
}

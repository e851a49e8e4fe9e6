using UnityEngine;

/// <summary>
/// Base of the panels shown inside the encounter menu (revival, mini encounters, ...): each knows the menu that
/// owns it, whose ContinueFSM resumes the encounter flow.
/// </summary>
public class SubPanelBaseBase : MonoBehaviour
{
	public uiEncounterMenu m_Owner;
}

using UnityEngine;

/// <summary>
/// One seat of the character-create screen: the device that claimed it (mouse/keyboard or a
/// controller) and the Rewired player that navigates it.
/// </summary>
public class uiQuickPlayerCreate : MonoBehaviour
{
	public AssignDevice m_ClaimDevice = new AssignDevice();
	[System.NonSerialized]
	public Rewired.Player m_RewiredPlayer;
}

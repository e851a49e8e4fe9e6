using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the waiting room's player list: the player's name and the master's include toggle.
/// </summary>
public class uiPotentialPlayer : MonoBehaviour
{
	public Text m_PlayerName;
	public Toggle m_Toggle;
	[System.NonSerialized]
	public int m_PhotonID;
	[System.NonSerialized]
	public StartGameFE.WaitingRoom m_WaitingRoom;

	void Awake()
	{
		m_Toggle.onValueChanged.AddListener(OnToggle);
	}

	/// <summary>The master (the only one with m_WaitingRoom set) includes or excludes the player.</summary>
	public void OnToggle(bool _include)
	{
		if (m_WaitingRoom != null)
		{
			m_WaitingRoom.OnPlayerCheck(m_PhotonID, _include);
		}
	}
}

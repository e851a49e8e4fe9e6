using UnityEngine;

/// <summary>
/// The waiting room's Discord invite button: shown to the master only while Discord is connected.
/// </summary>
public class uiDiscordPopup : MonoBehaviour
{
	public void Init()
	{
		gameObject.SetActive(DiscordController.Instance != null && DiscordController.Instance.m_DiscordConnected);
	}

	/// <summary>The button: refreshes the invite Discord shows for this room.</summary>
	public void OnClick()
	{
		DiscordController.Instance.UpdateInvite();
	}
}

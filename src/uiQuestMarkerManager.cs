using UnityEngine;

/// <summary>
/// Holds the overworld's floating markers on the main canvas. AttachBoatHealth takes a boat's health
/// bar from the boat's prefab, points it at that boat and moves it under this holder, where it follows
/// the boat on screen.
/// </summary>
public class uiQuestMarkerManager : MonoBehaviour
{
	static uiQuestMarkerManager gInstance;

	public static uiQuestMarkerManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiQuestMarkerManager>();
			}
			return gInstance;
		}
	}

	public void AttachBoatHealth(uiBoatHealthOW _bar)
	{
		if (_bar == null)
		{
			return;
		}
		_bar.m_Boat = _bar.GetComponentInParent<MiniHexBoat>();
		_bar.transform.SetParent(transform, false);
		_bar.gameObject.SetActive(true);
	}
}

/*
 * Singleton panel for the encounter boat's health. Awake hides it, and Show divides the session
 * boat's current health by its full health to fill the bar before revealing the display root.
 */
using System;
using UnityEngine;

public class uiBoatHealth : MonoBehaviour
{
	private static uiBoatHealth guiBoatHealth;

	public uiTransitionBar m_BoatHealthBar;

	public GameObject m_DisplayRoot;

	public static uiBoatHealth Instance
	{
		get
		{
			if (guiBoatHealth == null)
			{
				guiBoatHealth = UnityEngine.Object.FindObjectOfType<uiBoatHealth>();
			}
			return guiBoatHealth;
		}
	}

	private void Awake()
	{
		Instance.Hide();
	}

	public void Show()
	{
		MiniHexBoat boat = EncounterSession.Instance.m_Boat;
		float ratio = boat.m_Health / boat.m_FullHealth;
		m_BoatHealthBar.SetValue(ratio);
		m_DisplayRoot.SetActive(true);
	}

	public void Hide()
	{
		m_DisplayRoot.SetActive(false);
	}
}

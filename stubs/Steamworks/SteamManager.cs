// Stand-in for SteamManager, the companion MonoBehaviour of the Steamworks.NET sample: created on first use,
// initialises the Steam API in Awake and pumps SteamAPI.RunCallbacks() from Update every frame.
using UnityEngine;
using Steamworks;

public class SteamManager : MonoBehaviour
{
	private static SteamManager s_instance;
	private bool m_bInitialized;

	private static SteamManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				return new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return s_instance;
		}
	}

	public static bool Initialized
	{
		get { return Instance.m_bInitialized; }
	}

	// The stand-in client was started or stopped (SteamStandIn.Running).
	internal static void OnClientStateChanged(bool running)
	{
		if (s_instance != null)
		{
			s_instance.m_bInitialized = running;
		}
	}

	private void Awake()
	{
		if (s_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;
		m_bInitialized = SteamAPI.Init();
	}

	private void OnDestroy()
	{
		if (s_instance == this)
		{
			s_instance = null;
		}
	}

	private void Update()
	{
		if (m_bInitialized)
		{
			SteamAPI.RunCallbacks();
		}
	}
}

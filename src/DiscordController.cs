using UnityEngine;

/// <summary>
/// The Discord rich-presence link: connects on Start, is connected once Discord reports ready, and
/// hands Discord's join/spectate/join-request callbacks to the inspector-wired events. UpdateInvite
/// advertises the current Photon room so friends can join it.
/// </summary>
public class DiscordController : MonoBehaviour
{
	public string m_ApplicationId = string.Empty;
	public DiscordJoinEvent m_OnJoin = new DiscordJoinEvent();
	public DiscordSpectateEvent m_OnSpectate = new DiscordSpectateEvent();
	public DiscordJoinRequestEvent m_OnJoinRequest = new DiscordJoinRequestEvent();
	[System.NonSerialized]
	public bool m_DiscordConnected;

	DiscordRpc.EventHandlers m_Handlers;
	static DiscordController gInstance;

	public static DiscordController Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<DiscordController>();
			}
			return gInstance;
		}
	}

	void Start()
	{
		m_Handlers = new DiscordRpc.EventHandlers();
		m_Handlers.readyCallback = () => m_DiscordConnected = true;
		m_Handlers.disconnectedCallback = (code, msg) => m_DiscordConnected = false;
		m_Handlers.joinCallback = secret => m_OnJoin.Invoke(secret);
		m_Handlers.spectateCallback = secret => m_OnSpectate.Invoke(secret);
		m_Handlers.requestCallback = (ref DiscordRpc.JoinRequest request) => m_OnJoinRequest.Invoke(request);
		DiscordRpc.Initialize(m_ApplicationId, ref m_Handlers, true, null);
	}

	void Update()
	{
		DiscordRpc.RunCallbacks();
	}

	void OnDestroy()
	{
		DiscordRpc.Shutdown();
	}

	/// <summary>Advertises the current room (party size and a join secret) as the rich presence.</summary>
	public void UpdateInvite()
	{
		DiscordRpc.RichPresence presence = new DiscordRpc.RichPresence();
		presence.state = "In Lobby";
		if (PhotonNetwork.room != null)
		{
			presence.partyId = PhotonNetwork.room.Name;
			presence.partySize = PhotonNetwork.playerList.Length;
			presence.partyMax = GameFlowMC.gMaxPlayers;
			presence.joinSecret = FTKUtil.EncodeJoinSecret(PhotonNetwork.room.Name, uiStartGame.Instance.m_ConnectToSpecifcServer ? uiStartGame.Instance.m_SpecificServer : PhotonHandler.BestRegionCodeInPreferences, FTKVersion.Instance.GetVersionFull());
		}
		DiscordRpc.UpdatePresence(presence);
	}
}

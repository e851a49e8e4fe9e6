using System;
using System.Collections.Generic;
using System.IO;
using GridEditor;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The front end's network object: which game definition and save are chosen, who is in the
/// waiting room, the clients in the game, and whether the game has started.
/// </summary>
public class uiStartGame : FTKNetworkNonMC
{
	public delegate void OnLoadGameFinishedDelegate(GameSerialize _gs);

	public class PotentialPlayers
	{
		public int m_PhotonPlayerID;
		public string m_PlayerName;
		public bool m_Include = true;
	}

	public static string SAVE_PATH_SLASH = "save" + Path.DirectorySeparatorChar;
	public static bool gIsFirstTime = true;

	static uiStartGame gUiStartGame;

	public PlayMakerFSM m_FSM;
	public bool m_IsResuming;
	public bool m_GameStarted;
	public string m_GameDefName = string.Empty;
	public string m_ResumeFilename = string.Empty;
	public List<int> m_UniqueClients = new List<int>();
	public List<PotentialPlayers> m_PotentialPlayers = new List<PotentialPlayers>();
	public string[] m_GameTypeNames = { "Single Player", "Multiplayer", "Local Multiplayer" };
	public int m_ActualMaxCharCount = GameFlowMC.gMaxPlayers;
	public bool m_UseOnlineSinglePlayer;
	public bool m_ConnectToSpecifcServer;
	public CloudRegionCode m_SpecificServer = CloudRegionCode.none;
	public ulong m_SteamLobbyID;
	public Rewired.ControllerType m_PromptControllerType = Rewired.ControllerType.Mouse;
	public uiButtonPromptTag.ControllerModel m_PromptControllerModel = uiButtonPromptTag.ControllerModel.Unknown;
	[ExplicitSync]
	public TimeOfDayProperties.TimeOfDay m_ResumeTOD = TimeOfDayProperties.TimeOfDay.Dawn;
	public StartGameFE.GameConfig m_GameConfig;
	public StartGameFE.ResumeBrowser m_ResumeBrowser;
	public StartGameFE.WaitingRoom m_WaitingRoom;
	public uiScreen m_Lobby;
	public RegionCodeLookup m_RegionCodeLookup;
	public uiChatBox m_ChatBoxPrefab;

	bool m_CreateGameOnConnect;

	public static uiStartGame Instance
	{
		get
		{
			if (gUiStartGame == null)
			{
				gUiStartGame = FindObjectOfType<uiStartGame>();
			}
			return gUiStartGame;
		}
	}

	public bool IsPhotonServerConnected
	{
		get { return PhotonNetwork.connected && !PhotonNetwork.offlineMode; }
	}

	/// <summary>The program's start: the platform's statistics and achievements are set up once; the player is named by Steam while it runs.</summary>
	protected override void Awake()
	{
		base.Awake();
		StatsAchievements.FTKStatsAndAchievements.Initialize();
		if (SteamManager.Initialized)
		{
			PhotonNetwork.playerName = Steamworks.SteamFriends.GetPersonaName();
		}
	}

	/// <summary>
	/// The title screen (or a game's end) asks for a restart: past the title, at the game configuration.
	/// A scene that played a game starts over, its room left (the client outlives the scene).
	/// </summary>
	void Update()
	{
		if (GameLogic.gAction == "restart")
		{
			GameLogic.gAction = string.Empty;
			gIsFirstTime = false;
			if (m_GameStarted)
			{
				PhotonNetwork.LeaveRoom();
				SceneManager.LoadScene("FTK_main");
			}
			else
			{
				m_GameConfig.Show();
			}
		}
	}

	/// <summary>The save folder under the persistent data path (made on first use).</summary>
	public static string GetSavePathSlash()
	{
		string path = Path.Combine(Application.persistentDataPath, "save");
		Directory.CreateDirectory(path);
		return path + Path.DirectorySeparatorChar;
	}

	public string GetResumeFilename()
	{
		return m_ResumeFilename;
	}

	/// <summary>Every client in the room (the local one first) takes part, once each.</summary>
	public void SetUniqueClients()
	{
		m_UniqueClients.Clear();
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			m_UniqueClients.Add(player.ID);
		}
	}

	/// <summary>Create Game connects first; the room is made once connected (OnConnectedToMaster).</summary>
	public void ConnectToDefaultServer()
	{
		m_CreateGameOnConnect = true;
		PhotonNetwork.ConnectUsingSettings(FTKVersion.Instance.GetVersion());
	}

	/// <summary>Photon: connected to the master server; a Create Game that waited for it makes its room now.</summary>
	void OnConnectedToMaster()
	{
		if (m_CreateGameOnConnect)
		{
			m_CreateGameOnConnect = false;
			m_GameConfig.CreateGame(m_GameConfig.m_IsResume);
		}
	}

	public void SetLoadGame(string _filename, FTK_gameDifficulty.ID _diff, TimeOfDayProperties.TimeOfDay _tod)
	{
		m_IsResuming = true;
		m_ResumeFilename = _filename;
		m_ResumeTOD = _tod;
		GameFlow.Instance.SetGameModeDifficulty(_diff);
	}

	/// <summary>Resume a saved game offline: the save is remembered and the offline room opened.</summary>
	public void OnResumeGame(StartGameFE.ResumeBrowser.RunInfo _ri)
	{
		SetLoadGame(_ri.m_Filename, _ri.m_GameInfo.m_Diff, _ri.m_GameInfo.m_TOD);
		GameLogic.Instance.CreateOfflineRoom("OfflineResume");
	}

	/// <summary>Drops the players the master unticked; returns how many went.</summary>
	public int TrimPotentialPlayers()
	{
		return m_PotentialPlayers.RemoveAll(p => !p.m_Include);
	}

	public void CreateChatBox()
	{
		if (uiChatBox.Instance == null)
		{
			Instantiate(m_ChatBoxPrefab);
		}
	}

	/// <summary>The master leaves the waiting room: the room is closed and the front end goes back.</summary>
	public void CharacterBackToMain()
	{
		PhotonNetwork.LeaveRoom();
		m_FSM.SendEvent("Back");
	}

	/// <summary>A client that joins a room asks the master to put it on the waiting-room list.</summary>
	void OnJoinedRoom()
	{
		RPC("AddPotentialPlayer", PhotonNetwork.player.ID, PhotonNetwork.playerName);
	}

	/// <summary>Master: a joined client goes on the waiting-room list (included), once.</summary>
	[PunRPC]
	public void AddPotentialPlayer(int _photonID, string _name)
	{
		if (!m_PotentialPlayers.Exists(p => p.m_PhotonPlayerID == _photonID))
		{
			m_PotentialPlayers.Add(new PotentialPlayers { m_PhotonPlayerID = _photonID, m_PlayerName = _name });
		}
	}

	/// <summary>Master: sends the waiting-room list to every client.</summary>
	[PunRPC]
	public void RefreshPlayerList()
	{
		int[] ids = new int[m_PotentialPlayers.Count];
		string[] names = new string[m_PotentialPlayers.Count];
		bool[] included = new bool[m_PotentialPlayers.Count];
		for (int i = 0; i < ids.Length; i++)
		{
			ids[i] = m_PotentialPlayers[i].m_PhotonPlayerID;
			names[i] = m_PotentialPlayers[i].m_PlayerName;
			included[i] = m_PotentialPlayers[i].m_Include;
		}
		RPCAllSelf("RefreshPlayerListRPC", ids, names, included);
	}

	[PunRPC]
	public void RefreshPlayerListRPC(int[] _photonIDs, string[] _names, bool[] _included)
	{
		m_WaitingRoom.RefreshPlayerList(_photonIDs, _names, _included);
	}

	/// <summary>A remote player is asked to create a character for the chosen definition; its lore goes to the party.</summary>
	[PunRPC]
	public void ShowCreateCharacter(string _gameDefName, FTK_realm.ID[] _preferredStartRealms)
	{
		m_GameDefName = _gameDefName;
		GameLogic.Instance.ShareLocalUnlocks();
		GameDefinition.Instance.m_PreferredStartRealms = _preferredStartRealms;
		m_FSM.SendEvent("Continue");
	}

	/// <summary>Another client filed a bug report: this client files its own under the same group id, without asking the others again.</summary>
	[PunRPC]
	public void RequestClientBugReport(string _groupReportId)
	{
		SerializeGO.Instance.ShowBugForm(() =>
		{
			uiSystemDialog dialog = uiSystemDialog.Instance;
			bool ask = dialog.m_RequestClientBugReport;
			dialog.m_BugReport.m_GroupReportId = _groupReportId;
			dialog.m_RequestClientBugReport = false;
			dialog.OnSubmit();
			dialog.m_RequestClientBugReport = ask;
		});
	}
}

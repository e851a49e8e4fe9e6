/*
 * Runs the pre-game waiting room of a networked session. On show, the master client requests a
 * Steam lobby, which OnLobbyCreated later tags with join data. Every client closes the screen it
 * came from, labels the room and requests a player-list refresh. RefreshPlayerList rebuilds the
 * rows and navigation from parallel arrays, and OnCharacterSelect sends included players on to
 * character creation.
 */
using GridEditor;
using Rewired;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
namespace StartGameFE
{
	public class WaitingRoom : uiScreen
	{
		public Text m_GameRoomName;

		public Transform m_ListRoot;

		public uiPotentialPlayer m_PlayerPrefab;

		public Button m_StartGameButton;

		public Button m_BackButton;

		public Button m_RefreshButton;

		public uiDiscordPopup m_DiscordButton;

		public Text m_GameDefTitleText;

		public Text m_GameDefInfoText;

		public Text m_GameDiffTitleText;

		public Text m_GameDiffInfoText;

		/// <summary>
		/// Held in a field so the Steam callback registration stays alive as long as this
		/// component.
		/// </summary>
		private Callback<LobbyCreated_t> Callback_lobbyCreated;
		public void Awake()
		{
			Callback_lobbyCreated = Callback<LobbyCreated_t>.Create(OnLobbyCreated);
		}

		public override void Show()
		{
			if (uiStartGame.Instance.IsMasterClient)
			{
				if (DiscordController.Instance.m_DiscordConnected)
				{
					DiscordController.Instance.UpdateInvite();
				}
				// Creates a public lobby with a three-member limit; the outcome arrives through
				// the callback registered in Awake.
				SteamAPICall_t hAPICall = SteamMatchmaking.CreateLobby(ELobbyType.k_ELobbyTypePublic, 3);
			}
			// Only the first active screen among the lobby, resume browser and game config is
			// closed.
			if (uiStartGame.Instance.m_Lobby.gameObject.activeSelf)
			{
				FTKInput.Instance.Close(uiStartGame.Instance.m_Lobby);
			}
			else if (uiStartGame.Instance.m_ResumeBrowser.gameObject.activeSelf)
			{
				FTKInput.Instance.Close(uiStartGame.Instance.m_ResumeBrowser);
			}
			else if (uiStartGame.Instance.m_GameConfig.gameObject.activeSelf)
			{
				FTKInput.Instance.Close(uiStartGame.Instance.m_GameConfig);
			}
			if (!uiChatBox.Instance)
			{
				uiStartGame.Instance.CreateChatBox();
			}
			RegionCodeLookup regionCodeLookup = uiStartGame.Instance.m_RegionCodeLookup;
			string codeString = regionCodeLookup.GetPhotonRegionString(PhotonHandler.BestRegionCodeInPreferences);
			// A chosen server overrides the best region, matching the join data built in
			// OnLobbyCreated.
			if (uiStartGame.Instance.m_ConnectToSpecifcServer)
			{
				codeString = regionCodeLookup.GetPhotonRegionString(uiStartGame.Instance.m_SpecificServer);
			}
			m_GameRoomName.text = codeString + " " + PhotonNetwork.room.CustomProperties["roomid"];
			FTKInput.Instance.SetFocus(this, m_RefreshButton.GetComponent<FTKSelectable>());
			m_StartGameButton.gameObject.SetActive(uiStartGame.Instance.IsMasterClient);
			Refresh();
			// Resuming master clients sync m_ResumeTOD here, and OnCharacterSelect syncs it again
			// in multiplayer.
			if (uiStartGame.Instance.IsMasterClient && uiStartGame.Instance.m_IsResuming)
			{
				uiStartGame.Instance.SyncMember("m_ResumeTOD");
			}
			m_GameDefTitleText.text = GameDefinition.Instance.GetDisplayName();
			m_GameDefInfoText.text = GameDefinition.Instance.GetDisplayInfoText();
			FTK_gameDifficulty.ID gameDifficulty = GameFlow.Instance.m_GameDifficulty;
			m_GameDiffTitleText.text = FTK_gameDifficultyDB.GetDB().GetEntry(gameDifficulty).GetDisplayName();
			m_GameDiffInfoText.text = FTK_gameDifficultyDB.GetDB().GetEntry(gameDifficulty).GetDynamicDifficultyText();
			if (uiStartGame.Instance.IsMasterClient)
			{
				m_DiscordButton.Init();
			}
			else
			{
				m_DiscordButton.gameObject.SetActive(false);
			}
		}
		public void OnCharacterSelect()
		{
			FTKInput.Instance.Close(this);
			int trimmedCount = 0;
			if (GameLogic.Instance.IsMultiplayer())
			{
				GameDefinition.Instance.Initialize(null);
				// In multiplayer the definition is reset and the player list trimmed, and every
				// potential player other than the local one is told by RPC to open character
				// creation with the definition name and preferred start realms.
				trimmedCount = uiStartGame.Instance.TrimPotentialPlayers();
				uiStartGame.Instance.SyncMember("m_ResumeTOD");
				foreach (uiStartGame.PotentialPlayers potentialPlayer in uiStartGame.Instance.m_PotentialPlayers)
				{
					if (potentialPlayer.m_PhotonPlayerID != PhotonNetwork.player.ID)
					{
						uiStartGame.Instance.RPC_Client("ShowCreateCharacter", new FTKPlayerID(0, potentialPlayer.m_PhotonPlayerID), uiStartGame.Instance.m_GameDefName, GameDefinition.Instance.m_PreferredStartRealms);
					}
				}
			}
			// Continue is sent only when no players were trimmed; single player never trims, so it
			// always continues.
			if (trimmedCount == 0)
			{
				uiStartGame.Instance.m_FSM.SendEvent("Continue");
			}
		}
		public void Refresh()
		{
			// Requests the RefreshPlayerList RPC through uiStartGame with no arguments; the rows
			// themselves are rebuilt in RefreshPlayerList.
			uiStartGame.Instance.RPC("RefreshPlayerList", null);
		}
		/// <summary>
		/// The three arrays are parallel by index, so names and flags must be at least as long as
		/// the ID array.
		/// </summary>
		public void RefreshPlayerList(int[] _photonIDs, string[] _playerNames, bool[] _included)
		{
			int i;
			// Destroy is deferred to the end of the frame, so the children stay in place and
			// indexing up to childCount visits every old row.
			for (i = 0; i < m_ListRoot.childCount; i++)
			{
				Transform child;
				child = m_ListRoot.GetChild(i);
				Object.Destroy(child.gameObject);
			}
			uiPotentialPlayer firstPlayer = null;
			uiPotentialPlayer lastPlayer = null;
			for (i = 0; i < _photonIDs.Length; i++)
			{
				uiPotentialPlayer player = UnityEngine.Object.Instantiate(m_PlayerPrefab);
				player.transform.SetParent(m_ListRoot, false);
				player.m_PlayerName.text = _playerNames[i];
				player.m_PhotonID = _photonIDs[i];
				player.m_Toggle.isOn = _included[i];
				if (uiStartGame.Instance.IsMasterClient)
				{
					player.m_WaitingRoom = this;
					// The master may toggle every player except itself; those toggles form a
					// vertical chain with Refresh above the first and Start and Back below the
					// last.
					player.m_Toggle.interactable = player.m_PhotonID != PhotonNetwork.player.ID;
					if (player.m_Toggle.interactable)
					{
						if (firstPlayer == null)
						{
							firstPlayer = player;
						}
						uiItemIcon.SetNavigatePairUpDown((lastPlayer != null) ? lastPlayer.m_Toggle.transform : null, player.m_Toggle.transform);
						lastPlayer = player;
					}
				}
				else
				{
					player.m_Toggle.interactable = false;
				}
			}
			if (uiStartGame.Instance.IsMasterClient)
			{
				if (firstPlayer != null)
				{
					uiItemIcon.SetNavigatePairUpDown(m_RefreshButton.transform, firstPlayer.m_Toggle.transform);
				}
				else
				{
					uiItemIcon.SetNavigatePairUpDown(m_RefreshButton.transform, m_BackButton.transform);
				}
				if (lastPlayer != null)
				{
					uiItemIcon.SetNavigatePairUpDown(lastPlayer.m_Toggle.transform, m_StartGameButton.transform);
					uiItemIcon.SetNavigatePairUpDown(lastPlayer.m_Toggle.transform, m_BackButton.transform);
				}
				uiItemIcon.SetNavigatePairLeftRight(m_BackButton.transform, m_StartGameButton.transform);
			}
			else
			{
				uiItemIcon.SetNavigatePairUpDown(m_RefreshButton.transform, m_BackButton.transform);
			}
		}
		public void OnPlayerCheck(int _photonID, bool _include)
		{
			foreach (uiStartGame.PotentialPlayers potentialPlayer in uiStartGame.Instance.m_PotentialPlayers)
			{
				if (potentialPlayer.m_PhotonPlayerID == _photonID)
				{
					// Updates every potential player with a matching ID, then reruns the refresh
					// RPC so the list reflects the change.
					potentialPlayer.m_Include = _include;
				}
			}
			uiStartGame.Instance.RPC("RefreshPlayerList", null);
		}
		public void Back()
		{
			FTKInput.Instance.Close(this);
			// The chat box created in Show is destroyed before the master returns to the main
			// screen or a client leaves the Photon room.
			Object.Destroy(uiChatBox.Instance.gameObject);
			if (uiStartGame.Instance.IsMasterClient)
			{
				uiStartGame.Instance.CharacterBackToMain();
			}
			else
			{
				PhotonNetwork.LeaveRoom();
			}
		}

		private void OnLobbyCreated(LobbyCreated_t result)
		{
			if (result.m_eResult == EResult.k_EResultOK)
			{
				// On success, the join secret packs the room name, the region or chosen server,
				// and the full version, and is stored on the lobby under joininfo along with the
				// lobby ID; a failure stores nothing.
				string value = FTKUtil.EncodeJoinSecret(PhotonNetwork.room.Name, PhotonHandler.BestRegionCodeInPreferences, FTKVersion.Instance.GetVersionFull());
				if (uiStartGame.Instance.m_ConnectToSpecifcServer)
				{
					value = FTKUtil.EncodeJoinSecret(PhotonNetwork.room.Name, uiStartGame.Instance.m_SpecificServer, FTKVersion.Instance.GetVersionFull());
				}
				uiStartGame.Instance.m_SteamLobbyID = result.m_ulSteamIDLobby;
				SteamMatchmaking.SetLobbyData(new CSteamID(result.m_ulSteamIDLobby), "joininfo", value);
			}
		}
	}
}

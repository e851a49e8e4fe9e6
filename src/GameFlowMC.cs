/*
 * Runs the turn cycle of a networked session over Photon: it tracks which players joined and are
 * connected, whose turn it is and how many turns have passed, and it records the generated hex
 * lists. BeginGame sends an FSM event. SyncBoardFirst then calls BeginTurn, which opens an
 * acknowledgement wait over the joined clients and sends them a BeginTurn RPC. Acknowledge RPCs
 * reach the master and feed that wait, leading on through BeginTurnFinished, an optional GameLogic
 * update, a second "Sync Board" wait in BeginTurn2, and BeginTurn3, which starts the current
 * character's turn. EndTurn moves m_PlayerCurrentTurn to the next connected player and calls
 * BeginTurn again; the Spawn RPCs create mini-hex scene objects on the master only.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GridEditor;
using StatsAchievements;
using FTKHelp;
using HutongGames.PlayMaker;
using ExitGames.Client.Photon;
using Random = UnityEngine.Random;

public class GameFlowMC : FTKNetworkMC {
	/// <summary>
	/// One player slot: its turn index and Photon ID packed as FTKPlayerID, plus whether that
	/// player has entered the game.
	/// </summary>
	public class FTKPlayerInfo {
		public FTKPlayerID m_FTKPlayerID;
		public bool m_HasEnterGame;
		
		public FTKPlayerInfo(int _turnIndex, int _photonID) {
			m_FTKPlayerID = new FTKPlayerID(_turnIndex, _photonID);
			m_HasEnterGame = true;
		}
		
		public FTKPlayerInfo(FTKPlayerID _id) {
			m_FTKPlayerID = _id;
			m_HasEnterGame = true;
		}
		
		/// <summary>
		/// Packs the info into 10 bytes in a fixed order: turn index (4-byte int), Photon ID
		/// (4-byte int), then the entered flag as a 2-byte short holding 1 or 0.
		/// </summary>
		public static byte[] Serialize(System.Object customobject) {
			int turnIndex = ((FTKPlayerInfo)customobject).m_FTKPlayerID.TurnIndex;
			int photonID = ((FTKPlayerInfo)customobject).m_FTKPlayerID.PhotonID;
			bool hasEnterGame = ((FTKPlayerInfo)customobject).m_HasEnterGame;
			byte[] bytes = new byte[10];
			short enterGameSerialized = (short)(hasEnterGame ? 1 : 0);
			int index = 0;
			Protocol.Serialize(turnIndex, bytes, ref index);
			Protocol.Serialize(photonID, bytes, ref index);
			Protocol.Serialize(enterGameSerialized, bytes, ref index);
			return bytes;
		}
		
		/// <summary>
		/// Reads the fields back in exactly the order Serialize wrote them, so the two methods must
		/// change together; any non-zero short counts as entered.
		/// </summary>
		public static System.Object Deserialize(byte[] bytes) {
			int turnIndex;
			int photonID;
			short enterGameSerialized;
			int index = 0;
			Protocol.Deserialize(out turnIndex, bytes, ref index);
			Protocol.Deserialize(out photonID, bytes, ref index);
			Protocol.Deserialize(out enterGameSerialized, bytes, ref index);
			FTKPlayerID fid = new FTKPlayerID(turnIndex, photonID);
			FTKPlayerInfo playerInfo = new FTKPlayerInfo(fid);
			playerInfo.m_HasEnterGame = enterGameSerialized != 0;
			return playerInfo;
		}
	}
	/// <summary>
	/// Static values shared by every instance, not per scene object.
	/// </summary>
	public static int gMaxPlayers = 3;
	public static int gMaxEnemies = 3;

	[System.NonSerialized]
	public float m_MapGenerationStartTime = 0;
	[ExplicitSync]
	public bool m_IsMapReady = false;
	public PlayMakerFSM m_GameFlowMCFSM;
	private static GameFlowMC gGameFlowMC = null;
	public bool m_GameLogicUpdating = false;
	[System.NonSerialized]
	[ExplicitSync]
	public FTKPlayerID m_PlayerCurrentTurn;
	[ExplicitSync]
	public List<FTKPlayerInfo> m_PlayerInfos = new List<FTKPlayerInfo>(); // List of players, including disconnected ones.
	public List<FTKPlayerID> m_IngamePlayerIDs = new List<FTKPlayerID>(); // This is a list of players currently connected.
	/// <summary>
	/// Holds only the most recent wait; BeginTurn and BeginTurn2 replace it, and Acknowledge always
	/// forwards to whichever one is current.
	/// </summary>
	private WaitForClientAcknowledge m_WaitForClientAck = null;
	public List<HexInfo> m_HexInfos = new List<HexInfo>();
	public List<HexInfo> m_BorderHexInfos = new List<HexInfo>();
	public List<HexInfo> m_HexInfoLand = new List<HexInfo>();
	public List<HexInfo> m_HexInfoWater = new List<HexInfo>();
	/// <summary>
	/// Set by BeginGame and read through the first turn; BeginTurn3 clears it, so only one turn
	/// after a load counts as resumed.
	/// </summary>
	private bool m_IsLoadGame;
	[System.NonSerialized]
	public int m_TurnCount = 0;	// how many turns characters have played, not the same as round count
	[System.NonSerialized]
	public int m_EndTurnCount = 0;	// how many times endturn has been called, used for autosave frequency ... dlc party characters play one turn in a full round
	[System.NonSerialized]
	public bool m_ShowChaosIncr = false;
	/// <summary>
	/// Carries the new-round flag from BeginTurn across the asynchronous client acknowledgement to
	/// BeginTurnFinished2.
	/// </summary>
	private bool tmpIsNewRound = false;

	[System.NonSerialized]
	public bool m_JustEnderDungeon = false; //after ender dungeon next round should start
	
	public GameFlowMC() : base() {
	}

	/// <summary>
	/// Returns one ID per Photon client among entered players, matched by PhotonID, so a client
	/// with several characters appears once. Infos (turn 0, photon 1), (turn 1, photon 1), (turn 2,
	/// photon 2) give [(0,1), (2,2)].
	/// </summary>
	public List<FTKPlayerID> GetJoinedClientList() {
		List<FTKPlayerID> fids = new List<FTKPlayerID>(m_PlayerInfos.Count);
		foreach(FTKPlayerInfo playerInfo in Instance.m_PlayerInfos) {
			
			if (playerInfo.m_HasEnterGame && FTKUtil.ListContainsClient(fids, playerInfo.m_FTKPlayerID.PhotonID) == false) {
				fids.Add(playerInfo.m_FTKPlayerID);
				
			}
		}
		return fids;
	}
	
	/// <summary>
	/// Finds the scene's GameFlowMC on first access and caches it; Unity's FindObjectOfType yields
	/// null when none exists, so a null may be returned and looked up again next time.
	/// </summary>
	public static GameFlowMC Instance {
		get {
			if (gGameFlowMC == null) {
				gGameFlowMC = FindObjectOfType(typeof(GameFlowMC)) as GameFlowMC;
			}
			return gGameFlowMC;
		}
	}
	
	/// <summary>
	/// Publishes this component into the PlayMaker global "compGameFlowMC" so FSMs can reach it,
	/// and caches the FSM that BeginGame and BeginTurn send events to.
	/// </summary>
	protected override void Awake() {
		base.Awake();

		FsmObject compGameFlowMC = FsmVariables.GlobalVariables.GetFsmObject("compGameFlowMC");
		compGameFlowMC.Value = this;
		
		m_GameFlowMCFSM = GetComponent<PlayMakerFSM>();
	}

	/// <summary>
	/// Same deduplication by PhotonID as GetJoinedClientList: entered players only, first entry per
	/// client kept.
	/// </summary>
	public List<FTKPlayerID> GetAllCurrentClients() {
		List<FTKPlayerID> fids = new List<FTKPlayerID>();
		foreach(FTKPlayerInfo playerInfo in Instance.m_PlayerInfos) {
			if (playerInfo.m_HasEnterGame && FTKUtil.ListContainsClient(fids, playerInfo.m_FTKPlayerID.PhotonID) == false) {
				fids.Add(playerInfo.m_FTKPlayerID);
			}
		}
		return fids;
	}
	
	public FTKPlayerID[] GetAllCurrentClientsArray() {
		List<FTKPlayerID> fids = GetAllCurrentClients();
		FTKPlayerID[] fidsArray = FTKUtil.ListToArray(fids);
		return fidsArray;
	}
	
	
	/// <summary>
	/// Like GetAllCurrentClients but leaves out the local Photon player, giving the remote peers to
	/// message.
	/// </summary>
	public FTKPlayerID[] GetOtherClients() {
		List<FTKPlayerID> fids = new List<FTKPlayerID>();
		foreach(FTKPlayerInfo playerInfo in Instance.m_PlayerInfos) {
			if (playerInfo.m_HasEnterGame && playerInfo.m_FTKPlayerID.PhotonID != PhotonNetwork.player.ID &&
			    FTKUtil.ListContainsClient(fids, playerInfo.m_FTKPlayerID.PhotonID) == false) {
				fids.Add(playerInfo.m_FTKPlayerID);
			}
		}
		FTKPlayerID[] fidsArray = FTKUtil.ListToArray(fids);
		return fidsArray;
	}

	/// <summary>
	/// Measures from m_MapGenerationStartTime; if that was never set it stays 0 and the logged time
	/// is the time since application start.
	/// </summary>
	public void MapGenerationCompleted () {
		m_IsMapReady = true;
		float loadTime = (Time.realtimeSinceStartup - Instance.m_MapGenerationStartTime);
		Debug.LogFormat("Map generation time: {0} sec.",loadTime);
	}
	
	/// <summary>
	/// The index is the list position at insertion, so m_HexInfos[h.m_Index] == h holds as long as
	/// hexes are added only here; each hex also goes to the water or land list by its realm.
	/// </summary>
	public void AddHexInfo(HexInfo _hexInfo) {
		_hexInfo.m_Index = m_HexInfos.Count;
		m_HexInfos.Add(_hexInfo);
		FTK_realm realm = FTK_realmDB.Get(_hexInfo.m_Realm);
		if (realm.m_IsWater)
		{
			m_HexInfoWater.Add(_hexInfo);
		}
		else
		{
			m_HexInfoLand.Add(_hexInfo);
		}
	}
	
	
	public void AddBorderHexInfo(HexInfo _hexInfo) {
		m_BorderHexInfos.Add(_hexInfo);
	}

	/// <summary>
	/// Run locally and by RPC from EndTurn, so every peer holds the same current player.
	/// </summary>
	[PunRPC]
	public void SetPlayerCurrentTurn(FTKPlayerID _fid) {
		m_PlayerCurrentTurn = _fid;
	}
	
	/// <summary>
	/// Marks the first info whose ID matches as entered; the ID is appended to the in-game list
	/// whether or not a match was found.
	/// </summary>
	[PunRPC]
	public void PlayerEnterGame(FTKPlayerID _fid) {
		foreach(FTKPlayerInfo playerInfo in m_PlayerInfos ) {
			if (playerInfo.m_FTKPlayerID == _fid) {
				playerInfo.m_HasEnterGame = true;
				break;
			}
		}
		m_IngamePlayerIDs.Add(_fid);
	}
	
	/// <summary>
	/// Resets both turn counters, then lets the FSM pick the continue or new-game path; the flag
	/// set here decides whether the first turn runs GameLogic and autosaves.
	/// </summary>
	public void BeginGame(bool _isLoadGame) {
		m_TurnCount = 0;
		m_EndTurnCount = 0;
		if (_isLoadGame) {
			m_IsLoadGame = true;
			m_GameFlowMCFSM.SendEvent("ContinueGame");
		} else {
			m_IsLoadGame = false;
			m_GameFlowMCFSM.SendEvent("BeginNewGame");

			// Set start round cheat
			if (FTKVersion.Instance.m_IsDevelopment) {
				// In development builds only, a chosen start stage overrides the round count,
				// which is then synced to the other peers.
				if (GameCheat.Instance.m_StartGameAt != GameDefinition.KillVexorStage.None) {
					GameFlow.Instance.m_RoundCount = GameCheat.Instance.GetCheatStartStage().m_CheatStartAtRoundCount;
					GameFlow.Instance.SyncMember("m_RoundCount");
				}
			}
		}
	}
	public void SyncBoardFirst () {
		FTKTutorial.Instance.PromptTutorial();
		// The dungeon state is passed on so turn and round counting stay paused when play resumes
		// inside a dungeon.
		bool dungeonStarted = FTKHub.Instance.AnyPlayersInDungeon();
		// A new round is flagged when the current player holds the starting turn index; a load goes on
		// with the saved turn, so the event belt is not stepped again.
		BeginTurn(!m_IsLoadGame && m_PlayerCurrentTurn.TurnIndex == GameFlow.Instance.m_StartTurnIndex, dungeonStarted);
	}
	
	/// <summary>
	/// Stores the round flag for use after the acknowledgements arrive. A dead party ends the game
	/// instead of opening a turn.
	/// </summary>
	public void BeginTurn(bool newRound, bool _inDungeon) {
		tmpIsNewRound = newRound;
		if (FTKHub.Instance.IsPartyDead()) {
			FTKGameStats.Inst.SendEndGame(false);
			FTKTutorial.Instance.ShowTutorial(FTKTutorial.Type.PartyDeath, false, true);
			FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FIRST_PARTY_WIPE);
			// The wipe counter is raised by one each time; lore unlocks only when it equals the
			// stone table statistic's value exactly, so a count of 3 unlocks on the third wipe and
			// never again.
			int partyWipes = LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_PARTY_WIPES) + 1;
			FTK_statistic partyWipeStat = FTK_loreItemDB.Get(FTK_loreItem.ID.StoneTable).GetStatistic();
			if (partyWipes == partyWipeStat.m_StatValue)
				GameLogic.Instance.SetNewLore();
			LorePersistence.Instance.SaveCounter(FTK_statistic.ID.STAT_PARTY_WIPES, partyWipes);
			FTK_talkingHead.ID message = GameDefinition.Instance.m_GeneralMessageTalker;
			string text = FTK_talkingHeadDB.Get(message).m_QuestHasFailed;
			// The failure message continues the FSM with "NewGame" and waits only on this peer,
			// not on the clients.
			MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(GetComponent<PlayMakerFSM>().Fsm, "NewGame", ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.GeneralPortraitMsg, message, text, true);
			FTKHub.Instance.CheckDeleteSaveGame();
		} else {
			List<FTKPlayerID> fids = GetJoinedClientList();
			FTKPlayerID[] fidsArray = FTKUtil.ListToArray(fids);
			// Waits on the joined clients passed to them. The name of the next step,
			// BeginTurnFinished, is handed to Wait and to the RPC.
			m_WaitForClientAck = new WaitForClientAcknowledge(fidsArray, this);
			m_WaitForClientAck.Wait("BeginTurnFinished", "BeginTurnFinished");
			// Cleared before clients handle BeginTurn, so the chaos message in BeginTurnFinished
			// shows only if it is set again during this turn.
			m_ShowChaosIncr = false;
			// Sends the current player, the new-round and dungeon flags, and GameFlow's last
			// random value with the RPC.
			GameFlow.Instance.RPC_Clients("BeginTurn", fidsArray, "BeginTurnFinished", m_PlayerCurrentTurn, tmpIsNewRound, _inDungeon, GameFlow.Instance.m_Random.LastRandom());
		}
	}
	
	/// <summary>
	/// When chaos changed, BeginTurnFinished2 runs as the continuation once the ChaosChange message
	/// finishes; otherwise it runs at once.
	/// </summary>
	public void BeginTurnFinished() {
		if (m_ShowChaosIncr) {
			MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(this.BeginTurnFinished2,ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.ChaosChange, GameFlow.Instance.m_Chaos,1);
		}
		else {
			BeginTurnFinished2();
		}
	}
	
	/// <summary>
	/// GameLogic.UpdateTurn runs only for a non-loaded turn outside a dungeon; a loaded turn or a
	/// dungeon turn goes straight to BeginTurn2.
	/// </summary>
	void BeginTurnFinished2() {
		if (!m_IsLoadGame) {
			bool dungeonStarted = FTKHub.Instance.AnyPlayersInDungeon();
			if (!dungeonStarted) {
				m_GameLogicUpdating = true;
				GameLogic.Instance.UpdateTurn(tmpIsNewRound);
				StartCoroutine(WaitForUpdateToFinish());
			} else {
				BeginTurn2();
			}
		} else {
			BeginTurn2();
		}
	}
	
	/// <summary>
	/// Polls once per frame until m_GameLogicUpdating is set false; it is public and is not cleared
	/// here, so the sequence stalls until it is cleared.
	/// </summary>
	IEnumerator WaitForUpdateToFinish() {
		while(m_GameLogicUpdating) {
			yield return null;
		}
		BeginTurn2();
	}
	
	/// <summary>
	/// Master-only second wait round tagged "Sync Board"; clients are told whether the current
	/// player holds the start turn index.
	/// </summary>
	public void BeginTurn2() {
		if (IsMasterClient) {
			List<FTKPlayerID> fids = GetJoinedClientList();
			FTKPlayerID[] fidsArray = FTKUtil.ListToArray(fids);
			m_WaitForClientAck = new WaitForClientAcknowledge(fidsArray, this);
			m_WaitForClientAck.Wait("BeginTurn3", "Sync Board");
			GameFlow.Instance.RPC_Clients("BeginTurnSyncCheck", fidsArray, "Sync Board", m_PlayerCurrentTurn.TurnIndex == GameFlow.Instance.m_StartTurnIndex );
		}
	}
	/// <summary>
	/// Each unique client is told to show the spectator UI unless it owns the character whose turn
	/// it is; then that character begins its turn on all peers.
	/// </summary>
	public void BeginTurn3() {
		if (IsMasterClient) {
			CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(m_PlayerCurrentTurn);	// PhotonID
			foreach (int photonID in uiStartGame.Instance.m_UniqueClients) {
				GameFlow.Instance.RPC_Client("SetSpectorUI", new FTKPlayerID(0, photonID), cow.m_FTKPlayerID.PhotonID == photonID? false : true);
			}
			if (!m_IsLoadGame) {
				// Autosave is skipped on the first turn after a load, which has just been restored
				// from a save.
				cow.CheckAutoSave();
			}
			cow.RPCAllSelf("BeginTurn", m_IsLoadGame);
			m_IsLoadGame = false;
		}
	}
	
	/// <summary>
	/// Maps a player turn index to its position in the connected list, or -1 if absent. With
	/// connected turn indices [0, 2], pid 2 gives 1.
	/// </summary>
	int GetTurnIndex(int pid) {
		int turnIndex = 0;
		for (turnIndex = 0; turnIndex < m_IngamePlayerIDs.Count; ++turnIndex) {
			if (m_IngamePlayerIDs[turnIndex].TurnIndex == pid) {
				return turnIndex;
			}
		}
		return -1;
	}

	/// <summary>
	/// Moves the turn on, counts it, decides whether a round ends, then starts the next turn.
	/// </summary>
	[PunRPC]
	public void EndTurn(bool _advanceRound) {
		CharacterOverworld playerCow = FTKHub.Instance.GetCharacterOverworldByFID(m_PlayerCurrentTurn);
		
		bool dungeonStarted = FTKHub.Instance.AnyPlayersInDungeon();

		// do not increase turn count if in dungeon
		if (dungeonStarted) {
			MiniHexDungeon dungeon = GameFlow.Instance.m_DungeonEntered;
			// After a dungeon ends, the current turn is set to the character just before the one
			// who entered. With 3 characters and the entering index 0, (0+3-1)%3 = 2, and the step
			// below then lands on index 0 when all three are connected.
			if(m_JustEnderDungeon){
				m_JustEnderDungeon = false;
				int spignorIndex = (GameFlow.Instance.m_DungeonEnterCow.m_FTKPlayerID.TurnIndex+FTKHub.Instance.m_CharacterOverworlds.Count-1) % FTKHub.Instance.m_CharacterOverworlds.Count;
				foreach(CharacterOverworld c in FTKHub.Instance.m_CharacterOverworlds){
					if(c.m_FTKPlayerID.TurnIndex == spignorIndex){
						m_PlayerCurrentTurn = c.m_FTKPlayerID;
						break;
					}
				}
			}else if(dungeon.IsDungeonCleared()){
				// A cleared dungeon counts as outside, so turn and round counting resume on this
				// call.
				dungeonStarted = false;
			}
		}

		if (!dungeonStarted) { // do not increase turn count if in dungeon
			m_TurnCount++;
		}
		// Counts every call, dungeon or not, unlike m_TurnCount.
		m_EndTurnCount++;

		bool fireTurnEnd = true;
			
		int turnIndex = GetTurnIndex(m_PlayerCurrentTurn.TurnIndex);
		
		// The current player is no longer connected, for example after a disconnect: counting
		// starts from position 0 and the character's EndTurn is not fired.
		if (turnIndex < 0) {
			turnIndex = 0;
			m_PlayerCurrentTurn = m_IngamePlayerIDs[0];
			fireTurnEnd = false;
		}
		if (IsMasterClient) {
			
			if (playerCow && fireTurnEnd) {
				playerCow.RPCAllSelf("EndTurn", null);
			}
		}
		// Wraps around the connected list; with 3 players, a start index of 0 and a current
		// position of 2, the next position is 0 and a new round begins.
		int nextTurnIndex = (turnIndex+1) % m_IngamePlayerIDs.Count;
		bool newRound = false;
		if (nextTurnIndex == GameFlow.Instance.m_StartTurnIndex && (!dungeonStarted))
		{
			newRound = true;
		}
		// A forced advance starts a new round too, but never inside a dungeon.
		if(_advanceRound && (!dungeonStarted)){
			newRound = true;
		}
		
		m_PlayerCurrentTurn = m_IngamePlayerIDs[nextTurnIndex];
		if (IsMasterClient) {
			SetPlayerCurrentTurn(m_PlayerCurrentTurn);
			RPCAllButSelf("SetPlayerCurrentTurn", m_PlayerCurrentTurn);	
			if(newRound)
			{
				// The round count grows by the cheat's advance amount, not by a fixed 1, and is
				// synced to peers.
				GameFlow.Instance.m_RoundCount += GameCheat.Instance.m_AdvanceRoundCount;
				GameFlow.Instance.SyncMember("m_RoundCount");
			}
		}
		BeginTurn(newRound, dungeonStarted);
	}
	
	/// <summary>
	/// Steps past characters waiting to respawn, stopping if it comes back to the current one, then
	/// reports whether both characters are on hex land and the next one has entered a dungeon.
	/// </summary>
	public bool IsNexPlayerInSameDungeon(MiniHexInfo _miniHexInfo) {
		int turnIndex = GetTurnIndex(m_PlayerCurrentTurn.TurnIndex);
		int nextTurnIndex = (turnIndex+1) % FTKHub.Instance.m_CharacterOverworlds.Count;
		while(FTKHub.Instance.GetCOWByTurnIndex(nextTurnIndex).m_WaitForRespawn && nextTurnIndex != turnIndex)   //check we don't loop forever if it's only us left
		{
			nextTurnIndex = (nextTurnIndex+1) % FTKHub.Instance.m_CharacterOverworlds.Count;
		}

		CharacterOverworld nextCOW = FTKHub.Instance.GetCOWByTurnIndex(nextTurnIndex);
		CharacterOverworld currentCOW = FTKHub.Instance.GetCharacterOverworldByFID(m_PlayerCurrentTurn);
		HexLand hexLand = currentCOW.m_HexLand;

		return (hexLand && nextCOW.m_HexLand && nextCOW.m_EnteredDungeon);
	}
	
	/// <summary>
	/// Ignored before the game starts. Rebuilds both player lists without the disconnected player
	/// and keeps their order.
	/// </summary>
	public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) {
		if (uiStartGame.Instance.m_GameStarted == false) {
			return;
		}
		Debug.Log("Player "+otherPlayer.name+" is disconnected");
		
		List<FTKPlayerInfo> tempList = new List<FTKPlayerInfo>();
		
		while(m_PlayerInfos.Count > 0) {
			FTKPlayerInfo playerInfo = m_PlayerInfos[0];
			m_PlayerInfos.RemoveAt(0);
			if (playerInfo.m_FTKPlayerID.PhotonID != otherPlayer.ID) {
				tempList.Add(playerInfo);
			}
		}
		m_PlayerInfos = tempList;
		
		
		bool fireNextTurn = false;
		List<FTKPlayerID> tempFTKPlayerIDList = new List<FTKPlayerID>();
		while(m_IngamePlayerIDs.Count > 0) {
			FTKPlayerID fid = m_IngamePlayerIDs[0];
			m_IngamePlayerIDs.RemoveAt(0);
			// Connected entries are compared by PhotonPlayer reference, while infos above are
			// compared by Photon ID.
			if (fid.m_PhotonPlayer != otherPlayer) {
				tempFTKPlayerIDList.Add(fid);
			} else {
				if (m_PlayerCurrentTurn.PhotonID == otherPlayer.ID) {
					fireNextTurn = true;
				}
			}
		}
		m_IngamePlayerIDs = tempFTKPlayerIDList;
		
		// Combat handles the loss itself; otherwise, if it was the departed player's turn, EndTurn
		// runs. On a peer whose list no longer holds that player, EndTurn starts counting from
		// position 0, so with [A, B] left the turn goes to B.
		if (EncounterSessionMC.Instance.m_IsInCombat) {
			EncounterSessionMC.Instance.PlayerDisconnect(otherPlayer);
		} else if (fireNextTurn) {	
				Instance.RPC("EndTurn", false);
		}
		
		
		base.OnPhotonPlayerDisconnected(otherPlayer);
	}

	/// <summary>
	/// Master only: creates the enemy as a scene object at the hex land's position, with
	/// instantiation data starting with false and the hex indices, then has every peer, including
	/// this one, run StateDataDeserialize with an empty string.
	/// </summary>
	[PunRPC]
	public void SpawnEnemyHex(int _bigHexIndex, int _smallHexIndex, string _enemyType)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand = FTKHub.Instance.GetHexLand(_bigHexIndex, _smallHexIndex);

			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMenemy", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0,
				new object[] { false, _bigHexIndex, _smallHexIndex, _enemyType});
			MiniHexInfo miniHexEnemy = newHex.GetComponent<MiniHexInfo>();
			miniHexEnemy.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}

	/// <summary>
	/// Same spawn pattern as SpawnEnemyHex, using the enemy camp prefab.
	/// </summary>
	[PunRPC]
	public void SpawnEnemyCampHex(int _bigHexIndex, int _smallHexIndex, string _enemyType)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand = FTKHub.Instance.GetHexLand(_bigHexIndex, _smallHexIndex);
			
			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMenemycamp", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0,
				new object[] { false, _bigHexIndex, _smallHexIndex, _enemyType});
			MiniHexInfo enemyCamp = newHex.GetComponent<MiniHexInfo>();
			enemyCamp.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Same spawn pattern; the boat type and colour are passed in the instantiation data.
	/// </summary>
	[PunRPC]
	public void SpawnBoatHex(int _bigHexIndex, int _smallHexIndex, int _boatType, Color _boatColor)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand = FTKHub.Instance.GetHexLand(_bigHexIndex, _smallHexIndex);
			
			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMboat", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0,
				new object[] { false, _bigHexIndex, _smallHexIndex, _boatType, _boatColor});
			MiniHexInfo miniBoat= newHex.GetComponent<MiniHexInfo>();
			miniBoat.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Same spawn pattern; the colour and airship state are passed in the instantiation data.
	/// </summary>
	[PunRPC]
	public void SpawnAirShipMiniHex(int _bigHexIndex, int _smallHexIndex, Color _asColor, MiniHexAirShip.State _state)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand = FTKHub.Instance.GetHexLand(_bigHexIndex, _smallHexIndex);
			
			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMairship", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0,
				new object[] { false, _bigHexIndex, _smallHexIndex, _asColor, _state});
			MiniHexInfo airShip = newHex.GetComponent<MiniHexInfo>();
			airShip.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Same spawn pattern; the owning player's ID is passed in the instantiation data.
	/// </summary>
	[PunRPC]
	public void SpawnSafeCampHex(int _bigHexIndex, int _smallHexIndex, FTKPlayerID _player)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand = FTKHub.Instance.GetHexLand(_bigHexIndex, _smallHexIndex);
			
			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMsafecamp", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0,
				new object[] { false, _bigHexIndex, _smallHexIndex, _player});
			MiniHexInfo miniSafeCamp = newHex.GetComponent<MiniHexInfo>();
			miniSafeCamp.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Master only: chooses the test skill before spawning. It uses the slot roll's skill, or a
	/// random pick from six skills, or seven with luck when the slot cannot focus; Random.Range
	/// excludes its upper bound, so 7 entries give indexes 0 to 6.
	/// </summary>
	[PunRPC]
	public void SpawnMiniEncounterHex(int _bigHexIndex , int _smallHexIndex, int _id , bool _known, bool _hidden){
		if(PhotonNetwork.isMasterClient){
			FTK_miniEncounter mini = FTK_miniEncounterDB.GetDB().GetEntryByInt(_id);
			FTK_weaponStats2.SkillType skillType = FTK_weaponStats2.SkillType.none;
			if(mini.m_SlotRoll != FTK_slotOutput.ID.None){
				FTK_slotOutput slot = FTK_slotOutputDB.Get(mini.m_SlotRoll);
				skillType = slot.m_TestSkill;
				if(slot.m_RandomSkill)
				{
					List<FTK_weaponStats2.SkillType> skillList = new List<FTK_weaponStats2.SkillType>();
					skillList.Add(FTK_weaponStats2.SkillType.awareness);
					skillList.Add(FTK_weaponStats2.SkillType.fortitude);
					skillList.Add(FTK_weaponStats2.SkillType.quickness);
					skillList.Add(FTK_weaponStats2.SkillType.talent);
					skillList.Add(FTK_weaponStats2.SkillType.toughness);
					skillList.Add(FTK_weaponStats2.SkillType.vitality);
					if(!slot.m_CanFocus){
						skillList.Add(FTK_weaponStats2.SkillType.luck);
					}
					skillType = skillList[UnityEngine.Random.Range(0,skillList.Count)];
				}
			}
			if(mini.m_ID == FTK_miniEncounter.ID.DarkCarnival.ToString()){  // hack for this being a risky encounter
				skillType = FTK_weaponStats2.SkillType.luck; //this will set the rooll to always be 100
			}

			HexLand hexLand =  FTKHub.Instance.GetHexLand(_bigHexIndex,_smallHexIndex);
			// The skill is sent as an int inside the instantiation data.
			GameObject newHex = PhotonNetwork.InstantiateSceneObject("MMminiencounter",hexLand.transform.position, Quaternion.identity, 0,new object[]{false, _bigHexIndex, _smallHexIndex,_id, _known, (int)skillType, _hidden});
			MiniHexInfo miniHex = newHex.GetComponent<MiniHexInfo>();
			miniHex.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}

	/// <summary>
	/// The adventurer's name is the string form of whatever the misc manager returns.
	/// </summary>
	[PunRPC]
	public void SpawnDeadAdventurerHex(int _bigHexIndex , int _smallHexIndex)
	{
		if(PhotonNetwork.isMasterClient){
			var deadAdventurer = GameLogic.Instance.m_MiscManager.GetDeadAdventurer();
			string playerName = deadAdventurer.ToString();
			HexLand hexLand =  FTKHub.Instance.GetHexLand(_bigHexIndex,_smallHexIndex);
			GameObject newHex = PhotonNetwork.InstantiateSceneObject("MMdeadadventurer",hexLand.transform.position, Quaternion.identity, 0,new object[]{false, _bigHexIndex, _smallHexIndex,playerName});
			MiniHexInfo miniHex = newHex.GetComponent<MiniHexInfo>();
			miniHex.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Spawned as a utility mini-hex of type Port, with the given name ID.
	/// </summary>
	[PunRPC]
	public void SpawnBoatDockHex(int _bigHexIndex , int _smallHexIndex, string _nameID)
	{
		if(PhotonNetwork.isMasterClient){
			HexLand hexLand =  FTKHub.Instance.GetHexLand(_bigHexIndex,_smallHexIndex);
			GameObject newHex = PhotonNetwork.InstantiateSceneObject(
				"MMutility", 
				hexLand.transform.position, 
				Quaternion.identity, 
				0, 
				new object[] {false, _bigHexIndex, _smallHexIndex, FTK_utility.ID.Port, _nameID});
			MiniHexInfo utility = newHex.GetComponent<MiniHexInfo>();
			utility.RPCAllSelf("StateDataDeserialize", string.Empty, true);
		}
	}
	
	/// <summary>
	/// Sends RestartGame to GameLogic on every peer, this one included.
	/// </summary>
	public void RestartGame() {
		GameLogic.Instance.RPCAllSelf("RestartGame", null);
	}
	

	
	/// <summary>
	/// Only the master tracks acknowledgements, forwarding each to the wait stored by BeginTurn or
	/// BeginTurn2.
	/// </summary>
	[PunRPC]
	public void Acknowledge(string _ackID, int _id) {
		if (PhotonNetwork.isMasterClient) {
			WaitForClientAcknowledge.AcknowledgeReceived(m_WaitForClientAck, _ackID, _id);
		}
	}
}

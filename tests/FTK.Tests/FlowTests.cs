using System;
using System.Collections.Generic;
using System.Linq;
using GridEditor;
using UnityEngine;
using Xunit;

public class FlowTests : IDisposable
{
	// The Low difficulty row (shared table data) gets a chaos cap for these tests and has it back after.
	readonly int m_MaxChaos = FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.Low).m_MaxChaos;

	public FlowTests()
	{
		FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.Low).m_MaxChaos = 6;
	}

	public void Dispose()
	{
		FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.Low).m_MaxChaos = m_MaxChaos;
	}

	static void EndTurns(Host _host, int _turns)
	{
		for (int i = 0; i < _turns; i++)
		{
			_host.EndTurn();
		}
	}

	// J14: the clock and chaos run with the turns: a new game starts with chaos 0 and a full life pool on the HUD;
	// on round 5 (5 + the belt's 5 visible slots is a multiple of the Low frequency 10) a Chaos event enters the
	// belt, five rounds later it reaches the front: chaos rises by one, the chaos message shows, the meter follows.
	// Round 15 starts day 1 (day = round / 15).
	[Fact]
	public void ChaosEventsQueueAndRaiseChaosAsRoundsPass()
	{
		Host host = Host.StartNewGame();
		GameFlow flow = GameFlow.Instance;
		uiGameTrackerHUD hud = uiGameTrackerHUD.Instance;
		Assert.Equal("Low", flow.GetGameDifficulty().m_ID);
		Assert.Equal("0/6", hud.m_ChaosText.text);
		Assert.Equal("5/5", hud.m_LifeText.text);
		EndTurns(host, 4);
		Assert.False(GameLogic.Instance.ScheduleEventsHasEventType(GameLogic.EventType.Chaos));
		host.EndTurn();
		Assert.Equal(5, flow.m_RoundCount);
		GameLogic.ScheduledEvent chaos = Assert.Single(GameLogic.Instance.m_ScheduledEvents);
		Assert.Equal(GameLogic.EventType.Chaos, chaos.m_Type);
		Assert.Equal(5, chaos.m_Slot);
		EndTurns(host, 4);
		Assert.Equal(0, flow.m_Chaos);
		Assert.Equal(1, chaos.m_Slot);
		host.EndTurn();
		Assert.Equal(1, flow.m_Chaos);
		Assert.Equal("1/6", hud.m_ChaosText.text);
		Assert.Contains(MessageCoordinator.Instance.m_Shown, m => m.m_Type == MessageCoordinator.MessageType.ChaosChange && (int)m.m_Params[0] == 0 && (int)m.m_Params[1] == 1);
		Assert.Equal(0, flow.CurrentGameDay);
		flow.m_RoundCount = 14;
		host.EndTurn();
		Assert.Equal(1, flow.CurrentGameDay);
		Assert.Equal(0, flow.TimeIndex);
		Assert.Equal(1, flow.CurrentGameLevel);
	}
	// J14, J53 (issue 30): the turn's +1 and a -2 chaos reward waiting together behind another message each apply
	// their amount to the chaos as it is when shown: 3 -> 2.
	[Fact]
	public void QueuedChaosMessagesEachApplyTheirAmount()
	{
		Host host = Host.StartNewGame();
		GameFlow.Instance.RPCAllSelf("SetChaos", 3);
		MessageCoordinator.Instance.CoordinateMsg(null, MessageCoordinator.MessageType.GeneralPortraitMsg, GameDefinition.Instance.m_GeneralMessageTalker, "STR_ChaosWarning01", false);
		GameFlowMC.Instance.m_ShowChaosIncr = true;
		GameFlowMC.Instance.BeginTurnFinished();
		FTKUI.Instance.m_ChooseRewardMenu.InitializeFromDatabase("Cult", host.m_Hero, FTK_chooseReward.ID.CultDevice1, new ContinueFSM((object v) => uiChooseRewardMenu.AcceptChooseReward(v, null), ContinueFSM.WaitClients.Self));
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardChaos"), -2));
		host.CloseMessages();
		Assert.Equal(2, GameFlow.Instance.m_Chaos);
	}
	// J15: the quest loop starts the first story quest at the start town (its confirm message shown, the round
	// held and resumed); the hero stops on its destination, the check pipeline completes it, pays its reward
	// (XP and the item) through a loot session, removes it, completes ActI (Harazuel revealed) and starts
	// ActII's quest in the next stage.
	[Fact]
	public void StoryQuestCompletesAndTheNextActStarts()
	{
		Host host = Host.StartFlowGame();
		GameEventManager gem = GameEventManager.Instance;
		CharacterOverworld hero = host.m_Hero;
		Quest first = gem.m_CurrentQuest;
		Assert.Equal(GameDefinition.Instance.m_AllQuestsByHash[first.m_StoryQuestID], GameDefinition.Instance.GetCurrentStoryQuest());
		Assert.Equal(MessageCoordinator.MessageType.StoryQuestMessage, MessageCoordinator.Instance.m_Shown.Last().m_Type);
		Assert.False(GameLogic.Instance.IsWaiting());
		Assert.False(gem.m_CheckQuestStatusFSM.enabled);
		HexLand dest = first.m_Destination.GetHexLand();
		Assert.Equal(FTK_realm.ID.PoisonBog, dest.GetRealm());
		Assert.Contains(first.m_QuestID, dest.m_POI.m_DestForQuests);
		int xp = hero.m_CharacterStats.m_PlayerXP;

		Assert.True(host.StopAtHex(dest));
		Assert.True(first.m_IsCompleted);
		Assert.False(GameLogic.Instance.m_QuestTable.ContainsKey(first.m_QuestID));
		Assert.DoesNotContain(first.m_QuestID, dest.m_POI.m_DestForQuests);
		Assert.Equal(xp + first.m_RewardAmount, hero.m_CharacterStats.m_PlayerXP);
		Assert.True(first.m_RewardAmount > 0);
		Assert.True(hero.HasInventoryItem(FTK_itembase.ID.herbPanax1));
		Assert.True(GameDefinition.Instance.m_Stages["ActI"].IsCompleted);
		host.RunSeconds(2f);
		Assert.Same(GameLogic.Instance.GetSpecificDungeon(FTK_dungeonEncounter.ID.Harazuel).m_FollowHelper, PoiFollowHelper.s_CameraTarget);
		Assert.Equal("ActII", GameDefinition.Instance.StageID);
		Assert.Equal("ActIIQuest", GameDefinition.Instance.StoryQuestID);
		Quest second = gem.m_CurrentQuest;
		Assert.NotSame(first, second);
		Assert.True(second.m_IsLastQuest);
		Assert.Equal(FTK_realm.ID.Harazuel, second.m_Destination.GetHexLand().GetRealm());
		Assert.Equal(MessageCoordinator.MessageType.StoryQuestConfirm, MessageCoordinator.Instance.m_Shown.Last().m_Type);
	}

	// J16: the last quest completed through the pipeline ends the game: the EndGame tutorial, the finish-early
	// achievement, Harazuel's explode clip, the credit music, the credits cycling the camera over the towns with
	// fades, and the final click back to the HUD (the story is over) whose End Turn plays on.
	[Fact]
	public void LastQuestRollsTheCreditsAndReturnsToTheHud()
	{
		Host host = Host.StartFlowGame();
		GameEventManager gem = GameEventManager.Instance;
		host.StopAtHex(gem.m_CurrentQuest.m_Destination.GetHexLand());
		Assert.True(host.StopAtHex(gem.m_CurrentQuest.m_Destination.GetHexLand()));

		Assert.Contains(FTKHelp.FTKTutorial.Type.EndGame, FTKHelp.FTKTutorial.Instance.m_Shown);
		Assert.True(StatsAchievements.FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_STORY_COMPLETE_DAY_T1).IsAchieved);
		List<string> music = AkSoundEngine.StateCalls.Where(c => c.Key == "Music").Select(c => c.Value).SkipWhile(m => m != "harazuel_explode").ToList();
		Assert.Equal(new[] { "harazuel_explode", "endgame_credits", "end_fanfare" }, music);
		Assert.True(host.m_CreditTowns.Distinct().Count() >= 2);
		Assert.Equal(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town).Last(), host.m_CreditTowns[1]);
		Assert.False(FTKHelp.CreditScreen.Instance != null && FTKHelp.CreditScreen.Instance.gameObject.activeSelf);
		Assert.Equal(1f, FTKUI.Instance.m_MainCanvas.GetComponent<CanvasGroup>().alpha);
		CanvasGroup hud = uiCanvasGroupGameMain.Instance.m_CanvasGroup;
		Assert.True(hud.alpha == 1f && hud.interactable);
		int round = GameFlow.Instance.m_RoundCount;
		host.ClickEndTurn();
		Assert.True(host.RunUntil(() => GameFlow.Instance.m_RoundCount == round + 1, 600));
		Assert.True(GameDefinition.Instance.m_Stages["ActII"].IsCompleted);
		Assert.Null(gem.m_CurrentQuest);
		Assert.Equal(string.Empty, GameLogic.gAction);
	}

	// J16: a last quest with a complete message grants the end-game achievements once the message is closed.
	[Fact]
	public void LastQuestWithACompleteMessageGrantsTheEndAchievements()
	{
		Host host = Host.StartFlowGame();
		StoryEvent.Event page = new StoryEvent.Event();
		page.m_Dialogues.Add(new StoryEvent.Dialogue("STR_KV_Act1QueenStart1"));
		GameDefinition.Instance.m_Stages["ActII"].GetComponentInChildren<StoryQuest>().m_Data.m_CompleteEvents = new List<StoryEvent.Event> { page };
		GameEventManager gem = GameEventManager.Instance;
		host.StopAtHex(gem.m_CurrentQuest.m_Destination.GetHexLand());
		Assert.True(host.StopAtHex(gem.m_CurrentQuest.m_Destination.GetHexLand()));
		Assert.Equal(MessageCoordinator.MessageType.StoryQuestMessage, MessageCoordinator.Instance.m_Shown.Last().m_Type);
		Assert.True(StatsAchievements.FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_STORY_COMPLETE_DAY_T1).IsAchieved);
	}

	// J14: chaos set over RPC stays within 0..max; draining past zero removes scheduled Chaos events one per point
	// and banks what is left as one chaos save; without a chaos cap the calls do nothing.
	[Fact]
	public void ChaosIsClampedAndOverDrainRemovesEvents()
	{
		Host host = Host.StartNewGame();
		GameFlow flow = GameFlow.Instance;
		flow.RPCAllSelf("SetChaos", 99);
		Assert.Equal(6, flow.m_Chaos);
		Assert.True(flow.FullChaos);
		Assert.Equal("6/6", uiGameTrackerHUD.Instance.m_ChaosText.text);
		flow.RPCAllSelf("SetChaos", 1);
		GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, 3);
		GameLogic.Instance.QueueEvent(GameLogic.EventType.Scourge, 2);
		GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, 5);
		flow.RPCAllSelf("ReduceChaos", 2);
		Assert.Equal(0, flow.m_Chaos);
		Assert.Equal(new[] { 2, 5 }, GameLogic.Instance.m_ScheduledEvents.Select(e => e.m_Slot));
		Assert.Equal(0, flow.m_ChaosSaves);
		flow.RPCAllSelf("ReduceChaos", 3);
		Assert.Equal(GameLogic.EventType.Scourge, Assert.Single(GameLogic.Instance.m_ScheduledEvents).m_Type);
		Assert.Equal(1, flow.m_ChaosSaves);

		FTK_gameDifficultyDB.Get(FTK_gameDifficulty.ID.Low).m_MaxChaos = 0;
		flow.RPCAllSelf("SetChaos", 3);
		Assert.Equal(0, flow.m_Chaos);
		Assert.False(flow.GameHasChaos);
	}

	// J14: a life pool set above its maximum raises the maximum (never cut down); below zero it stops at 0,
	// which makes death permanent. A scourge with no active haunt removes one scheduled Scourge event.
	[Fact]
	public void LifePoolRaisesItsMaxAndScourgeIsRemoved()
	{
		Host host = Host.StartNewGame();
		GameFlow flow = GameFlow.Instance;
		flow.RPCAllSelf("SetLifePool", 7);
		Assert.Equal(7, flow.m_LifePool);
		Assert.Equal(7, flow.MaxLifePool);
		Assert.Equal(2, flow.m_LifePoolMaxMod);
		Assert.Equal("7/7", uiGameTrackerHUD.Instance.m_LifeText.text);
		flow.RPCAllSelf("SetLifePool", -3);
		Assert.Equal(0, flow.m_LifePool);
		Assert.True(flow.IsPermaDeath);
		Assert.Equal(7, flow.MaxLifePool);

		GameLogic.Instance.QueueEvent(GameLogic.EventType.Scourge, 4);
		GameLogic.Instance.QueueEvent(GameLogic.EventType.Scourge, 2);
		flow.RemoveScourge();
		Assert.Equal(4, Assert.Single(GameLogic.Instance.m_ScheduledEvents).m_Slot);
	}

	// J14/J15: an accepted side quest expires on the round its age reaches the side-quest lifetime: it leaves the
	// side-quest list and the quest table, and its destination no longer lists it.
	[Fact]
	public void SideQuestExpiresAfterItsLifetime()
	{
		Host host = Host.StartNewGame();
		GameEventManager gem = GameEventManager.Instance;
		int id = FTKHub.Instance.m_StartTown.m_QuestList[0];
		Quest quest = GameLogic.Instance.m_QuestTable[id];
		gem.AcceptSideQuest(id);
		Assert.Equal(new[] { id }, gem.m_SideQuestIDs);
		quest.Commence();
		GameFlow.Instance.m_RoundCount = GameLogic.Instance.m_SideQuestLifeTime - 2;
		host.EndTurn();
		Assert.Contains(id, gem.m_SideQuestIDs);
		host.EndTurn();
		Assert.Empty(gem.m_SideQuestIDs);
		Assert.False(GameLogic.Instance.m_QuestTable.ContainsKey(id));
		Assert.DoesNotContain(id, quest.m_Destination.GetHexLand().m_POI.m_DestForQuests);
	}

	// J13: when the player whose turn it is leaves, the master hands the turn on to the next connected player
	// (a new round when it wraps to the start seat).
	[Fact]
	public void TurnPassesOnWhenTheCurrentPlayerLeaves()
	{
		Host host = Host.StartFlowGame();
		GameFlowMC mc = GameFlowMC.Instance;
		PhotonPlayer remote = new PhotonPlayer(false, 2, "Remote");
		FTKPlayerID seat = new FTKPlayerID(remote) { m_TurnIndex = 1 };
		mc.m_IngamePlayerIDs.Add(seat);
		mc.SetPlayerCurrentTurn(seat);
		int turns = mc.m_TurnCount;
		mc.OnPhotonPlayerDisconnected(remote);
		host.Run(3);
		Assert.Equal(new[] { host.m_Hero.m_FTKPlayerID }, mc.m_IngamePlayerIDs);
		Assert.Equal(host.m_Hero.m_FTKPlayerID, mc.m_PlayerCurrentTurn);
		Assert.Equal(turns + 1, mc.m_TurnCount);
		Assert.Equal(1, GameFlow.Instance.m_RoundCount);
	}

	// J13, J16, J12, J74, J76: a party wipe (every hero waiting to respawn, the life pool empty) ends the run at the next
	// turn: the wipe is counted, the first one reveals the stone table's lore, and the talker's failure message sends
	// "NewGame", on which the game-flow graph restarts the game (as a won game's final click does): the scene starts
	// over past the title, at the game configuration, whose trophies (a game won on Medium earlier: Low's and Medium's
	// crowns) show once the platform's stats are there, as at a first start; and Create Game -> character select -> new
	// game makes a new room and plays only the new party on a new board. End Turn stays off (and its click does nothing)
	// until a turn; the player's End Turn click on a lost game, the first turn or a later one, returns at the configuration.
	[Fact]
	public void PartyWipeCountsAndStartsANewGameAfresh()
	{
		Host host = Host.StartNewGame();
		GameFlow.Instance.m_GameDifficulty = FTK_gameDifficulty.ID.Medium;
		GameEventManager.Instance.FinalQuestCompleted();
		int wipes = LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_PARTY_WIPES);
		HexInfo board = GameFlowMC.Instance.m_HexInfos[0];
		PlayMakerFSM flow = GameFlowMC.Instance.m_GameFlowMCFSM;
		host.m_Hero.DieRPC();
		GameFlow.Instance.m_LifePool = 0;
		System.IO.TextWriter console = Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		Console.SetOut(log);
		try
		{
			int frame = Time.frameCount;
			host.EndTurn();
			Assert.InRange(Time.frameCount - frame, 1, 599);
			Assert.Contains("NewGame", flow.SentEvents);
			Assert.True(uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
			Assert.False(uiEndTurnButton.Instance.interactable);
			host.ClickEndTurn();
			Assert.Equal(new[] { true, true, false }, uiStartGame.Instance.m_GameConfig.m_Trophies.Select(t => t.m_Crown.gameObject.activeSelf));
			host.StartOfflineGame();
			host.SelectCharacter();
			host.NewGame("Second");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal(wipes + 1, LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_PARTY_WIPES));
		Assert.True(FTK_loreItemDB.Get(FTK_loreItem.ID.StoneTable).IsReveal());
		Assert.DoesNotContain("already in a room", log.ToString());
		Assert.DoesNotContain("[Exception]", log.ToString());
		Assert.Equal("Second", Assert.Single(UnityEngine.Object.FindObjectsOfType<CharacterOverworld>()).m_PlayerName);
		Assert.Equal(new[] { host.m_Hero.m_FTKPlayerID }, GameFlowMC.Instance.m_IngamePlayerIDs);
		Assert.True(board == null);
		Assert.True(host.m_Hero.m_CharacterStats.m_IsMyTurn);
		host.EndTurn();
		host.m_Hero.DieRPC();
		GameFlow.Instance.m_LifePool = 0;
		host.EndTurn();
		Assert.True(uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
	}

	// J15: story quest ids are the same in every run (they go into saves and network messages): a stable hash of
	// the quest's name, by which the definition finds the quest again.
	[Fact]
	public void StoryQuestIdsAreStable()
	{
		Host host = Host.StartNewGame();
		StoryQuest quest = GameDefinition.Instance.GetCurrentStoryQuest();
		Assert.Equal(BitConverter.ToInt32(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("ActIQuest")), 0), quest.m_Hash);
		Assert.Same(quest, GameDefinition.Instance.m_AllQuestsByHash[quest.m_Hash]);
	}

	// J17: a chat line goes to every client and shows in the chat box as "name: text" in the sender's colour: the
	// character's in a game, the colour of its Photon id (and its Photon name) before; a hex ping toggles.
	[Fact]
	public void ChatShowsTheSenderInItsColourAndPingToggles()
	{
		Host host = Host.Start();
		host.SinglePlayer();
		host.StartOfflineGame();
		uiStartGame.Instance.CreateChatBox();
		PhotonNetwork.player.name = "Ada";
		GameFlow.Instance.ChatMessage("ready?");
		Color32 before = VisualParams.Instance.m_ChatColors[PhotonNetwork.player.ID % GameFlowMC.gMaxPlayers];
		Assert.Equal("<color=#" + before.r.ToString("X2") + before.g.ToString("X2") + before.b.ToString("X2") + ">Ada</color>: ready?", uiChatBox.Instance.m_Lines.Last());
		host.SelectCharacter();
		host.NewGame("Hero");
		host.m_Hero.m_CharacterStats.m_ColorMain = new Color32(255, 128, 0, 255);
		GameFlow.Instance.ChatMessage("go");
		Assert.Equal("<color=#FF8000>" + host.m_Hero.m_CharacterStats.m_CharacterName + "</color>: go", uiChatBox.Instance.m_Lines.Last());
		Assert.Contains("</color>: go", uiChatBox.Instance.m_Text.text);

		HexLand hex = FTKHub.Instance.m_StartTown.m_HexLand;
		GameFlow.Instance.RPCAllSelf("ToggleHexPingRPC", host.m_Hero.m_FTKPlayerID, hex.GetHexLandID());
		Assert.Same(host.m_Hero, hex.m_PingedBy);
		GameFlow.Instance.RPCAllSelf("ToggleHexPingRPC", host.m_Hero.m_FTKPlayerID, hex.GetHexLandID());
		Assert.Null(hex.m_PingedBy);
	}
}

using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game flow: the story (the quest loop and quest-status graphs of GameEventManager, which were PlayMaker
/// assets: the host calls the GameEventManager step each state called and follows the event the step sends),
/// the end game (credit screen, fade, Harazuel's model with its animator) and the chat box.
/// </summary>
public partial class Host
{
	/// <summary>The quest loop's reaction to "Story Quest Completed": the act script of each stage (by index).</summary>
	static readonly string[] gActScripts = { "CompletedActI", "CompletedActII", "CompletedActIII" };

	/// <summary>A new game with the chat box of an online game.</summary>
	public static Host StartFlowGame()
	{
		Host host = StartNewGame();
		uiStartGame.Instance.CreateChatBox();
		host.Run(1);
		return host;
	}

	/// <summary>
	/// The story quests' data (ActI: visit a PoisonBog town for XP and an item; ActII: visit the Harazuel
	/// town, the game's last quest), Harazuel's main dungeon, and the end-game pieces: the in-game fade, the
	/// credit screen's text and image.
	/// </summary>
	void BuildFlowScene()
	{
		GameDefinition def = GameDefinition.Instance;
		FTK_storyQuest act1 = def.m_Stages["ActI"].GetComponentInChildren<StoryQuest>().m_Data;
		act1.m_SpecifiedRealm = FTK_realm.ID.PoisonBog;
		act1.m_XpReward = GameStage.GenericRewardTier.Mid;
		act1.m_RewardItems = new List<FTK_itembase.ID> { FTK_itembase.ID.herbPanax1 };
		act1.m_CompleteAct = true;
		act1.m_RemoveOnComplete = new List<FTK_itembase.ID>();
		StoryEvent.Event queen = new StoryEvent.Event();
		queen.m_Dialogues.Add(new StoryEvent.Dialogue("STR_KV_Act1QueenStart1"));
		queen.m_Dialogues.Add(new StoryEvent.Dialogue("STR_KV_Act1QueenStart2"));
		act1.m_StartEvents = new List<StoryEvent.Event> { queen };
		FTK_storyQuest act2 = def.m_Stages["ActII"].GetComponentInChildren<StoryQuest>().m_Data;
		act2.m_SpecifiedRealm = FTK_realm.ID.Harazuel;
		act2.m_CompleteAct = true;
		act2.m_RemoveOnComplete = new List<FTK_itembase.ID>();
		def.m_RealmProperties[FTK_realm.ID.Harazuel].m_MainDungeon = FTK_dungeonEncounter.ID.Harazuel;
		def.m_EndMessageID = "STR_EndGameMessage";
		def.m_TwoStageEndGameMusic = true;
		Resources.RegisterPrefab("ArtHarazuelModel", () =>
		{
			GameObject model = new GameObject("ArtHarazuelModel");
			Child<Animator>(model, "Rig");
			return model;
		});
		FTK_dungeonEncounterDB.Get(FTK_dungeonEncounter.ID.Harazuel).m_ArtAsset = Resources.Load<GameObject>("ArtHarazuelModel");

		// The credit screen the core scene holds (hidden): it wakes once as the scene loads, then hides.
		GameObject credits = null;
		foreach (GameObject go in EngineLoop.Scene)
		{
			if (go.name == "CreditScreen")
			{
				credits = go;
			}
		}
		FTKHelp.CreditScreen screen = credits.GetComponent<FTKHelp.CreditScreen>();
		screen.m_FinalClickText = Child<Text>(credits, "FinalClick");
		screen.m_EndGameImage = Child<Image>(credits, "EndGameImage");
		screen.m_CreditDuration = 6f;
		screen.m_CreditWaitBlack = 0.5f;
		screen.m_CreditWaitVisible = 1f;
		screen.m_FadeTimeBlackToClear = 0.5f;
		screen.m_FadeTimeClearToBlack = 0.5f;
		credits.SetActive(true);
		credits.SetActive(false);
	}

	/// <summary>The pages of story the presenter showed, in order.</summary>
	public List<string> m_StoryPages = new List<string>();

	/// <summary>The player closes the current message: a story message's pages through the presenter, any other with a click.</summary>
	void CloseMessage()
	{
		if (MessageCoordinator.Instance.m_Current.m_Type == MessageCoordinator.MessageType.StoryQuestMessage)
		{
			PlayMessages(m_StoryPages);
		}
		else
		{
			MessageCoordinator.Instance.CloseMessage(null);
		}
	}

	/// <summary>The quest loop after "Start Game": the first story quest at the start town, and its status check.</summary>
	public void StartStory()
	{
		GameEventManager.Instance.GetNextStoryQuest();
		RunQuestCheck();
		Run(2);
	}

	/// <summary>
	/// The hero stops on _hex (what the movement graph did), and its "OnStopAtHex" state has the quests
	/// checked there (GameEventManager.CheckQuestStatus) before the turn goes on.
	/// </summary>
	public bool StopAtHex(HexLand _hex)
	{
		bool checkedDone = false;
		m_Hero.SnapTo(_hex);
		Run(1);
		GameEventManager.Instance.CheckQuestStatus(new ContinueFSM(() => { checkedDone = true; }, ContinueFSM.WaitClients.Self), _hex.GetHexLandID());
		RunUntil(() => GameEventManager.Instance.m_CheckQuestStatusFSM.enabled || checkedDone, 30);
		RunQuestCheck();
		RunUntil(() => checkedDone, 30);
		return checkedDone;
	}

	/// <summary>
	/// The quest-status graph while GameEventManager has it enabled: each state calls its step; the event
	/// the step sends ("next", "noMore", "Continue", "complete") picks the next state. What a step brings up
	/// (messages, tutorial flashers) is closed as the player would.
	/// </summary>
	public void RunQuestCheck()
	{
		GameEventManager gem = GameEventManager.Instance;
		PlayMakerFSM fsm = gem.m_CheckQuestStatusFSM;
		string state = "Get Fetch Item";
		for (int steps = 0; steps < 200 && fsm.enabled; steps++)
		{
			fsm.Fsm.ActiveStateName = state;
			if (state == "Done")
			{
				gem.CheckQuestStatusDone();
				return;
			}
			int sent = fsm.SentEvents.Count;
			int loopSent = gem.m_QuestLoopFSM.SentEvents.Count;
			CallQuestCheckStep(state);
			if (gem.m_QuestLoopFSM.SentEvents.IndexOf("Story Quest Completed", loopSent) >= 0 && StoryQuestCompleted())
			{
				// The quest loop answered at once with the next quest; the state shows its start message.
				continue;
			}
			if (!RunUntil(() => { ClosePrompt(); PlayAnimationEvents(); WatchCredits(); return fsm.SentEvents.Count > sent || GameLogic.gAction == "restart"; }, 3000))
			{
				throw new InvalidOperationException("The quest check stopped in " + state);
			}
			if (GameLogic.gAction == "restart")
			{
				// The final click restarts the game: the scene starts over.
				return;
			}
			state = NextQuestCheckState(state, fsm.SentEvents[sent]);
		}
	}

	void CallQuestCheckStep(string _state)
	{
		GameEventManager gem = GameEventManager.Instance;
		switch (_state)
		{
			case "Get Fetch Item": gem.CheckGetFetchItem(); break;
			case "Get Fetch Status": gem.CheckGetFetchStatus(); break;
			case "Show Delivery Items": gem.CheckShowDeliveryItems(); break;
			case "Quest Complete": gem.CheckQuestComplete(); break;
			case "Show Loots": gem.CheckShowLoots(); break;
			case "Post Reward Message": gem.CheckShowPostRewardMessage(); break;
			case "Post Quest Message": gem.CheckShowPostQuestMessage(); break;
			case "Story Quest Start Message": gem.CheckStoryQuestStartMessage(); break;
			case "End Game": GameFlow.Instance.RPCAllSelf("ShowEndGame"); break;
			case "End Credits": PlayEndGame(); break;
		}
	}

	static string NextQuestCheckState(string _state, string _event)
	{
		switch (_state)
		{
			case "Get Fetch Item": return _event == "next" ? _state : "Get Fetch Status";
			case "Get Fetch Status": return _event == "next" ? _state : "Show Delivery Items";
			case "Show Delivery Items": return _event == "next" ? _state : "Quest Complete";
			case "Quest Complete": return _event == "complete" ? "End Game" : "Show Loots";
			case "End Game": return "End Credits";
			case "End Credits": return "Show Loots";
			case "Show Loots": return "Post Reward Message";
			case "Post Reward Message": return _event == "next" ? "Quest Complete" : "Post Quest Message";
			case "Post Quest Message": return "Story Quest Start Message";
		}
		return "Done";
	}

	/// <summary>
	/// The quest loop on "Story Quest Completed": a quest that completes its act completes the stage and runs
	/// the act's script; then the next story quest (false when the story is over).
	/// </summary>
	bool StoryQuestCompleted()
	{
		GameEventManager gem = GameEventManager.Instance;
		GameStage stage = GameDefinition.Instance.GetGameStage();
		if (gem.m_CurrentQuest.m_StoryQuest.m_CompleteAct)
		{
			stage.SetCompleted();
			if (stage.m_StageIndex < gActScripts.Length)
			{
				bool done = false;
				typeof(GameEventManager).GetMethod(gActScripts[stage.m_StageIndex]).Invoke(gem, new object[] { new ContinueFSM(() => { done = true; }, ContinueFSM.WaitClients.Self) });
				RunUntil(() => done, 300);
			}
		}
		return gem.GetNextStoryQuest();
	}

	/// <summary>
	/// The end-game graph after the end message: Harazuel explodes (sound delay, camera distance and Z offset as
	/// the graph's strings), the credit music, a fade to black, then the credits roll until the final click,
	/// which sends the quest check on ("Continue").
	/// </summary>
	void PlayEndGame()
	{
		GameEventManager gem = GameEventManager.Instance;
		ContinueFSM.WaitClients self = ContinueFSM.WaitClients.Self;
		ContinueFSM roll = new ContinueFSM(() => gem.RollCredit(new object[] { new ContinueFSM(gem.m_CheckQuestStatusFSM.Fsm, "Continue", self), "1" }), self);
		ContinueFSM fade = new ContinueFSM(() => gem.FadeToBlack(roll), self);
		ContinueFSM music = new ContinueFSM(() => gem.PlayCreditMusic(fade), self);
		gem.HarazuealExplode(new object[] { music, "0.5", "30", "-5" });
	}

	/// <summary>Closes what is on screen as the player would: a message, a tutorial flasher, the credits' final click.</summary>
	public void ClosePrompt()
	{
		FTKHelp.CreditScreen credits = FTKHelp.CreditScreen.Instance;
		if (MessageCoordinator.Instance.m_Current != null)
		{
			CloseMessage();
		}
		else if (FTKHelp.FTKTutorial.Instance.m_CurrentFlasher != null)
		{
			FTKHelp.FTKTutorial.Instance.CloseFlasher();
		}
		else if (credits != null && credits.m_AfterFinalClick != null && credits.m_FinalClickText.gameObject.activeSelf)
		{
			credits.OnFinalClick();
			credits.m_AfterFinalClick = null;
		}
	}

	/// <summary>The towns the camera showed while the credits rolled, in order.</summary>
	public List<MiniHexInfo> m_CreditTowns = new List<MiniHexInfo>();

	void WatchCredits()
	{
		FTKHelp.CreditScreen credits = FTKHelp.CreditScreen.Instance;
		MiniHexInfo shown = PoiFollowHelper.s_CameraTarget ? PoiFollowHelper.s_CameraTarget.GetComponentInParent<MiniHexInfo>() : null;
		if (credits != null && credits.gameObject.activeSelf && shown is MiniHexTown && (m_CreditTowns.Count == 0 || m_CreditTowns[m_CreditTowns.Count - 1] != shown))
		{
			m_CreditTowns.Add(shown);
		}
	}

	/// <summary>The engine's part of Harazuel's model: at the end of its explode clip the clip's "complete" event.</summary>
	void PlayAnimationEvents()
	{
		MiniHexDungeon harazuel = GameLogic.Instance.GetSpecificDungeon(FTK_dungeonEncounter.ID.Harazuel);
		AnimEventProxy proxy = harazuel != null && harazuel.m_AttachedObject ? harazuel.m_AttachedObject.GetComponentInChildren<AnimEventProxy>() : null;
		if (proxy != null && proxy.enabled)
		{
			AnimatorStateInfo clip = proxy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
			if (clip.IsName("animHarazuelExplode") && clip.normalizedTime >= 1f)
			{
				proxy.enabled = false;
				proxy.AnimEvent("complete");
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using GridEditor;

public class MessagePresenter : MonoBehaviour
{
	public class PresentEntry
	{
		public FTK_talkingHead.ID m_Talker;
        public string m_Message;
        public StoryEvent.Location m_Location;
	}

	public float m_InitialDelay = 1.0f;
	public float m_DelayBetweenLocation = 3.0f;
	
	private static MessagePresenter gMessagePresenter;
	public PlayMakerFSM m_MessageLoopFSM;
	public PlayMakerFSM m_StartQuestMsgLoopFSM;
	public PlayMakerFSM m_StartMultiQuestMsgLoopFSM;

	[System.NonSerialized]
	public int m_MessageInstanceID = -1;
	[System.NonSerialized]
	public List<PresentEntry> m_Messages;
	[System.NonSerialized]
	public List<StoryEvent.Event> m_DialogueMessages;
	[System.NonSerialized]
	public bool m_IsEngageMessage;
	[System.NonSerialized]
	public int m_CurrentPageIndex;
	private System.Action m_MessageClosedCallback;
	private System.Action<ContinueFSM, int> m_MessagePartClosedCallback;
	private Quest m_Quest;
	private bool m_EnableOkButton;
	[System.NonSerialized]
	public GameEventManager.QuestMessageType m_QuestMsgType;
	private bool m_ShutDownAfterLastMsg;
	bool m_OldModal;
	MessageCoordinator.EngageMessageType m_EngageMessageType;
	private bool m_IsCycleSubQuestCloseCBCalled;

	public static MessagePresenter Instance 
	{
		get
		{
			if(gMessagePresenter == null)
			{
				gMessagePresenter = FindObjectOfType<MessagePresenter>();
			}			
			return gMessagePresenter;
		}
	}

	void Awake()
	{
		FsmObject comp_MessagePresenter = FsmVariables.GlobalVariables.GetFsmObject("compMessagePresenter");
		comp_MessagePresenter.Value = this;

		m_MessageLoopFSM.enabled = false;
	}

	void LinearizeMessages()
	{
		m_Messages = new List<PresentEntry>();

		foreach(StoryEvent.Event e in m_DialogueMessages)
		{
			foreach(StoryEvent.Dialogue d in e.m_Dialogues)
			{
				PresentEntry entry = new PresentEntry();

				entry.m_Talker = e.m_Talker;
	            entry.m_Message = d.m_Text;
                entry.m_Location = d.m_Location;

                m_Messages.Add(entry);
			}
		}
	}

	public void PresentMessage(int _msgInstanceID, System.Action _messageCloseCallback, System.Action<ContinueFSM, int> _msgPartCloseCB, Quest _quest, GameEventManager.QuestMessageType _questMsgType, bool _enableButton)
	{
		StartCoroutine(WaitPortraitToClose(_msgInstanceID, _messageCloseCallback, _msgPartCloseCB, _quest, _questMsgType, _enableButton));
	}	

	IEnumerator WaitPortraitToClose(int _msgInstanceID, System.Action _messageCloseCallback, System.Action<ContinueFSM, int> _msgPartCloseCB, Quest _quest, GameEventManager.QuestMessageType _questMsgType, bool _enableButton)
	{
		do
		{
			yield return null;
		}
		while(FTKUI.Instance.m_PortraitMessage.IsMessagePanelOpen());

		m_OldModal = FTKUI.Instance.IsModal;
		FTKUI.Instance.IsModal = true;
		
		m_EnableOkButton = _enableButton;

		_quest.SetMessageDynamicParams();

		m_Quest = _quest;
		m_MessageClosedCallback = _messageCloseCallback;
		m_MessagePartClosedCallback = _msgPartCloseCB;

		m_MessageLoopFSM.enabled = false;
		m_StartQuestMsgLoopFSM.enabled = false;
		m_StartMultiQuestMsgLoopFSM.enabled = false;

		m_CurrentPageIndex = 0;

		m_QuestMsgType = _questMsgType;

		m_IsEngageMessage = false;

		if(_questMsgType == GameEventManager.QuestMessageType.Start)
		{
			m_DialogueMessages = m_Quest.GetStartQuestMessage();
			LinearizeMessages();

			if(m_Quest.IsMultiMany())
			{
				m_StartMultiQuestMsgLoopFSM.enabled = true;
			}
			else
			{
				m_StartQuestMsgLoopFSM.enabled = true;
			}
		}
		else if(_questMsgType == GameEventManager.QuestMessageType.Complete)
		{
			m_DialogueMessages = m_Quest.GetCompleteQuestMessage();
			LinearizeMessages();
			m_MessageLoopFSM.enabled = true;
		}
		else if(_questMsgType == GameEventManager.QuestMessageType.Pre || _questMsgType == GameEventManager.QuestMessageType.Post ||
			_questMsgType == GameEventManager.QuestMessageType.Engage || _questMsgType == GameEventManager.QuestMessageType.PostReward)
		{
			if(_questMsgType == GameEventManager.QuestMessageType.Pre)
			{
				m_DialogueMessages = m_Quest.GetPreQuestEvents();
			}
			else if(_questMsgType == GameEventManager.QuestMessageType.Post)
			{
				m_DialogueMessages = m_Quest.GetPostQuestEvents();
			}
			else if (_questMsgType == GameEventManager.QuestMessageType.Engage)
			{
				m_DialogueMessages = m_Quest.GetEngageQuestEvents();
			}
			else if (_questMsgType == GameEventManager.QuestMessageType.PostReward)
			{
				m_DialogueMessages = m_Quest.GetPostRewardtEvents();
			}

			m_IsEngageMessage = (_questMsgType == GameEventManager.QuestMessageType.Engage);
			if(m_IsEngageMessage)
			{
				m_EngageMessageType = MessageCoordinator.EngageMessageType.EnemySet;

				uiCanvasGroupGameMain.Instance.m_CanvasGroup.alpha = 0.0f;
				uiCanvasGroupGameMain.Instance.m_CanvasGroup.interactable = false;
				CameraCutManager.Instance.PlayCameraCutSequence("Engage");
			}

			LinearizeMessages();
			m_MessageLoopFSM.enabled = true;
		}

		m_MessageInstanceID = _msgInstanceID;
	}

	public bool IsMessageTalkerGameCode(int _pageIndex)
	{
		return m_Messages[_pageIndex].m_Talker == FTK_talkingHead.ID.GameCode;
	}

	public bool IsEndOfGameCode()
	{
		return (m_Messages[m_CurrentPageIndex - 1].m_Talker == FTK_talkingHead.ID.GameCode);
	}

	public void CheckEngage(ContinueFSM _cfsm)
	{
		if(!m_IsEngageMessage)
		{
			_cfsm.Continue(null);
		}
		else
		{
			if(m_EngageMessageType == MessageCoordinator.EngageMessageType.DungeonMiniEncounterStart || 
			   m_EngageMessageType == MessageCoordinator.EngageMessageType.DungeonMiniEncounterEnd)
			{
				_cfsm.Continue(null);
			}
			else
			{
				StartCoroutine(WaitForEngageCamera(_cfsm));
			}
		}
	}

	IEnumerator WaitForEngageCamera(ContinueFSM _cfsm)
	{
		while(CameraCutManager.IsCameraCutRunning)
		{
			yield return null;
		}

		FTKUI.Instance.m_BossEnemyName.text = FTKHub.Localized<Google2u.TextEnemy>("STR_" + EncounterSession.Instance.GetCurrentEnemy().m_EnemyCombat.m_ID);
		FTKUI.Instance.m_BossEnemyNameGO.gameObject.SetActive(true);
		_cfsm.Continue(null);
	}

	public void DeliverQuestMessagePart()
	{
		if(IsMessageTalkerGameCode(m_CurrentPageIndex))
		{	
			string[] tokens = m_Messages[m_CurrentPageIndex].m_Message.Split(new char[] {' '});
			if(tokens.Length == 1)
			{
				GameEventManager.Instance.SendMessage(tokens[0], new ContinueFSM(DeliverQuestMessageClosedPart, ContinueFSM.WaitClients.Self));
			}
			else
			{
				object[] args = new object[tokens.Length];
				args[0] = new ContinueFSM(DeliverQuestMessageClosedPart, ContinueFSM.WaitClients.Self);
				for(int i = 1; i < args.Length; ++i)
				{
					args[i] = tokens[i];
				}
				GameEventManager.Instance.SendMessage(tokens[0], args);
			}
		}
		else
		{
			string text = FTKHub.Localized<Google2u.TextStory>(m_Messages[m_CurrentPageIndex].m_Message);
			if(m_Quest != null)
			{
				m_Quest.SetMessageTalkerParam(m_Messages[m_CurrentPageIndex].m_Talker);
				text = string.Format(text, m_Quest.m_MessageParams);
				string objectiveInfo = FTKUI.GetPortraitMessageObjectiveString(text, string.Empty, string.Empty);
				FTKUI.Instance.EnablePortraitMessage(m_Messages[m_CurrentPageIndex].m_Talker, objectiveInfo, DeliverQuestMessageClosedPart, 0.5f, null, "Play_gui_ex_text_dsplay", true, m_EnableOkButton);
			}
			else
			{
				FTKUI.Instance.EnablePortraitMessage(m_Messages[m_CurrentPageIndex].m_Talker, text, DeliverQuestMessageClosedPart, 0.5f, null, "Play_gui_ex_text_dsplay", true, m_EnableOkButton);
			}
		}
	}

	public void DeliverQuestMessageClosedPart()
	{
		if(m_MessagePartClosedCallback != null)
        {
            m_MessagePartClosedCallback.Invoke(new ContinueFSM(DeliverQuestMessageClosedPart_B, ContinueFSM.WaitClients.All), m_CurrentPageIndex);
        }
        else
        {
            DeliverQuestMessageClosedPart_B();
        }
    }

    void DeliverQuestMessageClosedPart_B()
    {
        ++m_CurrentPageIndex;
        
        if(m_CurrentPageIndex < m_Messages.Count)
        {
            m_MessageLoopFSM.SendEvent("More Message");
        }
        else
        {
            OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0f;
            m_MessageLoopFSM.enabled = false;

            FTKUI.Instance.m_BossEnemyNameGO.gameObject.SetActive(false);
			uiCanvasGroupGameMain.Instance.m_CanvasGroup.alpha = 1.0f;
			uiCanvasGroupGameMain.Instance.m_CanvasGroup.interactable = true;
			
            MessagePresentComplete();
        }
    }

	public void DeliverStartQuestMsgPart()
	{
		bool enableButton = m_EnableOkButton;

		if(m_CurrentPageIndex == m_Messages.Count - 1)
		{
			m_StartQuestMsgLoopFSM.SendEvent("Last Message");

			enableButton = false;
		}
		
		string text = m_Messages[m_CurrentPageIndex].m_Message;

		if(m_Quest.m_StoryQuest != null)
		{
			text = FTKHub.Localized<Google2u.TextStory>(text);
		}
		else
		{
			text = FTKHub.Localized<Google2u.TextQuest>(text);
		}

		m_Quest.SetMessageTalkerParam(m_Messages[m_CurrentPageIndex].m_Talker);
		text = string.Format(text, m_Quest.m_MessageParams);

		if(m_CurrentPageIndex == m_Messages.Count - 1)
		{
			string questObj = FTKHub.Localized<Google2u.TextMisc>("STR_QuestObjectives");
			text = FTKUI.GetPortraitMessageObjectiveString(text, questObj, m_Quest.GetLocalizedOneLineDesc());
		}

		FTKUI.Instance.EnablePortraitMessage(m_Messages[m_CurrentPageIndex].m_Talker, text, DeliverStartQuestMsgPartClosed, 0.5f, null, "Play_gui_ex_text_dsplay", true, enableButton);
	}

	public void DeliverStartQuestMsgPartClosed()
	{
		if(m_MessagePartClosedCallback != null)
        {
            m_MessagePartClosedCallback.Invoke(new ContinueFSM(DeliverStartQuestMsgClosed_B, ContinueFSM.WaitClients.All), m_CurrentPageIndex);
        }
        else
        {
            DeliverStartQuestMsgClosed_B();
        }
	}

	void DeliverStartQuestMsgClosed_B()
	{
		++m_CurrentPageIndex;

		if(m_CurrentPageIndex < m_Messages.Count)
		{
			m_StartQuestMsgLoopFSM.SendEvent("More Message");
		}
		else
		{
			m_StartQuestMsgLoopFSM.enabled = false;
			StartCoroutine(MessageClosedCoroutine());
		}
	}

	public void CycleDestinationStartQuestMsg()
	{
		StartCoroutine(CycleDestinationStartQuestMsg_CR());
	}

	IEnumerator CycleDestinationStartQuestMsg_CR()
	{
		yield return new WaitForSeconds(m_InitialDelay);
		
		List<QuestDestInfo> destInfos = m_Quest.GetDestinationInfos();
		for(int i = 0; i < destInfos.Count; ++i)
		{
			Vector3 pos = destInfos[i].m_CameraPanPos;
            HexLand hl = destInfos[i].m_HexLand;
			bool reveal = !destInfos[i].m_Hidden;

            if(destInfos[i].m_CameraPan)
            {
				OverworldCamera.Instance.m_RtsCamera.FollowPosition(pos, false, false);
				// if the camera is still panning, wait for it to finish before revealing dest and continuing
				CheckCameraToTargetDist checkDist = new CheckCameraToTargetDist(0.01f);
				while(!checkDist.CloseEnough())
				{
					yield return null;
				}
			}

			if(reveal)
			{
				hl.RevealNeighbor();
			}

            // last message to deliver - commence quest and enable the ok button to continue quest message presentation
            if(i == destInfos.Count - 1)
			{
				if(m_Quest.m_CommenceAtRound == -1)
				{
					m_Quest.Commence();
					uiGameTrackerHUD.Instance.SetStoryQuestGoals(GameDefinition.Instance.GetGameStage(), -1);
				}

				if(m_EnableOkButton)
				{
					FTKUI.Instance.m_PortraitMessage.EnableButton();
				}
            }
			
			float time = Time.time + m_DelayBetweenLocation;
			while(Time.time < time)
			{
				// when the player hits the Ok button by mashing, the message panel is probably closed before time elapses
				if(!FTKUI.Instance.m_PortraitMessage.IsMessagePanelOpen())
				{
					break;
				}
				yield return null;
			}
		}
	}

	public void DeliverMultiQuestMsgPart()
	{
		string text = m_Messages[m_CurrentPageIndex].m_Message;
		if(m_Quest.m_StoryQuest != null)
		{
			text = FTKHub.Localized<Google2u.TextStory>(text);
		}
		
		m_Quest.SetMessageTalkerParam(m_Messages[m_CurrentPageIndex].m_Talker);
		text = string.Format(text, m_Quest.m_MessageParams);
        FTKUI.Instance.EnablePortraitMessage(m_Messages[m_CurrentPageIndex].m_Talker, text, DeliverMultiQuestMsgClosed, 0.5f, null, "Play_gui_ex_text_dsplay", true, m_EnableOkButton);
	}

	public void DeliverMultiQuestMsgClosed()
	{
		if(m_MessagePartClosedCallback != null)
        {
            m_MessagePartClosedCallback.Invoke(new ContinueFSM(DeliverMultiQuestMsgClosed_B, ContinueFSM.WaitClients.All), m_CurrentPageIndex);
        }
        else
        {
            DeliverMultiQuestMsgClosed_B();
        }
    }
	
	void DeliverMultiQuestMsgClosed_B()
	{
		++m_CurrentPageIndex;
		if(m_CurrentPageIndex == m_Messages.Count)
		{
			FTK_talkingHead.ID talkerID = m_Messages[0].m_Talker;
			m_CurrentPageIndex = 0;
			m_DialogueMessages.Clear();

			foreach(int qID in m_Quest.m_SubQuestIDs)
			{
				Quest subQ = GameLogic.Instance.m_QuestTable[qID];
				
				StoryEvent.Event _event = new StoryEvent.Event();
				
				if(!subQ.m_StoryQuest.m_IsInvisibleQuest)
				{	
					string text;
					if(subQ.HasStartQuestMessage())
					{
						List<StoryEvent.Event> startQuestMsg = subQ.GetStartQuestMessage();
						_event.m_Talker = startQuestMsg[0].m_Talker;
						text = FTKHub.Localized<Google2u.TextStory>(startQuestMsg[0].m_Dialogues[0].m_Text);
						subQ.SetMessageTalkerParam(_event.m_Talker);
						text = string.Format(text, subQ.m_MessageParams);
						string questObj = FTKHub.Localized<Google2u.TextMisc>("STR_QuestObjectives");
						text = FTKUI.GetPortraitMessageObjectiveString(text, questObj, subQ.GetLocalizedOneLineDesc());
					}
					else
					{
						_event.m_Talker = talkerID;
						text = subQ.GetLocalizedOneLineDesc();
					}
					_event.m_Dialogues.Add(new StoryEvent.Dialogue(text));
					
					m_DialogueMessages.Add(_event);
				}
			}

			if(m_Quest.m_AdditionalCommenceQuest != 0)
			{
	       		StoryEvent.Event _event = new StoryEvent.Event();
				Quest subQ = GameLogic.Instance.m_QuestTable[m_Quest.m_AdditionalCommenceQuest];
				string text;
				if(subQ.HasStartQuestMessage())
				{
					List<StoryEvent.Event> startQuestMsg = subQ.GetStartQuestMessage();
					_event.m_Talker = startQuestMsg[0].m_Talker;
					text = FTKHub.Localized<Google2u.TextStory>(startQuestMsg[0].m_Dialogues[0].m_Text);
					subQ.SetMessageTalkerParam(_event.m_Talker);
					text = string.Format(text, subQ.m_MessageParams);
					string questObj = FTKHub.Localized<Google2u.TextMisc>("STR_QuestObjectives");
					text = FTKUI.GetPortraitMessageObjectiveString(text, questObj, subQ.GetLocalizedOneLineDesc());
				}
				else
				{
					_event.m_Talker = talkerID;
					text = subQ.GetLocalizedOneLineDesc();
				}
				_event.m_Dialogues.Add(new StoryEvent.Dialogue(text)); 

				m_DialogueMessages.Add(_event);
			}

			LinearizeMessages();
			m_StartMultiQuestMsgLoopFSM.SendEvent("Sub Quests");
		}
		else if(m_CurrentPageIndex < m_Messages.Count)
		{
			m_StartMultiQuestMsgLoopFSM.SendEvent("More Message");
		}
	}

	public void CycleDestinationSubQuestMsg()
	{
		StartCoroutine(CycleDestinationSubQuestMsg_CR());
	}

	IEnumerator CycleDestinationSubQuestMsg_CR()
	{
		yield return new WaitForSeconds(m_InitialDelay);

		List<QuestDestInfo> destInfos = m_Quest.GetDestinationInfos();

		List<int> subQuests = new List<int>(m_Quest.m_SubQuestIDs);

		if(m_Quest.m_AdditionalCommenceQuest != 0)
		{
			Quest additionalSubQ = GameLogic.Instance.m_QuestTable[m_Quest.m_AdditionalCommenceQuest];
			subQuests.Add(m_Quest.m_AdditionalCommenceQuest);
			destInfos.AddRange(additionalSubQ.GetDestinationInfos());
		}

		m_CurrentPageIndex = 0;

		for(int i = 0; i < destInfos.Count; ++i)
		{
			Quest subQ = GameLogic.Instance.m_QuestTable[subQuests[i]];

			if(subQ.m_StoryQuest.m_IsInvisibleQuest)
			{
				subQ.Commence();
				continue;
			}

			Vector3 pos = destInfos[i].m_CameraPanPos;
            HexLand hl = destInfos[i].m_HexLand;
			bool reveal = !destInfos[i].m_Hidden;

			if(destInfos[i].m_CameraPan)
			{
				OverworldCamera.Instance.m_RtsCamera.FollowPosition(pos, false, false);
				// if the camera is still panning, wait for it to finish before revealing dest and continuing
				CheckCameraToTargetDist checkDist = new CheckCameraToTargetDist(0.01f);
				while(!checkDist.CloseEnough())
				{
					yield return null;
				}
			}

			if(reveal)
			{
				hl.RevealNeighbor();
			}

			subQ.Commence();
			m_IsCycleSubQuestCloseCBCalled = false;

			FTKUI.Instance.EnablePortraitMessage(m_Messages[m_CurrentPageIndex].m_Talker, m_Messages[m_CurrentPageIndex].m_Message, DeliverSubQuestMsgClosed, 0.5f, null, "Play_gui_ex_text_dsplay", true, m_EnableOkButton);

			while(!m_IsCycleSubQuestCloseCBCalled)
			{
				yield return null;
			}

			if(GameLogic.Instance.IsMasterClient && subQ.m_Type == Quest.Type.Delivery)
			{
				GameEventManager.Instance.m_GiveDeliveryItems.Add(subQ);
			}
		}

		m_Quest.Commence();

		// additional commence subQ does not have sub quest postings - active hex/land information is updated right away for the player
		if(m_Quest.m_AdditionalCommenceQuest != 0)
		{
			GameEventManager.Instance.AcceptSideQuestRPC(m_Quest.m_AdditionalCommenceQuest);
			// player didn't initiate this, so the quest ui list not refreshed through the initialize UI flow yet - update it manually
			uiGameTrackerHUD.Instance.RefreshSideQuestDisplay();
		}

		m_StartMultiQuestMsgLoopFSM.enabled = false;
		StartCoroutine(MessageClosedCoroutine());
	}

	public void DeliverSubQuestMsgClosed()
	{
		if(m_MessagePartClosedCallback != null)
        {
            m_MessagePartClosedCallback.Invoke(new ContinueFSM(DeliverSubQuestMsgNext, ContinueFSM.WaitClients.All), m_CurrentPageIndex);
        }
        else
        {
            DeliverSubQuestMsgNext();
        }
	}

	public void DeliverSubQuestMsgNext()
	{
		m_IsCycleSubQuestCloseCBCalled = true;
		uiGameTrackerHUD.Instance.SetStoryQuestGoals(GameDefinition.Instance.GetGameStage(), m_CurrentPageIndex);
		++m_CurrentPageIndex;
	}

	IEnumerator MessageClosedCoroutine()
	{
		bool panCameraBackToStart = true;
		if(m_Quest.m_MasterQuestID != 0)
		{
			Quest mq = GameLogic.Instance.m_QuestTable[m_Quest.m_MasterQuestID];
			if(mq.m_Type == Quest.Type.MultiSequential)
			{
				panCameraBackToStart = false;
			}
		}
		
		if(panCameraBackToStart)
		{
			OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0f;
			OverworldCamera.Instance.m_RtsCamera.Follow(m_Quest.m_StartHex.GetHexLand().transform, false, true);
			// if the camera is still panning, wait for it to finish before showing quest intro
			CheckCameraToTargetDist checkDist = new CheckCameraToTargetDist(0.01f);
			while(!checkDist.CloseEnough())
			{
				yield return null;
			}
		}
		
        string title = FTKHub.Localized<Google2u.TextMisc>("STR_partyquest");
		if(m_Quest.m_StoryQuest != null && m_Quest.m_StoryQuest.m_NoQuestConfirmMsg)
		{
			OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0f;
			OverworldCamera.Instance.m_RtsCamera.m_TargetShiftAlpha = 1f;
			MessagePresentComplete();
		}
		else
		{
			FTKUI.Instance.m_QuestConfirm.InitializeMessage(FTKInput.InputMode.SystemUI, m_Quest, title, m_EnableOkButton, new ContinueFSM(MessagePresentComplete, ContinueFSM.WaitClients.Self), 0.5f);
		}
	}

	public void MessagePresentComplete()
	{
		if(m_MessageClosedCallback != null)
		{
			m_MessageClosedCallback();
			m_Quest = null;
			m_MessageClosedCallback = null;
		}

		FTKUI.Instance.IsModal = m_OldModal;
	}

	// -------------------------------------------------------------------------
	// --------------------- Quest-Independent Messages ------------------------
	// -------------------------------------------------------------------------

	public void PresentMessage(int _msgInstanceID, System.Action _messageCloseCallback, System.Action<ContinueFSM, int> _msgPartCloseCB, MessageCoordinator.EngageMessageType _engageType, int _engageMsgID, bool _enableButton)
	{
		StartCoroutine(WaitPortraitToClose(_msgInstanceID, _messageCloseCallback, _msgPartCloseCB, _engageType, _engageMsgID, _enableButton));
	}

	IEnumerator WaitPortraitToClose(int _msgInstanceID, System.Action _messageCloseCallback, System.Action<ContinueFSM, int> _msgPartCloseCB, MessageCoordinator.EngageMessageType _engageType, int _engageMsgID, bool _enableButton)
	{
		do
		{
			yield return null;
		}
		while(FTKUI.Instance.m_PortraitMessage.IsMessagePanelOpen());

		m_OldModal = FTKUI.Instance.IsModal;
		FTKUI.Instance.IsModal = true;

		m_EnableOkButton = _enableButton;

		m_Quest = null;
		m_MessageClosedCallback = _messageCloseCallback;
		m_MessagePartClosedCallback = _msgPartCloseCB;

		m_MessageLoopFSM.enabled = false;
		m_StartQuestMsgLoopFSM.enabled = false;
		m_StartMultiQuestMsgLoopFSM.enabled = false;

		m_CurrentPageIndex = 0;

		m_QuestMsgType = GameEventManager.QuestMessageType.Engage;
		bool doCameraCut = true;
		if(_engageType == MessageCoordinator.EngageMessageType.EnemySet)
		{
			FTK_enemySet.ID set_id = (FTK_enemySet.ID)_engageMsgID;
			FTK_enemySet enemy_set = FTK_enemySetDB.Get(set_id);
			m_DialogueMessages = enemy_set.GenerateEngageEvents();
			m_EngageMessageType = MessageCoordinator.EngageMessageType.EnemySet;
		}
		else if (_engageType == MessageCoordinator.EngageMessageType.DungeonMiniEncounterStart)
		{
			FTK_dungeonMiniEncounter.ID encounter_id = (FTK_dungeonMiniEncounter.ID)_engageMsgID;
			FTK_dungeonMiniEncounter dungeon_Encounter = FTK_dungeonMiniEncounterDB.Get(encounter_id);
			m_DialogueMessages = dungeon_Encounter.GenerateStartEngageEvents();
			m_EngageMessageType = MessageCoordinator.EngageMessageType.DungeonMiniEncounterStart;
			doCameraCut = false;
		}
		else if (_engageType == MessageCoordinator.EngageMessageType.DungeonMiniEncounterEnd)
		{
			FTK_dungeonMiniEncounter.ID encounter_id = (FTK_dungeonMiniEncounter.ID)_engageMsgID;
			FTK_dungeonMiniEncounter dungeon_Encounter = FTK_dungeonMiniEncounterDB.Get(encounter_id);
			m_DialogueMessages = dungeon_Encounter.GenerateEndEngageEvents();
			m_EngageMessageType = MessageCoordinator.EngageMessageType.DungeonMiniEncounterEnd;
			doCameraCut = false;
		}

		m_IsEngageMessage = true;

		uiCanvasGroupGameMain.Instance.m_CanvasGroup.alpha = 0.0f;
		uiCanvasGroupGameMain.Instance.m_CanvasGroup.interactable = false;
		if(doCameraCut)
		{
			CameraCutManager.Instance.PlayCameraCutSequence("Engage");
		}
		LinearizeMessages();
		m_MessageLoopFSM.enabled = true;
		
		m_MessageInstanceID = _msgInstanceID;
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the game's messages one at a time (portrait messages, chaos changes, story-quest
/// pages, reward choices...). A message stays current until it is closed; closing it continues
/// its ContinueFSM and brings up the next queued one.
/// </summary>
public class MessageCoordinator : MonoBehaviour
{
	public enum MessageType
	{
		None,
		GeneralPortraitMsg,
		GlobalMessageCOW,
		ChaosChange,
		StoryQuestMessage,
		StoryQuestConfirm,
		ChooseReward,
	}

	public enum EngageMessageType
	{
		None,
		EnemySet,
		DungeonMiniEncounterStart,
		DungeonMiniEncounterEnd,
	}

	public enum CanCloseBy
	{
		Anyone,
		CurrentCOW,
		Initator,
		MasterClient,
	}

	public class Message
	{
		public ContinueFSM m_ContinueFSM;
		public MessageType m_Type;
		public object[] m_Params;
		public int m_Sender;
		public CanCloseBy m_CloseBy;
	}

	public static bool gWaitForMarker;

	static MessageCoordinator gCoordinator;

	public Queue<Message> m_Queue = new Queue<Message>();
	public Message m_Current;
	public List<Message> m_Shown = new List<Message>();

	public static MessageCoordinator Instance
	{
		get
		{
			if (gCoordinator == null)
			{
				gCoordinator = FindObjectOfType<MessageCoordinator>();
			}
			return gCoordinator;
		}
	}

	/// <summary>Queues a message from the local player; the current-turn player closes story pages, anyone the rest.</summary>
	public void CoordinateMsg(ContinueFSM _cfsm, MessageType _type, params object[] _params)
	{
		Message msg = new Message();
		msg.m_ContinueFSM = _cfsm;
		msg.m_Type = _type;
		msg.m_Params = _params ?? new object[0];
		msg.m_Sender = PhotonNetwork.player.ID;
		msg.m_CloseBy = _type == MessageType.StoryQuestMessage || _type == MessageType.StoryQuestConfirm ? CanCloseBy.CurrentCOW : CanCloseBy.Anyone;
		m_Queue.Enqueue(msg);
		if (m_Current == null)
		{
			ShowNext();
		}
	}

	void ShowNext()
	{
		m_Current = m_Queue.Count > 0 ? m_Queue.Dequeue() : null;
		if (m_Current != null)
		{
			m_Shown.Add(m_Current);
			Debug.Log("Message " + m_Current.m_Type + ": " + string.Join(", ", System.Array.ConvertAll(m_Current.m_Params, p => p == null ? "null" : p.ToString())));
			// A story-quest message {quest id, QuestMessageType} is presented page by page; its end closes the message.
			if (m_Current.m_Type == MessageType.StoryQuestMessage && MessagePresenter.Instance != null)
			{
				Quest quest = GameLogic.Instance.m_QuestTable[(int)m_Current.m_Params[0]];
				MessagePresenter.Instance.PresentMessage(m_Shown.Count, () => CloseMessage(null), null, quest, (GameEventManager.QuestMessageType)m_Current.m_Params[1], GameLogic.Instance.GetCurrentCOW().IsOwner);
			}
			// A reward choice {title, FTK_chooseReward.ID} opens the choose-reward menu; the pick (ChooseType, amount, item) closes the message.
			else if (m_Current.m_Type == MessageType.ChooseReward && FTKUI.Instance.m_ChooseRewardMenu != null)
			{
				FTKUI.Instance.m_ChooseRewardMenu.InitializeFromDatabase((string)m_Current.m_Params[0], GameLogic.Instance.GetCurrentCOW(), (GridEditor.FTK_chooseReward.ID)m_Current.m_Params[1], new ContinueFSM(CloseMessage, ContinueFSM.WaitClients.Self));
			}
			// A chaos change {chaos when queued, amount} applies its amount to the chaos as it is now,
			// so a message that waited behind another does not undo it.
			else if (m_Current.m_Type == MessageType.ChaosChange)
			{
				GameFlow.Instance.RPCAllSelf("SetChaos", GameFlow.Instance.m_Chaos + (int)m_Current.m_Params[1]);
			}
		}
	}

	/// <summary>The player closes the current message (with a choice for reward menus).</summary>
	public void CloseMessage(object _result)
	{
		Message msg = m_Current;
		ShowNext();
		if (msg.m_ContinueFSM != null)
		{
			msg.m_ContinueFSM.Continue(_result);
		}
	}

	public MessageType CurrentMessageType()
	{
		return m_Current == null ? MessageType.None : m_Current.m_Type;
	}

	public int CurrentMsgSender()
	{
		return m_Current == null ? PhotonNetwork.player.ID : m_Current.m_Sender;
	}

	public CanCloseBy CurrentMsgCloseBy()
	{
		return m_Current == null ? CanCloseBy.Anyone : m_Current.m_CloseBy;
	}
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The town's side-quest board: a row per quest the town offers (MiniHexTown.m_QuestList); taking
/// one removes the town's offer (MiniHexTown.RemoveQuest), makes it the party's side quest and
/// closes the board.
/// </summary>
public class uiGetQuestMenu : GeneralMenuBase
{
	static uiGetQuestMenu gInstance;

	public static uiGetQuestMenu Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiGetQuestMenu>();
			}
			return gInstance;
		}
	}

	public Text m_HeaderText;
	/// <summary>The row prefab: a button with a text child.</summary>
	public Button m_QuestRowPrefab;
	[System.NonSerialized]
	public MiniHexTown m_Town;
	[System.NonSerialized]
	public List<int> m_Quests = new List<int>();
	[System.NonSerialized]
	public List<Button> m_Rows = new List<Button>();

	protected override void Awake()
	{
		base.Awake();
		gInstance = this;
		m_Cancel = DisableMenu;
	}

	public override void EnableMenu(string _header, ContinueFSM _cfsm, MiniHexInfo _hex, FTKPlayerID _fid)
	{
		base.EnableMenu(_header, _cfsm, _hex, _fid);
		m_Town = (MiniHexTown)_hex;
		m_Quests = new List<int>(m_Town.m_QuestList);
		foreach (Button old in m_Rows)
		{
			Destroy(old.gameObject);
		}
		m_Rows.Clear();
		for (int i = 0; i < m_Quests.Count; i++)
		{
			// A row reads the quest's type and its destination ({1} of the quest texts).
			Quest quest = GameLogic.Instance.m_QuestTable[m_Quests[i]];
			Button row = Instantiate(m_QuestRowPrefab);
			row.transform.SetParent(transform, false);
			row.GetComponentInChildren<Text>().text = FTKHub.Localized<Google2u.TextMenu>("STR_QuestType_" + quest.m_Type) + ": " + quest.m_MessageParams[1];
			int index = i;
			row.onClick.AddListener(() => TakeQuest(index));
			m_Rows.Add(row);
		}
		if (m_HeaderText)
		{
			m_HeaderText.text = _header;
		}
		if (!uiLocationMenuDisplay.Instance.m_IsPeep)
		{
			m_Town.m_NewQuestCounter = 0;
		}
	}

	/// <summary>The hero takes quest number _index of the list.</summary>
	public void TakeQuest(int _index)
	{
		if (uiLocationMenuDisplay.Instance.m_IsPeep)
		{
			return;
		}
		Quest quest = GameLogic.Instance.m_QuestTable[m_Quests[_index]];
		m_Town.RemoveQuest(quest.m_QuestID);
		// The quest commences as MessagePresenter commences a sub-quest: its destination is
		// revealed and a delivery's item is handed over at the next quest check.
		GameEventManager.Instance.AcceptSideQuest(quest.m_QuestID);
		quest.Commence();
		quest.m_Destination.GetHexLand().RevealNeighbor();
		if (quest.m_Type == Quest.Type.Delivery)
		{
			GameEventManager.Instance.m_GiveDeliveryItems.Add(quest);
		}
		m_CurrentCow.OnServiceUse();
		DisableMenu();
	}
}

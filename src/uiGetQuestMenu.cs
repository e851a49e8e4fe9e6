using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The town's side-quest board: lists the quests the town offers (MiniHexTown.m_QuestList); taking
/// one removes the town's offer (MiniHexTown.RemoveQuest) and closes the board.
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
	[System.NonSerialized]
	public MiniHexTown m_Town;
	[System.NonSerialized]
	public List<int> m_Quests = new List<int>();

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
		m_Town.RemoveQuest(m_Quests[_index]);
		m_CurrentCow.OnServiceUse();
		DisableMenu();
	}
}

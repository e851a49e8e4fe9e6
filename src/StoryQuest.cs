/*
 * Builds a tree of story quests under a GameStage. Initialize records the stage, whether the quest
 * is last, and its surrounding events; it also derives a name hash and recurses into child quests
 * for container types. For MultiMainDungeons quests only, ComputeMapInfo clones the first child
 * once for each main dungeon on the map and points each one at that dungeon.
 */
using GridEditor;
using System.Collections.Generic;
using UnityEngine;

public class StoryQuest : MonoBehaviour
{
	public FTK_storyQuest m_Data;

	[System.NonSerialized]
	public GameStage m_Stage;

	[System.NonSerialized]
	public int m_Hash;

	[System.NonSerialized]
	public Dictionary<string, StoryQuest> m_SubQuests;

	[System.NonSerialized]
	public List<StoryEvent.Event> m_PreQuestEvents;

	[System.NonSerialized]
	public List<StoryEvent.Event> m_PostQuestEvents;

	[System.NonSerialized]
	public Quest m_Quest;

	private bool m_IsLastQuestOfStage;

	public bool m_DisplaySubQuests = true;

	public bool IsLastQuestOfStage => m_IsLastQuestOfStage;

	public void Initialize(GameStage _stage, bool _isLast, List<StoryEvent.Event> _preQuestEvents, List<StoryEvent.Event> _postQuestEvents)
	{
		m_Stage = _stage;
		m_IsLastQuestOfStage = _isLast;
		// The first four bytes of the MD5 of the GameObject name, read in machine byte order, so
		// the value is the same for the same name.
		m_Hash = System.BitConverter.ToInt32(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(base.name)), 0);
		m_SubQuests = new Dictionary<string, StoryQuest>();
		m_PreQuestEvents = _preQuestEvents;
		m_PostQuestEvents = _postQuestEvents;
		// Child quests are registered by name, are never marked last of the stage, and receive no
		// story events.
		if (m_Data.m_Type == Quest.Type.Multi || m_Data.m_Type == Quest.Type.MultiSequential || m_Data.m_Type == Quest.Type.RandomPickOne || m_Data.m_Type == Quest.Type.RandomPickOneSideQuest)
		{
			foreach (Transform item in base.transform)
			{
				StoryQuest component = item.GetComponent<StoryQuest>();
				m_SubQuests[component.name] = component;
				component.Initialize(_stage, _isLast: false, null, null);
			}
		}
	}

	public void ComputeMapInfo()
	{
		if (m_Data.m_Type != Quest.Type.MultiMainDungeons)
		{
			return;
		}
		// The first child is the template. It is reused for the first dungeon and cloned for the
		// others, which are named with suffixes _1, _2 and so on.
		StoryQuest component = base.transform.GetChild(0).GetComponent<StoryQuest>();
		List<MiniHexInfo> list = new List<MiniHexInfo>();
		foreach (MiniHexInfo item in GameLogic.Instance.m_MiniHexList[MiniHexInfo.MiniHexType.Dungeon])
		{
			MiniHexDungeon miniHexDungeon = (MiniHexDungeon)item;
			if (miniHexDungeon.GetDBEntry().m_Type == MiniHexDungeon.DungeonType.Main)
			{
				list.Add(miniHexDungeon);
			}
		}
		int dungeonIndex = 0;
		foreach (MiniHexInfo mainDungeonInfo in list)
		{
			MiniHexDungeon mainDungeon = (MiniHexDungeon)mainDungeonInfo;
			StoryQuest storyQuest;
			GameObject questObject;
			if (dungeonIndex == 0)
			{
				storyQuest = component;
				questObject = storyQuest.gameObject;
			}
			else
			{
				storyQuest = Object.Instantiate(component);
				questObject = storyQuest.gameObject;
				questObject.name = component.name + "_" + dungeonIndex;
			}
			dungeonIndex++;
			// Clones are parented under this quest at a zero local position, so later scans of
			// this transform also see them.
			questObject.transform.SetParent(base.transform);
			questObject.transform.localPosition = Vector3.zero;
			storyQuest.m_Data.m_DungeonID = FTK_dungeonEncounter.GetEnum(mainDungeon.GetDBEntry().m_ID);
			m_SubQuests[questObject.name] = storyQuest;
			storyQuest.Initialize(m_Stage, _isLast: false, null, null);
		}
	}

	public Quest GetQuestObject()
	{
		return m_Quest;
	}
}

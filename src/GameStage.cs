/*
 * Describes one stage of a game. Awake collects the child StoryQuests by name, and Initialize
 * gives each quest the StoryEvent entries that sit before it and after it among the stage's
 * children. ComputeMapInfo narrows the configured realms to those present on the map and picks the
 * base realm, then lets each quest compute its own map data. The reward, lore and health lookups
 * turn progress through the stage into a progression tier and read that tier's table entry.
 * Completion flags and destination realms live in the shared game definition data, indexed by
 * m_StageIndex.
 */
using FullInspector;
using GridEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameStage : BaseBehavior
{
	/// <summary>
	/// None and COUNT have no case in any lookup below, so they yield 0. The Group tiers only feed
	/// XP, so they give 0 gold and 0 health.
	/// </summary>
	public enum GenericRewardTier
	{
		None,
		VeryLow,
		Low,
		Mid,
		High,
		Huge,
		GroupLow,
		GroupMid,
		GroupHigh,
		COUNT
	}

	public enum LoreTier
	{
		None,
		Low,
		Mid,
		High
	}

	public string m_StageDisplayName;

	public string m_ProgressID;

	[InspectorDivider]
	[InspectorHeader("General")]
	[InspectorTooltip("Determines generic rewards, price scaling and some difficulty values. Set to None for dynamic values")]
	public FTK_progressionTier.ID m_ProgressionStart;

	public FTK_progressionTier.ID m_ProgressionEnd;

	[InspectorTooltip("The person you want to talk when finding POI's, reducing/increasing chaos etc..")]
	public FTK_talkingHead.ID m_RegionalMessageTalker;

	[InspectorTooltip("The person you want to talk when finding POI's, reducing/increasing chaos etc..")]
	public bool m_AllowScourgeAwake = true;

	public bool m_AllowPriceScale = true;

	/// <summary>
	/// When true, progress is measured by average player level between the two level bounds and the
	/// tier is truncated. Otherwise it is measured by rounds since the last completed act over
	/// m_AllocatedRounds, and the tier is rounded.
	/// </summary>
	[InspectorTooltip("Used to determine how much time has progressed while stage is active. Helps drive min/max overworld difficulty level for enemies.")]
	public bool m_UsePlayerProgression;

	/// <summary>
	/// This is the divisor for round-based progress. With zero here, any positive round count gives
	/// infinity, which the clamp turns into full progress.
	/// </summary>
	[InspectorHideIf("m_UsePlayerProgression")]
	public int m_AllocatedRounds;

	[InspectorShowIf("m_UsePlayerProgression")]
	public float m_AvgPlayerLvlMin;

	[InspectorShowIf("m_UsePlayerProgression")]
	public float m_AvgPlayerLvlMax;

	[InspectorDivider]
	[InspectorHeader("Realms")]
	[InspectorTooltip("Will start players from this realms capital if the realm exists in the realm list. Set to None for random")]
	public FTK_realm.ID m_PreferredStartRealm = FTK_realm.ID.None;

	/// <summary>
	/// This is the configured list. ComputeMapInfo keeps only the realms that actually exist on the
	/// map, in m_ActualRealms.
	/// </summary>
	[InspectorTooltip("The Realms you want included. Be sure there at least as many realms as there are Realm Casters in the map layout")]
	public FTK_realm.ID[] m_Realms = new FTK_realm.ID[1] { FTK_realm.ID.GuardianForest };

	[InspectorDivider]
	[InspectorHeader("Cheat")]
	[InspectorTooltip("Cheat start will start at this round count")]
	public int m_CheatStartAtRoundCount;

	[HideInInspector]
	public Dictionary<string, StoryQuest> m_StoryQuests;

	[HideInInspector]
	public int m_StageIndex;

	[HideInInspector]
	public string m_NextStageID;

	[HideInInspector]
	public FTK_realm.ID m_BaseRealm;

	[HideInInspector]
	public List<FTK_realm.ID> m_ActualRealms = new List<FTK_realm.ID>();

	public MiniHexDungeon StageDungeon => GameLogic.Instance.GetRealmMainDungeon(m_BaseRealm);

	public bool IsCompleted => GameDefinition.Instance.m_GameDefData.m_StageCompleted[m_StageIndex];

	protected override void Awake()
	{
		base.Awake();
		m_StoryQuests = new Dictionary<string, StoryQuest>();
		// Only direct children are scanned; nested quests are registered by their parent
		// StoryQuest instead.
		foreach (Transform item in base.transform)
		{
			StoryQuest component = item.GetComponent<StoryQuest>();
			if (component != null)
			{
				m_StoryQuests[component.name] = component;
			}
		}
	}

	public void Initialize(string _nextStageID, int _stageIndex, FTK_realm.ID _preferredStartRealm)
	{
		m_StageIndex = _stageIndex;
		m_NextStageID = _nextStageID;
		m_PreferredStartRealm = _preferredStartRealm;
		// The loops below consume this list from the front, so they rely on events arriving in the
		// same order as their sibling positions.
		List<StoryEvent> list = FTKUtil.ArrayToList(GetComponentsInChildren<StoryEvent>());
		// Quests are processed in the dictionary's enumeration order, and the sibling-index walk
		// assumes this matches their order under the stage.
		StoryQuest[] quests = new StoryQuest[m_StoryQuests.Values.Count];
		m_StoryQuests.Values.CopyTo(quests, 0);
		for (int i = 0; i < quests.Length; i++)
		{
			bool isLastQuest = i == quests.Length - 1;
			StoryQuest storyQuest = quests[i];
			int siblingIndex = storyQuest.transform.GetSiblingIndex();
			List<StoryEvent.Event> preQuestEvents = new List<StoryEvent.Event>();
			List<StoryEvent.Event> postQuestEvents = new List<StoryEvent.Event>();
			// Example with children EventA(0), Quest1(1), EventB(2), Quest2(3), EventC(4). Quest1
			// gets pre [A] and post [B]. Quest2 gets no pre events, since C at 4 is not below 3,
			// and gets post [C].
			while (list.Count > 0 && list[0].transform.GetSiblingIndex() < siblingIndex)
			{
				foreach (StoryEvent.Event storyEvent in list[0].m_StoryEvents)
				{
					preQuestEvents.Add(storyEvent);
				}
				list.RemoveAt(0);
			}
			// The last quest uses int.MaxValue as its bound, so every remaining event becomes one
			// of its post-quest events.
			siblingIndex = (isLastQuest ? int.MaxValue : quests[i + 1].transform.GetSiblingIndex());
			while (list.Count > 0 && list[0].transform.GetSiblingIndex() < siblingIndex)
			{
				foreach (StoryEvent.Event postQuestEvent in list[0].m_StoryEvents)
				{
					postQuestEvents.Add(postQuestEvent);
				}
				list.RemoveAt(0);
			}
			storyQuest.Initialize(this, isLastQuest, preQuestEvents, postQuestEvents);
		}
	}

	/// <summary>
	/// Checks the configured m_Realms, not the map-filtered m_ActualRealms.
	/// </summary>
	public bool ContainRealm(FTK_realm.ID _realmID)
	{
		foreach (FTK_realm.ID realmID in m_Realms)
		{
			if (realmID == _realmID)
			{
				return true;
			}
		}
		return false;
	}

	public void ComputeMapInfo()
	{
		// Rebuilt on each call. Realms follow the key order of m_BigHexInRealm, and duplicates in
		// m_Realms are skipped.
		m_ActualRealms = new List<FTK_realm.ID>();
		foreach (FTK_realm.ID key in GameLogic.Instance.m_BigHexInRealm.Keys)
		{
			foreach (FTK_realm.ID realmID in m_Realms)
			{
				if (key == realmID && !m_ActualRealms.Contains(key))
				{
					m_ActualRealms.Add(key);
				}
			}
		}
		m_BaseRealm = m_PreferredStartRealm;
		// The preferred realm is kept only if it is on the map; otherwise a random realm is picked
		// (Range's upper bound is exclusive). If no realm is on the map, the preferred value
		// stays, even None.
		if ((m_BaseRealm == FTK_realm.ID.None || !m_ActualRealms.Contains(m_BaseRealm)) && m_ActualRealms.Count > 0)
		{
			m_BaseRealm = m_ActualRealms[UnityEngine.Random.Range(0, m_ActualRealms.Count)];
		}
		foreach (StoryQuest value in m_StoryQuests.Values)
		{
			value.ComputeMapInfo();
		}
	}

	/// <summary>
	/// Recording the round resets round-based progress, because GetStagePassedPercent counts rounds
	/// from m_LastActCompletedOnRound. The next stage's progress is unlocked only the first time it
	/// is not yet unlocked.
	/// </summary>
	public void SetCompleted()
	{
		GameDefinition.Instance.m_GameDefData.m_StageCompleted[m_StageIndex] = true;
		GameEventManager.Instance.m_LastActCompletedOnRound = GameFlow.Instance.m_RoundCount;
		if (GameDefinition.Instance.m_UnlockProgress && !string.IsNullOrEmpty(m_NextStageID))
		{
			GameStage gameStage = GameDefinition.Instance.m_Stages[m_NextStageID];
			if (!gameStage.IsUnlockProgress())
			{
				gameStage.UnlockProgress();
				GameLogic.Instance.SetNewLore();
				Debug.Log(base.name + " is completed first time, " + m_NextStageID + " next Lore Tier unlockables available.");
			}
		}
	}

	public int GetAllocDestRealmCount()
	{
		// Each stage owns its own allocation entry, selected by m_StageIndex, which Initialize
		// sets.
		return GameDefinition.Instance.m_GameDefData.m_AllocDestRealm[m_StageIndex].m_AllocDestRealm.Count;
	}

	public FTK_realm.ID PopDestRealm()
	{
		GameDefinition.AllocDestRealmData allocDestRealmData = GameDefinition.Instance.m_GameDefData.m_AllocDestRealm[m_StageIndex];
		return allocDestRealmData.PopDestRealm();
	}

	public int GetItemLevel()
	{
		return FTK_progressionTierDB.Get(GetCurrentProgressionTier()).m_ItemLevel;
	}

	/// <summary>
	/// Example: with level bounds 1 and 5 and an average level of 3, progress is 0.5. Round-based:
	/// round 12, last act completed on round 2, 20 allocated rounds gives 10/20 = 0.5. The result
	/// is clamped to 0..1.
	/// </summary>
	public float GetStagePassedPercent()
	{
		float passedPercent = 0f;
		if (m_UsePlayerProgression)
		{
			passedPercent = (GameFlow.Instance.AveragePlayerLevel - m_AvgPlayerLvlMin) / (m_AvgPlayerLvlMax - m_AvgPlayerLvlMin);
		}
		else
		{
			int roundsPassed = GameFlow.Instance.m_RoundCount - GameEventManager.Instance.m_LastActCompletedOnRound;
			passedPercent = roundsPassed / (float)m_AllocatedRounds;
		}
		return Mathf.Clamp(passedPercent, 0f, 1f);
	}

	public FTK_progressionTier GetProgressionTierDB()
	{
		return FTK_progressionTierDB.Get(GetCurrentProgressionTier());
	}

	/// <summary>
	/// Interpolates between the numeric values of the start and end tier IDs, so it relies on tiers
	/// being ordered by ID. Example: 1 to 4 at 0.5 gives 2.5, which is truncated to 2 under player
	/// progression or passed to FTKUtil.RoundToInt otherwise.
	/// </summary>
	public FTK_progressionTier.ID GetCurrentProgressionTier()
	{
		float stagePassedPercent = GetStagePassedPercent();
		float tierValue = Mathf.Lerp((float)m_ProgressionStart, (float)m_ProgressionEnd, stagePassedPercent);
		if (m_UsePlayerProgression)
		{
			return (FTK_progressionTier.ID)(int)tierValue;
		}
		return (FTK_progressionTier.ID)FTKUtil.RoundToInt(tierValue);
	}

	public FTK_progressionTier.ID GetMaxProgressionTier()
	{
		return m_ProgressionEnd;
	}

	/// <summary>
	/// An _override of None means the current tier is used. The table value is scaled by the global
	/// gold multiplier and rounded.
	/// </summary>
	public int GetGoldReward(GenericRewardTier _tier, FTK_progressionTier.ID _override = FTK_progressionTier.ID.None)
	{
		int gold = 0;
		FTK_progressionTier.ID tierID = ((_override != FTK_progressionTier.ID.None) ? _override : GetCurrentProgressionTier());
		switch (_tier)
		{
		case GenericRewardTier.VeryLow:
			gold = FTK_progressionTierDB.Get(tierID).m_VeryLowGoldReward;
			break;
		case GenericRewardTier.Low:
			gold = FTK_progressionTierDB.Get(tierID).m_LowGoldReward;
			break;
		case GenericRewardTier.Mid:
			gold = FTK_progressionTierDB.Get(tierID).m_MidGoldReward;
			break;
		case GenericRewardTier.High:
			gold = FTK_progressionTierDB.Get(tierID).m_HighGoldReward;
			break;
		case GenericRewardTier.Huge:
			gold = FTK_progressionTierDB.Get(tierID).m_HugeGoldReward;
			break;
		}
		float goldMultiplier = GameDefinition.Instance.m_GoldMultiplier;
		return FTKUtil.RoundToInt(gold * goldMultiplier);
	}

	/// <summary>
	/// Same as the gold lookup, but the Group tiers have XP entries, and it is scaled by the global
	/// XP multiplier.
	/// </summary>
	public int GetXpReward(GenericRewardTier _tier, FTK_progressionTier.ID _override = FTK_progressionTier.ID.None)
	{
		int xp = 0;
		FTK_progressionTier.ID tierID = ((_override != FTK_progressionTier.ID.None) ? _override : GetCurrentProgressionTier());
		switch (_tier)
		{
		case GenericRewardTier.VeryLow:
			xp = FTK_progressionTierDB.Get(tierID).m_VeryLowXpReward;
			break;
		case GenericRewardTier.Low:
			xp = FTK_progressionTierDB.Get(tierID).m_LowXpReward;
			break;
		case GenericRewardTier.Mid:
			xp = FTK_progressionTierDB.Get(tierID).m_MidXpReward;
			break;
		case GenericRewardTier.High:
			xp = FTK_progressionTierDB.Get(tierID).m_HighXpReward;
			break;
		case GenericRewardTier.Huge:
			xp = FTK_progressionTierDB.Get(tierID).m_HugeXpReward;
			break;
		case GenericRewardTier.GroupLow:
			xp = FTK_progressionTierDB.Get(tierID).m_GroupLowXpReward;
			break;
		case GenericRewardTier.GroupMid:
			xp = FTK_progressionTierDB.Get(tierID).m_GroupMidXpReward;
			break;
		case GenericRewardTier.GroupHigh:
			xp = FTK_progressionTierDB.Get(tierID).m_GroupHighXpReward;
			break;
		}
		float xpMultiplier = GameDefinition.Instance.m_XpMultiplier;
		return FTKUtil.RoundToInt(xp * xpMultiplier);
	}

	/// <summary>
	/// LoreTier.None returns 0 straight away, before either multiplier. Other tiers are scaled by
	/// both the difficulty's lore multiplier and the global one.
	/// </summary>
	public int GetLoreAmount(LoreTier _tier, FTK_progressionTier.ID _override = FTK_progressionTier.ID.None)
	{
		int lore = 0;
		FTK_progressionTier.ID tierID = ((_override != FTK_progressionTier.ID.None) ? _override : GetCurrentProgressionTier());
		switch (_tier)
		{
		case LoreTier.Low:
			lore = FTK_progressionTierDB.Get(tierID).m_LowLore;
			break;
		case LoreTier.Mid:
			lore = FTK_progressionTierDB.Get(tierID).m_MidLore;
			break;
		case LoreTier.High:
			lore = FTK_progressionTierDB.Get(tierID).m_HighLore;
			break;
		default:
			return 0;
		}
		float loreMultiplier = GameDefinition.Instance.m_LoreMultiplier;
		float difficultyLoreMultiplier = GameFlow.Instance.GetGameDifficulty().m_LoreMultiplier;
		return FTKUtil.RoundToInt(lore * difficultyLoreMultiplier * loreMultiplier);
	}

	/// <summary>
	/// Returns the raw table value; unlike the other lookups, no multiplier is applied.
	/// </summary>
	public int GetHealthAmount(GenericRewardTier _tier, FTK_progressionTier.ID _override = FTK_progressionTier.ID.None)
	{
		FTK_progressionTier.ID tierID = ((_override != FTK_progressionTier.ID.None) ? _override : GetCurrentProgressionTier());
		switch (_tier)
		{
		case GenericRewardTier.VeryLow:
			return FTK_progressionTierDB.Get(tierID).m_VeryLowHealth;
		case GenericRewardTier.Low:
			return FTK_progressionTierDB.Get(tierID).m_LowHealth;
		case GenericRewardTier.Mid:
			return FTK_progressionTierDB.Get(tierID).m_MidHealth;
		case GenericRewardTier.High:
			return FTK_progressionTierDB.Get(tierID).m_HighHealth;
		case GenericRewardTier.Huge:
			return FTK_progressionTierDB.Get(tierID).m_HugeHealth;
		default:
			return 0;
		}
	}

	/// <summary>
	/// A stage with no next stage ID counts as the last one; SetCompleted then skips unlocking a
	/// successor.
	/// </summary>
	public bool IsLastStage()
	{
		return string.IsNullOrEmpty(m_NextStageID);
	}

	/// <summary>
	/// Does nothing unless unlock progress is enabled globally; SetCompleted checks the same flag
	/// before calling this on the next stage.
	/// </summary>
	public void UnlockProgress()
	{
		if (GameDefinition.Instance.m_UnlockProgress)
		{
			LorePersistence.Instance.UnlockProgress(m_ProgressID);
		}
	}

	public bool IsUnlockProgress()
	{
		return LorePersistence.Instance.IsUnlockProgress(m_ProgressID);
	}
}
/// <summary>
/// Holds talking-head events. Where this component sits among GameStage's children decides which
/// quest receives its events, and whether they come before or after that quest.
/// </summary>
public class StoryEvent : BaseBehavior
{
	[Serializable]
	public struct Location
	{
		public enum Type
		{
			None,
			PrevQuestStart,
			PrevQuestEnd,
			NextQuestStart,
			NextQuestEnd,
			Town
		}

		public Type m_Type;

		public FTK_townStats.ID m_Town;
	}

	[Serializable]
	public class Dialogue
	{
		public string m_Text;

		public Location m_Location;

		public Dialogue(string _txt, Location _target)
		{
			m_Text = _txt;
			m_Location = _target;
		}

		/// <summary>
		/// Only the type is set to None; m_Town keeps its default value.
		/// </summary>
		public Dialogue(string _txt)
		{
			m_Text = _txt;
			m_Location.m_Type = Location.Type.None;
		}
	}

	[Serializable]
	public class Event
	{
		public FTK_talkingHead.ID m_Talker = FTK_talkingHead.ID.None;

		public List<Dialogue> m_Dialogues = new List<Dialogue>();
	}

	public List<Event> m_StoryEvents = new List<Event>();
}

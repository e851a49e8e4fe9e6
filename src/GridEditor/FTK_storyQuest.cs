/*
 * Serializable definition of a story quest. It holds flags, the quest type, the destination,
 * rewards, a completion event, and lists of story events for the start, completion, post-reward
 * and engage points. Several fields use FullInspector's InspectorShowIf with the private bool
 * properties below, so they appear in the inspector only when the quest type or realm mode makes
 * them relevant. HasPostRewardEvents reports whether any post-reward event is configured.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FullInspector;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_storyQuest : BaseObject
{
public bool m_CompleteAct;
public bool m_HiddenDestination;
public bool m_OptionalQuest;
public bool m_HideQuest;
public bool m_DummyQuest;

[InspectorShowIf("m_UseSpecifiedRealm")]
public FTK_realm.ID m_SpecifiedRealm;
public Quest.Type m_Type;
[InspectorShowIf("m_IsVisitQuest")]
public Quest.VisitType m_VisitType;
public GameStage.GenericRewardTier m_XpReward;
public List<FTK_itembase.ID> m_RewardItems;
public FTK_itembase.ID m_DeliveryItem;
public List<FTK_itembase.ID> m_RemoveOnComplete;
public StoryQuest m_RelatedQuest;

// completion condition
public string m_CompletionEvent;
public string m_AchievementID;
public string m_OnelinerOverride;
public bool m_BecomeSideQuest;
public bool m_IsInvisibleQuest;
public bool m_NoCameraPan;
public bool m_NoQuestConfirmMsg;

// realm gen
public DestinationRealmType m_DestinationRealmType = DestinationRealmType.Specified;

[InspectorShowIf("m_IsMiniEncounterQuest")]
public FTK_miniEncounter.ID m_MiniEncounterID = FTK_miniEncounter.ID.None;
[InspectorShowIf("m_IsMiniEncounterQuest")]
public bool m_DestroyOnVisit = true;
[InspectorShowIf("m_IsDungeonQuest")]
public FTK_dungeonEncounter.ID m_DungeonID = FTK_dungeonEncounter.ID.None;

public enum DestinationRealmType
{
    None     = -1,
    Allocated = 0,
    Specified = 1,
}
public FTK_enemySet.ID m_EnemySet = FTK_enemySet.ID.None;

// quest post events
public List<StoryEvent.Event> m_StartEvents = new List<StoryEvent.Event>();
public List<StoryEvent.Event> m_CompleteEvents = new List<StoryEvent.Event>();
public List<StoryEvent.Event> m_PostRewardEvents = new List<StoryEvent.Event>();
public List<StoryEvent.Event> m_EngageEvents = new List<StoryEvent.Event>();
/// <summary>
/// Controls whether m_VisitType is shown; true for Visit, Bounty and Delivery quests.
/// </summary>
bool m_IsVisitQuest
{
    get
    {
        return (m_Type == Quest.Type.Visit || m_Type == Quest.Type.Bounty || m_Type == Quest.Type.Delivery);
    }
}
/// <summary>
/// True for MiniEncounter quests and for Visit quests whose visit type is RealmMiniEncounter;
/// controls whether m_MiniEncounterID and m_DestroyOnVisit are shown.
/// </summary>
bool m_IsMiniEncounterQuest
{
    get
    {
        return (m_Type == Quest.Type.MiniEncounter ||
                (m_Type == Quest.Type.Visit && m_VisitType == Quest.VisitType.RealmMiniEncounter) );
    }
}
/// <summary>
/// Controls whether m_DungeonID is shown, only for Dungeon quests.
/// </summary>
bool m_IsDungeonQuest
{
    get
    {
        return (m_Type == Quest.Type.Dungeon);
    }
}
bool m_IsBountyQuest
{
    get
    {
        return (m_Type == Quest.Type.Bounty);
    }
}
/// <summary>
/// Shows m_SpecifiedRealm only when the destination mode is Specified, which is the field's
/// default.
/// </summary>
bool m_UseSpecifiedRealm
{
    get
    {
        return (m_DestinationRealmType == DestinationRealmType.Specified);
    }
}

// QUEST REWARD
public FTK_chooseReward.ID m_ChooseReward = FTK_chooseReward.ID.None;
public bool m_RemoveGivenItems = true;

/// <summary>
/// A null list and an empty list both give false.
/// </summary>
public bool HasPostRewardEvents()
{
    if(m_PostRewardEvents != null && m_PostRewardEvents.Count>0)
    {
        return true;
    }
    return false;
}

}


}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GridEditor;

/// <summary>
/// One quest in play: a story quest (built from a StoryQuest node, with sub quests for the Multi
/// kinds) or a town side quest. Every quest lives in GameLogic.m_QuestTable under its m_QuestID and
/// marks the POIs it leads to (MiniHexInfo.m_DestForQuests). The quest check pipeline
/// (GameEventManager) asks CheckPickups / CheckIsComplete at the current hero's hex.
/// Sent to the other clients as Photon custom type 'U' (Serialize / Deserialize).
/// </summary>
public class Quest
{
	public enum Type
	{
		Visit,
		Delivery,
		Fetch,
		Fetch2,
		Bounty,
		Dungeon,
		MiniEncounter,
		Multi,
		MultiSequential,
		RandomPickOne,
		RandomPickOneSideQuest,
		MultiMainDungeons,
	}

	public enum Reward
	{
		None = -1,
		Gold,
		XP,
		Chaos,
		Life,
	}

	public enum VisitType
	{
		Town,
		RealmMiniEncounter,
	}

	// message parameter slots ({n} in the quest texts)
	const int PARAM_START = 0;
	const int PARAM_DEST = 1;
	const int PARAM_TALKER = 2;
	const int PARAM_START_REALM = 4;
	const int PARAM_DEST_REALM = 5;
	const int PARAM_ITEM = 6;
	const int PARAM_ENEMY = 7;
	const int PARAM_DEST2 = 8;
	const int PARAM_REWARD = 10;
	const int PARAM_DUNGEONS_LEFT = 12;
	const int PARAM_COUNT = 13;

	// items a town side quest can ask to be delivered
	static readonly FTK_itembase.ID[] gSideQuestItems = { FTK_itembase.ID.questLoveLetter, FTK_itembase.ID.questSealedLetter, FTK_itembase.ID.questSealedScroll, FTK_itembase.ID.questSupplyList, FTK_itembase.ID.questLockedBox, FTK_itembase.ID.questLeatherPouch };

	static int gLastQuestID;

	public int m_QuestID;
	public int m_MasterQuestID;
	public int m_StoryQuestID;
	public Type m_Type;
	public FTK_storyQuest m_StoryQuest;
	public int m_CommenceAtRound = -1;
	public List<int> m_SubQuestIDs = new List<int>();
	public int m_AdditionalCommenceQuest;
	public bool m_IsCompleted;
	public bool m_IsLastQuest;
	public bool m_ShowLootsWhenComplete;
	public bool m_IsLootGiven;
	public bool m_RemoveGivenItems = true;
	public bool m_ItemPickedUp;
	public bool m_GeneratedProperly;
	public bool m_IsDestinationDetermined;
	public FTK_chooseReward.ID m_ChooseReward = FTK_chooseReward.ID.None;
	public Reward m_RewardType = Reward.None;
	public int m_RewardAmount;
	public FTK_itembase.ID m_DeliveryItem = FTK_itembase.ID.None;
	public FTK_enemyCombat.ID[] m_Enemies = new FTK_enemyCombat.ID[0];
	public FTK_enemySet.ID m_EnemySetID = FTK_enemySet.ID.None;
	public string[] m_MessageParams = new string[PARAM_COUNT];
	public HexLandID m_StartHex = HexLandID.NullHexLandID;
	public HexLandID m_Destination = HexLandID.NullHexLandID;
	public HexLandID m_Destination2 = HexLandID.NullHexLandID;

	Quest()
	{
	}

	/// <summary>
	/// A story quest from its StoryQuest node, starting at _startHex. Multi kinds create their sub
	/// quests (RandomPickOne: one child at random; a RandomPickOneSideQuest child gives one of its
	/// children as the quest taken on alongside, m_AdditionalCommenceQuest). With _determineDest the
	/// destinations are picked now (a MultiSequential only for its first step), avoiding and
	/// extending _usedHexes. _masterQuestID is 0 for a top quest.
	/// </summary>
	public Quest(StoryQuest _storyQuest, HexLandID _startHex, bool _determineDest, int _masterQuestID, List<HexLand> _usedHexes)
	{
		m_QuestID = NewQuestID();
		m_MasterQuestID = _masterQuestID;
		m_StoryQuestID = _storyQuest.m_Hash;
		m_StoryQuest = _storyQuest.m_Data;
		m_Type = m_StoryQuest.m_Type;
		m_StartHex = _startHex;
		m_DeliveryItem = m_StoryQuest.m_DeliveryItem;
		m_ChooseReward = m_StoryQuest.m_ChooseReward;
		m_RemoveGivenItems = m_StoryQuest.m_RemoveGivenItems;
		m_EnemySetID = m_StoryQuest.m_EnemySet;
		m_IsLastQuest = _masterQuestID == 0 && _storyQuest.IsLastQuestOfStage && _storyQuest.m_Stage.IsLastStage();
		if (m_Type == Type.Bounty && m_EnemySetID != FTK_enemySet.ID.None)
		{
			m_Enemies = FTK_enemySetDB.GetDB().GetEntry(m_EnemySetID).GetEnemySet();
		}
		if (m_StoryQuest.m_XpReward != GameStage.GenericRewardTier.None)
		{
			m_RewardType = Reward.XP;
			m_RewardAmount = _storyQuest.m_Stage.GetXpReward(m_StoryQuest.m_XpReward);
		}
		m_ShowLootsWhenComplete = m_RewardAmount > 0 || GetRewardItemArray().Length > 0;
		_storyQuest.m_Quest = this;
		GameLogic.Instance.m_QuestTable[m_QuestID] = this;

		if (IsMultiMany() || IsMultiOne())
		{
			List<StoryQuest> children = new List<StoryQuest>(_storyQuest.m_SubQuests.Values);
			if (m_Type == Type.RandomPickOne || m_Type == Type.RandomPickOneSideQuest)
			{
				StoryQuest pick = children[UnityEngine.Random.Range(0, children.Count)];
				children.Clear();
				children.Add(pick);
			}
			foreach (StoryQuest child in children)
			{
				if (child.m_Data.m_Type == Type.RandomPickOneSideQuest)
				{
					List<StoryQuest> options = new List<StoryQuest>(child.m_SubQuests.Values);
					StoryQuest option = options[UnityEngine.Random.Range(0, options.Count)];
					m_AdditionalCommenceQuest = new Quest(option, _startHex, _determineDest, 0, _usedHexes).m_QuestID;
					continue;
				}
				bool determine = _determineDest && (m_Type != Type.MultiSequential || m_SubQuestIDs.Count == 0);
				m_SubQuestIDs.Add(new Quest(child, _startHex, determine, m_QuestID, _usedHexes).m_QuestID);
			}
			m_IsDestinationDetermined = _determineDest;
		}
		else if (_determineDest)
		{
			DetermineDestination(_usedHexes, GetStoryDestRealm(_storyQuest.m_Stage));
		}
		SetMessageParams();
	}

	/// <summary>
	/// A side quest offered by the town on _townHex: a delivery to another town or a bounty on an
	/// enemy camp, avoiding the destinations of the town's other quests (_townQuestIDs). The reward
	/// is _stapleReward when set (else gold or XP) scaled by the stage's progression tier.
	/// m_GeneratedProperly is false when no destination was found; the quest is then not kept.
	/// </summary>
	public Quest(HexLand _townHex, GameStage _stage, List<int> _townQuestIDs, Reward _stapleReward)
	{
		m_QuestID = NewQuestID();
		m_StartHex = _townHex.GetHexLandID();
		m_CommenceAtRound = GameFlow.Instance.m_RoundCount;
		List<HexLand> usedHexes = new List<HexLand>();
		foreach (int id in _townQuestIDs)
		{
			Quest other;
			if (GameLogic.Instance.m_QuestTable.TryGetValue(id, out other) && other.m_Destination != HexLandID.NullHexLandID)
			{
				usedHexes.Add(other.m_Destination.GetHexLand());
			}
		}
		m_Type = UnityEngine.Random.Range(0, 2) == 0 ? Type.Delivery : Type.Bounty;
		DetermineDestination(usedHexes, FTK_realm.ID.None);
		if (m_Destination == HexLandID.NullHexLandID)
		{
			m_Type = m_Type == Type.Delivery ? Type.Bounty : Type.Delivery;
			DetermineDestination(usedHexes, FTK_realm.ID.None);
		}
		m_GeneratedProperly = m_Destination != HexLandID.NullHexLandID;
		if (!m_GeneratedProperly)
		{
			return;
		}
		if (m_Type == Type.Delivery)
		{
			m_DeliveryItem = gSideQuestItems[UnityEngine.Random.Range(0, gSideQuestItems.Length)];
		}
		else
		{
			MiniHexEnemy camp = (MiniHexEnemy)m_Destination.GetHexLand().m_POI;
			m_Enemies = new FTK_enemyCombat.ID[] { FTK_enemyCombat.GetEnum(camp.m_EnemyCombat.m_ID) };
		}
		Reward reward = _stapleReward != Reward.None ? _stapleReward : (UnityEngine.Random.Range(0, 2) == 0 ? Reward.Gold : Reward.XP);
		FTK_progressionTier tier = _stage.GetProgressionTierDB();
		if (reward == Reward.Gold)
		{
			if (m_Type == Type.Bounty)
			{
				tier.AssignBountyGoldReward(this, _stage);
			}
			else
			{
				tier.AssignDistanceGoldReward(this, _stage);
			}
		}
		else if (reward == Reward.XP)
		{
			if (m_Type == Type.Bounty)
			{
				tier.AssignBountyXPReward(this, _stage);
			}
			else
			{
				tier.AssignDistanceXPReward(this, _stage);
			}
		}
		else
		{
			m_RewardType = reward;
			m_RewardAmount = 1;
			m_ShowLootsWhenComplete = true;
		}
		GameLogic.Instance.m_QuestTable[m_QuestID] = this;
		SetMessageParams();
		GameLogic.Instance.RPCAllButSelf("AddQuestRPC", this);
	}

	static int NewQuestID()
	{
		do
		{
			++gLastQuestID;
		}
		while (gLastQuestID == 0 || GameLogic.Instance.m_QuestTable.ContainsKey(gLastQuestID));
		return gLastQuestID;
	}

	Quest GetSubQuest(int _index)
	{
		return GameLogic.Instance.m_QuestTable[m_SubQuestIDs[_index]];
	}

	#region story quest
	/// <summary>The story quest (with its sub quests and the quest taken on alongside) reaches the other clients.</summary>
	public void StartStoryQuest()
	{
		foreach (int id in m_SubQuestIDs)
		{
			GameLogic.Instance.m_QuestTable[id].StartStoryQuest();
		}
		if (m_AdditionalCommenceQuest != 0)
		{
			GameLogic.Instance.m_QuestTable[m_AdditionalCommenceQuest].StartStoryQuest();
		}
		GameLogic.Instance.RPCAllButSelf("AddQuestRPC", this);
	}

	public bool IsStoryQuest()
	{
		return m_StoryQuest != null;
	}

	/// <summary>All sub quests run at once.</summary>
	public bool IsMultiMany()
	{
		return m_Type == Type.Multi || m_Type == Type.MultiMainDungeons || m_Type == Type.RandomPickOne || m_Type == Type.RandomPickOneSideQuest;
	}

	/// <summary>The sub quests run one after another.</summary>
	public bool IsMultiOne()
	{
		return m_Type == Type.MultiSequential;
	}

	/// <summary>The running step of a one-after-another quest: its first sub quest not completed, or null.</summary>
	public Quest GetMultiOneCurrent()
	{
		for (int i = 0; i < m_SubQuestIDs.Count; i++)
		{
			Quest sub = GetSubQuest(i);
			if (!sub.m_IsCompleted)
			{
				return sub;
			}
		}
		return null;
	}

	/// <summary>The quest was taken on: its age (side-quest expiry) counts from this round.</summary>
	public void Commence()
	{
		m_CommenceAtRound = GameFlow.Instance.m_RoundCount;
	}
	#endregion

	#region destinations
	public bool IsDestinationDetermined()
	{
		return m_IsDestinationDetermined;
	}

	/// <summary>
	/// Picks the destinations not picked yet (this quest's, or its sub quests'), avoiding and
	/// extending _usedHexes; the ids of the quests that got one go into _changedQuestIDs.
	/// </summary>
	public void LateDetermineDestinations(List<int> _changedQuestIDs, List<HexLand> _usedHexes)
	{
		if (IsMultiMany() || IsMultiOne())
		{
			for (int i = 0; i < m_SubQuestIDs.Count; i++)
			{
				Quest sub = GetSubQuest(i);
				if (!sub.IsDestinationDetermined())
				{
					sub.LateDetermineDestinations(_changedQuestIDs, _usedHexes);
				}
				if (IsMultiOne())
				{
					break;
				}
			}
			m_IsDestinationDetermined = true;
		}
		else
		{
			DetermineDestination(_usedHexes, GetStoryDestRealm(GameDefinition.Instance.m_AllQuestsByHash[m_StoryQuestID].m_Stage));
		}
		SetMessageParams();
		_changedQuestIDs.Add(m_QuestID);
	}

	FTK_realm.ID GetStoryDestRealm(GameStage _stage)
	{
		switch (m_StoryQuest.m_DestinationRealmType)
		{
			case FTK_storyQuest.DestinationRealmType.Specified:
				return m_StoryQuest.m_SpecifiedRealm;
			case FTK_storyQuest.DestinationRealmType.Allocated:
				return _stage.PopDestRealm();
		}
		return FTK_realm.ID.None;
	}

	/// <summary>
	/// Picks m_Destination (and m_Destination2 for fetches) among the POIs the quest type leads to,
	/// in _realm (None: anywhere), not on the start hex; hexes in _usedHexes are avoided while
	/// others remain. A named dungeon is taken as it is. The chosen hexes join _usedHexes.
	/// </summary>
	void DetermineDestination(List<HexLand> _usedHexes, FTK_realm.ID _realm)
	{
		m_IsDestinationDetermined = true;
		if (m_Type == Type.Dungeon)
		{
			MiniHexDungeon dungeon = m_StoryQuest.m_DungeonID != FTK_dungeonEncounter.ID.None ? GameLogic.Instance.GetSpecificDungeon(m_StoryQuest.m_DungeonID) : null;
			if (dungeon == null && _realm != FTK_realm.ID.None)
			{
				dungeon = GameLogic.Instance.GetRealmMainDungeon(_realm);
			}
			if (dungeon != null)
			{
				SetDestination(ref m_Destination, dungeon.m_HexLand, _usedHexes);
				MarkDestination(m_Destination);
				return;
			}
		}
		m_Destination = PickDestination(GetCandidates(), _realm, _usedHexes);
		if (m_Type == Type.Fetch)
		{
			m_Destination2 = m_StartHex;
		}
		else if (m_Type == Type.Fetch2)
		{
			m_Destination2 = PickDestination(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town), _realm, _usedHexes);
		}
		if (m_Type != Type.Fetch && m_Type != Type.Fetch2)
		{
			MarkDestination(m_Destination);
		}
		else if (m_ItemPickedUp)
		{
			MarkDestination(m_Destination2);
		}
		else
		{
			MarkDestination(m_Destination);
		}
	}

	List<MiniHexInfo> GetCandidates()
	{
		switch (m_Type)
		{
			case Type.Bounty:
				return GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.EnemyCamp);
			case Type.Dungeon:
				return GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Dungeon);
			case Type.MiniEncounter:
				return GetMiniEncounters();
			case Type.Visit:
				if (m_StoryQuest != null && m_StoryQuest.m_VisitType == VisitType.RealmMiniEncounter)
				{
					return GetMiniEncounters();
				}
				break;
		}
		return GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town);
	}

	/// <summary>The mini encounters of the quest's kind (all of them when none is named).</summary>
	List<MiniHexInfo> GetMiniEncounters()
	{
		List<MiniHexInfo> list = new List<MiniHexInfo>();
		foreach (MiniHexInfo poi in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.MiniEncounter))
		{
			if (m_StoryQuest.m_MiniEncounterID == FTK_miniEncounter.ID.None || ((MiniEncounter)poi).m_Type == m_StoryQuest.m_MiniEncounterID)
			{
				list.Add(poi);
			}
		}
		return list;
	}

	HexLandID PickDestination(List<MiniHexInfo> _candidates, FTK_realm.ID _realm, List<HexLand> _usedHexes)
	{
		List<HexLand> fresh = new List<HexLand>();
		List<HexLand> all = new List<HexLand>();
		foreach (MiniHexInfo poi in _candidates)
		{
			HexLand hex = poi.m_HexLand;
			if (hex == null || hex.GetHexLandID() == m_StartHex || (_realm != FTK_realm.ID.None && hex.GetRealm() != _realm))
			{
				continue;
			}
			all.Add(hex);
			if (!_usedHexes.Contains(hex))
			{
				fresh.Add(hex);
			}
		}
		List<HexLand> pool = fresh.Count > 0 ? fresh : all;
		if (pool.Count == 0)
		{
			return HexLandID.NullHexLandID;
		}
		HexLandID dest = HexLandID.NullHexLandID;
		SetDestination(ref dest, pool[UnityEngine.Random.Range(0, pool.Count)], _usedHexes);
		return dest;
	}

	static void SetDestination(ref HexLandID _dest, HexLand _hex, List<HexLand> _usedHexes)
	{
		_dest = _hex.GetHexLandID();
		if (!_usedHexes.Contains(_hex))
		{
			_usedHexes.Add(_hex);
		}
	}

	/// <summary>The POI on _hex lists this quest (MiniHexInfo.m_DestForQuests).</summary>
	void MarkDestination(HexLandID _hex)
	{
		MiniHexInfo poi = GetPOI(_hex);
		if (poi != null && !poi.m_DestForQuests.Contains(m_QuestID))
		{
			poi.m_DestForQuests.Add(m_QuestID);
		}
	}

	void UnmarkDestination(HexLandID _hex)
	{
		MiniHexInfo poi = GetPOI(_hex);
		if (poi != null)
		{
			poi.m_DestForQuests.Remove(m_QuestID);
		}
	}

	static MiniHexInfo GetPOI(HexLandID _hex)
	{
		if (_hex == HexLandID.NullHexLandID)
		{
			return null;
		}
		HexLand hex = _hex.GetHexLand();
		return hex != null ? hex.m_POI : null;
	}

	/// <summary>The POIs the quest currently leads to list it (after a destination sync or a network copy).</summary>
	public void MarkDestinations()
	{
		if ((m_Type == Type.Fetch || m_Type == Type.Fetch2) && m_ItemPickedUp)
		{
			MarkDestination(m_Destination2);
		}
		else
		{
			MarkDestination(m_Destination);
		}
	}

	/// <summary>The quest left the game: its POIs no longer list it.</summary>
	public void RemoveDestinationMarks()
	{
		UnmarkDestination(m_Destination);
		UnmarkDestination(m_Destination2);
	}

	/// <summary>A fetch leads to its pickup until the item is picked up, then to where it goes.</summary>
	public void SetFetchMarkers()
	{
		if (m_ItemPickedUp)
		{
			UnmarkDestination(m_Destination);
			MarkDestination(m_Destination2);
		}
		else
		{
			MarkDestination(m_Destination);
		}
	}

	/// <summary>Straight-line distance from the start to the destination, in hex steps.</summary>
	public float GetHexUnitDistance()
	{
		HexLand start = m_StartHex.GetHexLand();
		HexLand dest = m_Destination.GetHexLand();
		if (start == null || dest == null)
		{
			return 0f;
		}
		float dist = Vector3.Distance(Flat(start), Flat(dest));
		foreach (HexLand n in start.m_Neighbors)
		{
			if (n != null)
			{
				float step = Vector3.Distance(Flat(start), Flat(n));
				return step > 0f ? dist / step : dist;
			}
		}
		return dist;
	}

	static Vector3 Flat(HexLand _hl)
	{
		Vector3 p = _hl.transform.position;
		return new Vector3(p.x, 0f, p.z);
	}

	/// <summary>
	/// Where the start message pans to: one entry per sub quest for a quest with all sub quests at
	/// once, the running step's for a one-after-another quest, else the destination(s).
	/// </summary>
	public List<QuestDestInfo> GetDestinationInfos()
	{
		List<QuestDestInfo> infos = new List<QuestDestInfo>();
		if (IsMultiMany())
		{
			for (int i = 0; i < m_SubQuestIDs.Count; i++)
			{
				List<QuestDestInfo> subInfos = GetSubQuest(i).GetDestinationInfos();
				infos.Add(subInfos.Count > 0 ? subInfos[0] : MakeDestInfo(m_StartHex));
			}
		}
		else if (IsMultiOne())
		{
			Quest current = GetMultiOneCurrent();
			if (current != null)
			{
				infos.AddRange(current.GetDestinationInfos());
			}
		}
		else
		{
			if (m_Destination != HexLandID.NullHexLandID)
			{
				infos.Add(MakeDestInfo(m_Destination));
			}
			if (m_Type == Type.Fetch2 && m_Destination2 != HexLandID.NullHexLandID)
			{
				infos.Add(MakeDestInfo(m_Destination2));
			}
		}
		return infos;
	}

	QuestDestInfo MakeDestInfo(HexLandID _hex)
	{
		QuestDestInfo info = new QuestDestInfo();
		info.m_HexLand = _hex.GetHexLand();
		info.m_CameraPanPos = info.m_HexLand.transform.position;
		info.m_CameraPan = m_StoryQuest == null || !m_StoryQuest.m_NoCameraPan;
		info.m_Hidden = m_StoryQuest != null && m_StoryQuest.m_HiddenDestination;
		return info;
	}
	#endregion

	#region checks
	/// <summary>
	/// A fetch whose pickup the current hero has reached: the item counts as picked up (every
	/// client) and the check hands it over (true).
	/// </summary>
	public bool CheckPickups()
	{
		if ((m_Type != Type.Fetch && m_Type != Type.Fetch2) || m_ItemPickedUp || !IsCurrentHeroAt(m_Destination))
		{
			return false;
		}
		GameLogic.Instance.SetQuestItemPickup(this);
		m_ItemPickedUp = true;
		return true;
	}

	/// <summary>
	/// Whether the quest is done now (marks it completed; true only once). Visits and mini
	/// encounters: the current hero is at the destination; deliveries: there with the item; fetches:
	/// the item picked up and brought to the second destination; bounties: the destination's enemies
	/// are gone; dungeons: the dungeon is cleared; Multi kinds: every non-optional sub quest is done.
	/// </summary>
	public bool CheckIsComplete()
	{
		if (m_IsCompleted)
		{
			return false;
		}
		bool done = false;
		switch (m_Type)
		{
			case Type.Visit:
			case Type.MiniEncounter:
				done = IsCurrentHeroAt(m_Destination);
				break;
			case Type.Delivery:
				done = IsCurrentHeroAt(m_Destination) && HasDeliveryItem();
				break;
			case Type.Fetch:
			case Type.Fetch2:
				done = m_ItemPickedUp && IsCurrentHeroAt(m_Destination2) && HasDeliveryItem();
				break;
			case Type.Bounty:
				MiniHexInfo target = GetPOI(m_Destination);
				done = m_Destination != HexLandID.NullHexLandID && (target == null || !target.m_DestForQuests.Contains(m_QuestID));
				break;
			case Type.Dungeon:
				MiniHexDungeon dungeon = GetPOI(m_Destination) as MiniHexDungeon;
				done = dungeon != null && dungeon.IsDungeonCleared();
				break;
			default:
				done = m_SubQuestIDs.Count > 0;
				for (int i = 0; i < m_SubQuestIDs.Count; i++)
				{
					Quest sub = GetSubQuest(i);
					if (!sub.m_IsCompleted && !sub.m_StoryQuest.m_OptionalQuest)
					{
						done = false;
					}
				}
				break;
		}
		if (done)
		{
			m_IsCompleted = true;
		}
		return done;
	}

	bool IsCurrentHeroAt(HexLandID _hex)
	{
		CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
		return _hex != HexLandID.NullHexLandID && cow != null && cow.m_HexLand != null && cow.m_HexLand.GetHexLandID() == _hex;
	}

	bool HasDeliveryItem()
	{
		return m_DeliveryItem == FTK_itembase.ID.None || GameLogic.Instance.GetCurrentCOW().HasInventoryItem(m_DeliveryItem);
	}

	public FTK_itembase.ID[] GetRewardItemArray()
	{
		if (m_StoryQuest == null || m_StoryQuest.m_RewardItems == null)
		{
			return new FTK_itembase.ID[0];
		}
		return m_StoryQuest.m_RewardItems.ToArray();
	}
	#endregion

	#region messages
	public bool HasStartQuestMessage()
	{
		return m_StoryQuest != null && m_StoryQuest.m_StartEvents != null && m_StoryQuest.m_StartEvents.Count > 0;
	}

	public bool HasCompleteQuestMessage()
	{
		return m_StoryQuest != null && m_StoryQuest.m_CompleteEvents != null && m_StoryQuest.m_CompleteEvents.Count > 0;
	}

	// The message lists are copies: the presenter rewrites the list it is given.
	public List<StoryEvent.Event> GetStartQuestMessage()
	{
		return CopyEvents(m_StoryQuest != null ? m_StoryQuest.m_StartEvents : null);
	}

	public List<StoryEvent.Event> GetCompleteQuestMessage()
	{
		return CopyEvents(m_StoryQuest != null ? m_StoryQuest.m_CompleteEvents : null);
	}

	public List<StoryEvent.Event> GetPostRewardtEvents()
	{
		return CopyEvents(m_StoryQuest != null ? m_StoryQuest.m_PostRewardEvents : null);
	}

	/// <summary>The quest's engage lines, else those of its enemy set.</summary>
	public List<StoryEvent.Event> GetEngageQuestEvents()
	{
		if (m_StoryQuest != null && m_StoryQuest.m_EngageEvents != null && m_StoryQuest.m_EngageEvents.Count > 0)
		{
			return CopyEvents(m_StoryQuest.m_EngageEvents);
		}
		if (m_EnemySetID != FTK_enemySet.ID.None)
		{
			return FTK_enemySetDB.GetDB().GetEntry(m_EnemySetID).GenerateEngageEvents();
		}
		return new List<StoryEvent.Event>();
	}

	public List<StoryEvent.Event> GetPreQuestEvents()
	{
		StoryQuest node = GetStoryQuestNode();
		return CopyEvents(node != null ? node.m_PreQuestEvents : null);
	}

	public List<StoryEvent.Event> GetPostQuestEvents()
	{
		StoryQuest node = GetStoryQuestNode();
		return CopyEvents(node != null ? node.m_PostQuestEvents : null);
	}

	StoryQuest GetStoryQuestNode()
	{
		StoryQuest node = null;
		if (m_StoryQuest != null && GameDefinition.Instance.m_AllQuestsByHash != null)
		{
			GameDefinition.Instance.m_AllQuestsByHash.TryGetValue(m_StoryQuestID, out node);
		}
		return node;
	}

	static List<StoryEvent.Event> CopyEvents(List<StoryEvent.Event> _events)
	{
		return _events != null ? new List<StoryEvent.Event>(_events) : new List<StoryEvent.Event>();
	}

	/// <summary>{2} in the quest texts: the one speaking (empty on a page without one).</summary>
	public void SetMessageTalkerParam(FTK_talkingHead.ID _talker)
	{
		m_MessageParams[PARAM_TALKER] = _talker != FTK_talkingHead.ID.None ? Localize("STR_" + _talker) : string.Empty;
	}

	/// <summary>Refreshes the parameters that change during play (before a message is shown).</summary>
	public void SetMessageDynamicParams()
	{
		SetMessageParams();
	}

	/// <summary>
	/// The {n} values of the quest texts: 0 start, 1 destination, 4/5 their realms, 6 the item,
	/// 7 the first enemy, 8 the second destination, 10 the reward amount, 12 the main dungeons left.
	/// </summary>
	void SetMessageParams()
	{
		string talker = m_MessageParams[PARAM_TALKER];
		for (int i = 0; i < PARAM_COUNT; i++)
		{
			m_MessageParams[i] = string.Empty;
		}
		m_MessageParams[PARAM_TALKER] = talker ?? string.Empty;
		SetPlaceParams(m_StartHex, PARAM_START, PARAM_START_REALM);
		SetPlaceParams(m_Destination, PARAM_DEST, PARAM_DEST_REALM);
		SetPlaceParams(m_Destination2, PARAM_DEST2, -1);
		if (m_DeliveryItem != FTK_itembase.ID.None)
		{
			m_MessageParams[PARAM_ITEM] = FTKHub.Localized<Google2u.TextItems>("STR_" + m_DeliveryItem);
		}
		if (m_Enemies != null && m_Enemies.Length > 0)
		{
			m_MessageParams[PARAM_ENEMY] = FTKHub.Localized<Google2u.TextEnemy>("STR_" + m_Enemies[0]);
		}
		m_MessageParams[PARAM_REWARD] = m_RewardAmount.ToString();
		int dungeonsLeft = 0;
		foreach (MiniHexInfo poi in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Dungeon))
		{
			MiniHexDungeon dungeon = (MiniHexDungeon)poi;
			if (dungeon.GetDungeonType() == MiniHexDungeon.DungeonType.Main && !dungeon.IsDungeonCleared())
			{
				dungeonsLeft++;
			}
		}
		m_MessageParams[PARAM_DUNGEONS_LEFT] = dungeonsLeft.ToString();
	}

	void SetPlaceParams(HexLandID _hexID, int _placeSlot, int _realmSlot)
	{
		HexLand hex = _hexID == HexLandID.NullHexLandID ? null : _hexID.GetHexLand();
		if (hex == null)
		{
			return;
		}
		m_MessageParams[_placeSlot] = hex.m_POI != null ? hex.m_POI.GetPOIDisplayValue() : hex.GetRealmDisplayValue();
		if (_realmSlot >= 0)
		{
			m_MessageParams[_realmSlot] = hex.GetRealmDisplayValue();
		}
	}

	/// <summary>The text of a key from the story, misc or item tables (the key itself when none has it).</summary>
	static string Localize(string _key)
	{
		return FTKHub.Localized<Google2u.TextStory>(_key) ?? FTKHub.Localized<Google2u.TextMisc>(_key) ?? FTKHub.Localized<Google2u.TextItems>(_key) ?? FTKHub.Localized<Google2u.TextEnemy>(_key) ?? _key;
	}

	/// <summary>
	/// The quest's objective in one line: the story quest's own line, the hidden-destination line,
	/// or the line of its type (GameEventManager.m_QuestOneliners), filled with the message parameters.
	/// </summary>
	public string GetLocalizedOneLineDesc()
	{
		string key = null;
		if (m_StoryQuest != null && !string.IsNullOrEmpty(m_StoryQuest.m_OnelinerOverride))
		{
			key = m_StoryQuest.m_OnelinerOverride;
		}
		else if (m_StoryQuest != null && m_StoryQuest.m_HiddenDestination)
		{
			key = GameEventManager.Instance.m_HiddenQuestOneliner;
		}
		else
		{
			GameEventManager.Instance.m_QuestOneliners.TryGetValue(m_Type, out key);
		}
		if (string.IsNullOrEmpty(key))
		{
			return string.Empty;
		}
		return string.Format(Localize(key), (object[])m_MessageParams);
	}
	#endregion

	#region network
	public static byte[] Serialize(object _o)
	{
		Quest q = (Quest)_o;
		using (MemoryStream ms = new MemoryStream())
		{
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(q.m_QuestID);
			w.Write(q.m_MasterQuestID);
			w.Write(q.m_StoryQuestID);
			w.Write(q.m_StoryQuest != null);
			w.Write((int)q.m_Type);
			w.Write(q.m_CommenceAtRound);
			w.Write(q.m_SubQuestIDs.Count);
			foreach (int id in q.m_SubQuestIDs)
			{
				w.Write(id);
			}
			w.Write(q.m_AdditionalCommenceQuest);
			w.Write(q.m_IsCompleted);
			w.Write(q.m_IsLastQuest);
			w.Write(q.m_ShowLootsWhenComplete);
			w.Write(q.m_IsLootGiven);
			w.Write(q.m_RemoveGivenItems);
			w.Write(q.m_ItemPickedUp);
			w.Write(q.m_GeneratedProperly);
			w.Write(q.m_IsDestinationDetermined);
			w.Write((int)q.m_ChooseReward);
			w.Write((int)q.m_RewardType);
			w.Write(q.m_RewardAmount);
			w.Write((int)q.m_DeliveryItem);
			w.Write(q.m_Enemies.Length);
			foreach (FTK_enemyCombat.ID e in q.m_Enemies)
			{
				w.Write((int)e);
			}
			w.Write((int)q.m_EnemySetID);
			w.Write(q.m_MessageParams.Length);
			foreach (string s in q.m_MessageParams)
			{
				w.Write(s ?? string.Empty);
			}
			foreach (HexLandID h in new HexLandID[] { q.m_StartHex, q.m_Destination, q.m_Destination2 })
			{
				w.Write(h.m_BigIndex);
				w.Write(h.m_SmallIndex);
			}
			w.Flush();
			return ms.ToArray();
		}
	}

	/// <summary>Rebuilds a quest; a story quest finds its data again through its StoryQuest id.</summary>
	public static object Deserialize(byte[] _bytes)
	{
		BinaryReader r = new BinaryReader(new MemoryStream(_bytes));
		Quest q = new Quest();
		q.m_QuestID = r.ReadInt32();
		q.m_MasterQuestID = r.ReadInt32();
		q.m_StoryQuestID = r.ReadInt32();
		if (r.ReadBoolean())
		{
			q.m_StoryQuest = GameDefinition.Instance.m_AllQuestsByHash[q.m_StoryQuestID].m_Data;
		}
		q.m_Type = (Type)r.ReadInt32();
		q.m_CommenceAtRound = r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			q.m_SubQuestIDs.Add(r.ReadInt32());
		}
		q.m_AdditionalCommenceQuest = r.ReadInt32();
		q.m_IsCompleted = r.ReadBoolean();
		q.m_IsLastQuest = r.ReadBoolean();
		q.m_ShowLootsWhenComplete = r.ReadBoolean();
		q.m_IsLootGiven = r.ReadBoolean();
		q.m_RemoveGivenItems = r.ReadBoolean();
		q.m_ItemPickedUp = r.ReadBoolean();
		q.m_GeneratedProperly = r.ReadBoolean();
		q.m_IsDestinationDetermined = r.ReadBoolean();
		q.m_ChooseReward = (FTK_chooseReward.ID)r.ReadInt32();
		q.m_RewardType = (Reward)r.ReadInt32();
		q.m_RewardAmount = r.ReadInt32();
		q.m_DeliveryItem = (FTK_itembase.ID)r.ReadInt32();
		q.m_Enemies = new FTK_enemyCombat.ID[r.ReadInt32()];
		for (int i = 0; i < q.m_Enemies.Length; i++)
		{
			q.m_Enemies[i] = (FTK_enemyCombat.ID)r.ReadInt32();
		}
		q.m_EnemySetID = (FTK_enemySet.ID)r.ReadInt32();
		q.m_MessageParams = new string[r.ReadInt32()];
		for (int i = 0; i < q.m_MessageParams.Length; i++)
		{
			q.m_MessageParams[i] = r.ReadString();
		}
		q.m_StartHex = new HexLandID(r.ReadInt32(), r.ReadInt32());
		q.m_Destination = new HexLandID(r.ReadInt32(), r.ReadInt32());
		q.m_Destination2 = new HexLandID(r.ReadInt32(), r.ReadInt32());
		return q;
	}
	#endregion
}

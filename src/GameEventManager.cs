/// <summary>
/// Drives quest progress and round events for a game session. Initialize starts or resumes
/// m_QuestLoopFSM. UpdateTurn expires old side quests and queues chaos and scourge events each new
/// round. A quest check is requested by RPC and waits for the current character to reach the target
/// hex; SetupQuestCheck then fills work queues and enables m_CheckQuestStatusFSM. Each Check method
/// handles one queued quest and answers that FSM with next, noMore, Continue or complete, and
/// CheckQuestStatusDone ends the check by resuming the stored continuation. Many other public
/// methods are end-of-act and end-game steps that take a ContinueFSM, or an object array holding
/// one first, and hand control back through it.
/// </summary>
public class GameEventManager : GameLogicManagerBase {
    /// <summary>
    /// PlayMaker FSM for the overall quest flow. Initialize enables it and sends Start Game, Load
    /// Game or Game Completed, and CheckStoryQuestStartMessage sends it Story Quest Completed.
    /// </summary>
    public PlayMakerFSM	m_QuestLoopFSM;
    /// <summary>
    /// Enabled by SetupQuestCheck and disabled by Initialize and CheckQuestStatusDone. The Check
    /// methods and the message callbacks step it with the events next, noMore, Continue and
    /// complete.
    /// </summary>
    public PlayMakerFSM	m_CheckQuestStatusFSM;
    public string	m_HiddenQuestOneliner;
    public System.Collections.Generic.Dictionary<Quest.Type, string>	m_QuestOneliners = new System.Collections.Generic.Dictionary<Quest.Type, string>();
    [FTKSerializeAttribute]
    [ExplicitSyncAttribute]
    public int	m_LastActCompletedOnRound;
    /// <summary>
    /// Saved ID of m_CurrentQuest, where 0 means no current story quest. On load, Initialize treats
    /// 0 as a finished game, and StateDataSerializePrepare writes 0 when m_CurrentQuest is null.
    /// </summary>
    [FTKSerializeAttribute]
    public int	m_CurrentQuestID;
    /// <summary>
    /// Single side quest ID kept in saves. StateDataDeserializeDone moves a nonzero value into
    /// m_SideQuestIDs and resets it to 0.
    /// </summary>
    [FTKSerializeAttribute]
    public int	m_CurrentSideQuestID;
    [System.NonSerializedAttribute]
    public Quest	m_CurrentQuest;
    [System.NonSerializedAttribute]
    public Quest	m_StartMessageQuest;
    [System.NonSerializedAttribute]
    public Quest	m_CurrentSideQuest;
    [FTKSerializeAttribute]
    [System.NonSerializedAttribute]
    public GameDefinition.Data	m_GameDefData;
    int	m_IncreaseChaosQue;
    /// <summary>
    /// Continuation stored by SetupQuestCheck and resumed by ContinueFSMs when the quest check
    /// ends. It can be null, because GetNextStoryQuest passes null.
    /// </summary>
    ContinueFSM	m_ContinueFSM;
    public System.Collections.Generic.List<string>	m_ChaosIncreaseMessages = new System.Collections.Generic.List<string>();
    public System.Collections.Generic.List<string>[]	m_ChaosLevelsMessages = { new System.Collections.Generic.List<string> { "STR_ChaosWarning01" }, new System.Collections.Generic.List<string> { "STR_ChaosWarning02" }, new System.Collections.Generic.List<string> { "STR_ChaosWarning03" }, new System.Collections.Generic.List<string> { "STR_ChaosWarning04" }, new System.Collections.Generic.List<string> { "STR_ChaosWarning05" }, new System.Collections.Generic.List<string> { "STR_ChaosWarning06" } };
    /// <summary>
    /// Seconds that ShowQuestCompleteHudText waits after spawning the objective-complete hud text.
    /// </summary>
    public float	m_QuestCompleteWaitTime = 1f;
    [System.NonSerializedAttribute]
    [FTKSerializeAttribute]
    public System.Collections.Generic.List<int>	m_SideQuestIDs = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Work queues that SetupQuestCheck clears and refills through AddQuestToQueue. The Check
    /// methods drain them front-first while m_CheckQuestStatusFSM runs.
    /// </summary>
    System.Collections.Generic.List<Quest>	m_CheckFetchItem = new System.Collections.Generic.List<Quest>();
    System.Collections.Generic.List<Quest>	m_CheckFetchStatus = new System.Collections.Generic.List<Quest>();
    /// <summary>
    /// CheckQuestComplete and CheckShowLoots read index 0 without removing it, and only
    /// CheckShowPostRewardMessage dequeues. The three must therefore run in that order for each
    /// completed quest.
    /// </summary>
    System.Collections.Generic.List<Quest>	m_CheckQuestComplete = new System.Collections.Generic.List<Quest>();
    System.Collections.Generic.List<Quest>	m_CheckShowLoots = new System.Collections.Generic.List<Quest>();
    /// <summary>
    /// Quests finished during the current check. CheckShowPostRewardMessage adds them, and
    /// RemoveQuests takes them out of the game and then empties the list.
    /// </summary>
    System.Collections.Generic.List<Quest>	m_RemoveQuestList = new System.Collections.Generic.List<Quest>();
    [System.NonSerializedAttribute]
    public System.Collections.Generic.List<Quest>	m_GiveDeliveryItems = new System.Collections.Generic.List<Quest>();
    /// <summary>
    /// Cached instance returned by Instance.
    /// </summary>
    static GameEventManager	gGameEventManager;
    /// <summary>
    /// Quest whose completion message is on screen. QuestCompleteMessageDelivered reads it to tell
    /// whether that quest was the last one.
    /// </summary>
    Quest	m_QuestCompleteMessageDelivered;
    /// <summary>
    /// Quest whose reward is being granted. ShowQuestLoot sets it so that ShowQuestLoot2 can read
    /// it after a reward choice comes back through a callback.
    /// </summary>
    Quest	showingLootForQuest;
    /// <summary>
    /// Continuation on the requesting client, saved by CheckQuestStatus or CheckQuestStatus2 and
    /// resumed by CheckQuestStatusCompleteRPC.
    /// </summary>
    ContinueFSM	m_CheckQuestStatusCFSM;
    /// <summary>
    /// Photon player ID of the client that asked for the quest check. CheckQuestStatusComplete
    /// sends its answer back to this client.
    /// </summary>
    int	m_CallerID;
    /// <summary>
    /// Continuation held from the end of the credits until FinalClickContinue resumes it.
    /// </summary>
    ContinueFSM	_tmpCFSM;

    public GameEventManager () {
    }

    /// <summary>
    /// Publishes this component in PlayMaker's global object variable compGameEventManager so FSM
    /// actions can reach it, then starts with no current quest.
    /// </summary>
    protected override void Awake () {
        base.Awake();
        HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmObject("compGameEventManager").Value = this;
        m_CurrentQuest = null;
    }

    /// <summary>
    /// Lazy lookup. The first access searches the scene with FindObjectOfType and caches the
    /// result. While no instance exists it returns null and searches again on the next call.
    /// </summary>
    public static GameEventManager Instance {
        get {
            if (gGameEventManager == null) {
                gGameEventManager = UnityEngine.Object.FindObjectOfType<GameEventManager>();
            }
            return gGameEventManager;
        }
    }

    public void SynActProperties (object _obj, object _val) {
    }

    [PunRPC]
    public void InitializeNonMC (string _stageID, string _storyQuestID, bool[] _stageCompleted) {
    }

    /// <summary>
    /// Resets check state and enables the quest loop FSM. On a load, StartGame receives the saved
    /// m_GameDefData, and a zero m_CurrentQuestID sends Game Completed instead of Load Game. On a
    /// new game, the definition data is created, and chaos and the life pool are reset before Start
    /// Game.
    /// </summary>
    public override void Initialize (bool _isLoadGame) {
        m_CheckQuestStatusFSM.enabled = false;
        m_StartMessageQuest = null;
        m_QuestLoopFSM.enabled = true;
        if (_isLoadGame) {
            GameDefinition.Instance.StartGame(m_GameDefData);
            if (m_CurrentQuestID == 0) {
                m_QuestLoopFSM.SendEvent("Game Completed");
            } else {
                m_QuestLoopFSM.SendEvent("Load Game");
            }
        } else {
            m_GameDefData = GameDefinition.Instance.StartGame(null);
            // Development builds with a cheat start stage reshape the quest list first.
            if (FTKVersion.Instance.m_IsDevelopment && GameCheat.Instance.m_StartGameAt != GameDefinition.KillVexorStage.None) {
                GameCheatStartFormatQuestList();
            }
            // Chaos is set to 0 and the life pool to GameFlow's MaxLifePool through RPCs before
            // the loop FSM gets Start Game.
            GameFlow.Instance.RPCAllSelf("SetChaos", new object[] { 0 });
            GameFlow.Instance.RPCAllSelf("SetLifePool", new object[] { GameFlow.Instance.MaxLifePool });
            m_QuestLoopFSM.SendEvent("Start Game");
        }
    }

    [PunRPC]
    public void ComputeMapInfo () {
        GameDefinition.Instance.ComputeMapInfo();
    }

    /// <summary>
    /// Does nothing unless a new round starts. It expires side quests, schedules chaos and scourge
    /// events on the tracker conveyor belt, and counts down the kraken and herb cooldowns.
    /// </summary>
    public override void UpdateTurn (bool _isNewRound) {
        if (!_isNewRound) {
            return;
        }
        if (m_SideQuestIDs.Count > 0) {
            System.Collections.Generic.List<int> expiredQuestIDs = new System.Collections.Generic.List<int>();
            int roundCount = GameFlow.Instance.m_RoundCount;
            foreach (int questID in m_SideQuestIDs) {
                Quest quest = GameLogic.Instance.m_QuestTable[questID];
                // Age is counted in rounds since the quest commenced. Example: round 12, commenced
                // at round 5, lifetime 7 gives age 7, which is not below 7, so the quest expires.
                int questAge = roundCount - quest.m_CommenceAtRound;
                if (questAge >= GameLogic.Instance.m_SideQuestLifeTime) {
                    expiredQuestIDs.Add(questID);
                }
            }
            // Expired IDs are gathered during the loop and removed in one call afterwards. The
            // call also happens with an empty array when nothing expired.
            GameLogic.Instance.RemoveQuests(FTKUtil.ListToArray<int>(expiredQuestIDs), false);
        }
        if (GameFlow.Instance.GameHasChaos) {
            // Number of visible squares on the HUD conveyor belt. It is also the slot passed to
            // QueueEvent for a newly added event.
            int displayCount = uiGameTrackerHUD.Instance.m_ConveyorBelt.m_SquareDisplayCount;
            bool queueAllVisible = false;
            // On round 0, or on the round a development cheat start begins, the whole visible belt
            // is filled at once. On other rounds at most one chaos event is added at the far end.
            if (GameFlow.Instance.m_RoundCount == 0) {
                queueAllVisible = true;
            } else if (FTKVersion.Instance.m_BuildType == FTKVersion.BuildType.Development && GameCheat.Instance.m_StartGameAt != GameDefinition.KillVexorStage.None && GameFlow.Instance.m_RoundCount == GameCheat.Instance.GetCheatStartStage().m_CheatStartAtRoundCount) {
                queueAllVisible = true;
            }
            if (queueAllVisible) {
                // roundOffset is how far the round lies past the last multiple of
                // m_ChaosFrequency. Because it is always below m_ChaosFrequency, the integer
                // division adds 0, so eventCount equals displayCount.
                int roundOffset = GameFlow.Instance.m_RoundCount % GameFlow.Instance.GetGameDifficulty().m_ChaosFrequency;
                int eventCount = displayCount + roundOffset / GameFlow.Instance.GetGameDifficulty().m_ChaosFrequency;
                for (int i = 0; i < eventCount; i++) {
                    // Each slot is the next chaos round shifted back by the offset, and only slots
                    // from 0 to displayCount are queued. Example: frequency 3, round 4 (offset 1),
                    // displayCount 5 gives slots 2, 5, 8 and so on, so only 2 and 5 are queued.
                    int slot = GameFlow.Instance.GetGameDifficulty().m_ChaosFrequency * (i + 1) - roundOffset;
                    if (slot >= 0 && slot <= displayCount) {
                        GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, slot, null);
                    }
                }
            } else if ((GameFlow.Instance.m_RoundCount + displayCount) % GameFlow.Instance.GetGameDifficulty().m_ChaosFrequency == 0) {
                // A stored chaos save cancels this event. m_ChaosSaves is reset to 0 and nothing
                // is queued.
                if (GameFlow.Instance.m_ChaosSaves > 0) {
                    GameFlow.Instance.SetChaosSaves(0);
                } else {
                    GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, displayCount, null);
                }
            }
            // A scourge enters the far end of the belt every m_ScourgeFrequency rounds, so a haunt wakes
            // on each multiple of it; with m_ScourgeLimit only one waits on the belt at a time.
            GameDefinition def = GameDefinition.Instance;
            // The test uses the round plus displayCount, the same slot the event is queued at. The
            // current stage must also allow scourges to awake.
            if ((GameFlow.Instance.m_RoundCount + displayCount) % def.m_ScourgeFrequency == 0 && def.GetGameStage().m_AllowScourgeAwake && !(def.m_ScourgeLimit && GameLogic.Instance.ScheduleEventsHasEventType(GameLogic.EventType.Scourge))) {
                GameLogic.Instance.QueueEvent(GameLogic.EventType.Scourge, displayCount, null);
            }
        }
        // Kraken cooldown drops by one each round until it reaches 0.
        if (GameFlow.Instance.m_KrakenCoolDownTime > 0) {
            GameFlow.Instance.UpdateKrakenCoolDown(-1);
        }
        // The herb cooldown flag lasts only one round and is cleared on the next one.
        if (GameFlow.Instance.m_FindHerbRoundCoolDown) {
            GameFlow.Instance.UpdateFindHerbRoundCoolDown(false);
        }
    }

    /// <summary>
    /// Callback at the end of the chaos sequence. It clears the camera target shift and resumes the
    /// round that GameLogic was holding.
    /// </summary>
    public void ChaosSequenceComplete () {
        OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0f;
        GameLogic.Instance.ResumeWaitRound();
    }

    /// <summary>
    /// Same as ChaosSequenceComplete, used after the story quest warning.
    /// </summary>
    public void StoryQuestWarningComplete () {
        OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0f;
        GameLogic.Instance.ResumeWaitRound();
    }

    /// <summary>
    /// Sends the current quest ID and the definition's story quest and stage IDs to the other
    /// clients. GetNextStoryQuest calls it after each change it makes.
    /// </summary>
    public void SyncProgress () {
        RPCAllButSelf("SyncProgressRPC", new object[] { m_CurrentQuestID, m_GameDefData.m_StoryQuestID, m_GameDefData.m_StageID });
    }

    [PunRPC]
    public void SyncProgressRPC (int _currentQuestID, string _gameDefStoryQuestID, string _gameDefStageID) {
        m_CurrentQuestID = _currentQuestID;
        if (GameLogic.Instance.m_QuestTable.ContainsKey(m_CurrentQuestID)) {
            m_CurrentQuest = GameLogic.Instance.m_QuestTable[m_CurrentQuestID];
        } else {
            m_CurrentQuest = null;
            if (m_CurrentQuestID != 0) {
                UnityEngine.Debug.Log("SyncProgressRPC: did not find quest id " + m_CurrentQuestID);
            }
        }
        if (m_GameDefData == null) {
            m_GameDefData = GameDefinition.Instance.StartGame(null);
        }
        m_GameDefData.m_StoryQuestID = _gameDefStoryQuestID;
        m_GameDefData.m_StageID = _gameDefStageID;
    }

    private bool IsDummyQuest () {
        // True only when the current quest has story data flagged m_DummyQuest. A null quest, or a
        // quest without story data, gives false.
        return m_CurrentQuest != null && m_CurrentQuest.m_StoryQuest != null && m_CurrentQuest.m_StoryQuest.m_DummyQuest;
    }

    /// <summary>
    /// Returns true while a story quest is active. With no current quest it builds the first one at
    /// the start town's hex, holds the round, syncs, queues its start message and starts a quest
    /// check with no continuation. Otherwise it counts a completed quest and asks GameDefinition to
    /// advance. A false answer clears the quest, writes ID 0, syncs and returns false.
    /// </summary>
    public bool GetNextStoryQuest () {
        if (m_CurrentQuest == null) {
            GameLogic.Instance.SetWaitRound();
            System.Collections.Generic.List<HexLand> usedHexes = new System.Collections.Generic.List<HexLand>();
            m_CurrentQuest = new Quest(GameDefinition.Instance.GetCurrentStoryQuest(), FTKHub.Instance.m_StartTown.m_HexLand.GetHexLandID(), true, 0, usedHexes);
            m_CurrentQuestID = m_CurrentQuest.m_QuestID;
            m_CurrentQuest.StartStoryQuest();
            SyncProgress();
            m_StartMessageQuest = m_CurrentQuest;
            SetupQuestCheck(null);
            return true;
        }
        FTKGameStats.Inst.m_QuestCompleted++;
        if (!GameDefinition.Instance.AdvanceStoryQuest()) {
            m_CurrentQuest = null;
            m_CurrentQuestID = 0;
            SyncProgress();
            return false;
        }
        SyncProgress();
        // The start message queued here is the one CheckStoryQuestStartMessage shows next.
        m_StartMessageQuest = m_CurrentQuest;
        return true;
    }

    /// <summary>
    /// Builds and starts a story quest at the current character's hex, replacing m_CurrentQuest.
    /// Unlike GetNextStoryQuest, it neither syncs progress nor queues a start message.
    /// </summary>
    public void SetStoryQuest (StoryQuest _storyQuest) {
        HexLandID startHex = GameLogic.Instance.GetCurrentCOW().m_HexLand.GetHexLandID();
        System.Collections.Generic.List<HexLand> usedHexes = new System.Collections.Generic.List<HexLand>();
        m_CurrentQuest = new Quest(_storyQuest, startHex, true, 0, usedHexes);
        m_CurrentQuestID = m_CurrentQuest.m_QuestID;
        m_CurrentQuest.StartStoryQuest();
    }

    /// <summary>
    /// Shows the pending start message. It returns true for a full story message and false for a
    /// confirm prompt. In both cases m_StartMessageQuest is cleared, and QuestStartMessageDelivered
    /// sends Continue to the check FSM through the continuation.
    /// </summary>
    public bool ShowQuestStartMessage () {
        // A master ID of 0 means the quest has no master.
        Quest masterQuest = m_StartMessageQuest.m_MasterQuestID == 0 ? null : GameLogic.Instance.m_QuestTable[m_StartMessageQuest.m_MasterQuestID];
        // A sub quest of a MultiSequential master may get its destination only at this point.
        // Every quest whose destination changed is then synced through GameLogic.
        if (masterQuest != null && masterQuest.m_Type == Quest.Type.MultiSequential && !m_StartMessageQuest.IsDestinationDetermined()) {
            System.Collections.Generic.List<int> changedQuestIDs = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<HexLand> usedHexes = new System.Collections.Generic.List<HexLand>();
            m_StartMessageQuest.LateDetermineDestinations(changedQuestIDs, usedHexes);
            foreach (int questID in changedQuestIDs) {
                Quest quest = GameLogic.Instance.m_QuestTable[questID];
                GameLogic.Instance.SyncQuestDestination(questID, quest.m_Destination, quest.m_Destination2);
            }
        }
        if (m_StartMessageQuest.HasStartQuestMessage()) {
            MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(QuestStartMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestMessage, new object[] { m_StartMessageQuest.m_QuestID, QuestMessageType.Start });
            m_StartMessageQuest = null;
            return true;
        }
        MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(QuestStartMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestConfirm, new object[] { m_StartMessageQuest.m_QuestID });
        m_StartMessageQuest = null;
        return false;
    }

    void QuestStartMessageDelivered () {
        m_CheckQuestStatusFSM.SendEvent("Continue");
    }

    /// <summary>
    /// Plays the completion stinger unless the quest is an invisible story quest. It returns true
    /// when a completion message was queued; QuestCompleteMessageDelivered then picks the FSM
    /// event. It returns false otherwise, and the caller sends the event itself.
    /// </summary>
    public bool ShowQuestCompleteMessage (Quest _quest) {
        if (!_quest.IsStoryQuest() || !_quest.m_StoryQuest.m_IsInvisibleQuest) {
            AudioManager.Instance.AudioEvent("Play_mus_stinger_quest_complete", null);
        }
        m_QuestCompleteMessageDelivered = _quest;
        if (_quest.HasCompleteQuestMessage()) {
            MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(QuestCompleteMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestMessage, new object[] { m_QuestCompleteMessageDelivered.m_QuestID, QuestMessageType.Complete });
            return true;
        }
        if (!_quest.IsStoryQuest() || !_quest.m_StoryQuest.m_IsInvisibleQuest) {
            // Without a message, only the brief hud text is shown, again skipped for invisible
            // story quests. The coroutine's wait does not delay the return.
            StartCoroutine(ShowQuestCompleteHudText());
        }
        return false;
    }

    /// <summary>
    /// Spawns the localized objective-complete text over the current character, then waits
    /// m_QuestCompleteWaitTime. The caller does not wait for this coroutine.
    /// </summary>
    System.Collections.IEnumerator ShowQuestCompleteHudText () {
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        cow.SpawnHudText(FTKHub.Localized<Google2u.TextMisc>("STR_HudObjectiveComplete"), string.Empty, false);
        yield return new UnityEngine.WaitForSeconds(m_QuestCompleteWaitTime);
    }

    /// <summary>
    /// For the last quest, FinalQuestCompleted grants the end rewards and the FSM gets complete;
    /// otherwise it gets Continue. CheckQuestComplete makes the same choice when no message is
    /// shown.
    /// </summary>
    void QuestCompleteMessageDelivered () {
        if (m_QuestCompleteMessageDelivered.m_IsLastQuest) {
            FinalQuestCompleted();
            m_CheckQuestStatusFSM.SendEvent("complete");
        } else {
            m_CheckQuestStatusFSM.SendEvent("Continue");
        }
    }

    void GameCheatStartFormatQuestList () {
    }

    /// <summary>
    /// First step of granting a reward. If the quest has a choose-reward table, a single choice is
    /// accepted at once, while several choices open the ChooseReward menu and its answer goes to
    /// SpecialRewardChoosen. Those paths and the no-table path all end in ShowQuestLoot2.
    /// </summary>
    void ShowQuestLoot (Quest _quest) {
        showingLootForQuest = _quest;
        if (_quest.m_ChooseReward != GridEditor.FTK_chooseReward.ID.None) {
            System.Collections.Generic.List<MultiChoose> choices = GridEditor.FTK_chooseRewardDB.Get(_quest.m_ChooseReward).GetChoices();
            if (choices.Count == 1) {
                ContinueFSM continueFsm = new ContinueFSM(ShowQuestLoot2, ContinueFSM.WaitClients.Self);
                uiChooseRewardMenu.AcceptChooseReward(new object[] { choices[0].m_Choose, choices[0].m_Value, choices[0].m_Item }, continueFsm);
            } else {
                ContinueFSM continueFsm = new ContinueFSM(new System.Action<object>(SpecialRewardChoosen), ContinueFSM.WaitClients.Self);
                MessageCoordinator.Instance.CoordinateMsg(continueFsm, MessageCoordinator.MessageType.ChooseReward, new object[] { FTKHub.Localized<Google2u.TextMenu>("STR_Choose"), _quest.m_ChooseReward });
            }
        } else {
            ShowQuestLoot2();
        }
    }

    /// <summary>
    /// Receives the value chosen in the menu and accepts it, with ShowQuestLoot2 as the next step.
    /// </summary>
    void SpecialRewardChoosen (object _v) {
        uiChooseRewardMenu.AcceptChooseReward(_v, new ContinueFSM(ShowQuestLoot2, ContinueFSM.WaitClients.Self));
    }

    /// <summary>
    /// Grants loot at most once per quest through a JustLoots encounter, setting m_IsLootGiven
    /// before starting it. The continuation sends Continue to the check FSM, either when that
    /// session finishes or at once when there is nothing to give.
    /// </summary>
    public void ShowQuestLoot2 () {
        Quest quest = showingLootForQuest;
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        ContinueFSM continueFsm = new ContinueFSM(m_CheckQuestStatusFSM.Fsm, "Continue", ContinueFSM.WaitClients.Self);
        if (quest.m_ShowLootsWhenComplete && !quest.m_IsLootGiven) {
            quest.m_IsLootGiven = true;
            // Receivers are the current character unless it waits to respawn, then every other
            // living character on the same hex. If all of them are waiting, only the first living
            // character anywhere receives the loot.
            System.Collections.Generic.List<FTKPlayerID> receivers = new System.Collections.Generic.List<FTKPlayerID>();
            if (!cow.m_WaitForRespawn) {
                receivers.Add(cow.m_FTKPlayerID);
            }
            foreach (CharacterOverworld player in cow.m_HexLand.m_PlayersInHex) {
                if (!receivers.Contains(player.m_FTKPlayerID) && !player.m_WaitForRespawn) {
                    receivers.Add(player.m_FTKPlayerID);
                }
            }
            if (receivers.Count == 0) {
                foreach (CharacterOverworld player in FTKHub.Instance.m_CharacterOverworlds) {
                    if (!receivers.Contains(player.m_FTKPlayerID) && !player.m_WaitForRespawn) {
                        receivers.Add(player.m_FTKPlayerID);
                        break;
                    }
                }
            }
            FTKPlayerID[] receiverArray = FTKUtil.ListToArray<FTKPlayerID>(receivers);
            // Only the amount matching m_RewardType is passed, and the other three are 0. Example:
            // a Gold reward of 50 passes 50 for gold and 0 for XP, chaos and life.
            EncounterSessionMC.Instance.InitiateCombateSession(cow.m_FTKPlayerID, receiverArray, string.Empty, EncounterSessionMC.EncounterLocation.Overworld, string.Empty, MiniHexDungeon.EncounterType.JustLoots, 0, new string[0], new HexLandID[] { cow.m_HexLand.GetHexLandID() }, GameFlow.CombatType.Fight, quest.GetRewardItemArray(),
                quest.m_RewardType != Quest.Reward.Gold ? 0 : quest.m_RewardAmount,
                quest.m_RewardType != Quest.Reward.XP ? 0 : quest.m_RewardAmount,
                quest.m_RewardType != Quest.Reward.Chaos ? 0 : quest.m_RewardAmount,
                quest.m_RewardType != Quest.Reward.Life ? 0 : quest.m_RewardAmount,
                FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestSuccess), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestDelivery), HexLandID.NullHexLandID, continueFsm);
        } else {
            continueFsm.Continue(null);
        }
    }

    /// <summary>
    /// Hands the quest's delivery item to one character through a JustLoots encounter, which
    /// resumes _cfm when it ends. If the current character waits to respawn, the first living
    /// character is used. With nobody alive, _cfm is continued at once.
    /// </summary>
    public void ShowQuestDeliveryItems (Quest _quest, ContinueFSM _cfm) {
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        if (cow.m_WaitForRespawn) {
            cow = null;
            foreach (CharacterOverworld player in FTKHub.Instance.m_CharacterOverworlds) {
                if (!player.m_WaitForRespawn) {
                    cow = player;
                    break;
                }
            }
            if (cow == null) {
                _cfm.Continue(null);
                return;
            }
        }
        string deliveryText = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_DeliverToThe);
        // The localized text is a format string filled with the quest's message parameters.
        deliveryText = string.Format(deliveryText, (object[])_quest.m_MessageParams);
        if (_quest.m_Type == Quest.Type.Delivery) {
            // Delivery quests register the item pickup with GameLogic before the item is granted.
            GameLogic.Instance.SetQuestItemPickup(_quest);
        }
        EncounterSessionMC.Instance.InitiateCombateSession(cow.m_FTKPlayerID, new FTKPlayerID[] { cow.m_FTKPlayerID }, string.Empty, EncounterSessionMC.EncounterLocation.Overworld, string.Empty, MiniHexDungeon.EncounterType.JustLoots, 0, new string[0], new HexLandID[] { cow.m_HexLand.GetHexLandID() }, GameFlow.CombatType.Fight, new GridEditor.FTK_itembase.ID[] { _quest.m_DeliveryItem }, 0, 0, 0, 0, FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuest), deliveryText, HexLandID.NullHexLandID, _cfm);
    }

    /// <summary>
    /// Sorts a quest into the check queues: pickups to hand out, fetch quests whose markers need
    /// setting, and completed quests. A single quest can land in several queues.
    /// </summary>
    void AddQuestToQueue (Quest _q) {
        if (_q.CheckPickups()) {
            m_CheckFetchItem.Add(_q);
        }
        if (_q.m_Type == Quest.Type.Fetch || _q.m_Type == Quest.Type.Fetch2) {
            m_CheckFetchStatus.Add(_q);
        }
        if (_q.CheckIsComplete()) {
            m_CheckQuestComplete.Add(_q);
            if (_q.m_MasterQuestID != 0) {
                Quest masterQuest = GameLogic.Instance.m_QuestTable[_q.m_MasterQuestID];
                // When a completed sub quest belongs to a MultiOne master that has a current sub
                // quest, that sub quest becomes the next start message.
                if (masterQuest.IsMultiOne() && masterQuest.GetMultiOneCurrent() != null) {
                    m_StartMessageQuest = masterQuest.GetMultiOneCurrent();
                }
            }
        }
    }

    /// <summary>
    /// Same as CheckQuestStatus, but it uses the current character's hex as the target.
    /// </summary>
    public void CheckQuestStatus2 (ContinueFSM _cfsm) {
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        m_CheckQuestStatusCFSM = _cfsm;
        // The request carries this player's Photon ID so that the handler can answer only this
        // client.
        RPC("CheckQuestStatusRPC", new object[] { PhotonNetwork.player.ID, cow.m_HexLand.GetHexLandID() });
    }

    public void CheckQuestStatus (ContinueFSM _cfsm, HexLandID _hexID) {
        m_CheckQuestStatusCFSM = _cfsm;
        RPC("CheckQuestStatusRPC", new object[] { PhotonNetwork.player.ID, _hexID });
    }

    [PunRPC]
    public void CheckQuestStatusCompleteRPC () {
        if (m_CheckQuestStatusCFSM != null) {
            m_CheckQuestStatusCFSM.Continue(null);
        }
    }

    public void CheckQuestStatusComplete () {
        // Answers the client recorded by CheckQuestStatusRPC.
        RPC_Client("CheckQuestStatusCompleteRPC", new FTKPlayerID(0, m_CallerID), null);
    }

    [PunRPC]
    public void CheckQuestStatusRPC (int _callerID, HexLandID _hexID) {
        m_CallerID = _callerID;
        if (m_CurrentQuest == null && m_SideQuestIDs.Count == 0) {
            CheckQuestStatusComplete();
            return;
        }
        StartCoroutine(WaitForCOWStop(_hexID));
    }

    /// <summary>
    /// Polls once per frame until the current character's hex matches _hexID, so the check runs
    /// only after the character is on that hex.
    /// </summary>
    System.Collections.IEnumerator WaitForCOWStop (HexLandID _hexID) {
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        while (cow.m_HexLand.GetHexLandID() != _hexID) {
            yield return null;
        }
        // CheckQuestStatusComplete is the continuation, so the answer goes to the caller once the
        // check finishes.
        SetupQuestCheck(new ContinueFSM(CheckQuestStatusComplete, ContinueFSM.WaitClients.Self));
    }

    /// <summary>
    /// Depth-first walk. It calls _a on each sub quest in order and recurses into sub quests that
    /// are themselves MultiMany or MultiOne, so a parent is visited before its children.
    /// </summary>
    public static void TraverseSubQuests (Quest _q, System.Action<Quest> _a) {
        foreach (int subQuestID in _q.m_SubQuestIDs) {
            Quest subQuest = GameLogic.Instance.m_QuestTable[subQuestID];
            _a(subQuest);
            if (subQuest.IsMultiMany() || subQuest.IsMultiOne()) {
                TraverseSubQuests(subQuest, _a);
            }
        }
    }

    /// <summary>
    /// Stores the continuation, refills the queues and enables the check FSM. The queues are
    /// cleared and refilled only when there is a current character; without one, the FSM still
    /// starts with whatever the queues held.
    /// </summary>
    public void SetupQuestCheck (ContinueFSM _cfsm) {
        m_ContinueFSM = _cfsm;
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        if (cow) {
            m_CheckFetchItem.Clear();
            m_CheckFetchStatus.Clear();
            m_CheckQuestComplete.Clear();
            m_CheckShowLoots.Clear();
            m_RemoveQuestList.Clear();
            if (m_CurrentQuest != null) {
                // For multi quests, unfinished sub quests are queued before the master quest
                // itself.
                if (m_CurrentQuest.IsMultiMany() || m_CurrentQuest.IsMultiOne()) {
                    TraverseSubQuests(m_CurrentQuest, (Quest sq) => {
                        if (!sq.m_IsCompleted) {
                            AddQuestToQueue(sq);
                        }
                    });
                }
                AddQuestToQueue(m_CurrentQuest);
            }
            // The loop runs over a copy of the side quest ID list.
            System.Collections.Generic.List<int> sideQuestIDs = new System.Collections.Generic.List<int>(m_SideQuestIDs);
            foreach (int questID in sideQuestIDs) {
                Quest quest = GameLogic.Instance.m_QuestTable[questID];
                AddQuestToQueue(quest);
            }
        }
        m_CheckQuestStatusFSM.enabled = true;
    }

    /// <summary>
    /// Clears pending delivery items and tells the quest loop FSM when the story quest is done. It
    /// then shows a pending start message, with pre-quest events first if the story quest has any;
    /// each path ends in ShowQuestStartMessage. With no start message, the check FSM gets Continue
    /// straight away.
    /// </summary>
    public void CheckStoryQuestStartMessage () {
        m_GiveDeliveryItems.Clear();
        if (m_CurrentQuest != null && m_CurrentQuest.m_IsCompleted) {
            Instance.m_QuestLoopFSM.SendEvent("Story Quest Completed");
        }
        if (m_StartMessageQuest != null) {
            // Looked up by m_StoryQuestID in the definition's table of all quests.
            StoryQuest storyQuest = GameDefinition.Instance.m_AllQuestsByHash[m_StartMessageQuest.m_StoryQuestID];
            if (storyQuest.m_PreQuestEvents != null && storyQuest.m_PreQuestEvents.Count > 0) {
                MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(PreQuestMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestMessage, new object[] { m_StartMessageQuest.m_QuestID, QuestMessageType.Pre });
            } else {
                ShowQuestStartMessage();
            }
            return;
        }
        m_CheckQuestStatusFSM.SendEvent("Continue");
    }

    public void PreQuestMessageDelivered () {
        ShowQuestStartMessage();
    }

    /// <summary>
    /// Last step of a check. It disables the check FSM, refreshes the tracker goals for the current
    /// stage, then resumes the waiting round and the stored continuation.
    /// </summary>
    public void CheckQuestStatusDone () {
        m_CheckQuestStatusFSM.enabled = false;
        uiGameTrackerHUD.Instance.SetStoryQuestGoals(GameDefinition.Instance.GetGameStage(), -1);
        ContinueFSMs();
    }

    /// <summary>
    /// Takes the first queued pickup and grants its delivery item. The FSM gets next after that
    /// encounter, or noMore when the queue is empty.
    /// </summary>
    public void CheckGetFetchItem () {
        if (m_CheckFetchItem.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("noMore");
            return;
        }
        Quest quest = m_CheckFetchItem[0];
        m_CheckFetchItem.RemoveAt(0);
        ShowQuestDeliveryItems(quest, new ContinueFSM(m_CheckQuestStatusFSM.Fsm, "next", ContinueFSM.WaitClients.Self));
    }

    /// <summary>
    /// Sets the markers for one fetch quest per call and sends next at once.
    /// </summary>
    public void CheckGetFetchStatus () {
        if (m_CheckFetchStatus.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("noMore");
            return;
        }
        Quest quest = m_CheckFetchStatus[0];
        m_CheckFetchStatus.RemoveAt(0);
        quest.SetFetchMarkers();
        m_CheckQuestStatusFSM.SendEvent("next");
    }

    /// <summary>
    /// Same pattern as CheckGetFetchItem, but it draws from m_GiveDeliveryItems.
    /// </summary>
    public void CheckShowDeliveryItems () {
        if (m_GiveDeliveryItems.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("noMore");
            return;
        }
        Quest quest = m_GiveDeliveryItems[0];
        m_GiveDeliveryItems.RemoveAt(0);
        ShowQuestDeliveryItems(quest, new ContinueFSM(m_CheckQuestStatusFSM.Fsm, "next", ContinueFSM.WaitClients.Self));
    }

    /// <summary>
    /// Handles the front completed quest without dequeuing it. Delivery and fetch quests flagged
    /// m_RemoveGivenItems take one copy of the delivery item from the current character's backpack
    /// when it holds one. An empty queue answers Continue.
    /// </summary>
    public void CheckQuestComplete () {
        if (m_CheckQuestComplete.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("Continue");
            return;
        }
        Quest quest = m_CheckQuestComplete[0];
        if (quest.m_Type == Quest.Type.Delivery || quest.m_Type == Quest.Type.Fetch || quest.m_Type == Quest.Type.Fetch2) {
            if (quest.m_RemoveGivenItems) {
                CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
                if (cow.m_PlayerInventory.m_ContainerBackpack.GetItemCount(quest.m_DeliveryItem) > 0) {
                    cow.RemoveItemFromBackpack(quest.m_DeliveryItem);
                }
            }
        }
        // When ShowQuestCompleteMessage returns false, no callback follows, so the FSM event is
        // sent here, with complete for the last quest.
        if (!ShowQuestCompleteMessage(quest)) {
            if (quest.m_IsLastQuest) {
                FinalQuestCompleted();
                m_CheckQuestStatusFSM.SendEvent("complete");
            } else {
                m_CheckQuestStatusFSM.SendEvent("Continue");
            }
        }
    }

    /// <summary>
    /// Looks at the same front quest. A reward menu or loot not yet given goes through
    /// ShowQuestLoot, which ends by sending Continue; otherwise Continue is sent at once.
    /// </summary>
    public void CheckShowLoots () {
        if (m_CheckQuestComplete.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("Continue");
            return;
        }
        Quest quest = m_CheckQuestComplete[0];
        if ((quest.m_ShowLootsWhenComplete && !quest.m_IsLootGiven) || quest.m_ChooseReward != GridEditor.FTK_chooseReward.ID.None) {
            ShowQuestLoot(quest);
        } else {
            m_CheckQuestStatusFSM.SendEvent("Continue");
        }
    }

    /// <summary>
    /// Finishes the front quest. It strips its story quest's m_RemoveOnComplete items from every
    /// character, dequeues it and lists it for RemoveQuests. Post-reward events, if any, are shown
    /// before next is sent. An empty queue answers noMore.
    /// </summary>
    public void CheckShowPostRewardMessage () {
        if (m_CheckQuestComplete.Count == 0) {
            m_CheckQuestStatusFSM.SendEvent("noMore");
            return;
        }
        Quest quest = m_CheckQuestComplete[0];
        if (quest.m_StoryQuest != null) {
            RemoveItemsFromAllPlayers(quest.m_StoryQuest.m_RemoveOnComplete);
        }
        m_CheckQuestComplete.RemoveAt(0);
        m_RemoveQuestList.Add(quest);
        if (quest.IsStoryQuest() && quest.m_StoryQuest.HasPostRewardEvents()) {
            MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(PostRewardMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestMessage, new object[] { quest.m_QuestID, QuestMessageType.PostReward });
        } else {
            m_CheckQuestStatusFSM.SendEvent("next");
        }
    }

    public void PostRewardMessageDelivered () {
        m_CheckQuestStatusFSM.SendEvent("next");
    }

    /// <summary>
    /// Removes the finished quests with true, then walks their sub quests and removes, with false,
    /// each distinct one that is neither listed nor completed. Example: a finished MultiOne master
    /// with sub quest A completed and B open removes the master first and then B.
    /// </summary>
    void RemoveQuests () {
        if (m_RemoveQuestList.Count == 0) {
            return;
        }
        int[] questIDs = new int[m_RemoveQuestList.Count];
        for (int i = 0; i < m_RemoveQuestList.Count; i++) {
            questIDs[i] = m_RemoveQuestList[i].m_QuestID;
        }
        GameLogic.Instance.RemoveQuests(questIDs, true);
        System.Collections.Generic.List<Quest> unfinishedQuests = new System.Collections.Generic.List<Quest>();
        System.Action<Quest> collectUnfinished = (Quest q) => {
            if (!unfinishedQuests.Contains(q) && !m_RemoveQuestList.Contains(q) && !q.m_IsCompleted) {
                unfinishedQuests.Add(q);
            }
        };
        foreach (Quest quest in m_RemoveQuestList) {
            if (quest.IsMultiMany() || quest.IsMultiOne()) {
                TraverseSubQuests(quest, collectUnfinished);
            }
        }
        questIDs = new int[unfinishedQuests.Count];
        for (int i = 0; i < unfinishedQuests.Count; i++) {
            questIDs[i] = unfinishedQuests[i].m_QuestID;
        }
        GameLogic.Instance.RemoveQuests(questIDs, false);
        m_RemoveQuestList.Clear();
    }

    public void CheckShowPostQuestMessage () {
        // The finished quests are removed before the post-quest message decision, whichever branch
        // follows. The current story quest's post-quest events are shown only when it is completed
        // and has some.
        RemoveQuests();
        if (m_CurrentQuest != null && m_CurrentQuest.IsStoryQuest() && m_CurrentQuest.m_IsCompleted) {
            if (GameDefinition.Instance.GetCurrentStoryQuest().m_PostQuestEvents != null && GameDefinition.Instance.GetCurrentStoryQuest().m_PostQuestEvents.Count > 0) {
                MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(PostQuestMessageDelivered, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.StoryQuestMessage, new object[] { m_CurrentQuest.m_QuestID, QuestMessageType.Post });
            } else {
                PostQuestMessageDelivered();
            }
        } else {
            PostQuestMessageDelivered();
        }
    }

    void PostQuestMessageDelivered () {
        m_CheckQuestStatusFSM.SendEvent("Continue");
    }

    /// <summary>
    /// Finds the index of the current difficulty in the definition's list. It sends the achievement
    /// and the statistic at that index and at every lower index. A difficulty missing from the
    /// list, or an index past either list, sends none of that kind. Example: index 2 sends entries
    /// 2, 1 and 0.
    /// </summary>
    public void FinalQuestCompleted () {
        int difficultyIndex = GameDefinition.Instance.m_Difficulties.FindIndex((GridEditor.FTK_gameDifficulty.ID x) => x == GameFlow.Instance.m_GameDifficulty);
        if (difficultyIndex >= 0 && difficultyIndex < GameDefinition.Instance.m_DifficultyAchievement.Count) {
            for (int i = difficultyIndex; i >= 0; i--) {
                GridEditor.FTK_achievement.ID achievement = GridEditor.FTK_achievement.GetEnum(GameDefinition.Instance.m_DifficultyAchievement[i]);
                GameFlow.Instance.RPCAllSelf("TryAndSetAchievementAllClients", new object[] { achievement });
            }
        }
        if (difficultyIndex >= 0 && difficultyIndex < GameDefinition.Instance.m_DifficultyStat.Count) {
            for (int i = difficultyIndex; i >= 0; i--) {
                GridEditor.FTK_statistic.ID statistic = GridEditor.FTK_statistic.GetEnum(GameDefinition.Instance.m_DifficultyStat[i]);
                GameFlow.Instance.RPCAllSelf("TryAndSetStatisticAllClients", new object[] { statistic });
            }
        }
        // An extra achievement is sent when CurrentGameDay is below 4.
        if (GameFlow.Instance.CurrentGameDay < 4) {
            GridEditor.FTK_achievement.ID achievement = GridEditor.FTK_achievement.ID.ACH_STORY_COMPLETE_DAY_T1;
            GameFlow.Instance.RPCAllSelf("TryAndSetAchievementAllClients", new object[] { achievement });
        }
    }

    public void EndGameMessageClosed () {
        m_CheckQuestStatusFSM.SendEvent("Continue");
    }

    public GridEditor.FTK_talkingHead.ID GetCurrentQuestTalker () {
        // Talking head comes from the current game stage, not from the quest.
        return GameDefinition.Instance.GetGameStage().m_RegionalMessageTalker;
    }

    /// <summary>
    /// Returns the stage's dungeon only while the current quest's story data is of type Dungeon,
    /// and null otherwise.
    /// </summary>
    public MiniHexDungeon GetCurrentDungeon () {
        if (m_CurrentQuest != null && m_CurrentQuest.m_StoryQuest != null && m_CurrentQuest.m_StoryQuest.m_Type == Quest.Type.Dungeon) {
            return GameDefinition.Instance.GetGameStage().StageDungeon;
        }
        return null;
    }

    /// <summary>
    /// Resumes a waiting round first, then the stored continuation if one was given.
    /// </summary>
    void ContinueFSMs () {
        CheckResumeTurn();
        if (m_ContinueFSM != null) {
            m_ContinueFSM.Continue(null);
        }
    }

    /// <summary>
    /// Sends Done to the current character's turn engage FSM only when its active state name
    /// contains Check Quest Status.
    /// </summary>
    void CheckProceedTurnEngage () {
        CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
        if (cow.m_TurnEngage.ActiveStateName.Contains("Check Quest Status")) {
            cow.m_TurnEngage.SendEvent("Done");
        }
    }

    /// <summary>
    /// Sends Continue into the OnStopAtHex sub FSM of the movement FSM only while that sub FSM is
    /// in its CheckQuest state.
    /// </summary>
    void CheckStopAtHex () {
        if (FTKUtil.FSMIsActiveState(FTKHub.Instance.m_Movement, new string[] { "OnStopAtHex" }, "CheckQuest")) {
            FTKUtil.SendEventMultiSubFSM(FTKHub.Instance.m_Movement, new string[] { "OnStopAtHex" }, "Continue");
        }
    }

    void CheckResumeTurn () {
        if (GameLogic.Instance.IsWaiting()) {
            GameLogic.Instance.ResumeWaitRound();
        }
    }

    /// <summary>
    /// Writes the live quest's ID before the base class saves the fields, so a null quest saves as
    /// 0.
    /// </summary>
    public override void StateDataSerializePrepare () {
        if (m_CurrentQuest != null) {
            m_CurrentQuestID = m_CurrentQuest.m_QuestID;
        } else {
            m_CurrentQuestID = 0;
        }
        base.StateDataSerializePrepare();
    }

    /// <summary>
    /// Reverses the save. It rebuilds m_CurrentQuest from the table, moves a saved single side
    /// quest into m_SideQuestIDs and refreshes the side quest display. On non-master clients it
    /// also restarts the game definition from the loaded data.
    /// </summary>
    public override void StateDataDeserializeDone () {
        if (m_CurrentQuestID != 0) {
            m_CurrentQuest = GameLogic.Instance.m_QuestTable[m_CurrentQuestID];
        }
        if (m_CurrentSideQuestID != 0) {
            m_SideQuestIDs.Add(m_CurrentSideQuestID);
            m_CurrentSideQuestID = 0;
            m_CurrentSideQuest = null;
        }
        uiGameTrackerHUD.Instance.RefreshSideQuestDisplay();
        if (!IsMasterClient) {
            GameDefinition.Instance.StartGame(m_GameDefData);
        }
        base.StateDataDeserializeDone();
    }

    public void AcceptSideQuest (int _questID) {
        // Sends AcceptSideQuestRPC so that each receiving client appends the ID and refreshes its
        // display.
        RPCAllSelf("AcceptSideQuestRPC", new object[] { _questID });
    }

    [PunRPC]
    public void AcceptSideQuestRPC (int _questID) {
        // The ID is appended even if it is already present.
        m_SideQuestIDs.Add(_questID);
        uiGameTrackerHUD.Instance.RefreshSideQuestDisplay();
    }

    /// <summary>
    /// Sequence for the Harazuel dungeon: wait 1 s, target the camera, wait 0.75 s more, then play
    /// the sound, reveal the hex, shake the camera and mark the POI found. It logs an error when
    /// the dungeon is absent.
    /// </summary>
    System.Collections.IEnumerator RevealHarazuel () {
        MiniHexDungeon harazuel = GameLogic.Instance.GetSpecificDungeon(GridEditor.FTK_dungeonEncounter.ID.Harazuel);
        if (harazuel) {
            yield return new UnityEngine.WaitForSeconds(1f);
            harazuel.m_FollowHelper.SetCameraTarget(true);
            yield return new UnityEngine.WaitForSeconds(0.75f);
            AudioManager.Instance.AudioEvent("Play_gui_ex_poi_harazuel", null);
            harazuel.m_HexLand.Reveal();
            FTKHub.Instance.m_CameraShakeManager.CameraShake(2, OverworldCamera.Instance.m_Camera);
            harazuel.FindPoi(false, false);
        } else {
            UnityEngine.Debug.LogError("Harazuel does not exist!");
        }
    }

    /// <summary>
    /// Starts the reveal and continues _cfsm right away, without waiting for the coroutine.
    /// </summary>
    public void CompletedActI (ContinueFSM _cfsm) {
        StartCoroutine(RevealHarazuel());
        _cfsm.Continue(null);
    }

    /// <summary>
    /// Starts the unlock sequence and continues _cfsm right away.
    /// </summary>
    public void CompletedActII (ContinueFSM _cfsm) {
        StartCoroutine(UnlockHarazuelSequence());
        _cfsm.Continue(null);
    }

    System.Collections.IEnumerator UnlockHarazuelSequence () {
        MiniHexDungeon harazuel = GameLogic.Instance.GetSpecificDungeon(GridEditor.FTK_dungeonEncounter.ID.Harazuel);
        if (harazuel) {
            harazuel.m_FollowHelper.SetCameraTarget(true);
            yield return new UnityEngine.WaitForSeconds(1f);
            harazuel.UnlockMiniHex();
        } else {
            UnityEngine.Debug.LogError("Harazuel does not exist!");
        }
    }

    public void CompletedActIII (ContinueFSM _cfsm) {
        // Only the master client spawns the balloon reward, and every client continues at once.
        if (PhotonNetwork.isMasterClient) {
            SpawnAirBalloonReward();
        }
        _cfsm.Continue(null);
    }

    /// <summary>
    /// Locks every Port utility point on the map; FrostAdventureUnlockPorts reverses this.
    /// </summary>
    public void StartFrostAdventureActI (ContinueFSM _cfsm) {
        foreach (MiniHexUtility utility in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Utility)) {
            if (utility.m_ID == GridEditor.FTK_utility.ID.Port) {
                utility.LockToggleMiniHex(true);
            }
        }
        _cfsm.Continue(null);
    }

    public void FrostAdventureUnlockPorts (ContinueFSM _cfsm) {
        foreach (MiniHexUtility utility in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Utility)) {
            if (utility.m_ID == GridEditor.FTK_utility.ID.Port) {
                utility.LockToggleMiniHex(false);
            }
        }
        _cfsm.Continue(null);
    }

    /// <summary>
    /// Picks a landing hex. It tries a random neighbour first, then rings of radius 1 to 6 for a
    /// travelable land hex with no POI and no players, then a random hex in the same realm.
    /// Example: if the neighbour is missing and the first fit lies two rings out, the search stops
    /// at range 2.
    /// </summary>
    void SpawnAirBalloonReward () {
        HexLand currentHex = GameLogic.Instance.GetCurrentCOW().m_HexLand;
        HexLand targetHex = currentHex.GetRandomNeighbor(true);
        int range = 0;
        while (!targetHex) {
            range++;
            // The ring search stops after radius 6, leaving the realm-wide pick to try.
            if (range > 6) {
                UnityEngine.Debug.LogError("SpawnAirBalloonReward Error");
                break;
            }
            System.Collections.Generic.List<HexLand> hexesInRange = new System.Collections.Generic.List<HexLand>();
            currentHex.GetRange(range, HexLand.SelectType.Land, hexesInRange);
            foreach (HexLand hex in hexesInRange) {
                if (hex.CanTravel() && !hex.GetPOI() && hex.m_PlayersInHex.Count == 0) {
                    targetHex = hex;
                    break;
                }
            }
        }
        if (!targetHex) {
            targetHex = FTKHex.Instance.GetRandomRealmHex(currentHex.m_HexInfo.m_Realm, false, true, null, null, false);
        }
        if (targetHex) {
            // The spawn is sent through GameFlowMC with the hex's parent index and index.
            GameFlowMC.Instance.RPC("SpawnAirShipMiniHex", new object[] { targetHex.m_ParentIndex, targetHex.m_Index, UnityEngine.Color.white, MiniHexAirShip.State.Landed });
        } else {
            UnityEngine.Debug.LogError("No suitable hex found to place AirShip");
        }
    }

    /// <summary>
    /// Removes each listed item from every character, one removal per copy while the character
    /// still holds it. For one item on one character it stops after 11 removals and logs an error.
    /// </summary>
    void RemoveItemsFromAllPlayers (System.Collections.Generic.List<GridEditor.FTK_itembase.ID> _items) {
        foreach (CharacterOverworld player in FTKHub.Instance.m_CharacterOverworlds) {
            foreach (GridEditor.FTK_itembase.ID item in _items) {
                int removedCount = 0;
                while (player.HasInventoryItem(item)) {
                    player.RemoveItemFromBackpack(item);
                    removedCount++;
                    if (removedCount > 10) {
                        UnityEngine.Debug.LogError("Is this correct?");
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called with an object array: param[0] is the continuation, and param[1] to param[3] are
    /// strings parsed with float.Parse as the sound delay, camera distance and camera Z offset. It
    /// finds the dungeon in the Harazuel realm, frames it, plays the explode animation, and
    /// continues when the animation's complete event fires.
    /// </summary>
    public void HarazuealExplode (object[] param) {
        ContinueFSM cfsm = (ContinueFSM)param[0];
        float sfxDelay = float.Parse((string)param[1]);
        float cameraDistance = float.Parse((string)param[2]);
        float cameraOffsetZ = float.Parse((string)param[3]);
        AudioManager.Instance.PlayHarauelExplode();
        System.Collections.Generic.List<MiniHexInfo> dungeons = GameLogic.Instance.m_MiniHexList[MiniHexInfo.MiniHexType.Dungeon];
        MiniHexDungeon harazuel = null;
        foreach (MiniHexInfo miniHex in dungeons) {
            if (miniHex.m_ParentHexInfo.m_Realm == GridEditor.FTK_realm.ID.Harazuel) {
                harazuel = (MiniHexDungeon)miniHex;
                break;
            }
        }
        RtsCamera.Instance.m_TargetShift = 0f;
        harazuel.m_FollowHelper.SetCameraTarget(true);
        RtsCamera.Instance.Distance = cameraDistance;
        RtsCamera.Instance.FollowPosition(harazuel.transform.position + new UnityEngine.Vector3(0f, 0f, cameraOffsetZ), true, false);
        UnityEngine.Animator animator = harazuel.m_AttachedObject.GetComponentInChildren<UnityEngine.Animator>();
        AnimEventProxy eventProxy = animator.gameObject.AddComponent<AnimEventProxy>();
        // The added AnimEventProxy ties the continuation to the animation's complete event rather
        // than to a timer.
        eventProxy.m_Events["complete"] = () => {
            cfsm.Continue(null);
        };
        animator.Play("animHarazuelExplode");
        StartCoroutine(TriggerHazaruelExplodeSFX(sfxDelay));
    }

    System.Collections.IEnumerator TriggerHazaruelExplodeSFX (float _s) {
        yield return new UnityEngine.WaitForSeconds(_s);
        AudioManager.Instance.AudioEvent("Play_gui_ex_poi_harazuel_destroyed", null);
    }

    /// <summary>
    /// param[0] is the continuation and param[1] a string of seconds; the continuation runs after
    /// that many scaled-time seconds.
    /// </summary>
    public void Wait (object[] param) {
        ContinueFSM cfsm = (ContinueFSM)param[0];
        float seconds = float.Parse((string)param[1]);
        StartCoroutine(Wait_CR(cfsm, seconds));
    }

    System.Collections.IEnumerator Wait_CR (ContinueFSM _cfsm, float _sec) {
        yield return new UnityEngine.WaitForSeconds(_sec);
        _cfsm.Continue(null);
    }

    public void PlayCreditMusic (ContinueFSM _cfsm) {
        // With two-stage end music, the credit track plays now and the fanfare later in
        // CycleTownFade_CR. Otherwise only the fanfare plays here.
        if (GameDefinition.Instance.m_TwoStageEndGameMusic) {
            AudioManager.Instance.PlayCreditMusic();
        } else {
            AudioManager.Instance.PlayFanFareMusic();
        }
        _cfsm.Continue(null);
    }

    public void FadeToBlack (ContinueFSM _cfsm) {
        // Fades to black over 0.5 seconds; _cfsm is handed to the fade rather than continued here.
        FTKUI.ScreenFadeInfo[] fadeInfos = new FTKUI.ScreenFadeInfo[] { new FTKUI.ScreenFadeInfo(0f, 1f, 0.5f, _cfsm) };
        FTKUI.Instance.ScreenFade(UnityEngine.Color.black, fadeInfos, false);
    }

    /// <summary>
    /// param[0] is the continuation and param[1] the first town's wait in seconds. It hides the
    /// in-game fade and the main canvases, moves the chat box under the FTKVersion object, shows
    /// the end-game credits and starts the town cycle.
    /// </summary>
    public void RollCredit (object[] param) {
        ContinueFSM cfsm = (ContinueFSM)param[0];
        float initialWait = float.Parse((string)param[1]);
        FTKUI.Instance.m_InGameFade.enabled = false;
        FTKUI.Instance.m_InGameFade.gameObject.SetActive(false);
        FTKUI.Instance.m_MainCanvas.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
        if (uiChatBox.Instance) {
            uiChatBox.Instance.transform.SetParent(FTKVersion.Instance.transform, true);
        }
        uiCanvasGroupGameMain.Instance.m_CanvasGroup.alpha = 0f;
        FTKHelp.CreditScreen.Instance.ShowEndGame();
        StartCoroutine(CycleTownFade_CR(cfsm, initialWait));
    }

    /// <summary>
    /// Reveals the map and, while the credit screen is active, aims the camera at a town, waits,
    /// fades the credit screen in and out around a visible wait, then moves to another town.
    /// Afterwards it restores the fade, shows the end image, fades in and installs the final click
    /// action, keeping _cfsm in _tmpCFSM for FinalClickContinue.
    /// </summary>
    System.Collections.IEnumerator CycleTownFade_CR (ContinueFSM _cfsm, float _initialWait) {
        GameLogic.Instance.RevealMap();
        System.Collections.Generic.List<MiniHexInfo> towns = GameLogic.Instance.m_MiniHexList[MiniHexInfo.MiniHexType.Town];
        int townIndex = 0;
        FTKUI.ScreenFadeInfo[] fadeInfos;
        while (FTKHelp.CreditScreen.Instance.gameObject.activeInHierarchy) {
            RtsCamera.Instance.m_TargetShift = FTKHelp.CreditScreen.Instance.m_CameraTargetShift;
            towns[townIndex].m_FollowHelper.SetCameraTarget(true);
            RtsCamera.Instance.Distance = FTKHelp.CreditScreen.Instance.m_CameraHeight;
            if (townIndex == 0) {
                // Only the first town uses _initialWait in scaled time; later towns wait
                // m_CreditWaitBlack in real time.
                yield return new UnityEngine.WaitForSeconds(_initialWait);
            } else {
                yield return new UnityEngine.WaitForSecondsRealtime(FTKHelp.CreditScreen.Instance.m_CreditWaitBlack);
            }
            // Steps backwards with wrap-around. With 4 towns the order is 0, 3, 2, 1, 0 and so on.
            townIndex = (townIndex - 1 + towns.Count) % towns.Count;
            bool waitFade = false;
            if (FTKHelp.CreditScreen.Instance.gameObject.activeSelf) {
                // The fade callback clears waitFade and the loop below polls it every frame, so
                // the coroutine pauses until the fade completes.
                fadeInfos = new FTKUI.ScreenFadeInfo[] { new FTKUI.ScreenFadeInfo(1f, 0f, FTKHelp.CreditScreen.Instance.m_FadeTimeBlackToClear, new ContinueFSM(() => { waitFade = false; }, ContinueFSM.WaitClients.Self)) };
                waitFade = true;
                FTKHelp.CreditScreen.Instance.ScreenFade(UnityEngine.Color.black, fadeInfos);
                while (waitFade) {
                    yield return null;
                }
            }
            yield return new UnityEngine.WaitForSecondsRealtime(FTKHelp.CreditScreen.Instance.m_CreditWaitVisible);
            if (FTKHelp.CreditScreen.Instance.gameObject.activeSelf) {
                fadeInfos = new FTKUI.ScreenFadeInfo[] { new FTKUI.ScreenFadeInfo(0f, 1f, FTKHelp.CreditScreen.Instance.m_FadeTimeClearToBlack, new ContinueFSM(() => { waitFade = false; }, ContinueFSM.WaitClients.Self)) };
                waitFade = true;
                FTKHelp.CreditScreen.Instance.ScreenFade(UnityEngine.Color.black, fadeInfos);
                while (waitFade) {
                    yield return null;
                }
            }
            // m_EndReached ends the cycle even while the credit screen is still active.
            if (FTKHelp.CreditScreen.Instance.m_EndReached) {
                break;
            }
        }
        FTKUI.Instance.m_InGameFade.enabled = true;
        FTKUI.Instance.m_InGameFade.gameObject.SetActive(true);
        FTKHelp.CreditScreen.Instance.m_EndGameImage.gameObject.SetActive(true);
        FTKHelp.CreditScreen.Instance.m_EndGameImage.sprite = GameDefinition.Instance.m_EndGameImage;
        if (GameDefinition.Instance.m_TwoStageEndGameMusic) {
            // Second stage of the two-stage music: the fanfare plays once the credits end.
            AudioManager.Instance.PlayFanFareMusic();
        }
        bool waitDone = false;
        fadeInfos = new FTKUI.ScreenFadeInfo[] { new FTKUI.ScreenFadeInfo(1f, 0f, FTKHelp.CreditScreen.Instance.m_FadeTimeBlackToClear, new ContinueFSM(() => { waitDone = true; }, ContinueFSM.WaitClients.Self)) };
        FTKUI.Instance.ScreenFade(UnityEngine.Color.black, fadeInfos, true);
        while (!waitDone) {
            yield return null;
        }
        yield return new UnityEngine.WaitForSeconds(1f);
        _tmpCFSM = _cfsm;
        FTKHelp.CreditScreen.Instance.m_AfterFinalClick = null;
        FTKHelp.CreditScreen.Instance.m_FinalClickText.gameObject.SetActive(true);
        // m_EndGameAfterLastQuest chooses whether the final click restarts the game or returns to
        // the map.
        if (GameDefinition.Instance.m_EndGameAfterLastQuest) {
            FTKHelp.CreditScreen.Instance.m_AfterFinalClick = new ContinueFSM(FinalClickEndGame, ContinueFSM.WaitClients.Self);
        } else {
            FTKHelp.CreditScreen.Instance.m_AfterFinalClick = new ContinueFSM(FinalClickContinue, ContinueFSM.WaitClients.Self);
        }
    }

    void FinalClickEndGame () {
        GameLogic.Instance.RestartGame();
    }

    /// <summary>
    /// Undoes RollCredit. It closes the credits, restores both canvas alphas, puts the chat box
    /// back under the HUD target with reset position and scale, and resumes the continuation saved
    /// at the end of the credits.
    /// </summary>
    void FinalClickContinue () {
        FTKHelp.CreditScreen.Instance.Close();
        FTKUI.Instance.m_MainCanvas.GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
        uiCanvasGroupGameMain.Instance.m_CanvasGroup.alpha = 1f;
        if (uiChatBox.Instance) {
            uiChatBox.Instance.transform.SetParent(uiHudButtonRoot.Instance.m_ChatBoxTarget, false);
            uiChatBox.Instance.transform.localPosition = UnityEngine.Vector3.zero;
            uiChatBox.Instance.transform.localScale = UnityEngine.Vector3.one;
        }
        _tmpCFSM.Continue(null);
    }

    /// <summary>
    /// The master client grants a tinderbox item to the current character through a JustLoots
    /// encounter that continues _cfsm. Other clients continue at once.
    /// </summary>
    public void BonusQuestAdditionalReward (ContinueFSM _cfsm) {
        if (GameLogic.Instance.IsMasterClient) {
            CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
            FTKPlayerID[] receivers = new FTKPlayerID[] { cow.m_FTKPlayerID };
            EncounterSessionMC.Instance.InitiateCombateSession(cow.m_FTKPlayerID, receivers, string.Empty, EncounterSessionMC.EncounterLocation.Overworld, string.Empty, MiniHexDungeon.EncounterType.JustLoots, 0, new string[0], new HexLandID[] { cow.m_HexLand.GetHexLandID() }, GameFlow.CombatType.Fight, new GridEditor.FTK_itembase.ID[] { GridEditor.FTK_itembase.ID.conTinderbox }, 0, 0, 0, 0, FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestSuccess), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootQuestDelivery), HexLandID.NullHexLandID, _cfsm);
        } else {
            _cfsm.Continue(null);
        }
    }

    /// <summary>
    /// Only the master client checks for save deletion, and every caller continues.
    /// </summary>
    void DeleteSaveGame (ContinueFSM _cfsm) {
        if (IsMasterClient) {
            FTKHub.Instance.CheckDeleteSaveGame();
        }
        _cfsm.Continue(null);
    }

    /// <summary>
    /// Kind of story quest message passed with StoryQuestMessage requests. Pre, Start, Complete,
    /// PostReward and Post are sent by the methods above.
    /// </summary>
    public enum QuestMessageType {
        Pre = 0,
        Post = 1,
        Start = 2,
        Complete = 3,
        Engage = 4,
        PostReward = 5,
    }
}

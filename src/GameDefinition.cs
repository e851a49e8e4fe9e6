/*
 * Holds one game mode's configuration as an inspector-edited component, plus runtime lookup tables
 * built from the GameStage components beneath it. Awake keys the child stages by name. Initialize
 * then fixes stage order, next-stage and next-quest links, start realms, the distinct realm list
 * and, in DungeonCrawl mode, which realms get a main dungeon. ComputeMapInfo and StartGame both
 * need the arrays from Initialize: the first indexes every quest and sub-quest by hash, the second
 * creates or restores the Data progress record. StageID, StoryQuestID and every method that reads
 * them need StartGame to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using FullInspector;
using System;
using Google2u;
using GridEditor;

public class GameDefinition : BaseBehavior
{
    public enum Mode
    {
        KillVexor,
        DungeonCrawl,
        FrostAdventure,
        COUNT
    }
    public static string KILLVEXOR = "KillVexor";

    public enum ModeType
    {
        Story,
        FAM
    }

    public enum KillVexorStage
    {
        None = -1,
        ActI,
        ActII,
        ActIII,
        ActIV
    }

    public enum GameArea {
        All,
        Stage
    }

    /// <summary>
    /// Picks which group of inspector fields is visible: each Filter property below compares
    /// m_Filter with one member, and None hides every field gated by one of those groups.
    /// </summary>
    public enum GameDefShow
    {
        None,
        Realm,
        Town,
        Dungeon,
        Ocean,
        Difficulty,
        General,
        Weather
    }
    public Mode m_Mode;
    public ModeType m_ModeType;


    // Stage key by Stage Name
    [NonSerialized]
    public Dictionary<string, GameStage> m_Stages;
    /// <summary>
    /// Filled by Initialize: maps each stage name to the stage after it in m_StagesArray, and the
    /// last stage has no entry.
    /// </summary>
    [NonSerialized]
    public Dictionary<string, GameStage> m_NextStages;

    // StoryQuest key by Quest Name
    [NonSerialized]
    public Dictionary<string, StoryQuest> m_StoryQuests;
    /// <summary>
    /// Maps each story quest name to the next name in m_StoryQuests key order, and the last quest
    /// has no entry, which is how GetNextStoryQuest detects the end.
    /// </summary>
    [NonSerialized]
    public Dictionary<string, string> m_NextStoryQuestID;

    /// <summary>
    /// Same stages as m_Stages.Values, copied in that enumeration order; Initialize assigns stage
    /// indices and Data assigns per-stage slots in this order.
    /// </summary>
    [NonSerialized]
    public GameStage[] m_StagesArray;
    [NonSerialized]
    public StoryQuest[] m_StoryQuestsArray;
    /// <summary>
    /// Built by ComputeMapInfo and includes nested sub-quests at any depth; quests sharing a hash
    /// keep only the last one visited.
    /// </summary>
    [NonSerialized]
    public Dictionary<int, StoryQuest> m_AllQuestsByHash;
    /// <summary>
    /// Distinct realms over all stages, in first-seen order.
    /// </summary>
    [NonSerialized]
    public List<FTK_realm.ID> m_Realms;
    [NonSerialized]
    public Dictionary<FTK_realm.ID, GameStage> m_RealmStage;

    /// <summary>
    /// Current progress record, set by StartGame; StageID and StoryQuestID read from it.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public Data m_GameDefData;

    /// <summary>
    /// Written only when Initialize chooses start realms itself, one per stage in m_Stages order,
    /// so the same array can be passed back to Initialize to repeat the choice.
    /// </summary>
    [NonSerialized]
    public FTK_realm.ID[] m_PreferredStartRealms;

    /// <summary>
    /// Used as a dictionary key with no Equals or GetHashCode override, so each instance is a
    /// distinct key even with equal fields. Only the Cold type has a label and tint, and any other
    /// type shows "???" and white.
    /// </summary>
    public class EnviroHealthProperties {
        public WeatherManager.EnviroDamageType m_Type;
        public int m_Health;
        public string GetDisplay() {
            switch (m_Type) {
            case WeatherManager.EnviroDamageType.Cold:
                return FTKHub.Localized<TextMisc>("STR_cold");
            }
            return "???";
        }
        public Color GetDisplayColor() {
            switch (m_Type) {
            case WeatherManager.EnviroDamageType.Cold:
                return VisualParams.Instance.m_ColorTints.m_ColdColor;
            }
            return Color.white;
        }
    }
    /// <summary>
    /// A realm listed under more than one key gets whichever key GetEnviroHealth meets first.
    /// </summary>
    [InspectorShowIf("FilterWeather")]
    public Dictionary<EnviroHealthProperties, List<FTK_realm.ID>> m_EnviroHealth = new Dictionary<EnviroHealthProperties, List<FTK_realm.ID>>();

    /// <summary>
    /// Rebuilt on every Initialize call and left empty unless m_Mode is DungeonCrawl.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public List<FTK_realm.ID> m_GenerateRealmDungeons = new List<FTK_realm.ID>();

    public GameDefShow m_Filter;
    bool FilterDungeon { get { return m_Filter == GameDefShow.Dungeon; } }
    bool FilterTown { get { return m_Filter == GameDefShow.Town; } }
    bool FilterRealm { get { return m_Filter == GameDefShow.Realm; } }
    bool FilterOcean { get { return m_Filter == GameDefShow.Ocean; } }
    bool FilterGeneral { get { return m_Filter == GameDefShow.General; } }
    bool FilterDifficulty { get { return m_Filter == GameDefShow.Difficulty; } }
    bool FilterWeather { get { return m_Filter == GameDefShow.Weather; } }
    [InspectorShowIf("FilterGeneral")]
    public string m_DisplayName;
    [InspectorShowIf("FilterGeneral")]
    public string m_SaveFilename;
    [InspectorShowIf("FilterGeneral")]
    public bool m_UnlockProgress;
    [InspectorShowIf("FilterGeneral")]
    public FTK_talkingHead.ID m_GeneralMessageTalker;
    [InspectorShowIf("FilterGeneral")]
    public bool m_HasTextIntro;
    [InspectorShowIf("FilterGeneral")]
    [LocalizationTable(typeof(Google2u.TextStory))]
    public string m_IntroTitle;
    [LocalizationTable(typeof(Google2u.TextStory))]
    [InspectorShowIf("FilterGeneral")]
    public string m_IntroBody;
    [LocalizationTable(typeof(Google2u.TextInfo))]
    [InspectorShowIf("FilterGeneral")]
    public string m_EndMessageID;
    [InspectorShowIf("FilterGeneral")]
    public bool m_EndGameAfterLastQuest;
    [InspectorShowIf("FilterGeneral")]
    public string m_GameInfoText;
    [InspectorShowIf("FilterGeneral")]
    public Sprite m_AttractImage;
    [InspectorShowIf("FilterGeneral")]
    public Sprite m_EndGameImage;
    [InspectorShowIf("FilterGeneral")]
    public bool m_TwoStageEndGameMusic;

    [InspectorShowIf("FilterRealm")]
    public bool m_HideStoneHeroes;
    [InspectorShowIf("FilterRealm")]
    public bool m_HideHaunts;
    [InspectorShowIf("FilterRealm")]
    public bool m_HideSanctums;
    [InspectorShowIf("FilterRealm")]
    public bool m_HideAlluringPools;
    [InspectorShowIf("FilterRealm")]
    public bool m_HideCultDevices;
    [InspectorShowIf("FilterRealm")]
    public bool m_HideFairyFountain;
    [InspectorShowIf("FilterRealm")]
    public int m_StoneTables;
    [InspectorShowIf("FilterRealm")]
    public Dictionary<FTK_realm.ID, RealmProperties> m_RealmProperties;

    [InspectorShowIf("FilterWeather")]
    public bool m_OverrideRainType;
    [InspectorShowIf("FilterWeather")]
    public bool m_OverrideStormType;
    public FTKVersion.BuildType m_BuildState = FTKVersion.BuildType.Release;
    [InspectorShowIf("FilterWeather")]
    public float m_ChanceOfRain = 0.2f;
    [InspectorShowIf("FilterWeather")]
    public float m_ChanceOfStorm = 0.4f;
    [InspectorShowIf("FilterWeather")]
    public int m_HoldRainForTurns = 3;
    [InspectorShowIf("FilterWeather")]
    public int m_HoldNoRainForTurns = 12;
    [InspectorShowIf("showRainOverride")]
    public WeatherManager.RainType m_RainType = WeatherManager.RainType.Normal ;
    [InspectorShowIf("showStormOverride")]
    public WeatherManager.StormType m_StormType;

    [InspectorShowIf("FilterOcean")]
    public FTK_realm.ID m_OceanRealm = FTK_realm.ID.Ocean;
    [InspectorShowIf("FilterOcean")]
    public bool m_HasKraken;
    [InspectorShowIf("FilterOcean")]
    public int m_KrakenWardCount;
    [InspectorShowIf("FilterOcean")]
    public int m_SeaCaveCount;
    [InspectorShowIf("FilterOcean")]
    public List<FTK_itembase.ID> m_PortInventory = new List<FTK_itembase.ID>(){FTK_itembase.ID.boat,FTK_itembase.ID.conCausticInk};
    [InspectorShowIf("FilterOcean")]
    public RealmProperties m_OceanRealmProperties;

    [InspectorShowIf("FilterTown")]
    public RefreshProperties m_QuestRefresh;
    [InspectorShowIf("FilterTown")]
    public RefreshProperties m_MarketRefresh;
    [InspectorShowIf("FilterTown")]
    public Dictionary<Quest.Reward, StapleQuestProperties> m_StapleQuests = new Dictionary<Quest.Reward, StapleQuestProperties>();
    [InspectorShowIf("FilterTown")]
    public int m_SpecialQuestsPerTown = 1;
    [InspectorShowIf("FilterTown")]
    // Overrides all Realms in this Game Def
    public TownProperties m_TownProperties;
    [InspectorShowIf("FilterTown")]
    public Dictionary<FTK_townStats.ID, TownProperties> m_TownOverride = new Dictionary<FTK_townStats.ID, TownProperties>();

    [InspectorShowIf("ShowDungeonMinMax")]
    public int m_MinDungeon = 1;
    [InspectorShowIf("ShowDungeonMinMax")]
    public int m_MaxDungeon = 1;
    [InspectorShowIf("FilterDungeon")]
    // Level for dungeon is random between min and max of the dungeon type
    public Dictionary<MiniHexDungeon.DungeonType, int[]> m_DungeonLvlUpTable;
    [InspectorShowIf("FilterDungeon")]
    public float m_DungeonPriceScale = 1.5f;
    [InspectorShowIf("FilterDungeon")]
    public Dictionary<MiniHexDungeon.DungeonType, DungeonTypePropteries> m_DungeonTypeProperties = new Dictionary<MiniHexDungeon.DungeonType, DungeonTypePropteries>();
    [InspectorShowIf("FilterDungeon")]
    public Dictionary<FTK_dungeonEncounter.ID, DungeonTypePropteries> m_DungeonOverride = new Dictionary<FTK_dungeonEncounter.ID, DungeonTypePropteries>();
    /// <summary>
    /// The min and max are only visible for FAM mode types, but Initialize reads them only when
    /// m_Mode is DungeonCrawl.
    /// </summary>
    bool ShowDungeonMinMax { get { return (m_ModeType == ModeType.FAM) && (m_Filter == GameDefShow.Dungeon); } }

    [InspectorShowIf("FilterDifficulty")]
    // Difficulty Properties
    public List<FTK_gameDifficulty.ID> m_Difficulties;
    [InspectorShowIf("FilterDifficulty")]
    // Difficulty Achievement
    public List<string> m_DifficultyAchievement = new List<string>();
    [InspectorShowIf("FilterDifficulty")]
    // Difficulty Statistic
    public List<string> m_DifficultyStat = new List<string>();
    [InspectorShowIf("FilterDifficulty")]
    public int m_ScourgeFrequency = 15;
    [InspectorShowIf("FilterDifficulty")]
    [InspectorTooltip("Allow only one scourge on timeline")]
    public bool m_ScourgeLimit = true;
    [InspectorShowIf("FilterDifficulty")]
    public float m_GoldMultiplier = 1.0f;
    [InspectorShowIf("FilterDifficulty")]
    public float m_XpMultiplier = 1.0f;
    [InspectorShowIf("FilterDifficulty")]
    public float m_LoreMultiplier = 1.0f;

    public static GameDefinition Instance
    {
        get
        {
            // Falls back to the first definition when no name was chosen or the name is unknown,
            // so this never fails on a bad name, but it still throws if m_FirstGameDef itself is
            // not a key.
            if (string.IsNullOrEmpty(uiStartGame.Instance.m_GameDefName) ||
                !GameDefManager.Instance.m_GameDefinitions.ContainsKey(uiStartGame.Instance.m_GameDefName))
                return GameDefManager.Instance.m_GameDefinitions[GameDefManager.Instance.m_FirstGameDef];
            return GameDefManager.Instance.m_GameDefinitions[uiStartGame.Instance.m_GameDefName];
        }
    }
    public string Name {
        get {
            return gameObject.name;
        }
    }
    public string GetDisplayName()
    {
        return FTKHub.Localized<TextMenu>(m_DisplayName);
    }
    public string GetDisplayInfoText()
    {
        return FTKHub.Localized<TextMenu>(m_GameInfoText);
    }

    bool showRainOverride { get { return FilterWeather && m_OverrideRainType; } }
    bool showStormOverride { get { return FilterWeather && m_OverrideStormType; } }
    
    /// <summary>
    /// Adds a default RealmProperties for each realm of a child stage that has none and logs each
    /// one. Existing entries are neither replaced nor removed, and m_RealmProperties must already
    /// exist.
    /// </summary>
    [InspectorButton]
    public void LoadStageRealms() {
        var stages = GetComponentsInChildren<GameStage>();
        foreach(var stage in stages) {
            foreach(var realm in stage.m_Realms) {
                if (!m_RealmProperties.ContainsKey(realm)) {
                    Debug.Log("Added " +  realm + " to " + m_Mode);
                    m_RealmProperties.Add(realm, new RealmProperties());
                }
            }
        }
    }

    [HideInInspector]
    public string StageID {
        get { return m_GameDefData.m_StageID; }
    }

    [HideInInspector]
    public string StoryQuestID {
        get { return m_GameDefData.m_StoryQuestID; }
    }

    /// <summary>
    /// Two child stages with the same name collapse to one entry, and the later one in the child
    /// order wins.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        GameStage[] stages =  GetComponentsInChildren<GameStage>();
        m_Stages = new Dictionary<string,GameStage>();
        foreach(GameStage stage in stages) {
            m_Stages[stage.name] = stage;
        }
    }

    /// <summary>
    /// When _preferredStartRealm is not null it is read by position in m_Stages order and needs at
    /// least one entry per stage; when null, start realms are chosen here and saved into
    /// m_PreferredStartRealms. Must run after Awake and before ComputeMapInfo or StartGame.
    /// </summary>
    public void Initialize(FTK_realm.ID[] _preferredStartRealm) {
        m_StagesArray = new GameStage[m_Stages.Count];
        m_Stages.Values.CopyTo(m_StagesArray, 0);

        m_NextStages = new Dictionary<string,GameStage>();
        int i;
        // Links stage i to stage i+1; with three stages A, B, C this gives A to B and B to C, and
        // C has no successor.
        for(i = 0; i < m_StagesArray.Length-1; ++i) {
            m_NextStages[m_StagesArray[i].name] = m_StagesArray[i+1];
        }

        i = 0;
        // i counts stages in the same enumeration order that filled m_StagesArray, so each stage's
        // index matches its array slot.
        foreach(GameStage stage in m_Stages.Values) {
            string nextStageInGraph = null;
            if (m_NextStages.ContainsKey(stage.name))
                nextStageInGraph = m_NextStages[stage.name].name;
            // A stage whose start realm is already set keeps it. Otherwise a realm flagged
            // m_CanBeStartRealm in the realm database is picked at random, and if none is flagged
            // any realm of the stage is used after logging an error.
            if (_preferredStartRealm == null) {
                if (stage.m_PreferredStartRealm == FTK_realm.ID.None) {
                    List<FTK_realm.ID> shuffledRealms = FTKUtil.ArrayToList<FTK_realm.ID>(stage.m_Realms);
                    shuffledRealms.Shuffle();
                    List<FTK_realm.ID> sr = new List<FTK_realm.ID>();
                    foreach(var realm in shuffledRealms) {
                        if (FTK_realmDB.Get(realm).m_CanBeStartRealm)
                            sr.Add(realm);
                    }
                    if (sr.Count > 0) {
                        stage.m_PreferredStartRealm = sr[UnityEngine.Random.Range(0, sr.Count)];
                    } else {
                        Debug.LogError("Cannot find start realm for Stage " + this.name);
                        stage.m_PreferredStartRealm = shuffledRealms[UnityEngine.Random.Range(0, shuffledRealms.Count)];
                    }
                }
            } else {
                stage.m_PreferredStartRealm = _preferredStartRealm[i];
            }
            stage.Initialize(nextStageInGraph, i++,stage.m_PreferredStartRealm);
        }
        // Records the resolved start realm of every stage, including ones that were preset.
        if (_preferredStartRealm == null) {
            this.m_PreferredStartRealms = new FTK_realm.ID[m_Stages.Values.Count];
            i = 0;
            foreach(GameStage stage in m_Stages.Values) {
                this.m_PreferredStartRealms[i++] = stage.m_PreferredStartRealm;
            }
        }
        m_StoryQuests = new Dictionary<string, StoryQuest>();
        foreach(GameStage stage in m_Stages.Values) {
            foreach(StoryQuest quest in stage.m_StoryQuests.Values) {
                m_StoryQuests[quest.name] = quest;
            }
        }
        m_StoryQuestsArray = new StoryQuest[m_StoryQuests.Count];
        m_StoryQuests.Values.CopyTo(m_StoryQuestsArray, 0);

        // Chains quests across stage boundaries: the last quest of one stage links to the first
        // quest gathered from the next stage.
        m_NextStoryQuestID = new Dictionary<string,string>();
        var storyQuestID = new string[m_StoryQuests.Keys.Count];
        m_StoryQuests.Keys.CopyTo(storyQuestID,0);
        for(i = 0; i < storyQuestID.Length-1; ++i) {
            m_NextStoryQuestID[storyQuestID[i]] = storyQuestID[i+1];
        }

        m_Realms = new List<FTK_realm.ID>();
        {
            foreach (GameStage stage in m_Stages.Values) {
                foreach(var realm in stage.m_Realms) {
                    if (!m_Realms.Contains(realm)) {
                        m_Realms.Add(realm);
                    }
                }
            }
        }
        m_GenerateRealmDungeons.Clear();
        if (m_Mode == Mode.DungeonCrawl) {
            // Random.Range with ints excludes the upper bound, so the +1 makes m_MaxDungeon
            // reachable. With min 1 and max 3, dc is 1, 2 or 3, and if only two realms have a main
            // dungeon the next line lowers 3 to 2.
            var dc = UnityEngine.Random.Range(m_MinDungeon, m_MaxDungeon + 1);
            dc = Math.Min(dc, m_Realms.FindAll(x => GetRealmProperties(x).m_MainDungeon != FTK_dungeonEncounter.ID.None).Count);
            // dc is capped at the number of distinct realms that have a main dungeon, so the loop
            // always ends. It also needs every realm to resolve in GetRealmProperties, because a
            // null result throws here.
            while (m_GenerateRealmDungeons.Count < dc) {
                var idx = UnityEngine.Random.Range(0, m_Realms.Count);
                var r = m_Realms[idx];
                if (m_GenerateRealmDungeons.Contains(r) || GetRealmProperties(r).m_MainDungeon == FTK_dungeonEncounter.ID.None)
                    continue;
                m_GenerateRealmDungeons.Add(r);
            }
        }
    }

    /// <summary>
    /// Lets each stage compute its map data, then indexes each top-level story quest and, through
    /// GetSubQuests, its nested sub-quests by m_Hash. Needs m_StoryQuestsArray from Initialize.
    /// </summary>
    public void ComputeMapInfo() {
        foreach(GameStage stage in m_Stages.Values) {
            stage.ComputeMapInfo();
        }

        m_AllQuestsByHash = new Dictionary<int, StoryQuest>();
        foreach(StoryQuest quest in m_StoryQuestsArray) {
            m_AllQuestsByHash[quest.m_Hash] = quest;
            GetSubQuests(quest);
        }
    }

    /// <summary>
    /// Recurses depth-first through sub-quests; a later quest with the same hash replaces an
    /// earlier one.
    /// </summary>
    void GetSubQuests(StoryQuest _sq) {
        foreach(var subQ in _sq.m_SubQuests.Values) {
            m_AllQuestsByHash[subQ.m_Hash] = subQ;
            GetSubQuests(subQ);
        }
    }

    /// <summary>
    /// Passing saved Data restores that progress as-is. Passing null starts fresh, which needs
    /// Initialize to have filled the stage and quest arrays.
    /// </summary>
    public Data StartGame(Data _gameDefData) {
        if (_gameDefData != null)
            m_GameDefData = _gameDefData;
        else
            m_GameDefData = new Data(this);
        return m_GameDefData;
    }

    /// <summary>
    /// Returns the first stage, in m_Stages order, that lists the realm; a realm in no stage falls
    /// back to the current stage.
    /// </summary>
    public GameStage GetRealmStage(FTK_realm.ID _realmID) {
        foreach (var stageInfo in m_Stages) {
            foreach (var realm in stageInfo.Value.m_Realms) {
                if (realm == _realmID)
                    return stageInfo.Value;
            }
        }
        return GetGameStage();
    }
    /// <summary>
    /// The inner break only leaves one stage's realm list, so the result is the last stage in
    /// m_Stages order that lists the realm, or null if none does.
    /// </summary>
    public GameStage GetCappedStage(FTK_realm.ID _realm) {
        GameStage realmStage = null;
        foreach (var stageInfo in m_Stages) {
            foreach (var realm in stageInfo.Value.m_Realms) {
                if (realm == _realm) {
                    realmStage = stageInfo.Value;
                    break;
                }
            }
        }
        var stage = GetGameStage();
        // Clamps to the current stage: a realm in stage index 2 while the game is at index 1
        // returns the current stage. A null realmStage skips the check and stays null.
        if (realmStage && realmStage.m_StageIndex > stage.m_StageIndex)
            realmStage = stage;
        return realmStage;
    }

    /// <summary>
    /// The dictionary indexer throws if StageID is not a stage name; m_GameDefData must be set.
    /// </summary>
    public GameStage GetGameStage() {
        return m_Stages[StageID];
    }

    public StoryQuest GetCurrentStoryQuest() {
        return m_StoryQuests[StoryQuestID];
    }

    /// <summary>
    /// The quest counter is raised on every call, including the call that reaches the last quest
    /// and returns null, so this should not be used just to look ahead.
    /// </summary>
    public StoryQuest GetNextStoryQuest() {
        ++FTKGameStats.Inst.m_QuestTaken;
        if (m_NextStoryQuestID.ContainsKey(StoryQuestID)) {    // Normal quest
            return m_StoryQuests[m_NextStoryQuestID[StoryQuestID]];
        } else {                                                // Last Quest
            return null;
        }
    }

    /// <summary>
    /// On the last quest nothing moves and false is returned. Otherwise the current quest changes
    /// and the current stage follows the quest's own stage before the event manager is told.
    /// </summary>
    public bool AdvanceStoryQuest() {
        StoryQuest sq = GetNextStoryQuest();
        if (sq == null)
            return false;
        m_GameDefData.m_StoryQuestID = sq.name;
        if (m_GameDefData.m_StageID != sq.m_Stage.name)
            m_GameDefData.m_StageID = sq.m_Stage.name;
        GameEventManager.Instance.SetStoryQuest(sq);
        return true;
    }

    /// <summary>
    /// Queries the child components on each call rather than using m_StagesArray, so the order is
    /// the hierarchy order. An index past the end gives null.
    /// </summary>
    public GameStage GetStageByIndex(int i) {
        GameStage[] gs = GetComponentsInChildren<GameStage>();
        if (i >= gs.Length)
            return null;
        return gs[i];
    }

    /// <summary>
    /// Story mode uses the current stage's index. Other mode types scale the average player level
    /// by max levels divided by 3 and truncate: with 10 max levels and an average level of 2, w is
    /// about 3.33 and the result is 6.
    /// </summary>
    public int GetStageIndex() {
        if (m_ModeType == ModeType.Story) {
            return m_Stages[StageID].m_StageIndex;
        } else {
            // Scale by character level
            var roundStageSize = 3;
            var w = GameFlow.Instance.m_MaxCharacterLevels / (float) roundStageSize;
            var level = (int)((float)GameFlow.Instance.AveragePlayerLevel * w);
            return level;
        }
    }

    /// <summary>
    /// A per-town override replaces the shared m_TownProperties entirely, not field by field.
    /// </summary>
    public TownProperties GetTownProperties(FTK_townStats.ID _townID) {
        if (m_TownOverride.ContainsKey(_townID))
            return m_TownOverride[_townID];
        return m_TownProperties;
    }

    /// <summary>
    /// Returns the first entry, in dictionary order, whose realm list contains the realm, or null
    /// when no entry does.
    /// </summary>
    public EnviroHealthProperties GetEnviroHealth(FTK_realm.ID _realm) {
        foreach(var kp in m_EnviroHealth) {
            if (kp.Value.Contains(_realm)) {
                return kp.Key;
            }
        }
        return null;
    }

    /// <summary>
    /// The ocean realm is checked first, so m_OceanRealmProperties wins even if m_RealmProperties
    /// also has that realm. A missing realm logs an error and returns null.
    /// </summary>
    public RealmProperties GetRealmProperties(FTK_realm.ID _realm) {
        if (_realm == m_OceanRealm)
            return m_OceanRealmProperties;
        if (m_RealmProperties.ContainsKey(_realm))
            return m_RealmProperties[_realm];

        Debug.LogError(_realm + " is not in m_RealmProperties");
        return null;
    }

    /// <summary>
    /// An override for this dungeon's ID takes precedence over the settings for its dungeon type;
    /// the type lookup throws if that type is not configured.
    /// </summary>
    public int GetDungeonDifficultyLevel(MiniHexDungeon _dungeon, int _level) {
        if (m_DungeonOverride.ContainsKey(_dungeon.m_ID))
            return m_DungeonOverride[_dungeon.m_ID].GetDifficulty(_dungeon, _level);
        return m_DungeonTypeProperties[_dungeon.GetDungeonType()].GetDifficulty(_dungeon, _level);
    }

    /// <summary>
    /// The override applies before the None check, so it also holds for realm None; without it,
    /// None gives Normal and other realms use the realm database.
    /// </summary>
    public WeatherManager.RainType GetRainType(FTK_realm.ID _realm) {
        if (m_OverrideRainType)
            return m_RainType;
        if (_realm == FTK_realm.ID.None)
            return WeatherManager.RainType.Normal;
        return FTK_realmDB.Get(_realm).m_RainType;
    }

    /// <summary>
    /// Same order as GetRainType: the override wins, None gives StormType.None, and other realms
    /// use the realm database.
    /// </summary>
    public WeatherManager.StormType GetStormType(FTK_realm.ID _realm) {
        if (m_OverrideStormType)
            return m_StormType;
        if (_realm == FTK_realm.ID.None)
            return WeatherManager.StormType.None;
        return FTK_realmDB.Get(_realm).m_StormType;
    }

    // Serializable since it needs to be stored in GameState
    [Serializable]
    public class AllocDestRealmData {
        /// <summary>
        /// Position of the next realm PopDestRealm returns; it always stays below the list count.
        /// </summary>
        public int                      m_AllocDestUsedIndex;
        /// <summary>
        /// List of realms in this stage.
        /// </summary>
        public List<FTK_realm.ID>       m_AllocDestRealm;
        /// <summary>
        /// Shuffles a copy, so the caller's list keeps its order.
        /// </summary>
        public AllocDestRealmData(List<FTK_realm.ID> _stageRealms) {
            m_AllocDestRealm = new List<FTK_realm.ID>(_stageRealms);
            m_AllocDestRealm.Shuffle();
            m_AllocDestUsedIndex = 0;
        }
        /// <summary>
        /// Pops next realm from list.
        /// </summary>
        public FTK_realm.ID PopDestRealm() {
            // Cycles through the shuffled realms: with three realms the calls return positions 0,
            // 1, 2, then 0 again.
            FTK_realm.ID realm = m_AllocDestRealm[m_AllocDestUsedIndex];
            // increment index has to allow wraparound.
            m_AllocDestUsedIndex = (m_AllocDestUsedIndex + 1) % m_AllocDestRealm.Count;
            return realm;
        }
    }

    [Serializable]
    public class Data {
        public int                      m_MainDungeonCleared;
        public int                      m_MiniDungeonCleared;
        public int                      m_SeaCaveCleared;
        /// <summary>
        /// used as Key for the GameStage obj in the dictionary in the GameDef
        /// </summary>
        public string                   m_StageID;
        /// <summary>
        /// used as Key for the StoryQuest obj in the dictionary in the GameDef
        /// </summary>
        public string                   m_StoryQuestID;
        // One completed flag for each stage
        public List<bool>               m_StageCompleted;
        // One AllocDestRealmData for each stage
        public List<AllocDestRealmData> m_AllocDestRealm;
        public int                      m_ProgressionTier;
        /// <summary>
        /// Needs Initialize first and at least one stage and one story quest, since the first
        /// entries of both arrays become the starting position. Each stage gets one not-completed
        /// flag and one destination allocator, in m_StagesArray order.
        /// </summary>
        public Data(GameDefinition _gdef) {
            m_StageCompleted = new List<bool>(_gdef.m_StagesArray.Length);
            m_AllocDestRealm = new List<AllocDestRealmData>(_gdef.m_StagesArray.Length);
            foreach (GameStage _stage in _gdef.m_StagesArray) {
                AllocDestRealmData adr = new AllocDestRealmData(_stage.m_ActualRealms);
                m_AllocDestRealm.Add(adr);
                m_StageCompleted.Add(false);
            }
            m_StageID = _gdef.m_StagesArray[0].name;
            m_StoryQuestID = _gdef.m_StoryQuestsArray[0].name;
            m_MainDungeonCleared = 0;
            m_MiniDungeonCleared = 0;
            m_SeaCaveCleared = 0;
            m_ProgressionTier = 0;
        }
        /// <summary>
        /// Only Main, Mini and SeaCave types raise a counter, but the achievement, statistics and
        /// lore steps below run for every dungeon type.
        /// </summary>
        public void AddClearedDungeon(MiniHexDungeon _dungeon) {
            var dungeonType = _dungeon.GetDungeonType();
            switch(dungeonType) {
            case MiniHexDungeon.DungeonType.Main:
                ++m_MainDungeonCleared;
                break;
            case MiniHexDungeon.DungeonType.Mini:
                ++m_MiniDungeonCleared;
                break;
            case MiniHexDungeon.DungeonType.SeaCave:
                ++m_SeaCaveCleared;
                break;
            }
            // Grants the dungeon's configured achievement and adds 1 to each statistic in its
            // cleared-stats list.
            FTK_achievement.ID _achievementID = (FTK_achievement.ID)FTKUtil.GetGridEditorIDValue<FTK_achievement.ID>(_dungeon.GetDBEntry().m_Achievement);
            StatsAchievements.FTKStatsAndAchievements.TryAchievementSetAchieved(_achievementID, true, true);
            foreach (var clearedStat in _dungeon.GetDBEntry().m_ClearedStats) {
                FTK_statistic.ID statisticID = (FTK_statistic.ID)FTKUtil.GetGridEditorIDValue<FTK_statistic.ID>(clearedStat);
                StatsAchievements.FTKStatsAndAchievements.TryStatisticAddValue(statisticID, 1, true);
            }

            // Lore is revealed only when the database entry names a lore statistic.
            if (!string.IsNullOrEmpty(_dungeon.GetDBEntry().m_LoreUnlock)) {
                var loreStat = FTK_statistic.GetEnum(_dungeon.GetDBEntry().m_LoreUnlock);
                FTK_statisticDB.Get(loreStat).DoLoreReveal();
            }
        }
    }
}

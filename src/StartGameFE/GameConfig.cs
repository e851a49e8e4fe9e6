/*
 * Runs the new or resumed game setup screen: Show reads the saved choices from PlayerPrefs (game
 * type, game definition, difficulty, region, room message, password) and fills the dropdowns, game
 * definition buttons and trophy icons from them. Each OnChangeValue handler writes its choice
 * straight back to PlayerPrefs and to shared singletons such as GameLogic, uiStartGame and
 * PhotonHandler, so a later Show restores it. OnStartGame then branches on game mode and resume
 * state: offline modes create an offline room or resume a save, while multiplayer either creates a
 * Photon room through CreateGame and CreateOnlineRoom or connects first. UpdateNav rewires
 * controller navigation whenever the visible controls change.
 */
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace StartGameFE
{
    public class GameConfig : uiScreen
    {
        /// <summary>
        /// One pair of icons per difficulty slot: RefreshDiffDD shows m_Back when difficulty i
        /// exists and m_Crown when its stat is above zero, with m_Trophies[i] matching difficulty
        /// i.
        /// </summary>
        [System.Serializable]
        public class Trophy
        {
            public Transform m_Back;
            public Transform m_Crown;
        }

        public Transform m_GameDefRoot;
        public GameDefButton m_GameDefButtonPrefab;
        public Trophy[] m_Trophies;
        /// <summary>
        /// Filled by FillGameDefButtons on the first Show and reused afterwards; it is not
        /// serialized, so it starts empty each run.
        /// </summary>
        [System.NonSerialized]
        public List<GameDefButton> m_GameDefButtons = new List<GameDefButton>();
        public Dropdown m_GameType;
        public Dropdown m_Difficulty;
        public Button m_CreateGame;
        public Text m_CreateGameText;
        public Button m_BackButton;
        public FTKInputFieldSelectable m_RoomMessage;
        public FTKInputFieldSelectable m_Password;
        public Dropdown m_Region;
        public GameObject m_RegionRoot;
        public CanvasGroup m_CanvasGroup;
        public Text m_ErrorText;
        public Text m_InfoText;
        public RawImage m_ResumeScreen;

        // Meta text
        public Text m_GameDefTitleText;
        public Text m_GameDefInfo1Text;
        public Text m_GameDefInfo2Text;
        public Text m_GameDiffTitleText;
        public Text m_GameDiffDescriptionText;
        public Text m_GameDiffDynamicText;
        public Text m_CurrentGameDefText;
        public Image m_CurrentGameDefImage;

        /// <summary>
        /// Turns true after the first Show; from then on the game definition buttons are only
        /// toggled, never rebuilt.
        /// </summary>
        [System.NonSerialized]
        bool m_Initialized = false;
        /// <summary>
        /// When true the definition and difficulty are locked, the player count comes from
        /// PlayerPrefs and starting resumes m_ResumeFilename.
        /// </summary>
        [System.NonSerialized]
        public bool m_IsResume = false;
        /// <summary>
        /// Maps the m_GameType dropdown index to a mode: 0 single player, 1 multiplayer, 2 local
        /// multiplayer; uiStartGame.m_GameTypeNames fills the dropdown, so its names must follow
        /// this order.
        /// </summary>
        GameLogic.GameMode[] m_GameTypes = { GameLogic.GameMode.SinglePlayer, GameLogic.GameMode.Multiplayer, GameLogic.GameMode.LocalMultiplayer };

        public override void Show()
        {
            base.Show();

            m_ErrorText.text = string.Empty;
            m_CanvasGroup.interactable = true;
            // Cancel input now leaves through OnBack.
            m_Cancel = OnBack;

            // Saved dropdown index; a value outside the m_GameTypes range throws in
            // OnChangeValueGameType.
            int gameType = PlayerPrefs.GetInt("GameType", 0);

            // dont be able to change game type if connected to photon server
            m_GameType.interactable = !uiStartGame.Instance.IsPhotonServerConnected;

            // Applied before the dropdown is filled, so GameLogic's mode, the multiplayer-only
            // rows and navigation already match the saved index.
            OnChangeValueGameType(gameType);

            FTKUtil.FillDropdown(m_GameType, uiStartGame.Instance.m_GameTypeNames, FTKLocalizationUI.TableName.None, gameType);

            // Names in the manager's dictionary order; buttons are created in this order and
            // _selected is used as an index into them.
            List<string> gdefs = new List<string>();
            foreach (KeyValuePair<string, GameDefinition> gd in GameDefManager.Instance.m_GameDefinitions)
            {
                gdefs.Add(gd.Value.name);
            }

            // Falls back to m_FirstGameDef when no definition has been saved yet.
            string gamedef = PlayerPrefs.GetString("GameDef", GameDefManager.Instance.m_FirstGameDef);
            int selected = GameDefManager.Instance.GetGameDefIndex(gamedef);

            // Passing !m_IsResume makes the buttons clickable only for a new game.
            FillGameDefButtons(m_Initialized, m_GameDefButtons, m_GameDefRoot, gdefs, m_GameDefButtonPrefab, selected, !m_IsResume);
            m_Initialized = true;

            uiStartGame.Instance.m_GameDefName = gamedef;

            // Runs here and again through OnChangeValueGameDef at the end of Show.
            RefreshDiffDD();
            m_Difficulty.interactable = !m_IsResume;

            // uses the best region code in preferences to determinate the initial dropdown value
            m_Region.options.Clear();
            RegionCodeLookup region_lookup = uiStartGame.Instance.m_RegionCodeLookup;
            foreach (CloudRegionCode code in region_lookup.m_RegionListOrder)
            {
                m_Region.options.Add(new Dropdown.OptionData(region_lookup.GetPhotonRegionString(code)));
            }
            // The saved best region's display index picks the entry, so options must be added in
            // m_RegionListOrder as above; OnChangeValueRegion maps back through the same list.
            m_Region.value = region_lookup.GetDisplayIndex(PhotonHandler.BestRegionCodeInPreferences);

            string[] charcount = new string[GameFlowMC.gMaxPlayers];
            for (int c = 0; c < GameFlowMC.gMaxPlayers; c++)
            {
                charcount[c] = (c + 1).ToString();
            }

            // On resume the saved PlayerCount is clamped to 1..gMaxPlayers, e.g. with a maximum of
            // 3 a stored 5 becomes 3 and a stored 0 becomes 1; the button then reads load instead
            // of create.
            if (m_IsResume)
            {
                uiStartGame.Instance.m_ActualMaxCharCount = Mathf.Clamp(PlayerPrefs.GetInt("PlayerCount", GameFlowMC.gMaxPlayers), 1, GameFlowMC.gMaxPlayers);
                m_CreateGameText.text = FTKHub.Localized<Google2u.TextMenu>("STR_buttonLoadGame");
            }
            else
            {
                uiStartGame.Instance.m_ActualMaxCharCount = GameFlowMC.gMaxPlayers;
                m_CreateGameText.text = FTKHub.Localized<Google2u.TextMenu>("STR_buttonCreateGame");
            }

            // Applies the selected definition to the texts, image, PlayerPrefs and
            // uiStartGame.m_GameDefName, replacing the raw saved name written above.
            OnChangeValueGameDef(GameDefManager.Instance.GetGameDefByIndex(selected).name);

            // Runs last, once all buttons exist and the interactable flags are final.
            UpdateNav();
        }

        /// <summary>
        /// Builds one button per definition name only on the first call: the first name reuses the
        /// _prefab object itself, each later name instantiates a copy under _root, and each button
        /// is chained below the previous one for up and down navigation. Later calls keep the
        /// existing buttons and only set their interactable flag, so definitions added after the
        /// first call get no button. The _selected button is then always clicked, and also given
        /// focus when interactable.
        /// </summary>
        static void FillGameDefButtons(bool _isInitialized, List<GameDefButton> _gameDefButtons, Transform _root, List<string> _gdefs, GameDefButton _prefab, int _selected, bool _interactable)
        {
            if (!_isInitialized)
            {
                _gameDefButtons.Clear();

                GameDefButton button = _prefab;
                Transform prev = null;
                int cnt = 0;

                foreach (string gdef in _gdefs)
                {
                    if (button == null)
                    {
                        button = Instantiate(_prefab, _root);
                    }

                    _gameDefButtons.Add(button);

                    button.m_GameDefName = gdef;
                    button.m_GameDefNameText.text = FTKHub.Localized<Google2u.TextMenu>(GameDefManager.Instance.m_GameDefinitions[gdef].m_DisplayName);
                    button.m_UnitySelectable.interactable = _interactable;
                    // prev is null for the first button, leaving nothing above it.
                    uiItemIcon.SetNavigatePairUpDown(prev, button.transform);

                    prev = button.transform;
                    button = null;
                    cnt++;
                }
            }
            else
            {
                foreach (GameDefButton button in _gameDefButtons)
                {
                    button.m_UnitySelectable.interactable = _interactable;
                }
            }

            if (_interactable)
            {
                // _selected must be a valid index; an empty list or an out-of-range index throws
                // here.
                _gameDefButtons[_selected].Select();
            }

            // OnClick runs even when the buttons are locked, unlike Select above.
            _gameDefButtons[_selected].OnClick();
        }

        /// <summary>
        /// Rewires vertical controller navigation, first argument above the second. For a new game
        /// the chain runs from the last definition button to difficulty, then to game type when it
        /// is editable, else straight to Back and Create. In multiplayer the room message follows
        /// game type, or difficulty when game type is locked, and Region leads to Back and Create;
        /// otherwise game type leads to them. Back and Create always sit below the same control.
        /// </summary>
        public void UpdateNav()
        {
            bool is_multi = GameLogic.Instance.m_GameMode == GameLogic.GameMode.Multiplayer;

            if (!m_IsResume)
            {
                if (m_GameDefButtons.Count > 0)
                {
                    uiItemIcon.SetNavigatePairUpDown(m_GameDefButtons[m_GameDefButtons.Count - 1].transform, m_Difficulty.transform);
                }
                else
                {
                    uiItemIcon.SetNavigatePairUpDown(null, m_Difficulty.transform);
                }

                if (m_GameType.interactable)
                {
                    uiItemIcon.SetNavigatePairUpDown(m_Difficulty.transform, m_GameType.transform);
                }
                else
                {
                    uiItemIcon.SetNavigatePairUpDown(m_Difficulty.transform, m_BackButton.transform);
                    uiItemIcon.SetNavigatePairUpDown(m_Difficulty.transform, m_CreateGame.transform);
                }
            }
            else
            {
                // When resuming, game type has nothing above it, since definitions and difficulty
                // are locked.
                uiItemIcon.SetNavigatePairUpDown(null, m_GameType.transform);
            }

            if (is_multi)
            {
                if (m_GameType.interactable)
                {
                    uiItemIcon.SetNavigatePairUpDown(m_GameType.transform, m_RoomMessage.m_TextButton.transform);
                }
                else
                {
                    uiItemIcon.SetNavigatePairUpDown(m_Difficulty.transform, m_RoomMessage.m_TextButton.transform);
                }

                uiItemIcon.SetNavigatePairUpDown(m_Region.transform, m_BackButton.transform);
                uiItemIcon.SetNavigatePairUpDown(m_Region.transform, m_CreateGame.transform);
            }
            else
            {
                uiItemIcon.SetNavigatePairUpDown(m_GameType.transform, m_BackButton.transform);
                uiItemIcon.SetNavigatePairUpDown(m_GameType.transform, m_CreateGame.transform);
            }
        }

        /// <summary>
        /// Saves and applies the game type index _v, shows the room message, password and region
        /// rows only for online multiplayer, and reloads their saved texts.
        /// </summary>
        public void OnChangeValueGameType(int _v)
        {
            PlayerPrefs.SetInt("GameType", _v);
            GameLogic.Instance.m_GameMode = m_GameTypes[_v];

            bool is_multi = GameLogic.Instance.m_GameMode == GameLogic.GameMode.Multiplayer;

            m_RoomMessage.transform.parent.gameObject.SetActive(is_multi);
            // Default room name when none is saved: Random.value times 1000, truncated and padded
            // to four digits, e.g. 0.4237 gives Game0423; Random.value can be 1, giving Game1000.
            m_RoomMessage.text = PlayerPrefs.GetString("RoomMsg", string.Format("Game{0:D4}", (int)(UnityEngine.Random.value * 1000)));

            m_Password.transform.parent.gameObject.SetActive(is_multi);
            // Password last saved by CreateGame, empty when none.
            m_Password.text = PlayerPrefs.GetString("CreateRoomPW", string.Empty);

            // Toggles the parent of m_RegionRoot, one level above it.
            m_RegionRoot.transform.parent.gameObject.SetActive(is_multi);
            UpdateSelectables();
            UpdateNav();
        }

        /// <summary>
        /// _gameDefName must be a key of m_GameDefinitions or the lookup throws; the definition's
        /// Name is stored in uiStartGame and under the GameDef pref that Show reads back.
        /// </summary>
        public void OnChangeValueGameDef(string _gameDefName)
        {
            GameDefinition gdef = GameDefManager.Instance.m_GameDefinitions[_gameDefName];
            uiStartGame.Instance.m_GameDefName = gdef.Name;
            PlayerPrefs.SetString("GameDef", gdef.Name);

            m_GameDefTitleText.text = gdef.GetDisplayName();
            m_GameDefInfo1Text.text = gdef.GetDisplayInfoText();
            // The second info line is always cleared.
            m_GameDefInfo2Text.text = string.Empty;

            m_CurrentGameDefText.text = gdef.GetDisplayName();
            m_CurrentGameDefImage.sprite = gdef.m_AttractImage;

            // Rebuilds the difficulty dropdown and trophies after every definition change.
            RefreshDiffDD();
        }

        /// <summary>
        /// Fills the difficulty dropdown from GameDefinition.Instance.m_Difficulties, preselecting
        /// the ID saved under GameDiff. All trophies are hidden first; slot i then shows its back
        /// when difficulty i exists and its crown only when the stat named at m_DifficultyStat[i]
        /// is above zero. Slots beyond the difficulty count stay hidden, and difficulties beyond
        /// the slot count get no trophy.
        /// </summary>
        void RefreshDiffDD()
        {
            foreach (Trophy trophy in m_Trophies)
            {
                trophy.m_Back.gameObject.SetActive(false);
                trophy.m_Crown.gameObject.SetActive(false);
            }

            FTK_gameDifficulty.ID currDiff = (FTK_gameDifficulty.ID)PlayerPrefs.GetInt("GameDiff", 0);
            List<string> diffList = new List<string>();

            // Position of the saved ID in the list, 0 when absent; e.g. a saved ID found at
            // position 2 selects entry 2, while an ID this list lacks falls back to the first.
            int search = 0;
            for (int i = 0; i < GameDefinition.Instance.m_Difficulties.Count; ++i)
            {
                FTK_gameDifficulty.ID diffID = GameDefinition.Instance.m_Difficulties[i];
                diffList.Add(FTK_gameDifficultyDB.GetDB().GetEntry(diffID).GetDisplayName());

                if (currDiff == diffID)
                {
                    search = i;
                }

                if (i < m_Trophies.Length)
                {
                    m_Trophies[i].m_Back.gameObject.SetActive(true);

                    bool crown = false;
                    if (i < GameDefinition.Instance.m_DifficultyStat.Count)
                    {
                        FTK_statistic.ID statID = FTK_statistic.GetEnum(GameDefinition.Instance.m_DifficultyStat[i]);
                        global::StatsAchievements.Statistic stat = global::StatsAchievements.FTKStatsAndAchievements.GetStatistic(statID);
                        crown = stat.Value > 0;
                    }
                    m_Trophies[i].m_Crown.gameObject.SetActive(crown);
                }
            }

            // Dropdown index i corresponds to m_Difficulties[i], which RefreshDiffText,
            // OnChangeValueDiff and OnStartGame rely on.
            FTKUtil.FillDropdown(m_Difficulty, FTKUtil.ListToArray(diffList), FTKLocalizationUI.TableName.None, search);
            RefreshDiffText();
        }

        /// <summary>
        /// Shows the name, description and dynamic difficulty text for the entry at the dropdown's
        /// index; an empty difficulty list throws here.
        /// </summary>
        void RefreshDiffText()
        {
            FTK_gameDifficulty.ID currDiff = GameDefinition.Instance.m_Difficulties[m_Difficulty.value];
            m_GameDiffTitleText.text = FTK_gameDifficultyDB.GetDB().GetEntry(currDiff).GetDisplayName();
            m_GameDiffDescriptionText.text = FTK_gameDifficultyDB.GetDB().GetEntry(currDiff).GetDiffDescription();
            m_GameDiffDynamicText.text = FTK_gameDifficultyDB.GetDB().GetEntry(currDiff).GetDynamicDifficultyText();
        }

        /// <summary>
        /// Stores the difficulty's ID rather than its index, so RefreshDiffDD finds it again in any
        /// list that contains it; the dropdown's current value is read instead of _v.
        /// </summary>
        public void OnChangeValueDiff(int _v)
        {
            PlayerPrefs.SetInt("GameDiff", (int)GameDefinition.Instance.m_Difficulties[m_Difficulty.value]);
            RefreshDiffText();
        }

        /// <summary>
        /// _v is the dropdown index, which matches m_RegionListOrder because Show added the options
        /// in that order.
        /// </summary>
        public void OnChangeValueRegion(int _v)
        {
            PhotonHandler.BestRegionCodeInPreferences = uiStartGame.Instance.m_RegionCodeLookup.m_RegionListOrder[_v];
        }

        /// <summary>
        /// Commits difficulty and game mode from the dropdowns, then branches. Single player and
        /// local multiplayer connect to the default server when online single player is on, resume
        /// the save when m_IsResume, or else drop any Photon connection and create a named offline
        /// room. Online multiplayer locks the screen, then resumes, creates a room at once if
        /// already connected, or connects first.
        /// </summary>
        public void OnStartGame()
        {
            if (!m_IsResume)
            {
                // A new game clears any resume file left from an earlier visit.
                uiStartGame.Instance.m_ResumeFilename = string.Empty;
            }

            FTK_gameDifficulty.ID currDiff = GameDefinition.Instance.m_Difficulties[m_Difficulty.value];
            GameFlow.Instance.SetGameModeDifficulty(currDiff);

            GameLogic.Instance.m_GameMode = m_GameTypes[m_GameType.value];

            if (GameLogic.Instance.m_GameMode == GameLogic.GameMode.SinglePlayer)
            {
                if (uiStartGame.Instance.m_UseOnlineSinglePlayer)
                {
                    uiStartGame.Instance.ConnectToDefaultServer();
                }
                else
                {
                    if (m_IsResume)
                    {
                        GameSerialize.GameInfo gameInfo = GameSerialize.GetGameInfo(uiStartGame.Instance.m_ResumeFilename);
                        // When GetGameInfo returns null nothing happens.
                        if (gameInfo != null)
                        {
                            ResumeBrowser.RunInfo ri = new ResumeBrowser.RunInfo(uiStartGame.Instance.m_ResumeFilename, gameInfo, null);
                            uiStartGame.Instance.OnResumeGame(ri);
                        }
                    }
                    else
                    {
                        // Any live Photon connection is dropped before the offline room is
                        // created.
                        if (uiStartGame.Instance.IsPhotonServerConnected)
                        {
                            PhotonNetwork.Disconnect();
                        }

                        GameLogic.Instance.CreateOfflineRoom("OfflineSinglePlayer");
                    }
                }
            }
            else if (GameLogic.Instance.m_GameMode == GameLogic.GameMode.LocalMultiplayer)
            {
                if (uiStartGame.Instance.m_UseOnlineSinglePlayer)
                {
                    uiStartGame.Instance.ConnectToDefaultServer();
                }
                else
                {
                    if (m_IsResume)
                    {
                        GameSerialize.GameInfo gameInfo = GameSerialize.GetGameInfo(uiStartGame.Instance.m_ResumeFilename);
                        if (gameInfo != null)
                        {
                            ResumeBrowser.RunInfo ri = new ResumeBrowser.RunInfo(uiStartGame.Instance.m_ResumeFilename, gameInfo, null);
                            uiStartGame.Instance.OnResumeGame(ri);
                        }
                    }
                    else
                    {
                        if (uiStartGame.Instance.IsPhotonServerConnected)
                        {
                            PhotonNetwork.Disconnect();
                        }

                        GameLogic.Instance.CreateOfflineRoom("OfflineMultiPlayer");
                    }
                }
            }
            else
            {
                // Blocks further input while the room is created or the connection is made; Show
                // turns it back on.
                m_CanvasGroup.interactable = false;

                if (m_IsResume)
                {
                    GameSerialize.GameInfo gameInfo = GameSerialize.GetGameInfo(uiStartGame.Instance.m_ResumeFilename);
                    if (gameInfo != null)
                    {
                        ResumeBrowser.RunInfo ri = new ResumeBrowser.RunInfo(uiStartGame.Instance.m_ResumeFilename, gameInfo, null);
                        uiStartGame.Instance.OnResumeGame(ri);
                    }
                }
                else if (uiStartGame.Instance.IsPhotonServerConnected)
                {
                    CreateGame(false);
                }
                else
                {
                    // Not connected yet: opens the connection instead of creating a room here.
                    uiStartGame.Instance.ConnectToDefaultServer();
                }
            }
        }

        /// <summary>
        /// Releases input focus before telling the front end state machine to go back.
        /// </summary>
        public void OnBack()
        {
            FTKInput.Instance.Close(this);
            uiStartGame.Instance.m_FSM.SendEvent("Back");
        }

        /// <summary>
        /// Saves the room message and password, forces the room visible with CreateRoomHidden 0,
        /// then creates the room. For a resume the difficulty and time of day come from the save at
        /// GetResumeFilename, and nothing is created when it cannot be read; otherwise the
        /// parameterless overload uses the current settings.
        /// </summary>
        public void CreateGame(bool _isResume)
        {
            // Read before focus is closed and used for both the saved pref and the resume room.
            string roomMsg = m_RoomMessage.text;
            FTKInput.Instance.Close(this);

            PlayerPrefs.SetString("RoomMsg", roomMsg);
            PlayerPrefs.SetString("CreateRoomPW", m_Password.text);
            PlayerPrefs.SetInt("CreateRoomHidden", 0);

            if (_isResume)
            {
                string filename = uiStartGame.Instance.GetResumeFilename();
                GameSerialize.GameInfo gameInfo = GameSerialize.GetGameInfo(filename);
                if (gameInfo != null)
                {
                    CreateOnlineRoom(_isResume, roomMsg, false, m_Password.text, gameInfo.m_Diff, gameInfo.m_TOD);
                }
            }
            else
            {
                CreateOnlineRoom();
            }
        }

        // OnJoinedRoom will fire off client side which will start game
        public void CreateOnlineRoom()
        {
            // Reads back what CreateGame just saved, so hidden is false after CreateGame; the
            // difficulty is the one OnStartGame gave GameFlow.
            string pw = PlayerPrefs.GetString("CreateRoomPW", string.Empty);
            bool hidden = PlayerPrefs.GetInt("CreateRoomHidden", 0) == 1;

            CreateOnlineRoom(false, m_RoomMessage.text, hidden, pw, GameFlow.Instance.m_GameDifficulty);
        }

        // OnJoinedRoom will fire off client side which will start game
        public void CreateOnlineRoom(bool _isResume, string _roomMsg, bool _isHidden, string _pw, FTK_gameDifficulty.ID _diff , TimeOfDayProperties.TimeOfDay _resumeTOD = TimeOfDayProperties.TimeOfDay.Dawn)
        {
            // On resume the load file, difficulty and time of day are registered before the room
            // exists.
            if (_isResume)
            {
                string filename = uiStartGame.Instance.GetResumeFilename();
                uiStartGame.Instance.SetLoadGame(filename, _diff, _resumeTOD);
            }

            // Capacity is fixed at 3 here while maxplayer below carries
            // uiStartGame.m_ActualMaxCharCount; the cached events of a player who leaves are kept.
            RoomOptions opt = new RoomOptions();
            opt.MaxPlayers = 3;
            opt.IsVisible = !_isHidden;
            opt.IsOpen = true;
            opt.CleanupCacheOnLeave = false;

            opt.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable();
            // The password comes from m_Password rather than _pw, and is added only when
            // non-empty.
            if (!string.IsNullOrEmpty(m_Password.text))
            {
                opt.CustomRoomProperties["pw"] = m_Password.text;
            }
            opt.CustomRoomProperties["ver"] = FTKVersion.Instance.GetVersion();
            opt.CustomRoomProperties["creator"] = GameStart.Instance.GetUserName();
            // diff is always the constant Normal; the actual difficulty ID travels in diff2.
            opt.CustomRoomProperties["diff"] = "Normal";
            opt.CustomRoomProperties["diff2"] = _diff.ToString();
            opt.CustomRoomProperties["dev"] = FTKVersion.Instance.m_IsDevelopment;
            opt.CustomRoomProperties["roomid"] = _roomMsg;
            opt.CustomRoomProperties["gamedef"] = uiStartGame.Instance.m_GameDefName;
            opt.CustomRoomProperties["maxplayer"] = uiStartGame.Instance.m_ActualMaxCharCount;
            // Only the keys listed here reach clients browsing the lobby; every property set above
            // is listed.
            opt.CustomRoomPropertiesForLobby = new string[] { "pw", "creator", "diff", "diff2", "dev", "ver", "roomid", "gamedef", "maxplayer" };

            // An empty name lets the Photon server assign a unique room name; _roomMsg travels as
            // roomid instead.
            PhotonNetwork.CreateRoom(string.Empty, opt, null);
        }
    }
}

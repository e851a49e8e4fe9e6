using System;
using System.Collections.Generic;
using System.IO;
using StartGameFE;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Save and load: the scene's loader object and the resume browser's pieces (rows, buttons, details, screenshot,
/// the system dialog that confirms a delete), the player's save of the running game (one PlayerSerialize per hero
/// into a .run file under the save folder), and what the front end's graph did to resume one: "ConfigResume" opens
/// the game configuration, its Load Game button the offline room, the waiting room's start the load (the map and
/// states over frames, then the heroes, the last step, and the saved turn going on).
/// </summary>
public partial class Host
{
	/// <summary>The loader object, the resume browser's pieces and the system dialog (once each).</summary>
	public ResumeBrowser BuildSaveScene()
	{
		if (SerializeGO.Instance == null)
		{
			new GameObject("SerializeGO").AddComponent<SerializeGO>();
		}
		if (EventSystem.current == null)
		{
			new GameObject("EventSystem").AddComponent<EventSystem>();
		}
		if (uiSystemDialog.Instance == null)
		{
			BuildSystemDialog();
		}
		ResumeBrowser browser = uiStartGame.Instance.m_ResumeBrowser;
		if (browser.m_ResumeEntryPrefab == null)
		{
			Resources.RegisterPrefab("ResumeEntry", () => UIRow<ResumeEntry>("ResumeEntry", row =>
			{
				row.m_MainText = Child<Text>(row.gameObject, "MainText");
				row.m_DateTime = Child<Text>(row.gameObject, "DateTime");
				// The row's click calls its OnClick (a listener wired in the prefab; the host calls it on the row).
				row.m_Button = Button(row.gameObject, "Button").GetComponent<Button>();
				row.m_Selected = Child<RectTransform>(row.gameObject, "Selected");
			}));
			GameObject go = browser.gameObject;
			browser.m_ResumeRoot = Child<RectTransform>(go, "Rows");
			browser.m_ResumeEntryPrefab = Resources.Load<ResumeEntry>("ResumeEntry");
			browser.m_StartButton = Button(go, "Start").GetComponent<Button>();
			browser.m_StartButton.onClick.AddListener(browser.OnStart);
			browser.m_BackButton = Button(go, "Back").GetComponent<Button>();
			browser.m_BackButton.onClick.AddListener(browser.OnBack);
			browser.m_DeleteButton = Button(go, "Delete").GetComponent<Button>();
			browser.m_DeleteButton.onClick.AddListener(browser.OnDelete);
			browser.m_OldGameButton = Button(go, "OldGame").GetComponent<Button>();
			browser.m_OldGameButton.onClick.AddListener(browser.OnOldSaveMsg);
			browser.m_Screenshot = Child<RawImage>(go, "Screenshot");
			browser.m_InfoText = Child<Text>(go, "Info");
			browser.m_CanvasGroup = go.AddComponent<CanvasGroup>();
			browser.m_ErrorText = Child<Text>(go, "Error");
		}
		return browser;
	}

	/// <summary>The lore keeper and the platform statistics it keeps lore in.</summary>
	public LorePersistence BuildLoreScene()
	{
		Run(1);
		return LorePersistence.Instance;
	}

	/// <summary>Writes the game to save/&lt;_name&gt;.run and returns the path.</summary>
	public string SaveGame(string _name, bool _isAuto = false)
	{
		string file = uiStartGame.GetSavePathSlash() + _name + ".run";
		Dictionary<FTKPlayerID, PlayerSerialize> data = new Dictionary<FTKPlayerID, PlayerSerialize>();
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			PlayerSerialize ps = new PlayerSerialize();
			ps.Serialize(cow.m_FTKPlayerID);
			data[cow.m_FTKPlayerID] = ps;
		}
		GameSerialize.Save(file, data, _isAuto);
		return file;
	}

	/// <summary>
	/// The graph on "ConfigResume" (after the browser's Start): the game configuration in resume mode, its Load
	/// Game button (the offline room of the save), the waiting room and its start; then the load.
	/// </summary>
	public void ResumeFromConfig()
	{
		uiStartGame.Instance.m_GameConfig.Show();
		Run(1);
		uiStartGame.Instance.m_GameConfig.m_CreateGame.onClick.Invoke();
		Run(1);
		uiStartGame.Instance.m_WaitingRoom.Show();
		Run(1);
		uiStartGame.Instance.m_WaitingRoom.m_StartGameButton.onClick.Invoke();
		Run(1);
		LoadResumedGame();
	}

	/// <summary>Loads the save into this (fresh) world the way the resume path does, from the title screen.</summary>
	public void LoadGame(string _file)
	{
		BuildSaveScene();
		GameSerialize.GameInfo info = GameSerialize.GetGameInfo(_file);
		uiStartGame.Instance.OnResumeGame(new ResumeBrowser.RunInfo(_file, info, null));
		Run(1);
		LoadResumedGame();
	}

	/// <summary>
	/// The load of uiStartGame's resume file: the map and states (rebuilt over frames), each saved hero made again
	/// with its state, the last step (turn and managers), then the game goes on from the saved turn, with its hero's music.
	/// </summary>
	void LoadResumedGame()
	{
		BuildSaveScene();
		uiStartGame.Instance.SetUniqueClients();
		GameDefinition.Instance.Initialize(null);
		GameSerialize loaded = null;
		GameSerialize.Load(uiStartGame.Instance.m_ResumeFilename, _gs => loaded = _gs);
		if (!RunUntil(() => loaded != null))
		{
			throw new InvalidOperationException("The save did not load.");
		}
		foreach (PlayerSerialize ps in loaded.m_PlayerSerialize)
		{
			ps.Deserialize(PhotonNetwork.player.ID, false);
		}
		m_Hero = FTKHub.Instance.m_CharacterOverworlds[0];
		bool done = false;
		loaded.DeserializeFinal(() => done = true);
		RunUntil(() => done);
		uiStartGame.Instance.m_GameStarted = true;
		GameFlowMC.Instance.BeginGame(true);
		// The music graph at the start of play (the saved turn's hero's music follows).
		AudioManager.Instance.SetInGameMusic(true);
		// The game-flow graph on "ContinueGame": the board's first sync, the saved player's turn.
		GameFlowMC.Instance.SyncBoardFirst();
		Run(3);
		CloseMessages();
	}
}

using System;
using System.Collections.Generic;
using System.Reflection;
using HutongGames.PlayMaker;
using StartGameFE;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The front end's and the HUD's scene objects (what the Unity scene held under the canvases): the system dialog, the
/// language screen, the waiting room, the HUD widgets, the message presenter and the mouse-cursor hider. Each builder
/// reuses a scene object the core host already made (FindObjectOfType) and makes the missing ones.
/// </summary>
public partial class Host
{
	/// <summary>The scene's component of that type, or a new object holding one.</summary>
	public static T Ensure<T>(string _name) where T : Component
	{
		T found = UnityEngine.Object.FindObjectOfType<T>();
		return found != null ? found : new GameObject(_name).AddComponent<T>();
	}

	/// <summary>A private [SerializeField] the inspector would fill.</summary>
	static void SetInspectorField(object _target, string _field, object _value)
	{
		_target.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(_target, _value);
	}

	static GameObject UIObject(string _name, Transform _parent)
	{
		GameObject go = new GameObject(_name, typeof(RectTransform));
		if (_parent != null)
		{
			go.transform.SetParent(_parent, false);
		}
		return go;
	}

	static Text UIText(string _name, Transform _parent)
	{
		return UIObject(_name, _parent).AddComponent<Text>();
	}

	static uiFTKButton UIButton(string _name, Transform _parent, Action _onClick)
	{
		GameObject go = UIObject(_name, _parent);
		Button button = go.AddComponent<Button>();
		uiFTKButton ftkButton = go.AddComponent<uiFTKButton>();
		ftkButton.m_UnitySelectable = button;
		if (_onClick != null)
		{
			button.onClick.AddListener(() => _onClick());
		}
		return ftkButton;
	}

	static FTKInputFieldSelectable UIInputField(string _name, Transform _parent)
	{
		GameObject go = UIObject(_name, _parent);
		FTKInputFieldSelectable field = go.AddComponent<FTKInputFieldSelectable>();
		field.m_UnitySelectable = go.AddComponent<Selectable>();
		field.m_Text = UIText("Text", go.transform);
		return field;
	}

	/// <summary>
	/// What every front-end and HUD piece leans on: the input focus (with the UI input module), the UI root with its
	/// main and system canvases, the hub, game logic, the front end's network object (PhotonView and FSM), the
	/// version, the game definitions (one: "FTK") and the visual parameters.
	/// </summary>
	public void BuildFrontEndBase()
	{
		FTKInput input = Ensure<FTKInput>("FTKInput");
		if (input.m_StandaloneInputModule == null)
		{
			input.m_StandaloneInputModule = input.gameObject.AddComponent<Rewired.Integration.UnityUI.RewiredStandaloneInputModule>();
		}
		FTKUI ui = Ensure<FTKUI>("FTKUI");
		if (ui.m_MainCanvas == null)
		{
			ui.m_MainCanvas = UIObject("MainCanvas", ui.transform).GetComponent<RectTransform>();
		}
		// A screen-space canvas is as large as the screen.
		ui.m_MainCanvas.sizeDelta = new Vector2(Screen.width, Screen.height);
		if (ui.m_SystemCanvas == null)
		{
			ui.m_SystemCanvas = UIObject("SystemCanvas", ui.transform);
			ui.m_SystemCanvas.SetActive(false);
		}
		Ensure<FTKVersion>("FTKVersion");
		Ensure<VisualParams>("VisualParams");
		Ensure<FTKHub>("FTKHub");
		Ensure<WeatherManager>("WeatherManager");
		Ensure<GameLogic>("GameLogic");
		if (UnityEngine.Object.FindObjectOfType<uiStartGame>() == null)
		{
			GameObject go = new GameObject("uiStartGame");
			go.AddComponent<PhotonView>();
			uiStartGame startGame = go.AddComponent<uiStartGame>();
			startGame.m_FSM = go.AddComponent<PlayMakerFSM>();
		}
		if (UnityEngine.Object.FindObjectOfType<GameDefManager>() == null)
		{
			GameObject go = new GameObject("GameDefManager");
			go.SetActive(false);
			GameDefManager manager = go.AddComponent<GameDefManager>();
			manager.m_GameDefPrefabs = new List<GameDefinition>();
			GameDefinition def = new GameObject("FTK").AddComponent<GameDefinition>();
			def.transform.SetParent(go.transform, false);
			def.m_DisplayName = "STR_gameDefNameFTK";
			def.m_GameInfoText = "STR_gameDefInfoFTK";
			go.SetActive(true);
		}
	}

	/// <summary>
	/// The system dialog under the system canvas (dialog root: title, message, warning, yes/no, input; bug-form root:
	/// email, description, game mode and definition dropdowns, submit/close and the notice), the buttons wired to its
	/// handlers as the scene did, registered by an OnOffManager (with the character-select camera under it); and
	/// SerializeGO, which opens the bug form.
	/// </summary>
	public uiSystemDialog BuildSystemDialog()
	{
		if (uiSystemDialog.Instance != null)
		{
			return uiSystemDialog.Instance;
		}
		BuildFrontEndBase();
		Ensure<SerializeGO>("SerializeGO");
		GameObject go = UIObject("SystemDialog", FTKUI.Instance.m_SystemCanvas.transform);
		uiSystemDialog dlg = go.AddComponent<uiSystemDialog>();
		dlg.m_DialogRoot = UIObject("DialogRoot", go.transform).transform;
		dlg.m_Title = UIText("Title", dlg.m_DialogRoot);
		dlg.m_Msg = UIText("Msg", dlg.m_DialogRoot);
		dlg.m_Warning = UIText("Warning", dlg.m_DialogRoot);
		dlg.m_ButtonYes = UIButton("Yes", dlg.m_DialogRoot, dlg.OnYes);
		dlg.m_TextYes = UIText("Text", dlg.m_ButtonYes.transform);
		dlg.m_ButtonNo = UIButton("No", dlg.m_DialogRoot, dlg.OnNo);
		dlg.m_TextNo = UIText("Text", dlg.m_ButtonNo.transform);
		dlg.m_InputRoot = UIObject("InputRoot", dlg.m_DialogRoot).transform;
		dlg.m_InputLabel = UIText("Label", dlg.m_InputRoot);
		dlg.m_InputField = UIInputField("Input", dlg.m_InputRoot);

		dlg.m_BugFormRoot = UIObject("BugFormRoot", go.transform).transform;
		dlg.m_Email = UIInputField("Email", dlg.m_BugFormRoot);
		dlg.m_Description = UIInputField("Description", dlg.m_BugFormRoot);
		dlg.m_GameMode = UIObject("GameMode", dlg.m_BugFormRoot).AddComponent<Dropdown>();
		dlg.m_GameDefinition = UIObject("GameDefinition", dlg.m_BugFormRoot).AddComponent<Dropdown>();
		dlg.m_ButtonSubmit = UIButton("Submit", dlg.m_BugFormRoot, dlg.OnSubmit);
		dlg.m_ButtonCloseBug = UIButton("Close", dlg.m_BugFormRoot, dlg.CancelBugForm);
		SetInspectorField(dlg, "m_BugFormNoticeText", UIText("Notice", dlg.m_BugFormRoot));

		GameObject onOff = new GameObject("OnOffManager");
		onOff.SetActive(false);
		onOff.AddComponent<OnOffManager>().m_Objects.Add(FTKUI.Instance.m_SystemCanvas);
		// The character-select camera under it, registered with the dialog.
		GameObject select = CamChild(onOff.transform, "SelectScreenCamera", Vector3.zero);
		select.AddComponent<Camera>();
		select.AddComponent<SelectScreenCamera>();
		onOff.SetActive(true);
		return dlg;
	}

	public LanguageScreen m_LanguageScreen;

	/// <summary>The language screen (an option sub-menu, hidden) with one button per language.</summary>
	void BuildLanguageScreen()
	{
		GameObject go = UIObject("LanguageScreen", FTKUI.Instance.m_MainCanvas);
		m_LanguageScreen = go.AddComponent<LanguageScreen>();
		foreach (FTKHub.LanguageCode code in Enum.GetValues(typeof(FTKHub.LanguageCode)))
		{
			GameObject b = UIObject(code.ToString(), go.transform);
			LanguageButton lb = b.AddComponent<LanguageButton>();
			lb.m_LanguageCode = code;
			b.AddComponent<Button>().onClick.AddListener(() => m_LanguageScreen.OnButton(lb));
		}
		go.SetActive(false);
	}

	/// <summary>A transition bar: the main slider and the change slider (with its fill) on an active HUD object.</summary>
	public uiTransitionBar BuildTransitionBar(Transform _parent = null)
	{
		BuildFrontEndBase();
		GameObject go = UIObject("TransitionBar", _parent != null ? _parent : FTKUI.Instance.m_MainCanvas);
		uiTransitionBar bar = go.AddComponent<uiTransitionBar>();
		bar.m_MainSlider = UIObject("Main", go.transform).AddComponent<Slider>();
		bar.m_ChangeSlider = UIObject("Change", go.transform).AddComponent<Slider>();
		bar.m_ChangeSlider.fillRect = UIObject("Fill", bar.m_ChangeSlider.transform).GetComponent<RectTransform>();
		return bar;
	}

	/// <summary>
	/// The front end up to the waiting room of a Multiplayer room the local player made and joined (the game
	/// configuration's online room), with Steam's client pump (SteamManager) running.
	/// </summary>
	public WaitingRoom OpenMultiplayerRoom()
	{
		Ensure<SteamManager>("SteamManager");
		SinglePlayer();
		GameConfig config = uiStartGame.Instance.m_GameConfig;
		config.OnChangeValueGameType((int)GameLogic.GameMode.Multiplayer);
		// The Photon client outlives a scene: a room from an earlier game is left first.
		PhotonNetwork.LeaveRoom();
		config.CreateOnlineRoom();
		// The front end's graph on the joined room: the waiting room.
		RunUntil(() => PhotonNetwork.inRoom, 30);
		uiStartGame.Instance.m_WaitingRoom.Show();
		Run(1);
		return uiStartGame.Instance.m_WaitingRoom;
	}

	public uiPortraitActionPoint m_PortraitActionPoint;

	public uiPortraitAndName m_PortraitAndName;

	/// <summary>
	/// The overworld HUD's move-point pieces: the movement slot panel (hidden until a roll), the floating move-point
	/// label, the off-screen portrait (gravestone, move badge) and the name badge.
	/// </summary>
	void BuildActionPointHud()
	{
		Transform canvas = FTKUI.Instance.m_MainCanvas;
		GameObject slots = UIObject("MovementSlots", canvas);
		slots.SetActive(false);
		FTKUI.Instance.m_MovementSlots = slots.AddComponent<SlotControl>();

		GameObject go = UIObject("ActionPointLabel", canvas);
		go.AddComponent<CanvasGroup>();
		uiActionPointLabel label = go.AddComponent<uiActionPointLabel>();
		label.m_ActionPointText = UIText("Points", go.transform);
		label.m_DisplayRoot = UIObject("DisplayRoot", go.transform).GetComponent<RectTransform>();
		label.m_DisplayRoot.gameObject.AddComponent<Image>();
		label.m_HeightOffset = 3f;

		m_PortraitActionPoint = UIObject("PortraitActionPoint", canvas).AddComponent<uiPortraitActionPoint>();
		m_PortraitActionPoint.m_Portrait = UIObject("Portrait", m_PortraitActionPoint.transform).AddComponent<RawImage>();
		m_PortraitActionPoint.m_GraveStone = UIObject("GraveStone", m_PortraitActionPoint.transform).AddComponent<Image>();
		m_PortraitActionPoint.m_ActionPoint = BuildActionPointBadge(m_PortraitActionPoint.transform);

		m_PortraitAndName = UIObject("PortraitAndName", canvas).AddComponent<uiPortraitAndName>();
		m_PortraitAndName.m_RawImage = UIObject("Portrait", m_PortraitAndName.transform).AddComponent<RawImage>();
		m_PortraitAndName.m_PlayerName = UIText("Name", m_PortraitAndName.transform);
		m_PortraitAndName.m_ActionPoint = BuildActionPointBadge(m_PortraitAndName.transform);
	}

	static uiActionPoint BuildActionPointBadge(Transform _parent)
	{
		GameObject go = UIObject("ActionPoint", _parent);
		go.transform.localPosition = new Vector3(30f, -20f, 0f);
		go.AddComponent<Image>();
		uiActionPoint badge = go.AddComponent<uiActionPoint>();
		badge.m_ActionPointText = UIText("Text", go.transform);
		return badge;
	}

	static FTKUI.ButtonIconMap IconMap(string _controller)
	{
		FTKUI.ButtonIconMap map = new FTKUI.ButtonIconMap();
		map.m_Continue = Icon(_controller + " Continue");
		map.m_Focus = Icon(_controller + " Focus");
		map.m_MoreInfo = Icon(_controller + " MoreInfo");
		map.m_StartGame = Icon(_controller + " StartGame");
		map.m_WeaponInfo = Icon(_controller + " WeaponInfo");
		return map;
	}

	static Sprite Icon(string _name)
	{
		Sprite sprite = Sprite.Create(new Texture2D(32, 32, TextureFormat.ARGB32, false), new Rect(0f, 0f, 32f, 32f), new Vector2(0.5f, 0.5f));
		sprite.name = _name;
		return sprite;
	}

	/// <summary>
	/// The UI's button-prompt prefab (key text and button picture), the pad pictures of the mouse/keyboard and of each
	/// controller model, and the keys of the remappable info actions.
	/// </summary>
	void BuildButtonPrompts()
	{
		FTKUI ui = FTKUI.Instance;
		Resources.RegisterPrefab("ButtonPrompt", () =>
		{
			GameObject go = new GameObject("ButtonPrompt", typeof(RectTransform));
			uiButtonPromptPrefab prompt = go.AddComponent<uiButtonPromptPrefab>();
			prompt.m_Text = UIText("Text", go.transform);
			prompt.m_Button = UIObject("Button", go.transform).AddComponent<Image>();
			return go;
		});
		ui.m_ButtonPromptPrefab = Resources.Load<uiButtonPromptPrefab>("ButtonPrompt");
		ui.m_MouseIconMap = IconMap("Keyboard");
		foreach (uiButtonPromptTag.ControllerModel model in Enum.GetValues(typeof(uiButtonPromptTag.ControllerModel)))
		{
			ui.m_ControllerIconMaps[model] = IconMap(model.ToString());
		}
		FTKInput.Instance.m_RemapKeys.Add(new FTKInput.RemapKeyInfo { m_Action = "KeyMoreInfo", m_Key = "I" });
		FTKInput.Instance.m_RemapKeys.Add(new FTKInput.RemapKeyInfo { m_Action = "WeaponInfo", m_Key = "W", m_Modifier = "Shift" });
	}

	/// <summary>
	/// The message presenter with its three page-loop graphs, the talking-head panel (root, text, OK button), the quest
	/// confirm box and the boss-name label on the main canvas.
	/// </summary>
	void BuildMessagePresenter()
	{
		FTKUI ui = FTKUI.Instance;
		GameObject panel = UIObject("PortraitMessage", ui.m_MainCanvas);
		ui.m_PortraitMessage = panel.AddComponent<uiPortraitMessage>();
		ui.m_PortraitMessage.m_Root = UIObject("Root", panel.transform);
		ui.m_PortraitMessage.m_Root.SetActive(false);
		ui.m_PortraitMessage.m_Message = UIText("Message", ui.m_PortraitMessage.m_Root.transform);
		ui.m_PortraitMessage.m_OkButton = UIButton("Ok", ui.m_PortraitMessage.m_Root.transform, ui.m_PortraitMessage.OnOk).gameObject;
		GameObject confirm = UIObject("QuestConfirm", ui.m_MainCanvas);
		ui.m_QuestConfirm = confirm.AddComponent<uiQuestConfirm>();
		ui.m_QuestConfirm.m_Root = UIObject("Root", confirm.transform);
		ui.m_QuestConfirm.m_Root.SetActive(false);
		ui.m_QuestConfirm.m_Title = UIText("Title", ui.m_QuestConfirm.m_Root.transform);
		ui.m_QuestConfirm.m_Description = UIText("Description", ui.m_QuestConfirm.m_Root.transform);
		ui.m_QuestConfirm.m_OkButton = UIButton("Ok", ui.m_QuestConfirm.m_Root.transform, ui.m_QuestConfirm.OnOk);
		ui.m_BossEnemyNameGO = UIObject("BossEnemyName", ui.m_MainCanvas);
		ui.m_BossEnemyName = UIText("Text", ui.m_BossEnemyNameGO.transform);
		ui.m_BossEnemyNameGO.SetActive(false);

		GameObject go = new GameObject("MessagePresenter");
		go.SetActive(false);
		MessagePresenter mp = go.AddComponent<MessagePresenter>();
		mp.m_MessageLoopFSM = Child<PlayMakerFSM>(go, "MessageLoop");
		mp.m_StartQuestMsgLoopFSM = Child<PlayMakerFSM>(go, "StartQuestMsgLoop");
		mp.m_StartMultiQuestMsgLoopFSM = Child<PlayMakerFSM>(go, "StartMultiQuestMsgLoop");
		// The start loops are off in the scene until a message turns one on (Awake turns off the message loop).
		mp.m_StartQuestMsgLoopFSM.enabled = false;
		mp.m_StartMultiQuestMsgLoopFSM.enabled = false;
		go.SetActive(true);
	}

	/// <summary>
	/// The presenter's page-loop graphs while the message coordinator has a message up: a graph that turns on delivers
	/// its first page (the message loop through CheckEngage); "More Message" the next page, "Last Message" the tour of
	/// the destinations, "Sub Quests" the tour of the sub quests. The player clicks OK on the panel and the confirm box
	/// whenever it is shown. The pages shown, in order, go to _pages.
	/// </summary>
	public void PlayMessages(List<string> _pages, int _maxFrames = 3000)
	{
		MessagePresenter mp = MessagePresenter.Instance;
		PlayMakerFSM[] loops = { mp.m_MessageLoopFSM, mp.m_StartQuestMsgLoopFSM, mp.m_StartMultiQuestMsgLoopFSM };
		bool[] on = new bool[loops.Length];
		int[] seen = Array.ConvertAll(loops, l => l.SentEvents.Count);
		uiPortraitMessage panel = FTKUI.Instance.m_PortraitMessage;
		uiQuestConfirm confirm = FTKUI.Instance.m_QuestConfirm;
		for (int frame = 0; frame < _maxFrames && MessageCoordinator.Instance.m_Current != null; frame++)
		{
			for (int k = 0; k < loops.Length; k++)
			{
				if (loops[k].enabled && !on[k])
				{
					seen[k] = loops[k].SentEvents.Count;
					if (k == 0)
					{
						mp.CheckEngage(new ContinueFSM(mp.DeliverQuestMessagePart, ContinueFSM.WaitClients.Self));
					}
					else if (k == 1)
					{
						mp.DeliverStartQuestMsgPart();
					}
					else
					{
						mp.DeliverMultiQuestMsgPart();
					}
				}
				on[k] = loops[k].enabled;
				while (seen[k] < loops[k].SentEvents.Count)
				{
					string e = loops[k].SentEvents[seen[k]++];
					if (e == "More Message")
					{
						if (k == 0) mp.DeliverQuestMessagePart();
						else if (k == 1) mp.DeliverStartQuestMsgPart();
						else mp.DeliverMultiQuestMsgPart();
					}
					else if (e == "Last Message")
					{
						mp.CycleDestinationStartQuestMsg();
					}
					else if (e == "Sub Quests")
					{
						mp.CycleDestinationSubQuestMsg();
					}
				}
			}
			if (panel.m_Root.activeSelf && panel.m_OkButton.activeSelf)
			{
				_pages.Add(panel.m_Message.text);
				panel.m_OkButton.GetComponent<Button>().onClick.Invoke();
			}
			else if (confirm.m_Root.activeSelf)
			{
				confirm.m_OkButton.GetComponent<Button>().onClick.Invoke();
			}
			Run(1);
		}
	}
}

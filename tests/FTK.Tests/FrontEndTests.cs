using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrontEndTests
{
	static uiButtonPromptTag Prompt(uiButtonPromptTag.PromptType _type)
	{
		uiButtonPromptTag tag = new GameObject("Prompt", typeof(RectTransform)).AddComponent<uiButtonPromptTag>();
		tag.transform.SetParent(FTKUI.Instance.m_MainCanvas, false);
		tag.m_PromptType = _type;
		return tag;
	}

	static void Click(Component _button)
	{
		_button.GetComponent<Button>().onClick.Invoke();
	}

	// J73: a yes/no dialog shows its texts over the system canvas with the focus on Yes; Yes runs the close callback
	// then the Yes continuation only, and closing hides the dialog and the canvas it turned on.
	[Fact]
	public void SystemDialogYesRunsTheYesContinuation()
	{
		Host host = Host.Start();
		uiSystemDialog dlg = host.BuildSystemDialog();
		Assert.Same(dlg, uiSystemDialog.Instance);
		Assert.False(dlg.gameObject.activeSelf);
		List<string> done = new List<string>();
		dlg.m_ButtonYes.m_OnSelect = () => done.Add("focus yes");
		uiSystemDialog.Instance.Show("Quit", "Leave the game?", "Unsaved progress is lost", "Yes", "No",
			new ContinueFSM(() => done.Add("yes"), ContinueFSM.WaitClients.Self),
			new ContinueFSM(() => done.Add("no"), ContinueFSM.WaitClients.Self), true, () => done.Add("closed"));
		Assert.True(dlg.gameObject.activeInHierarchy);
		Assert.Equal("Leave the game?", dlg.m_Msg.text);
		Assert.Equal("Unsaved progress is lost", dlg.m_Warning.text);
		Assert.Equal("No", dlg.m_TextNo.text);
		Assert.True(dlg.m_ButtonNo.gameObject.activeSelf);
		Assert.False(dlg.m_InputRoot.gameObject.activeSelf);
		Assert.Same(dlg, FTKInput.Instance.m_CurrentInputFocus);
		Click(dlg.m_ButtonYes);
		Assert.Equal(new[] { "focus yes", "closed", "yes" }, done);
		Assert.False(dlg.gameObject.activeSelf);
		Assert.False(FTKUI.Instance.m_SystemCanvas.activeSelf);
		Assert.Null(FTKInput.Instance.m_CurrentInputFocus);
	}

	// J73: cancel (the input's back action) acts as No; an OK message has no No button and runs its continuation on any close.
	[Fact]
	public void SystemDialogCancelRunsNoAndOkAlwaysContinues()
	{
		Host host = Host.Start();
		uiSystemDialog dlg = host.BuildSystemDialog();
		List<string> done = new List<string>();
		dlg.Show("t", "m", "w", "Yes", "No", new ContinueFSM(() => done.Add("yes"), ContinueFSM.WaitClients.Self),
			new ContinueFSM(() => done.Add("no"), ContinueFSM.WaitClients.Self), false);
		dlg.m_Cancel();
		dlg.Show("t", "Saved.", "", "OK", new ContinueFSM(() => done.Add("ok"), ContinueFSM.WaitClients.Self));
		Assert.False(dlg.m_ButtonNo.gameObject.activeSelf);
		Assert.Null(dlg.m_Cancel);
		dlg.Close();
		Assert.Equal(new[] { "no", "ok" }, done);
	}

	// J73: the text-input dialog hands the typed text to its callback on Yes; No runs the No continuation and not the callback.
	[Fact]
	public void SystemDialogInputHandsTheTypedText()
	{
		Host host = Host.Start();
		uiSystemDialog dlg = host.BuildSystemDialog();
		List<string> done = new List<string>();
		dlg.ShowInput("Rename", "Name:", "Hero", "OK", "Cancel", s => done.Add("input " + s),
			new ContinueFSM(() => done.Add("no"), ContinueFSM.WaitClients.Self), null);
		Assert.True(dlg.m_InputRoot.gameObject.activeSelf);
		Assert.Equal("Hero", dlg.m_InputField.text);
		dlg.m_InputField.text = "Valeria";
		Click(dlg.m_ButtonYes);
		dlg.ShowInput("Rename", "Name:", "", "OK", "Cancel", s => done.Add("input " + s),
			new ContinueFSM(() => done.Add("no"), ContinueFSM.WaitClients.Self), null);
		Click(dlg.m_ButtonNo);
		Assert.Equal(new[] { "input Valeria", "no" }, done);
	}

	// J73: the bug form opens after SerializeGO's delays with the game modes and definitions; Submit fetches a Steam
	// ticket, and once it arrives the report (with the ticket, an empty email as typed) is stored and its id shown in green.
	[Fact]
	public void BugReportIsStoredWithTheSteamTicket()
	{
		Host host = Host.Start();
		uiSystemDialog dlg = host.BuildSystemDialog();
		bool opened = false;
		SerializeGO.Instance.ShowBugForm(() => opened = true);
		host.RunSeconds(0.6f);
		Assert.True(opened);
		Assert.True(dlg.m_BugFormRoot.gameObject.activeInHierarchy);
		Assert.False(dlg.m_DialogRoot.gameObject.activeSelf);
		Assert.Equal("Multiplayer", dlg.m_GameMode.options[1].text);
		Assert.Equal(GameDefinition.Instance.GetDisplayName(), dlg.m_GameDefinition.options[dlg.m_GameDefinition.value].text);
		dlg.m_Description.text = "The boat sank on land.";
		dlg.m_GameMode.value = 2;
		Click(dlg.m_ButtonSubmit);
		host.Run(2);
		Text notice = dlg.m_BugFormRoot.Find("Notice").GetComponent<Text>();
		string id = notice.text.Substring(notice.text.IndexOf("Id: ") + 4);
		JObject report = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(DaltaRiaApi.ReportFolder, id + ".json")))["Report"];
		Assert.Equal("The boat sank on land.", (string)report["m_Description"]);
		Assert.Equal("", (string)report["m_Email"]);
		Assert.Equal("LocalMultiplayer", (string)report["m_GameMode"]);
		Assert.Equal(GameDefinition.Instance.name, (string)report["m_GameDefinition"]);
		Assert.Equal(2 * SteamStandIn.TicketSize, ((string)report["m_AdditionalData"]["authticket"]).Length);
		Assert.True(notice.color.g > notice.color.r);
		Assert.False(dlg.m_ButtonSubmit.m_UnitySelectable.interactable);
		Assert.True(dlg.m_ButtonCloseBug.m_UnitySelectable.interactable);
		Assert.Null(dlg.m_BugReport);
	}

	// J73: asked by another client (the RPC as the master sends it), this client files its own report under the group id.
	[Fact]
	public void AskedClientFilesItsReportUnderTheGroupId()
	{
		Host host = Host.StartNewGame();
		uiSystemDialog dlg = host.BuildSystemDialog();
		uiStartGame.Instance.RPCAllSelf("RequestClientBugReport", "group-7");
		host.RunSeconds(0.6f);
		host.Run(2);
		Text notice = dlg.m_BugFormRoot.Find("Notice").GetComponent<Text>();
		string id = notice.text.Substring(notice.text.IndexOf("Id: ") + 4);
		JObject report = (JObject)JObject.Parse(File.ReadAllText(Path.Combine(DaltaRiaApi.ReportFolder, id + ".json")))["Report"];
		Assert.Equal("group-7", (string)report["m_GroupReportId"]);
		Assert.True(dlg.m_RequestClientBugReport);
	}

	// J73: with Steam not running the report is not sent; the form says so in red and both buttons stay usable.
	[Fact]
	public void BugReportNeedsSteam()
	{
		Host host = Host.Start();
		uiSystemDialog dlg = host.BuildSystemDialog();
		SerializeGO.Instance.ShowBugForm();
		host.RunSeconds(0.6f);
		SteamStandIn.Running = false;
		int stored = Directory.Exists(DaltaRiaApi.ReportFolder) ? Directory.GetFiles(DaltaRiaApi.ReportFolder).Length : 0;
		Click(dlg.m_ButtonSubmit);
		host.Run(2);
		Text notice = dlg.m_BugFormRoot.Find("Notice").GetComponent<Text>();
		Assert.Equal("Sorry, Steam is not running or the game was not launched through Steam", notice.text);
		Assert.Equal(Color.red, notice.color);
		Assert.True(dlg.m_ButtonSubmit.m_UnitySelectable.interactable);
		Assert.Equal(stored, Directory.Exists(DaltaRiaApi.ReportFolder) ? Directory.GetFiles(DaltaRiaApi.ReportFolder).Length : 0);
		Click(dlg.m_ButtonCloseBug);
		Assert.False(dlg.gameObject.activeSelf);
		Assert.False(SerializeGO.Instance.m_BugFormShowing);
	}

	// J75: choosing another language sets the hub's language and PlayerPrefs "Language", stops all sound (music, boat,
	// rain, realm ambience, dioramas) and reloads "FTK_main"; the text lookups now answer in that language.
	[Fact]
	public void NewLanguageStopsSoundAndReloadsTheScene()
	{
		Host host = Host.Start();
		LanguageScreen screen = host.m_LanguageScreen;
		string english = FTKHub.Localized<Google2u.TextMenu>("STR_buttonNewGame");
		GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn = true;
		AudioManager.Instance.m_RealmRTPC[GridEditor.FTK_realm.ID.GuardianForest] = 0.7f;
		FTKInput.Instance.SetFocus(screen);
		Assert.True(screen.gameObject.activeSelf);
		int posted = AkSoundEngine.PostedEvents.Count;
		try
		{
			Click(screen.transform.Find("fr"));
			Assert.Equal(FTKHub.LanguageCode.fr, FTKHub.Instance.m_Language);
			Assert.Equal("fr", PlayerPrefs.GetString("Language"));
			List<string> stops = AkSoundEngine.PostedEvents.GetRange(posted, AkSoundEngine.PostedEvents.Count - posted).ConvertAll(e => e.Name ?? e.EventId.ToString());
			Assert.Equal(new[] { "Stop_menu_amb_plains_lp", "Stop_Music", AK.EVENTS.STOP_AMB_EX_SPC_RAIN.ToString(), "Stop_all_diorama_sound" }, stops);
			Assert.False(GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn);
			Assert.Equal(0f, AudioManager.Instance.m_RealmRTPC[GridEditor.FTK_realm.ID.GuardianForest]);
			Assert.Equal("FTK_main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.NotEqual(english, FTKHub.Localized<Google2u.TextMenu>("STR_buttonNewGame"));
		}
		finally
		{
			PlayerPrefs.DeleteKey("Language");
		}
	}

	// J75: choosing the language already in use only closes the screen: no sound stopped, no reload.
	[Fact]
	public void SameLanguageOnlyCloses()
	{
		Host host = Host.Start();
		LanguageScreen screen = host.m_LanguageScreen;
		FTKInput.Instance.SetFocus(screen);
		int posted = AkSoundEngine.PostedEvents.Count;
		string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		Click(screen.transform.Find("en"));
		Assert.False(screen.gameObject.activeSelf);
		Assert.Null(FTKInput.Instance.m_CurrentInputFocus);
		Assert.Equal(posted, AkSoundEngine.PostedEvents.Count);
		Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.False(PlayerPrefs.HasKey("Language"));
	}

	// J79: a rise animates the main slider at the transition rate with the change slider on the target and the text
	// counting up, ending on the given number; a fall keeps the change slider on the old value; byPass sets at once.
	[Fact]
	public void TransitionBarAnimatesTheChange()
	{
		Host host = Host.Start();
		uiTransitionBar bar = host.BuildTransitionBar();
		Text[] texts = { new GameObject("Hp").AddComponent<Text>() };
		bar.SetValue(0.2f, texts, 2, 10);
		Assert.Equal(0.2f, bar.m_MainSlider.value);
		Assert.Equal("2", texts[0].text);
		Assert.False(bar.m_ChangeSlider.gameObject.activeSelf);
		bar.SetValue(0.8f, texts, 8, 10);
		host.RunSeconds(0.3f);
		Assert.InRange(bar.m_MainSlider.value, 0.45f, 0.6f);
		Assert.Equal(0.8f, bar.m_ChangeSlider.value);
		Assert.True(bar.m_ChangeSlider.gameObject.activeSelf);
		Assert.Equal(Mathf.RoundToInt(10 * bar.m_MainSlider.value).ToString(), texts[0].text);
		host.RunSeconds(0.5f);
		Assert.Equal(0.8f, bar.m_MainSlider.value);
		Assert.Equal("8", texts[0].text);
		Assert.False(bar.m_ChangeSlider.gameObject.activeSelf);
		bar.SetValue(0.5f, texts, 5, 10);
		host.Run(2);
		Assert.Equal(0.8f, bar.m_ChangeSlider.value);
		Assert.True(bar.m_MainSlider.value < 0.8f);
		bar.SetValue(0.3f, texts, 3, 10, true);
		Assert.Equal(0.3f, bar.m_MainSlider.value);
		host.Run(1);
		Assert.Equal("3", texts[0].text);
	}

	// J79: a new value while one is animating replaces it (one step when started, one per frame)
	// instead of running beside it, and the bar ends on the newest number, not on a stale one from the earlier call.
	[Fact]
	public void TransitionBarNewValueReplacesTheRunningOne()
	{
		Host host = Host.Start();
		uiTransitionBar bar = host.BuildTransitionBar();
		Text[] texts = { new GameObject("Hp").AddComponent<Text>() };
		bar.SetValue(0.1f);
		for (int i = 0; i < 6; i++)
		{
			bar.SetValue(0.9f, texts, 9, 10);
			host.Run(1);
		}
		Assert.InRange(bar.m_MainSlider.value, 0.1f + 11 * Host.FrameTime, 0.1f + 13 * Host.FrameTime);
		bar.SetValue(0.2f, texts, 2, 10);
		host.RunSeconds(1.5f);
		Assert.Equal(0.2f, bar.m_MainSlider.value);
		Assert.Equal("2", texts[0].text);
	}

	// J79: a new boat's bar shows its health and follows it on the main canvas, scaled by its distance to the overworld camera.
	[Fact]
	public void BoatBarFollowsTheBoat()
	{
		Host host = Host.StartNewGame();
		HexLand water = GameFlowMC.Instance.m_HexInfoWater[0].m_HexLands[0];
		GameFlowMC.Instance.SpawnBoatHex(water.m_ParentIndex, water.m_Index, (int)GridEditor.FTK_itembase.ID.boat, Color.blue);
		MiniHexBoat boat = (MiniHexBoat)water.m_POI;
		uiBoatHealthOW hud = boat.m_BoathHealthBar;
		boat.m_FullHealth = 4f;
		boat.m_Health = 3f;
		Vector3 at = boat.transform.position;
		RtsCamera.Instance.FollowPosition(at + new Vector3(0f, 2f, 0f), true, false);
		host.Run(1);
		Assert.Same(uiQuestMarkerManager.Instance.transform, hud.transform.parent);
		Assert.Equal(0.75f, hud.m_HealthBar.m_MainSlider.value);
		Assert.Equal(20f / RtsCamera.Instance.Distance, hud.transform.localScale.x, 4);
		Assert.Equal(0f, hud.transform.localPosition.x, 3);
		Assert.Equal(0f, hud.transform.localPosition.y, 3);
		boat.transform.position = at + new Vector3(10f, 0f, 0f);
		host.Run(1);
		Assert.Equal(20f / Vector3.Distance(at + new Vector3(10f, 2f, 0f), OverworldCamera.Instance.transform.position), hud.transform.localScale.x, 4);
		Assert.True(hud.transform.localPosition.x > 0f);
		Assert.Equal(0f, hud.transform.localPosition.y, 3);
		boat.m_Health = 1f;
		host.RunSeconds(1f);
		Assert.Equal(0.25f, hud.m_HealthBar.m_MainSlider.value);
	}

	[Fact]
	public void MouseHidesAfterFiveIdleSeconds()
	{
		Host host = Host.Start();
		MouseVisibility mv = MouseVisibility.Instance;
		host.RunSeconds(4.5f);
		Assert.True(mv.IsMouseVisible());
		host.RunSeconds(0.6f);
		Assert.False(mv.IsMouseVisible());
		FTKInput.Instance.m_StandaloneInputModule.allowMouseInput = false;
		Input.SetMousePosition(new Vector3(100f, 50f, 0f));
		host.Run(1);
		Assert.True(mv.IsMouseVisible());
		Assert.True(mv.m_MouseMoved);
		Assert.True(FTKInput.Instance.m_StandaloneInputModule.allowMouseInput);
		host.RunSeconds(5.1f);
		Assert.False(mv.IsMouseVisible());
		Input.SetMouseButton(1, true);
		host.Run(1);
		Assert.True(mv.IsMouseVisible());
		Input.SetMouseButton(1, false);
		FTKInput.Instance.m_ControllerCursorMode = true;
		host.RunSeconds(6f);
		Assert.True(mv.IsMouseVisible());
		FTKInput.Instance.m_ControllerCursorMode = false;
		mv.ShowMouseCursor(false);
		Assert.False(mv.IsMouseVisible());
	}

	// J77: the master's waiting room opens a public 3-slot Steam lobby carrying the join info, closes the configuration,
	// lists the players (only the others' toggles usable); unticking a player re-sends the list, and Start trims the
	// unticked one and sets up the adventure, without going on while someone was dropped.
	[Fact]
	public void WaitingRoomListsPlayersAndTrimsTheUnticked()
	{
		Host host = Host.Start();
		try
		{
			PhotonNetwork.playerName = "Aldric";
			StartGameFE.WaitingRoom room = host.OpenMultiplayerRoom();
			Assert.Equal("Aldric", room.m_ListRoot.GetComponentInChildren<uiPotentialPlayer>().m_PlayerName.text);
			uiStartGame.Instance.RPC("AddPotentialPlayer", 2, "Bryn");
			room.Show();
			host.Run(1);
			Assert.False(uiStartGame.Instance.m_GameConfig.gameObject.activeSelf);
			Assert.True(room.gameObject.activeSelf);
			Assert.EndsWith(" " + uiStartGame.Instance.m_GameConfig.m_RoomMessage.text, room.m_GameRoomName.text);
			Assert.True(room.m_StartGameButton.gameObject.activeSelf);
			SteamLobby lobby = SteamStandIn.Lobbies[uiStartGame.Instance.m_SteamLobbyID];
			Assert.Equal(3, lobby.MaxMembers);
			Assert.Equal(ELobbyType.k_ELobbyTypePublic, lobby.Type);
			Assert.StartsWith(PhotonNetwork.room.Name + "|", lobby.Data["joininfo"]);
			uiPotentialPlayer[] rows = room.m_ListRoot.GetComponentsInChildren<uiPotentialPlayer>();
			Assert.Equal(new[] { "Aldric", "Bryn" }, System.Array.ConvertAll(rows, r => r.m_PlayerName.text));
			Assert.False(rows[0].m_Toggle.interactable);
			Assert.True(rows[1].m_Toggle.interactable && rows[1].m_Toggle.isOn);
			rows[1].m_Toggle.isOn = false;
			host.Run(1);
			rows = room.m_ListRoot.GetComponentsInChildren<uiPotentialPlayer>();
			Assert.Equal(2, rows.Length);
			Assert.False(rows[1].m_Toggle.isOn);
			room.m_StartGameButton.onClick.Invoke();
			Assert.False(room.gameObject.activeSelf);
			Assert.Single(uiStartGame.Instance.m_PotentialPlayers);
			Assert.NotNull(GameDefinition.Instance.m_StagesArray);
			Assert.DoesNotContain("Continue", uiStartGame.Instance.m_FSM.SentEvents);
			room.Back();
		}
		finally
		{
			// The configuration saved the Multiplayer game type.
			PlayerPrefs.DeleteKey("GameType");
		}
	}

	// J77: the program's start names the player by Steam's persona name; the waiting room lists it.
	[Fact]
	public void WaitingRoomShowsThePlayersName()
	{
		Host host = Host.Start();
		try
		{
			StartGameFE.WaitingRoom room = host.OpenMultiplayerRoom();
			room.Show();
			host.Run(1);
			Assert.Equal(SteamStandIn.PersonaName, room.m_ListRoot.GetComponentInChildren<uiPotentialPlayer>().m_PlayerName.text);
		}
		finally
		{
			PlayerPrefs.DeleteKey("GameType");
		}
	}

	// J76: Multiplayer Create Game connects first and, once connected, makes the room with the player on its list.
	[Fact]
	public void MultiplayerCreateGameMakesTheRoom()
	{
		Host host = Host.Start();
		try
		{
			host.SinglePlayer();
			StartGameFE.GameConfig config = uiStartGame.Instance.m_GameConfig;
			config.m_GameType.value = (int)GameLogic.GameMode.Multiplayer;
			PhotonNetwork.LeaveRoom();
			config.m_CreateGame.onClick.Invoke();
			host.Run(1);
			Assert.True(PhotonNetwork.inRoom);
			Assert.Equal(SteamStandIn.PersonaName, PhotonNetwork.room.CustomProperties["creator"]);
			Assert.Single(uiStartGame.Instance.m_PotentialPlayers);
		}
		finally
		{
			PhotonNetwork.Disconnect();
			PlayerPrefs.DeleteKey("GameType");
			PlayerPrefs.DeleteKey("RoomMsg");
		}
	}

	// J77: without Steam the room still opens, with no lobby; Back closes it, drops the chat box and the master leaves the room.
	[Fact]
	public void WaitingRoomWithoutSteamAndBack()
	{
		Host host = Host.Start();
		try
		{
			SteamStandIn.Running = false;
			StartGameFE.WaitingRoom room = host.OpenMultiplayerRoom();
			room.Show();
			host.Run(1);
			Assert.True(room.gameObject.activeSelf);
			Assert.Empty(SteamStandIn.Lobbies);
			Assert.Equal(0UL, uiStartGame.Instance.m_SteamLobbyID);
			Assert.NotNull(uiChatBox.Instance);
			room.Back();
			host.Run(1);
			Assert.False(room.gameObject.activeSelf);
			Assert.Null(uiChatBox.Instance);
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal("Back", uiStartGame.Instance.m_FSM.SentEvents[uiStartGame.Instance.m_FSM.SentEvents.Count - 1]);
		}
		finally
		{
			// The configuration saved the Multiplayer game type.
			PlayerPrefs.DeleteKey("GameType");
		}
	}

	// J78: the label over the hero shows 0 before the movement roll, the realm's base slots while rolling (plus the
	// successes on the second phase), then the hero's move points, in the hero's colour; it sits above the hero on the
	// main canvas, is pinned to the edge (and clickable) when the hero is off screen, and a click refocuses the camera.
	[Fact]
	public void MovePointLabelFollowsTheHero()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		uiActionPointLabel label = uiActionPointLabel.Instance;
		SlotControl slots = FTKUI.Instance.m_MovementSlots;
		hero.m_CharacterStats.m_ColorMain = new Color(0.25f, 0.5f, 1f);
		hero.SetCameraTarget(true);
		label.Show(hero);
		host.Run(1);
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal(VisualParams.Instance.m_ColorTints.GetColorCorrect(hero.m_CharacterStats.m_ColorMain), label.m_DisplayRoot.GetComponent<Image>().color);
		Assert.Equal("0", label.m_ActionPointText.text);
		int baseSlots = GridEditor.FTK_realmDB.Get(hero.m_HexLand.m_HexInfo.m_Realm).m_BaseSlots;
		slots.m_SlotRolling = true;
		host.Run(1);
		Assert.Equal(baseSlots.ToString(), label.m_ActionPointText.text);
		slots.m_SlotRolling2 = true;
		slots.m_CurrentSuccess = 2;
		host.Run(1);
		Assert.Equal((baseSlots + 2).ToString(), label.m_ActionPointText.text);
		slots.m_HasSlotRolled = true;
		hero.UpdatePlayerAction(3);
		host.Run(1);
		Assert.Equal(hero.m_CharacterStats.m_ActionPoints.ToString(), label.m_ActionPointText.text);
		Assert.Equal(0f, label.transform.localPosition.x, 2);
		Assert.True(label.transform.localPosition.y > 0f);
		Assert.False(label.GetComponent<CanvasGroup>().blocksRaycasts);
		RtsCamera.Instance.FollowPosition(hero.transform.position + new Vector3(-500f, 0f, 0f), true, false);
		host.Run(1);
		Assert.Equal(Screen.width / 2f - VisualParams.Instance.m_ActionPointHBoundary.x, label.transform.localPosition.x);
		Assert.True(label.GetComponent<CanvasGroup>().blocksRaycasts);
		label.OnClick();
		host.Run(1);
		Assert.Equal(hero.transform.position, RtsCamera.Instance.LookAt);
	}

	// J78: the portrait shows only while the hero is hidden, rescaled or waiting to respawn (then with the gravestone),
	// with the same move badge; the name badge shows the HUD portrait, the name and the move points on the hero's turn only.
	[Fact]
	public void PortraitsShowWhenTheHeroIsOffTheMap()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		uiPortraitActionPoint portrait = host.m_PortraitActionPoint;
		uiPortraitAndName badge = host.m_PortraitAndName;
		FTKUI.Instance.m_MovementSlots.m_HasSlotRolled = true;
		Texture face = new Texture2D(8, 8, TextureFormat.ARGB32, false);
		portrait.Show(face, true, hero);
		Assert.False(portrait.gameObject.activeSelf);
		hero.m_Navigator.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		portrait.Show(face, true, hero);
		Assert.True(portrait.gameObject.activeSelf);
		Assert.Same(face, portrait.m_Portrait.texture);
		Assert.False(portrait.m_GraveStone.gameObject.activeSelf);
		Assert.Equal(hero.m_CharacterStats.m_ActionPoints.ToString(), portrait.m_ActionPoint.m_ActionPointText.text);
		hero.m_CharacterStats.m_IsMyTurn = true;
		badge.Show(hero);
		Assert.Equal(hero.m_CharacterStats.m_CharacterName, badge.m_PlayerName.text);
		Assert.Same(hero.m_UIPlayMainHud.m_Portrait.texture, badge.m_RawImage.texture);
		Assert.True(badge.m_ActionPoint.gameObject.activeSelf);
		hero.m_Navigator.localScale = Vector3.one;
		hero.m_WaitForRespawn = true;
		portrait.Show(face, false, hero);
		badge.Show(hero);
		Assert.True(portrait.gameObject.activeSelf);
		Assert.True(portrait.m_GraveStone.gameObject.activeSelf);
		Assert.False(portrait.m_ActionPoint.gameObject.activeSelf);
		Assert.False(badge.m_ActionPoint.gameObject.activeSelf);
		RtsCamera.Instance.FollowPosition(Vector3.zero, true, false);
		portrait.OnClick();
		host.Run(1);
		Assert.Equal(hero.transform.position, RtsCamera.Instance.LookAt);
	}

	// J78, J70 (issues 31, 35): a second hero from the same prefab shows its move points, off-screen portrait and name badge; the
	// game's own hero's avatar is photographed for its portrait; each hero's HUD portrait is streamed by its own camera
	// into its own texture, which the name badge shows.
	[Fact]
	public void SecondHeroShowsItsMovePointsAndTheHeroIsPhotographed()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld second = host.AddHero(GridEditor.FTK_playerGameStart.ID.minstrel, "Second");
		FTKUI.Instance.m_MovementSlots.m_HasSlotRolled = true;
		second.m_Navigator.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		host.m_PortraitActionPoint.Show(second.m_UIPlayMainHud.m_Portrait.texture, true, second);
		Assert.True(host.m_PortraitActionPoint.gameObject.activeSelf);
		second.m_CharacterStats.m_IsMyTurn = true;
		host.m_PortraitAndName.Show(second);
		Assert.Equal(second.m_CharacterStats.m_CharacterName, host.m_PortraitAndName.m_PlayerName.text);
		uiActionPointLabel.Instance.Show(second);
		host.Run(1);
		Assert.Equal(second.m_CharacterStats.m_ActionPoints.ToString(), uiActionPointLabel.Instance.m_ActionPointText.text);
		OffscreenCamera osc = OffscreenCamManager.Instance.GetOSC("portrait", 64, 64);
		osc.Snapshot(host.m_Hero.m_Avatar, new Texture2D(64, 64, TextureFormat.ARGB32, false), "Portrait", CharacterEventListener.DisplayLayer.Overlay, 0, true);
		Assert.Equal(1, osc.GetComponent<Camera>().RenderCount);
		Texture first = host.m_Hero.m_UIPlayMainHud.m_Portrait.texture;
		Assert.True(first.width > 0 && second.m_UIPlayMainHud.m_Portrait.texture.width > 0);
		Assert.NotSame(first, second.m_UIPlayMainHud.m_Portrait.texture);
		Assert.Same(second.m_UIPlayMainHud.m_Portrait.texture, host.m_PortraitAndName.m_RawImage.texture);
		host.m_PortraitAndName.Show(host.m_Hero);
		Assert.Same(first, host.m_PortraitAndName.m_RawImage.texture);
	}

	// J78, J70 (issue 39): each hero's HUD portrait is filmed from its avatar's portrait point (the point on the portrait
	// camera, the avatar's copy under it), with no "No camera transform found" line.
	[Fact]
	public void HeroPortraitsAreFilmedFromTheirPortraitPoints()
	{
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		Host host;
		CharacterOverworld second;
		try
		{
			host = Host.StartNewGame();
			second = host.AddHero(GridEditor.FTK_playerGameStart.ID.minstrel, "Second");
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.DoesNotContain("No camera transform found", log.ToString());
		foreach (CharacterOverworld cow in new[] { host.m_Hero, second })
		{
			OffscreenCamera osc = System.Linq.Enumerable.Single(OffscreenCamManager.Instance.GetComponentsInChildren<OffscreenCamera>(), o => o.m_TargetObject && o.m_TargetObject.GetComponent<CharacterEventListener>().m_CharacterOverworld == cow);
			Transform point = osc.m_TargetObject.transform.parent;
			Assert.Equal("Portrait", point.name);
			Assert.Same(osc.transform, point.parent);
		}
	}

	// J80: a mouse player's prompt is the click/key text before the action; a pad player's shows its model's button
	// picture; the start prompt has no mouse form; in multiplayer a message the current character must close shows "wait".
	[Fact]
	public void ButtonPromptFollowsTheController()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld hero = host.m_Hero;
		uiButtonPromptTag cont = Prompt(uiButtonPromptTag.PromptType.Continue);
		uiButtonPromptTag weapon = Prompt(uiButtonPromptTag.PromptType.WeaponInfo);
		hero.m_IsUseMouse = true;
		cont.Initialize(hero);
		weapon.Initialize(hero);
		Assert.Equal(FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptClick") + " " + FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptContinue"), cont.m_Prefab.m_Text.text);
		Assert.False(cont.m_Prefab.m_Button.gameObject.activeSelf);
		Assert.Equal("Shift + W " + FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptWeaponInfo"), weapon.m_Prefab.m_Text.text);
		hero.m_IsUseMouse = false;
		hero.m_IsUseController = true;
		hero.m_RewiredPlayer = Rewired.ReInput.players.GetPlayer(0);
		hero.m_RewiredPlayer.AddJoystick("Sony DUALSHOCK 4");
		cont.Initialize(hero);
		Assert.Single(cont.GetComponentsInChildren<uiButtonPromptPrefab>());
		Assert.True(cont.m_Prefab.m_Button.gameObject.activeSelf);
		Assert.Same(FTKUI.Instance.m_ControllerIconMaps[uiButtonPromptTag.ControllerModel.Sony].m_Continue, cont.m_Prefab.m_Button.sprite);
		Assert.Equal(FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptContinue"), cont.m_Prefab.m_Text.text);
		uiButtonPromptTag start = Prompt(uiButtonPromptTag.PromptType.StartGame);
		start.Initialize();
		Assert.False(start.m_Prefab.gameObject.activeSelf);
		GameLogic.Instance.m_GameMode = GameLogic.GameMode.Multiplayer;
		MessageCoordinator.Instance.CoordinateMsg(null, MessageCoordinator.MessageType.StoryQuestConfirm);
		cont.Initialize();
		Assert.Equal(FTKHub.Localized<Google2u.TextMenu>("STR_waitRemotePlayer"), cont.m_Prefab.m_Text.text);
		Assert.False(cont.m_Prefab.m_Button.gameObject.activeSelf);
		cont.m_AlwaysLocalPrompt = true;
		cont.Initialize();
		Assert.Equal(FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptClick") + " " + FTKHub.Localized<Google2u.TextMisc>("STR_ButtonPromptContinue"), cont.m_Prefab.m_Text.text);
	}

	// J80: the "(x)" suffix, cleared whenever the button shows again; the end-turn tooltip (usable: the overworld text
	// by whether the difficulty heals at the end of a turn; not usable: the disabled text) and the chaos tooltip (its
	// warning filled with the enemy health % and the chaos hexes).
	[Fact]
	public void ExtraInfoAndHudToolTips()
	{
		Host host = Host.StartNewGame();
		uiButtonExtraInfo info = FTKUI.Instance.m_MainCanvas.GetComponentInChildren<uiBuyMenuHud>(true).m_SellTab.GetComponent<uiButtonExtraInfo>();
		info.transform.parent.gameObject.SetActive(true);
		info.SetExtraInfo("3");
		Assert.Equal("(3)", info.m_ExtraInfo.text);
		info.gameObject.SetActive(false);
		info.gameObject.SetActive(true);
		Assert.Equal("", info.m_ExtraInfo.text);
		uiToolTipChaosLevel chaos = Object.FindObjectOfType<uiToolTipChaosLevel>();
		uiToolTipEndTurn endTurn = uiEndTurnButton.Instance.GetComponent<uiToolTipEndTurn>();
		endTurn.m_EndTurnButton.interactable = true;
		Assert.Equal(FTKHub.Localized<Google2u.TextInfo>("STR_endTurn"), endTurn.GetToolTip());
		Assert.Equal(FTKHub.Localized<Google2u.TextInfo>(GameFlow.Instance.GetGameDifficulty().m_EndTurnHealthGain ? "STR_endTurnInfo" : "STR_endTurnInfoNoHealth"), endTurn.GetMoreToolTip());
		endTurn.m_EndTurnButton.interactable = false;
		endTurn.OnPointerEnter(null);
		Assert.Equal(FTKHub.Localized<Google2u.TextInfo>("STR_endTurnDisabled"), uiToolTipGeneral.gToolTipText);
		Assert.Equal(FTKHub.Localized<Google2u.TextInfo>("STR_endTurnDisabledInfo"), uiToolTipGeneral.gMoreToolTipText);
		Assert.Equal(FTKHub.Localized<Google2u.TextInfo>("STR_chaosMeterInfo"), chaos.GetMoreToolTip());
		GameFlow.Instance.m_Chaos = 2;
		Assert.Equal(FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_BadStatColor, true, "STR_ChaosWarning02 100 0"), chaos.GetMoreToolTip());
	}

	// J81: a new game's first story quest: its start message goes through the coordinator; the presenter shows its
	// TextStory pages filled with the quest's values (the last with the objective), pans to the destination, reveals it
	// and commences the quest, then the confirm box ends it and the quest check goes on; the complete message hands its
	// GameCode page to GameEventManager.
	[Fact]
	public void PresenterShowsStoryPagesAndHandsOnGameCode()
	{
		Host host = Host.StartFlowGame();
		GridEditor.FTK_storyQuest act1 = GameDefinition.Instance.m_Stages["ActI"].GetComponentInChildren<StoryQuest>().m_Data;
		StoryEvent.Event code = new StoryEvent.Event { m_Talker = GridEditor.FTK_talkingHead.ID.GameCode };
		code.m_Dialogues.Add(new StoryEvent.Dialogue("CompletedActI"));
		act1.m_CompleteEvents = new List<StoryEvent.Event> { code, act1.m_StartEvents[0] };
		GameEventManager gem = GameEventManager.Instance;
		Quest quest = gem.m_CurrentQuest;
		HexLand dest = quest.m_Destination.GetHexLand();
		Assert.Null(MessageCoordinator.Instance.m_Current);
		string page1 = string.Format(FTKHub.Localized<Google2u.TextStory>("STR_KV_Act1QueenStart1"), quest.m_MessageParams);
		string page2 = string.Format(FTKHub.Localized<Google2u.TextStory>("STR_KV_Act1QueenStart2"), quest.m_MessageParams);
		Assert.Equal(new[] { page1, FTKUI.GetPortraitMessageObjectiveString(page2, FTKHub.Localized<Google2u.TextMisc>("STR_QuestObjectives"), quest.GetLocalizedOneLineDesc()) }, host.m_StoryPages);
		Assert.Contains(dest.m_POI.GetPOIDisplayValue(), page2);
		Assert.True(dest.m_IsRevealed);
		Assert.Equal(GameFlow.Instance.m_RoundCount, quest.m_CommenceAtRound);
		Assert.Equal("Continue", gem.m_CheckQuestStatusFSM.SentEvents[gem.m_CheckQuestStatusFSM.SentEvents.Count - 1]);
		Assert.False(FTKUI.Instance.IsModal);

		List<string> pages = new List<string>();
		gem.ShowQuestCompleteMessage(quest);
		host.PlayMessages(pages);
		Assert.Equal(new[] { page1, page2 }, pages);
		host.RunSeconds(2f);
		Assert.Same(GameLogic.Instance.GetSpecificDungeon(GridEditor.FTK_dungeonEncounter.ID.Harazuel).m_FollowHelper, PoiFollowHelper.s_CameraTarget);
	}

	// J81 (issue 30): a story page with no talker leaves {2} empty: a new game logs no "STR_None" lookups.
	[Fact]
	public void NewGameLooksUpNoNoneTalker()
	{
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try
		{
			Host.StartNewGame();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.DoesNotContain("STR_None", log.ToString());
	}

	// J81: a reward-choice message opens the choose-reward menu with the table's options; the pick
	// closes the message and reaches its continuation, which applies it.
	[Fact]
	public void RewardChoiceMessageOpensTheMenu()
	{
		Host host = Host.StartNewGame();
		int life = GameFlow.Instance.m_LifePool;
		bool done = false;
		ContinueFSM accept = new ContinueFSM((object v) => uiChooseRewardMenu.AcceptChooseReward(v, new ContinueFSM(() => done = true, ContinueFSM.WaitClients.Self)), ContinueFSM.WaitClients.Self);
		MessageCoordinator.Instance.CoordinateMsg(accept, MessageCoordinator.MessageType.ChooseReward, "Choose", GridEditor.FTK_chooseReward.ID.CultDevice1);
		Assert.True(FTKUI.Instance.m_ChooseRewardMenu.gameObject.activeSelf);
		Assert.Equal("Choose", FTKUI.Instance.m_ChooseRewardMenu.m_DisplayTitle.text);
		host.ClickReward(string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardLife"), 1));
		Assert.True(done);
		Assert.Equal(life + 1, GameFlow.Instance.m_LifePool);
		Assert.Null(MessageCoordinator.Instance.m_Current);
		Assert.False(FTKUI.Instance.m_ChooseRewardMenu.gameObject.activeSelf);
	}
}

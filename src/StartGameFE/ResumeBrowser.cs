/*
 * Lists saved runs newest first and lets the player resume or delete one. RefreshGameList builds a
 * RunInfo and a ResumeEntry row for each readable save. m_RunInfo holds the selection, which
 * RefreshGameDetail turns into info text, a screenshot and controller navigation, and
 * RefreshButton turns into button state. ClearList destroys the rows before the screen closes or
 * rebuilds. Saves from one specific old version can be selected and deleted but not started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GridEditor;
using Google2u;
using UnityEngine;
using UnityEngine.UI;
namespace StartGameFE
{
	public class ResumeBrowser : uiScreen
	{
		public Transform m_ResumeRoot;

		public ResumeEntry m_ResumeEntryPrefab;

		public Button m_StartButton;

		public Button m_BackButton;

		public Button m_DeleteButton;

		public Button m_OldGameButton;

		public RawImage m_Screenshot;

		public Text m_InfoText;

		public CanvasGroup m_CanvasGroup;

		public Text m_ErrorText;

		[NonSerialized]
		public RunInfo m_RunInfo;

		/// <summary>
		/// Matches the rows under m_ResumeRoot: index order is the on-screen order, with the newest
		/// save at index 0.
		/// </summary>
		private List<RunInfo> m_RunInfos = new List<RunInfo>();
		/// <summary>
		/// Pairs a save path with its header and, once the row exists, the row that shows it;
		/// selection and deletion reach the row through this link.
		/// </summary>
		public class RunInfo
		{
			public string m_Filename;

			public GameSerialize.GameInfo m_GameInfo;

			public ResumeEntry m_ResumeEntry;

			public RunInfo(string _fn, GameSerialize.GameInfo _gameInfo, ResumeEntry _re)
			{
				m_Filename = _fn;
				m_GameInfo = _gameInfo;
				m_ResumeEntry = _re;
			}
		}

		public override void Show()
		{
			base.Show();
			// A fresh texture sized to the image's rect is made on each show, and
			// RefreshGameDetail later loads the screenshot into it.
			m_Screenshot.texture = new Texture2D((int)m_Screenshot.rectTransform.rect.width, (int)m_Screenshot.rectTransform.rect.height, TextureFormat.ARGB32, true);
			ClearList();
			m_ErrorText.text = string.Empty;
			m_CanvasGroup.interactable = true;
			m_Cancel = OnBack;
			RefreshGameList();
			m_RunInfo = null;
			// The newest save starts selected; with no saves the selection stays null, so Start
			// and Delete get disabled.
			if (m_RunInfos.Count > 0)
			{
				m_RunInfo = m_RunInfos[0];
			}
			RefreshGameDetail();
			RefreshButton(m_RunInfo != null);
		}

		private static bool IsOldVersion(string _s)
		{
			// Only an exact match of this version string counts as old; any other value, earlier
			// or later, is treated as current.
			return _s == "1.2.6";
		}

		public void RefreshGameList()
		{
			ClearList();
			string[] files = Directory.GetFiles(uiStartGame.GetSavePathSlash(), "*.run");
			foreach (string file in files)
			{
				GameSerialize.GameInfo gameInfo = GameSerialize.GetGameInfo(file);
				// Only *.run files are read, and a file for which GetGameInfo returns null gets no
				// row.
				if (gameInfo != null)
				{
					RunInfo item = new RunInfo(file, gameInfo, null);
					m_RunInfos.Add(item);
				}
			}
			// Sorts in descending order of save time: comparing y with x puts the latest save
			// first.
			m_RunInfos.Sort((RunInfo x, RunInfo y) => y.m_GameInfo.m_SaveTime.CompareTo(x.m_GameInfo.m_SaveTime));
			foreach (RunInfo runInfo in m_RunInfos)
			{
				ResumeEntry resumeEntry = UnityEngine.Object.Instantiate(m_ResumeEntryPrefab);
				// Rows are parented in sorted order, so the visual order matches m_RunInfos;
				// passing false keeps the prefab's local layout.
				resumeEntry.transform.SetParent(m_ResumeRoot, false);
				resumeEntry.Set(runInfo);
				runInfo.m_ResumeEntry = resumeEntry;
			}
			UpdateSelectables();
		}
		public void RefreshGameDetail()
		{
			if (m_RunInfo == null)
			{
				m_StartButton.interactable = false;
				m_InfoText.gameObject.SetActive(false);
				m_Screenshot.gameObject.SetActive(false);
				UpdateSelectables();
			}
			else
			{
				bool isCurrent = !IsOldVersion(m_RunInfo.m_GameInfo.m_Version);
				m_StartButton.interactable = isCurrent;
				uiItemIcon.SetNavigatePairUpDown(m_BackButton.transform, m_RunInfos[0].m_ResumeEntry.transform);
				RunInfo previous = null;
				// Walks the rows in list order, clearing every highlight and chaining each row's
				// button vertically to the next one; only current-version rows get a sideways link
				// to Start.
				foreach (RunInfo runInfo in m_RunInfos)
				{
					runInfo.m_ResumeEntry.SetSelected(_b: false);
					if (!IsOldVersion(runInfo.m_GameInfo.m_Version))
					{
						uiItemIcon.SetNavigatePairLeftRight(runInfo.m_ResumeEntry.m_Button.transform, m_StartButton.transform);
					}
					if (previous != null)
					{
						uiItemIcon.SetNavigatePairUpDown(previous.m_ResumeEntry.m_Button.transform, runInfo.m_ResumeEntry.m_Button.transform);
					}
					previous = runInfo;
				}
				m_RunInfo.m_ResumeEntry.SetSelected(_b: true);
				if (isCurrent)
				{
					uiItemIcon.SetNavigatePairLeftRight(m_RunInfo.m_ResumeEntry.m_Button.transform, m_StartButton.transform);
					// After the loop, previous is the last row, so moving down from it reaches
					// Start for a startable save or Back for an old one.
					uiItemIcon.SetNavigatePairUpDown(previous.m_ResumeEntry.transform, m_StartButton.transform);
				}
				else
				{
					uiItemIcon.SetNavigatePairUpDown(previous.m_ResumeEntry.transform, m_BackButton.transform);
				}
				UpdateSelectables();
				m_InfoText.gameObject.SetActive(true);
				GameDefinition gameDefinition = GameDefManager.Instance.m_GameDefinitions[m_RunInfo.m_GameInfo.m_GameDefinition];
				string displayName = gameDefinition.GetDisplayName();
				FTK_gameDifficulty.ID diff = m_RunInfo.m_GameInfo.m_Diff;
				string info = string.Format("{0} - {1}\n", displayName, FTK_gameDifficultyDB.GetDB().GetEntry(diff).GetDisplayName());
				// Whole hours, minutes and seconds: 90000 seconds (25 h) shows as 25:00:00.
				TimeSpan timeSpan = TimeSpan.FromSeconds(m_RunInfo.m_GameInfo.m_Duration);
				string playtimeFormat = FTKHub.Localized<TextMenu>("STR_loadgamePlaytime");
				string playtime = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
				// The stored day is zero-based and is shown one-based, so day 0 reads as day 1;
				// the localized format receives the day as {0} and the playtime as {1}.
				info += string.Format(playtimeFormat, m_RunInfo.m_GameInfo.m_GameDay + 1, playtime);
				if (m_RunInfo.m_GameInfo.m_PlayedWith != null)
				{
					for (int i = 0; i < m_RunInfo.m_GameInfo.m_PlayedWith.Length; i++)
					{
						string playerName = m_RunInfo.m_GameInfo.m_PlayedWith[i];
						// The class and level arrays can be shorter than the names array, and a
						// missing entry shows as empty text; for example, two names with one class
						// give the second line an empty class.
						string className = ((i < m_RunInfo.m_GameInfo.m_PlayedWithClass.Length) ? FTK_playerGameStartDB.Get(m_RunInfo.m_GameInfo.m_PlayedWithClass[i]).GetDisplayName() : string.Empty);
						string level = ((i < m_RunInfo.m_GameInfo.m_PlayedWithLevel.Length) ? m_RunInfo.m_GameInfo.m_PlayedWithLevel[i].ToString() : string.Empty);
						string levelLabel = FTKHub.Localized<TextMenu>("STR_level");
						info += string.Format("\n{0} - {1}, {2} {3}", playerName, className, levelLabel, level);
					}
				}
				m_InfoText.text = info;
				string[] extensions = new string[2]
				{
					".jpg",
					".png"
				};
				Texture2D texture;
				// LoadImage replaces the texture's contents and resizes it to the image, so the
				// size set in Show is only a starting point.
				texture = (Texture2D)uiStartGame.Instance.m_ResumeBrowser.m_Screenshot.texture;
				bool found;
				found = false;
				// Looks for an image beside the save with the same name, trying .jpg before .png;
				// the first file that exists is used, and the panel is hidden if neither does.
				foreach (string extension in extensions)
				{
					string imagePath = m_RunInfo.m_Filename.Replace(".run", extension);
					if (File.Exists(imagePath))
					{
						byte[] data;
						data = File.ReadAllBytes(imagePath);
						texture.LoadImage(data);
						uiStartGame.Instance.m_ResumeBrowser.m_Screenshot.gameObject.SetActive(true);
						found = true;
						break;
					}
				}
				if (!found)
				{
					uiStartGame.Instance.m_ResumeBrowser.m_Screenshot.gameObject.SetActive(false);
				}
			}
		}
		public void RefreshButton(bool _selectButton)
		{
			// Delete works for any selected save, while the old-game button appears only for old
			// saves and takes Start's place in the left/right chain.
			if (m_RunInfo != null)
			{
				bool isCurrent = !IsOldVersion(m_RunInfo.m_GameInfo.m_Version);
				m_StartButton.interactable = isCurrent;
				m_DeleteButton.interactable = true;
				if (isCurrent)
				{
					m_OldGameButton.gameObject.SetActive(false);
					uiItemIcon.SetNavigatePairLeftRight(m_BackButton.transform, m_StartButton.transform);
					uiItemIcon.SetNavigatePairLeftRight(m_StartButton.transform, m_DeleteButton.transform);
				}
				else
				{
					m_OldGameButton.gameObject.SetActive(true);
					uiItemIcon.SetNavigatePairLeftRight(m_BackButton.transform, m_DeleteButton.transform);
				}
				// Focus moves to Start only when the caller asks and the save can be started.
				if (_selectButton && isCurrent)
				{
					FTKInput.SetSelected(m_StartButton.GetComponent<FTKSelectable>());
				}
				// Moving up from Back, Start or Delete returns to the selected row.
				uiItemIcon.SetNavigate(m_BackButton.transform, uiItemIcon.NavDir.up, m_RunInfo.m_ResumeEntry.transform);
				if (isCurrent)
				{
					uiItemIcon.SetNavigate(m_StartButton.transform, uiItemIcon.NavDir.up, m_RunInfo.m_ResumeEntry.transform);
				}
				else
				{
					uiItemIcon.SetNavigatePairUpDown(m_BackButton.transform, m_OldGameButton.transform);
				}
				uiItemIcon.SetNavigate(m_DeleteButton.transform, uiItemIcon.NavDir.up, m_RunInfo.m_ResumeEntry.transform);
			}
			else
			{
				m_OldGameButton.gameObject.SetActive(false);
				m_StartButton.interactable = false;
				m_DeleteButton.interactable = false;
				if (_selectButton)
				{
					uiItemIcon.SetNavigatePairUpDown(null, m_BackButton.transform);
				}
				uiItemIcon.SetNavigatePairUpDown(null, m_BackButton.transform);
				uiItemIcon.SetNavigatePairUpDown(null, m_StartButton.transform);
				uiItemIcon.SetNavigatePairUpDown(null, m_DeleteButton.transform);
			}
		}

		public void OnStart()
		{
			ClearList();
			FTKInput.Instance.Close(this);
			// ClearList has destroyed the rows, but m_RunInfo still holds its RunInfo, so the
			// filename and header stay readable.
			uiStartGame.Instance.m_ResumeFilename = m_RunInfo.m_Filename;
			// The save's type, definition, room name, difficulty and player count are copied into
			// PlayerPrefs before the state machine moves on with the resume flag set.
			PlayerPrefs.SetInt("GameType", (int)m_RunInfo.m_GameInfo.m_GameType);
			PlayerPrefs.SetString("GameDef", m_RunInfo.m_GameInfo.m_GameDefinition);
			PlayerPrefs.SetString("RoomMsg", m_RunInfo.m_GameInfo.m_GameRoomName);
			PlayerPrefs.SetInt("GameDiff", (int)m_RunInfo.m_GameInfo.m_Diff);
			PlayerPrefs.SetInt("PlayerCount", m_RunInfo.m_GameInfo.m_PlayedWith.Length);

			uiStartGame.Instance.m_GameConfig.m_IsResume = true;
			uiStartGame.Instance.m_FSM.SendEvent("ConfigResume");
		}

		public void OnNew()
		{
			ClearList();
			FTKInput.Instance.Close(this);
			// Sends the same event as OnStart, but with an empty resume filename and the resume
			// flag cleared.
			uiStartGame.Instance.m_ResumeFilename = string.Empty;
			uiStartGame.Instance.m_GameConfig.m_IsResume = false;
			uiStartGame.Instance.m_FSM.SendEvent("ConfigResume");
		}
		private void ClearList()
		{
			foreach (RunInfo runInfo in m_RunInfos)
			{
				UnityEngine.Object.Destroy(runInfo.m_ResumeEntry.gameObject);
			}
			m_RunInfos.Clear();
		}
		public void OnBack()
		{
			ClearList();
			FTKInput.Instance.Close(this);
			uiStartGame.Instance.m_FSM.SendEvent("Back");
		}
		public void OnDelete()
		{
			string title = FTKHub.Localized<TextMenu>("STR_deleteSaveGame");
			string info = FTKHub.Localized<TextMenu>("STR_deleteSaveGame2");
			// Yes continues into DeleteConfirm; No continues with no callback and leaves the save
			// in place.
			uiSystemDialog.Instance.Show(title, info, string.Empty, FTKHub.Localized<TextMenu>("STR_buttonYes"), FTKHub.Localized<TextMenu>("STR_buttonNo"), new ContinueFSM(DeleteConfirm, ContinueFSM.WaitClients.Self), new ContinueFSM(ContinueFSM.WaitClients.Self));
		}

		private void DeleteConfirm()
		{
			GameLogic.DeleteSaveFile(m_RunInfo.m_Filename);
			// The index is taken before removal, so afterwards it points at the next older save.
			// For example, deleting index 2 of 3 clamps to 1, and deleting the only save gives -1,
			// which clears the selection.
			int index = m_RunInfos.FindIndex((RunInfo x) => x == m_RunInfo);
			m_RunInfos.Remove(m_RunInfo);
			UnityEngine.Object.Destroy(m_RunInfo.m_ResumeEntry.gameObject);
			UpdateSelectables();
			if (index >= m_RunInfos.Count)
			{
				index = m_RunInfos.Count - 1;
			}
			if (index >= 0)
			{
				m_RunInfo = m_RunInfos[index];
				m_RunInfo.m_ResumeEntry.SetSelected(_b: true);
				RefreshButton(_selectButton: false);
				FTKInput.SetSelected(m_RunInfo.m_ResumeEntry.m_Button.GetComponent<uiFTKButton>());
			}
			else
			{
				m_RunInfo = null;
				RefreshButton(_selectButton: true);
			}
			// Rebuilds navigation and details for the new selection, or hides them when no save
			// remains.
			RefreshGameDetail();
		}
		public void OnOldSaveMsg()
		{
			Application.OpenURL("http://steamcommunity.com/games/527230/announcements/detail/1462967305539888585");
		}
	}
}

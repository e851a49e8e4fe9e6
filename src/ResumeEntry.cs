/*
 * Shows one saved run as a row in the resume list. Set copies the run's filename and header, fills
 * the title and local save-time labels, and clears the highlight. OnClick makes this row the
 * browser's selection: it unhighlights the previous row through its RunInfo back-reference, then
 * refreshes the browser's details and buttons.
 */
using System;
using GridEditor;
using StartGameFE;
using UnityEngine;
using UnityEngine.UI;
public class ResumeEntry : MonoBehaviour
{
	public Text m_MainText;

	public Text m_DateTime;

	public Button m_Button;

	public Transform m_Selected;

	[NonSerialized]
	public string m_ResumeFile;

	[NonSerialized]
	public GameSerialize.GameInfo m_GameInfo;

	[NonSerialized]
	public ResumeBrowser.RunInfo m_RunInfo;
	public void Set(ResumeBrowser.RunInfo _runInfo)
	{
		m_RunInfo = _runInfo;
		m_ResumeFile = _runInfo.m_Filename;
		m_GameInfo = _runInfo.m_GameInfo;
		GameDefinition gameDefinition = GameDefManager.Instance.m_GameDefinitions[m_GameInfo.m_GameDefinition];
		string autoSaveText = string.Empty;
		if (m_GameInfo.m_IsAutoSave)
		{
			autoSaveText = string.Format(" ({0})", FTKHub.Localized<Google2u.TextMenu>("STR_gameAutoSave"));
		}
		// The title reads definition - difficulty, then the game type name, plus the auto-save
		// suffix when the save is an auto-save.
		m_MainText.text = string.Format("{0} - {1}\n{2}{3}", gameDefinition.GetDisplayName(), FTK_gameDifficultyDB.GetDB().GetEntry(m_GameInfo.m_Diff).GetDisplayName(), uiStartGame.Instance.m_GameTypeNames[(int)m_GameInfo.m_GameType], autoSaveText);
		DateTime saveTime = m_GameInfo.m_SaveTime.ToLocalTime();
		m_DateTime.text = saveTime.ToShortDateString() + " " + saveTime.ToShortTimeString();
		SetSelected(_b: false);
	}
	public void SetSelected(bool _b)
	{
		m_Selected.gameObject.SetActive(_b);
	}
	public void OnClick()
	{
		// This is null when nothing is selected yet; clicking the row that is already selected
		// unhighlights it and then highlights it again at the end.
		if (uiStartGame.Instance.m_ResumeBrowser.m_RunInfo != null)
		{
			uiStartGame.Instance.m_ResumeBrowser.m_RunInfo.m_ResumeEntry.SetSelected(_b: false);
		}
		uiStartGame.Instance.m_ResumeBrowser.m_RunInfo = m_RunInfo;
		uiStartGame.Instance.m_ResumeBrowser.RefreshGameDetail();
		uiStartGame.Instance.m_ResumeBrowser.RefreshButton(_selectButton: true);
		SetSelected(_b: true);
	}
}

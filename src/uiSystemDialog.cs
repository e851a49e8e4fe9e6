/*
 * Drives one shared modal window that switches between a yes/no or single-button message dialog, a
 * text-input prompt, a key-remap prompt and a bug-report form. Each Show variant fills the texts,
 * stores the yes and no ContinueFSM continuations and an optional close callback, shows the right
 * child root through SetMode, and then hands input focus to the window through FTKInput. OnClosed
 * is the close handler: it runs the close callback first and then resumes the yes or no
 * continuation, as chosen by m_YesClicked. OnPreSetFocus turns the system canvas on when needed,
 * and OnClose turns it off again only in that case. The bug form first fetches a Steam auth
 * ticket, then submits the report asynchronously and shows the outcome in its notice text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Newtonsoft.Json;
using Rewired;  

public class uiSystemDialog : FTKInputFocus, OnOffManager.ISingleton {
    /// <summary>
    /// Set only by InitializeSingleton; Instance returns it as is, so it stays null until that
    /// call.
    /// </summary>
    private static uiSystemDialog guiSystemDialog;

    // Opaque background object that hides the dialog (so that we don't need it for character sel)
    [SerializeField]
    private Image m_WindowBg;

    // The sizing components for the background object
    [SerializeField]
    private ContentSizeFitter m_ContentSizeFitter;
    [SerializeField]
    private VerticalLayoutGroup m_VerticalLayoutGroup;

    public Transform m_DialogRoot;
    public Transform m_BugFormRoot;

    public uiFTKButton m_ButtonYes;
    public uiFTKButton m_ButtonNo;
    public Text m_TextYes;
    public Text m_TextNo;

    public Text m_Msg;
    public Text m_Title;
    public Text m_Warning;

    public Transform m_InputRoot;
    public FTKInputFieldSelectable m_InputField;
    public Text m_InputLabel;

    // Bug form stuff
    [SerializeField]
    private Text m_BugFormNoticeText;

    public FTKInputFieldSelectable m_Email;
    public FTKInputFieldSelectable m_Description;

    public uiFTKButton m_ButtonSubmit;
    public uiFTKButton m_ButtonCloseBug;

    public Dropdown m_GameMode;
    public Dropdown m_GameDefinition;
    
    public bool m_RequestClientBugReport = true;

    public bool m_IsCreateCharacterUI;
    public uiQuickPlayerCreate m_CreateCharUI; 

    ContinueFSM m_CFSMYes;
    ContinueFSM m_CFSMNo;

    Action m_OnCloseCallback;
    Action<string> m_InputCallback;

    public FTKBugReport m_BugReport;

    /// <summary>
    /// Records whether the system canvas was already active when focus arrived, so OnClose hides
    /// the canvas only if this dialog switched it on.
    /// </summary>
    bool m_WasSystemOn;
    /// <summary>
    /// Picks which continuation OnClosed resumes. The two-button and input variants reset it to
    /// false, so closing without OnYes resumes the no branch.
    /// </summary>
    bool m_YesClicked;
    /// <summary>
    /// Gates OnYes and OnNo, which do nothing while the bug form is showing.
    /// </summary>
    private uiSystemDialog.Mode m_Mode;

    public static uiSystemDialog Instance
    {
	    get { return guiSystemDialog; }
    }

    /// <summary>
    /// Registers the instance and hides the window until a Show method gives it focus.
    /// </summary>
    public void InitializeSingleton()
    {
	    guiSystemDialog = this;
	    gameObject.SetActive(false);
    }

    public override void OnPreSetFocus()
    {
	    base.OnPreSetFocus();

	    // Captured before activating anything, so the value reflects the canvas state from before
	    // this dialog opened.
	    m_WasSystemOn = FTKUI.Instance.m_SystemCanvas.gameObject.activeInHierarchy;
	    if (!m_WasSystemOn)
	    {
		    FTKUI.Instance.m_SystemCanvas.gameObject.SetActive(true);
	    }
	    gameObject.SetActive(true);
    }

    public void SetCreateCharacterUI(bool _bool, uiQuickPlayerCreate _qc = null)
    {
	    m_IsCreateCharacterUI = _bool;
	    m_CreateCharUI = _qc;
    }

    /// <summary>
    /// Sets the input mode before focus is taken. A character-creation dialog whose claimed device
    /// is a controller uses SimulNav. A character-creation dialog without one uses SystemUI in
    /// single player and SystemDialogMouse otherwise. Any other dialog uses SystemUI.
    /// </summary>
    void CheckCreateChar()
    {
	    if (m_IsCreateCharacterUI)
	    {
		    if(m_CreateCharUI && m_CreateCharUI.m_ClaimDevice.m_Type == AssignDevice.Type.Controller)
			    m_InputMode = FTKInput.InputMode.SimulNav;
		    else
			    m_InputMode = (GameLogic.Instance.IsSinglePlayer()) ? FTKInput.InputMode.SystemUI : FTKInput.InputMode.SystemDialogMouse;
		}
	    else
	    {
		    m_InputMode = FTKInput.InputMode.SystemUI;
	    }
    }

    public void CreateBugReport()
    {
	    m_BugReport = new FTKBugReport();
    }

    public void ShowBugForm()
    {
	    ShowBugForm(null);
    }

    public void ShowBugForm(Action pAfterOpen)
    {
	    // Both continuations are cleared so that a leftover dialog continuation cannot run from
	    // CancelBugForm or OnClosed.
	    m_CFSMYes = null;
	    m_CFSMNo = null;
	    SetMode(Mode.BugForm);
	    m_InputRoot.gameObject.SetActive(false);
	    m_GameMode.ClearOptions();

	    m_InputCallback = null;
	    // The current game mode, cast to int, is used as the dropdown index. Submit maps the index
	    // back by position in the enum's value array, so the name list must follow enum order.
	    FTKUtil.FillDropdown(m_GameMode, uiStartGame.Instance.m_GameTypeNames, FTKLocalizationUI.TableName.None,  (int)GameLogic.Instance.m_GameMode);

	    m_GameDefinition.ClearOptions();
	    // The definitions are copied into a list so that the option order and IndexOf use the same
	    // sequence. Submit finds the chosen definition again by its localized display name.
	    List<GameDefinition> gameDefs = new List<GameDefinition>(GameDefManager.Instance.m_GameDefinitions.Values);
	    foreach (GameDefinition gameDef in gameDefs)
	    {
		    string gameDefName = FTKHub.Localized<Google2u.TextMenu>(gameDef.m_DisplayName);
		    m_GameDefinition.options.Add(new Dropdown.OptionData(gameDefName));
	    }
	    m_GameDefinition.value = gameDefs.IndexOf(GameDefinition.Instance);
	    m_GameDefinition.RefreshShownValue();


	    // Focus starts on the submit button, and no close handler is passed here.
	    FTKInput.Instance.SetFocus(this, m_ButtonSubmit, true, null);

	    if (pAfterOpen != null)
	    {
		    pAfterOpen();
	    }
    }

    /// <summary>
    /// Switches the background image and the layout components that size it, all together.
    /// </summary>
    private void ShowBackground(bool _on)
    {
	    m_WindowBg.enabled = _on;
	    m_VerticalLayoutGroup.enabled = _on;
	    m_ContentSizeFitter.enabled = _on;
    }

    /// <summary>
    /// Any mode other than Dialog shows the bug form. m_SelectableParent follows whichever root is
    /// visible.
    /// </summary>
    private void SetMode(Mode _mode)
    {
	    m_Mode = _mode;

	    switch (_mode)
	    {
		    case Mode.Dialog:
			    m_DialogRoot.gameObject.SetActive(true);
			    m_BugFormRoot.gameObject.SetActive(false);
			    m_SelectableParent = m_DialogRoot;
			    break;

		    case Mode.BugForm:
		    default:
			    m_DialogRoot.gameObject.SetActive(false);
			    m_BugFormRoot.gameObject.SetActive(true);
			    m_SelectableParent = m_BugFormRoot;
			    break;
	    }
    }

    /// <summary>
    /// Two-button confirm dialog. _defaultYes chooses which button starts with focus, and cancel
    /// input maps to OnNo.
    /// </summary>
    public void Show( string _title, string _msg, string _warning, string _yesStr, string _noStr, ContinueFSM _yes, ContinueFSM _no, bool _defaultYes = true, Action _closeCallback = null )
    {
	    CheckCreateChar();

	    // In SimulNav the close handler is set through m_CloseCallback, because SetSimulNavFocus
	    // below receives no callback.
	    if (m_InputMode == FTKInput.InputMode.SimulNav)
		    m_CloseCallback = new Action(OnClosed);

	    m_Title.text = _title;
	    m_Msg.gameObject.SetActive(true);
	    m_Warning.gameObject.SetActive(true);
	    m_Msg.text   = _msg;
	    m_Warning.text = _warning;
	    m_ButtonYes.gameObject.SetActive(true);
	    m_ButtonNo.gameObject.SetActive(true);
	    m_CFSMYes    = _yes;
	    m_CFSMNo     = _no;
	    m_TextYes.text = _yesStr;
	    m_TextNo.text = _noStr;
	    m_Cancel = OnNo;
	    SetMode(Mode.Dialog);
	    m_InputRoot.gameObject.SetActive(false);
	    m_OnCloseCallback = _closeCallback;
	    m_InputCallback = null;

	    // Starts false, so a close that does not come through OnYes resumes _no.
	    m_YesClicked = false;

	    if (m_InputMode == FTKInput.InputMode.SimulNav)
	    {
		    // m_CreateCharUI is non-null here, because CheckCreateChar picks SimulNav only when it
		    // is set.
		    SetSimulNavFocus(m_CreateCharUI, m_CreateCharUI.m_RewiredPlayer);
	    }
	    else
	    {
		    FTKInput.Instance.SetFocus(this, _defaultYes ? m_ButtonYes : m_ButtonNo, true, OnClosed);
	    }
    }

    /// <summary>
    /// Single-button variant: the no button is hidden and there is no cancel action.
    /// </summary>
    public void Show( string _title, string _msg, string _warning, string _yesStr, ContinueFSM _ok, Action _closeCallback = null )
    {
	    CheckCreateChar();

	    if (m_InputMode == FTKInput.InputMode.SimulNav)
		    m_CloseCallback = new Action(OnClosed);

        m_Title.text = _title;
        m_Msg.gameObject.SetActive(true);
        m_Warning.gameObject.SetActive(true);
        m_Msg.text = _msg; 
        m_Warning.text = _warning;
        m_TextYes.text = _yesStr;
        m_ButtonYes.gameObject.SetActive(true);
        m_ButtonNo.gameObject.SetActive(false);
        m_CFSMYes = _ok;
        m_CFSMNo = null;
        m_Cancel = null;
        SetMode(Mode.Dialog);
        m_InputRoot.gameObject.SetActive(false);
        m_OnCloseCallback = _closeCallback;
        m_InputCallback = null;

	    // Preset to true because _ok is the only continuation, so closing by any path resumes it.
	    m_YesClicked = true;

	    if (m_InputMode == FTKInput.InputMode.SimulNav)
	    {
		    SetSimulNavFocus(m_CreateCharUI, m_CreateCharUI.m_RewiredPlayer);
	    }
	    else
	    {
		    FTKInput.Instance.SetFocus(this, m_ButtonYes, true, OnClosed);
	    }
    }

    /// <summary>
    /// Text prompt. The yes continuation wraps InputCallback, so resuming it passes the field's
    /// text to _inputCallback, while _no handles cancel.
    /// </summary>
    public void ShowInput( string _title, string _prompt, string _input, string _yesStr, string _noStr, Action<string> _inputCallback, ContinueFSM _no, Action _closeCB )
    {
        m_Title.text = _title;
        m_InputLabel.text = _prompt;
        m_Msg.gameObject.SetActive(true);
        m_Msg.text  = _prompt;
        m_Warning.gameObject.SetActive(false);
        m_ButtonYes.gameObject.SetActive(true);
	    m_ButtonNo.gameObject.SetActive(true);
	    m_CFSMYes = new ContinueFSM(InputCallback, ContinueFSM.WaitClients.Self);
        m_InputCallback = _inputCallback;
        m_InputField.text = _input;
	    m_CFSMNo = _no;
	    m_Cancel = OnNo;
	    m_TextYes.text = _yesStr;
	    m_TextNo.text = _noStr;

	    // No SimulNav branch follows, so focus always goes to the input field through
	    // FTKInput.SetFocus.
	    CheckCreateChar();
	    SetMode(Mode.Dialog);

	    m_InputRoot.gameObject.SetActive(true);
	    m_OnCloseCallback = _closeCB;

	    m_YesClicked = false;

	    FTKInput.Instance.SetFocus(this, m_InputField, true, OnClosed);
	    m_InputField.SetInteractable(true);
    }

    /// <summary>
    /// Key-remap prompt with no buttons. Both continuations and the close callback are cleared, so
    /// OnClosed resumes nothing here.
    /// </summary>
    public void ShowRemapKey(string _title, string _prompt)
    {
        m_Title.text = _title;
		m_Msg.gameObject.SetActive(true);
        m_Msg.text  = _prompt;
        m_Warning.gameObject.SetActive(true);
        m_Warning.text = string.Empty;
		m_ButtonYes.gameObject.SetActive(false);
		m_ButtonNo.gameObject.SetActive(false);

		CheckCreateChar();
		SetMode(Mode.Dialog);

		m_InputRoot.gameObject.SetActive(false);

        m_CFSMYes = null;
        m_CFSMNo = null;
        m_OnCloseCallback = null;

        FTKInput.Instance.SetFocus(this, null, true, OnClosed);
    }

    /// <summary>
    /// The close callback runs before the continuation. At most one continuation runs: yes only
    /// when it was clicked and is set, otherwise no if it is set.
    /// </summary>
    void OnClosed()
    {
        if (m_OnCloseCallback != null)
        {
            m_OnCloseCallback();
        }

	    if (m_YesClicked && m_CFSMYes != null)
	    {
		    m_CFSMYes.Continue();
	    }
	    else if (m_CFSMNo != null)
	    {
		    m_CFSMNo.Continue();
	    }
    }

    /// <summary>
    /// Reads the field at the moment the yes continuation resumes, not when the prompt opened.
    /// </summary>
    public void InputCallback()
    {
        if (m_InputCallback != null)
        {
            m_InputCallback(m_InputField.text);
        }
    }
    
    /// <summary>
    /// Marks yes and closes, which leads to OnClosed resuming the yes continuation.
    /// </summary>
    public void OnYes()
    {
	    if (m_Mode == Mode.Dialog)
	    {
		    m_YesClicked = true;
		    Close();
	    }
    }

    public void OnNo()
    {
	    if (m_Mode == Mode.Dialog)
	    {
		    m_YesClicked = false;
		    Close();
	    }
    }

    /// <summary>
    /// Requests a Steam auth ticket. The report is only sent later, from GetAuthTicket_callback. A
    /// Steam error with code 100 gets a clearer message, and every exception ends in
    /// BugForm_ExceptionHandler, which shows it in red and re-enables the buttons.
    /// </summary>
    public void OnSubmit()
    {
	    try
	    {
			SteamHelper.Instance.RequestSteamAuthSessionTicketString(GetAuthTicket_callback);

			if (m_RequestClientBugReport)
			{
				// Request a bug from the other client if they're online
				if (PhotonNetwork.playerList.Length > 1)
				{
					// A fresh group id is created only when more than one player is in the room,
					// so the other clients' reports can be grouped with this one.
					m_BugReport.m_GroupReportId = System.Guid.NewGuid().ToString();
				}

				uiStartGame.Instance.RPCAllButSelf("RequestClientBugReport", m_BugReport.m_GroupReportId);
			}
        }
        catch (SteamHelper.SteamHelperException e)
	    {
			Exception we;
			if (e.m_code == 100)
			{
				we = new Exception("Sorry, Steam is not running or the game was not launched through Steam", e);
			}
			else
			{
				we = new Exception(e.Message, e);
			}

			BugForm_ExceptionHandler(we);
		}
        catch (Exception ex)
        {
            BugForm_ExceptionHandler(ex);
        }
    }

    void GetAuthTicket_callback(SteamHelper.AuthSessionTicketStringResponse _response)
    {
		// Relies on m_BugReport still existing. It is created by CreateBugReport and set to null
		// after a successful send or a cancel.
		m_BugReport.m_AdditionalData["authticket"] = _response.m_ticket;
		Submit();
	}

    void Submit()
    {
        // Both buttons stay disabled until the response callback or the exception handler enables
        // them again.
        m_ButtonSubmit.m_UnitySelectable.interactable = false;
        m_ButtonCloseBug.m_UnitySelectable.interactable = false;

        m_BugFormNoticeText.text = "Sending...";
        m_BugFormNoticeText.color = new Color(0.88f, 0.82f, 0.78f);

        m_BugReport.m_Email = m_Email.text;
        m_BugReport.m_Description = m_Description.text;

        // Converts the dropdown index back to a GameMode by its position in the enum's value
        // array.
        GameLogic.GameMode[] gameModeTypes = (GameLogic.GameMode[])(System.Enum.GetValues(typeof(GameLogic.GameMode)));
        m_BugReport.m_GameMode = gameModeTypes[m_GameMode.value];

        // The definition is found by its localized display name. If nothing matches, the report
        // keeps its previous m_GameDefinition.
        string gameDefName = m_GameDefinition.options[m_GameDefinition.value].text;
        GameDefinition gameDefinition = GameDefManager.Instance.GetGameDefByDisplayName(gameDefName);
        if (gameDefinition)
        {
            m_BugReport.m_GameDefinition = gameDefinition.name;
        }

        DaltaRiaApi _api = new DaltaRiaApi();
        // A 35-second timeout. Request exceptions go to the same handler as submit errors.
        _api.SetTimeout(35f);
        _api.SetExceptionHandler(BugForm_ExceptionHandler);
        _api.SubmitBugReport(m_BugReport, SubmitBugReport_Callback);
    }

    /// <summary>
    /// On success the notice turns green, the report is dropped, and submit stays disabled so that
    /// the same report cannot be sent twice. On failure both buttons are enabled again and the
    /// report is kept for a retry.
    /// </summary>
    void SubmitBugReport_Callback(DaltaRiaApiBugReportResponse _response)
    {
        Debug.Log("[uiSystemDialog.SubmitBugReport_Callback] Got back a response: " + _response.success + " " + JsonConvert.SerializeObject(_response));

        if (_response.success)
        {
            string id = "null";

            try
            {
                // A missing Id is only logged, and the success path goes on.
                id = _response.data["Id"];
            }
            catch (Exception e)
            {
                Debug.Log("[uiSystemDialog.SubmitBugReport_Callback] Encountered fatal error trying to find the Id: " + e.Message);
                Debug.Log(e);
            }

            m_BugFormNoticeText.text = _response.message;
            m_BugFormNoticeText.color = new Color(0.47f, 0.85f, 0.53f);
            m_BugReport = null;

            m_ButtonSubmit.m_UnitySelectable.interactable = false;
            m_ButtonCloseBug.m_UnitySelectable.interactable = true;
        }
        else
        {
            m_BugFormNoticeText.text = _response.error.message;
            m_BugFormNoticeText.color = Color.red;

            m_ButtonSubmit.m_UnitySelectable.interactable = true;
            m_ButtonCloseBug.m_UnitySelectable.interactable = true;
        }
    }

    /// <summary>
    /// Shows the exception message in the notice. The log line also names the endpoint when the
    /// exception is a web-request failure.
    /// </summary>
    void BugForm_ExceptionHandler(Exception _x)
    {
        string localStr = _x.Message;
        string loggerStr = _x.Message;

        if (_x is FTKWebRequest.FTKWebRequestException)
        {
            FTKWebRequest.FTKWebRequestException ftk = (FTKWebRequest.FTKWebRequestException)_x;
            loggerStr += " ENDPOINT " + ftk.m_Endpoint;
        }

        Debug.Log("[uiSystemDialog.BugForm_ExceptionHandler] EXCEPTION: " + loggerStr);

        m_BugFormNoticeText.text = localStr;
        m_BugFormNoticeText.color = Color.red;

        m_ButtonSubmit.m_UnitySelectable.interactable = true;
        m_ButtonCloseBug.m_UnitySelectable.interactable = true;
    }

    /// <summary>
    /// Resets the notice to the localized note and clears the description but keeps the email. Then
    /// it drops the report, re-enables both buttons, resumes any yes continuation, clears the
    /// showing flag and closes.
    /// </summary>
    public void CancelBugForm()
    {
        m_BugFormNoticeText.text = FTKHub.Localized<Google2u.TextMenu>("STR_bugformNote");
        m_BugFormNoticeText.color = new Color(0.88f, 0.82f, 0.78f);
        m_Description.text = string.Empty;
        m_BugReport = null;

        m_ButtonSubmit.m_UnitySelectable.interactable = true;
        m_ButtonCloseBug.m_UnitySelectable.interactable = true;

        if (m_CFSMYes != null)
        {
            m_CFSMYes.Continue();
        }

        SerializeGO.Instance.m_BugFormShowing = false;
        Close();      
    }
    /// <summary>
    /// Hides the window and the system canvas, but the canvas only if this dialog turned it on,
    /// before the base close runs.
    /// </summary>
    public override void OnClose()
    {
        gameObject.SetActive(false);

        if (!m_WasSystemOn)
        {
            FTKUI.Instance.m_SystemCanvas.gameObject.SetActive(false);
        }

        base.OnClose();
    }

	/// <summary>
	/// Dialog covers all message, input and remap prompts; BugForm is the report form.
	/// </summary>
	private enum Mode
	{
		Dialog,
		BugForm,
	}
}

/*
 * Town services menu: shows what the inn, healer, meditation, blessing and pipe-smith services
 * cost the current character, and sends each button press to the town manager. EnableMenu stores
 * the town taken from the hex and calls RefreshServicesButtons, which Refresh also reruns. Each
 * service button is interactable only when the character can afford it and the menu is not in peep
 * mode. The button's texts take the colour and style from FTKUI.GetCostDisplay. The pipe-smith
 * entry appears only when the pipe database has a next pipe for the character, and the gold
 * readout updates every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiTownServiceMenu : GeneralMenuBase  {

    public Text m_PlayerGoldText;
    public Text m_InnCost;
    public Text m_HealerCost;
    public Text m_MeditationCost;
    public Text m_BlessingCost;
    public Text m_PipeSmithCost;
	public RectTransform m_InnRoot;
	public RectTransform m_HealerRoot;
	public RectTransform m_MeditationRoot;
	public RectTransform m_BlessingRoot;
	public RectTransform m_PipeSmithRoot;
	[NonSerialized]
	public MiniHexTown m_Town;

    /// <summary>
    /// Set in Awake. The Instance getter falls back to FindObjectOfType when Awake has not run yet.
    /// </summary>
    static private uiTownServiceMenu guiTownServiceMenu;
    static public uiTownServiceMenu Instance
    {
        get
        {
            if( guiTownServiceMenu == null )
            {
                guiTownServiceMenu = FindObjectOfType<uiTownServiceMenu>();
            }
            return guiTownServiceMenu;
        }
    }

	protected override void Awake()
	{
		base.Awake();
		guiTownServiceMenu = this;
		// Cancel input closes the menu.
		m_Cancel = DisableMenu;
	}

    public override void EnableMenu(string _header, ContinueFSM _cfsm,  MiniHexInfo _hex, FTKPlayerID _fid)
    {
        base.EnableMenu(_header, _cfsm, _hex, _fid);

        // The remote info text changes only for a local character that is actually using the menu,
        // not peeking.
        if( !uiLocationMenuDisplay.Instance.m_IsPeep && m_CurrentCow.m_FTKPlayerID.IsLocal() )
        {
            m_CurrentCow.UpdateRemoteInfoText(CharacterOverworld.RemoteInfoText.Service);
        }
        // The cast requires the hex to be a MiniHexTown, and the handlers below use this stored
        // town.
        m_Town = (MiniHexTown)_hex;
		RefreshServicesButtons(m_Town, m_CurrentCow);
	}

	public void RefreshServicesButtons(MiniHexTown _town, CharacterOverworld _cow)
	{
		bool isPeep = uiLocationMenuDisplay.Instance.m_IsPeep;
		// Each of the four fixed services follows the same steps: get the town's cost from the
		// manager's base cost, allow the button only if the character can afford it and is not
		// peeking, write the number, and style every child text the same way.
		int serviceCost = _town.GetTownServiceCost(_cow, GameLogic.Instance.m_TownManager.m_BaseInnCost, true);
		m_InnRoot.GetComponent<Button>().interactable = _cow.m_CharacterStats.CanAfford(serviceCost) && !isPeep;
		Text[] texts = m_InnRoot.GetComponentsInChildren<Text>();
		FTKUI.CostTextDisplay costDisplay = FTKUI.GetCostDisplay( _cow, serviceCost, isPeep );
		m_InnCost.text = serviceCost.ToString();
		foreach (Text t in texts)
		{
			t.color = costDisplay.m_Color;
			t.fontStyle = costDisplay.m_Style;
		}

		serviceCost = _town.GetTownServiceCost(_cow, GameLogic.Instance.m_TownManager.m_BaseHealerCost, true);
		m_HealerRoot.GetComponent<Button>().interactable = _cow.m_CharacterStats.CanAfford(serviceCost) && !isPeep;
		texts = m_HealerRoot.GetComponentsInChildren<Text>();
		costDisplay = FTKUI.GetCostDisplay(_cow, serviceCost, isPeep);
		m_HealerCost.text = serviceCost.ToString();
		foreach (Text t in texts)
		{
			t.color = costDisplay.m_Color;
			t.fontStyle = costDisplay.m_Style;
		}

		serviceCost = _town.GetTownServiceCost(_cow, GameLogic.Instance.m_TownManager.m_BasePriestCost, true);
		m_BlessingRoot.GetComponent<Button>().interactable = _cow.m_CharacterStats.CanAfford(serviceCost) && !isPeep;
		texts = m_BlessingRoot.GetComponentsInChildren<Text>();
		costDisplay = FTKUI.GetCostDisplay(_cow, serviceCost, isPeep);
		m_BlessingCost.text = serviceCost.ToString();
		foreach (Text t in texts)
		{
			t.color = costDisplay.m_Color;
			t.fontStyle = costDisplay.m_Style;
		}

		serviceCost = _town.GetTownServiceCost(_cow, GameLogic.Instance.m_TownManager.m_BaseMeditationCost, true);
		m_MeditationRoot.GetComponent<Button>().interactable = _cow.m_CharacterStats.CanAfford(serviceCost) && !isPeep;
		texts = m_MeditationRoot.GetComponentsInChildren<Text>();
		costDisplay = FTKUI.GetCostDisplay(_cow, serviceCost, isPeep);
		m_MeditationCost.text = serviceCost.ToString();
		foreach (Text t in texts)
		{
			t.color = costDisplay.m_Color;
			t.fontStyle = costDisplay.m_Style;
		}

		// When no next pipe exists, the pipe-smith entry is hidden and not priced.
		if(GridEditor.FTK_pipeDB.GetDB().GetNextPipe(_cow) != GridEditor.FTK_pipe.ID.None)
		{
			m_PipeSmithRoot.gameObject.SetActive(true);
			GridEditor.FTK_pipe.ID nextPipe = GridEditor.FTK_pipeDB.GetDB().GetNextPipe(_cow);
			int upgradeCost = GridEditor.FTK_pipeDB.GetDB().GetEntry(nextPipe).m_UpgradeToCost;
			// Priced from the next pipe's own upgrade cost, with false as the final argument where
			// the other services pass true.
			serviceCost = m_Town.GetTownServiceCost(_cow, upgradeCost, false);
			m_PipeSmithRoot.GetComponent<Button>().interactable = _cow.m_CharacterStats.CanAfford(serviceCost) && !isPeep;
			texts = m_PipeSmithRoot.GetComponentsInChildren<Text>();
			costDisplay = FTKUI.GetCostDisplay(_cow, serviceCost, isPeep);
			m_PipeSmithCost.text = serviceCost.ToString();
			foreach (Text t in texts)
			{
				t.color = costDisplay.m_Color;
				t.fontStyle = costDisplay.m_Style;
			}

			ServiceButton sb = m_PipeSmithRoot.GetComponent<ServiceButton>();
			// Ties the button to the item the upgrade would give.
			sb.m_AssociatedItem = GridEditor.FTK_pipeDB.GetDB().GetEntry(nextPipe).m_PipeItem;
		}
		else
		{
			m_PipeSmithRoot.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Every handler returns early in peep mode, so a button press cannot buy anything while
    /// peeking. The inn also hides the location display and ends the turn.
    /// </summary>
    public void OnInn()
    {
        if( uiLocationMenuDisplay.Instance.m_IsPeep )
        {
            return;
        }
		GameLogic.Instance.m_TownManager.StayAtInn(m_CurrentCow, m_Town);
        uiLocationMenuDisplay.Instance.HideTemporarily();
        DisableMenu();
        FTKHub.Instance.EndTurn();
    }

    public void OnHealer()
    {
        if( uiLocationMenuDisplay.Instance.m_IsPeep )
        {
            return;
        }
		GameLogic.Instance.m_TownManager.VisitHealer(m_CurrentCow, m_Town);
        DisableMenu();
    }

    public void OnMeditation()
    {
        if( uiLocationMenuDisplay.Instance.m_IsPeep )
        {
            return;
        }
        GameLogic.Instance.m_TownManager.Meditation(m_CurrentCow, m_Town);
        DisableMenu();
    }

    public void OnBlessing()
    {
        if( uiLocationMenuDisplay.Instance.m_IsPeep )
        {
            return;
        }
		GameLogic.Instance.m_TownManager.VisitPriest(m_CurrentCow, m_Town);
        DisableMenu();
    }

	public void OnPipeSmith()
	{
		if(uiLocationMenuDisplay.Instance.m_IsPeep)
		{
			return;
		}

		GameLogic.Instance.m_TownManager.VisitPipeSmith(m_CurrentCow, m_Town);
		DisableMenu();
	}

	protected override void Update()
	{
		base.Update();

		// Reads the gold of GameLogic's current character every frame, not of m_CurrentCow.
		m_PlayerGoldText.text = GameLogic.Instance.GetCurrentCOW().m_CharacterStats.m_Gold.ToString();
	}

	public override void Refresh()
	{
		base.Refresh();
		// Reprices every service against the stored town and character, so affordability follows
		// gold changes.
		RefreshServicesButtons(m_Town, m_CurrentCow);
	}
}

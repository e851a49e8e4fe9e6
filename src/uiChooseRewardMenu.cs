/*
 * Builds a world-space menu of reward or choice buttons under one title for several situations:
 * skill training, fixed inspector-configured rewards, database-driven choices, alluring pool
 * travel, town respawn, target dummy selection and reviving. Every Initialize variant runs
 * BaseInitialize first, creates buttons through InstantiateRewardButton (which registers them with
 * the input focus), maps each button to its payload in a per-type dictionary, and finishes with
 * BaseInitialize2 to focus the first button. Each button is given the name of one of the Click
 * methods as m_Func; those handlers apply the effect, then ClickFinished destroys the buttons and
 * empties the maps, and Close continues the stored FSM and hides the menu. MultiChoose packs a
 * chosen database option into the menu's FSM as an object array, in the layout that
 * AcceptChooseReward unpacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FTKHelp;

public class uiChooseRewardMenu : MonoBehaviour, uiWorldSpaceZoom.IWorldSpaceZoom
{
    /// <summary>
    /// Set by BaseInitialize and read by ZoomInFinished to decide whether the revive tutorial is
    /// shown.
    /// </summary>
    [System.NonSerialized]
    public RewardType m_RewardType;
    /// <summary>
    /// Inspector-configured entries that Initialize filters by type; the MaxFocus, MaxHealth and
    /// similar handlers read m_Value back from this array through the button's m_Index.
    /// </summary>
    public RewardButtonInfo[] m_RewardButtons;
    public Text m_DisplayTitle;

    /// <summary>
    /// The character whose stats or position the chosen reward changes.
    /// </summary>
    private CharacterOverworld m_CurrentCow;

    /// <summary>
    /// Continued at most once by Close and then nulled; MultiChoose.OnChoose stores its chosen data
    /// in it before that happens.
    /// </summary>
    [System.NonSerialized]
    public ContinueFSM m_ContinueFSM;
    /// <summary>
    /// Kept apart from m_ContinueFSM because InitializeRevive passes null to BaseInitialize, so
    /// Close leaves it alone and ClickReviveSelect decides which event continues it.
    /// </summary>
    private ContinueFSM m_ReviveContinueFSM;
    private FTKInputFocus m_InputFocus;
    private CanvasGroup m_CanvasGroup;
    /// <summary>
    /// Holds every created button regardless of type, so ClickFinished can destroy them all without
    /// consulting the typed maps.
    /// </summary>
    private List<uiChooseRewardButton> m_AllButtons = new List<uiChooseRewardButton>();
    /// <summary>
    /// Button-to-payload maps; in the town respawn and alluring pool maps a null value marks the
    /// cancel button.
    /// </summary>
    private Dictionary<uiChooseRewardButton, MiniHexTown> m_RespawnTownButtons = new Dictionary<uiChooseRewardButton, MiniHexTown>();
    private Dictionary<uiChooseRewardButton, MiniHexAlluringPool> m_AlluringPoolButtons = new Dictionary<uiChooseRewardButton, MiniHexAlluringPool>();
    private Dictionary<uiChooseRewardButton, CharacterDummy> m_DummySelectButtons = new Dictionary<uiChooseRewardButton, CharacterDummy>();
    private Dictionary<uiChooseRewardButton, CharacterOverworld> m_ReviveSelectButtons = new Dictionary<uiChooseRewardButton, CharacterOverworld>();
    private Dictionary<uiChooseRewardButton, GridEditor.FTK_itembase.ID> m_ItemSelectButtons = new Dictionary<uiChooseRewardButton, GridEditor.FTK_itembase.ID>();
    private Dictionary<uiChooseRewardButton, GridEditor.FTK_weaponStats2.SkillType> m_StatGainButtons = new Dictionary<uiChooseRewardButton, GridEditor.FTK_weaponStats2.SkillType>();
    private Dictionary<uiChooseRewardButton, MultiChoose> m_MultiChooseButtons = new Dictionary<uiChooseRewardButton, MultiChoose>();

    [System.Serializable]
    public class RewardButtonInfo
    {
        /// <summary>
        /// For Initialize this is the position in m_RewardButtons; in the other builders it only
        /// counts buttons in order.
        /// </summary>
        public int m_Index;
        public RewardType m_RewardType;
        /// <summary>
        /// Name of one of this class's Click methods that the button is set up with.
        /// </summary>
        public string m_Func;
        /// <summary>
        /// Amount the reward applies; the skill trainer sets 0.02 on every button.
        /// </summary>
        public float m_Value;
        public string m_Display;
        public AkEventID m_ClickSound;

        public RewardButtonInfo()
        {
        }

        public RewardButtonInfo(int _index, string _display, string _func, float _value, RewardType _rType)
        {
            this.m_Index = _index;
            this.m_Display = _display;
            this.m_Func = _func;
            this.m_Value = _value;
            this.m_RewardType = _rType;
        }
    }

    public enum RewardType
    {
        StatGain,
        OtherGain,
        StoneTable,
        TownRespawn,
        PlayerDummySelect,
        AlluringPool,
        ReviveSelect,
        ChooseDatabase,
    }

    /// <summary>
    /// Must run before any button is created: on reuse it clears the input focus's selectables left
    /// from the previous menu, and on first use it caches the components and marks uiGameMain
    /// non-interactable while this menu has focus.
    /// </summary>
    private void BaseInitialize(string _title, RewardType _rType, CharacterOverworld _cow, bool _interactable, ContinueFSM _continueFSM)
    {
        base.gameObject.SetActive(true);
        if (m_CanvasGroup == null)
        {
            m_CanvasGroup = base.GetComponent<CanvasGroup>();
        }
        m_CanvasGroup.interactable = _interactable;
        m_ContinueFSM = _continueFSM;
        m_CurrentCow = _cow;
        m_RewardType = _rType;
        m_DisplayTitle.text = _title;
        if (m_InputFocus == null)
        {
            m_InputFocus = base.GetComponent<FTKInputFocus>();
            m_InputFocus.m_InputMode = FTKInput.InputMode.InGameUI;
            m_InputFocus.m_SetNonInteract.Add(new CanvasGroupID("uiGameMain"));
        }
        else
        {
            m_InputFocus.m_Selectables.Clear();
        }
    }

    /// <summary>
    /// Runs after the buttons exist; the first added button becomes the focused selection, so
    /// creation order decides the default choice. An empty list is logged as an error.
    /// </summary>
    private void BaseInitialize2()
    {
        if(m_InputFocus.m_Selectables.Count == 0)
        {
            Debug.LogError("No buttons, check code");
        }
        m_InputFocus.m_FirstSelected = m_InputFocus.m_Selectables[0];
        FTKInput.Instance.SetFocus(m_InputFocus, m_InputFocus.m_FirstSelected, false, null, false);
    }

    /// <summary>
    /// Offers the same fixed six skills each time, each with a 0.02 modifier; the localized text
    /// receives 0.02 * 100 = 2 as its format argument. ClickSkillTrain later finds the skill
    /// through m_StatGainButtons.
    /// </summary>
    public void InitializeSkillTrainer(string _title, CharacterOverworld _cow, bool _interactable, ContinueFSM _continueFSM)
    {
        BaseInitialize(_title, RewardType.StatGain, _cow, _interactable, _continueFSM);

        List<GridEditor.FTK_weaponStats2.SkillType> skills = new List<GridEditor.FTK_weaponStats2.SkillType>();
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.awareness);
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.fortitude);
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.toughness);
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.vitality);
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.quickness);
        skills.Add(GridEditor.FTK_weaponStats2.SkillType.talent);

        for(int i = 0; i < skills.Count; ++i)
        {
            float modify = 0.02f;
            string statGain = FTKUI.Instance.m_SkillReward[skills[i]];
            string disp = FTKHub.Localized<Google2u.TextMenu>(statGain);
            disp = string.Format(disp, modify * 100.0f);
            RewardButtonInfo rbi = new RewardButtonInfo(i, disp, "ClickSkillTrain", modify, RewardType.StatGain);
            m_StatGainButtons.Add(InstantiateRewardButton(rbi, this), skills[i]);
        }

        BaseInitialize2();
    }

    /// <summary>
    /// Adds a button for every inspector entry of the requested type, keeping the array position as
    /// m_Index; if entries 0 and 2 match, the buttons carry indices 0 and 2, which the Max handlers
    /// use to read m_RewardButtons back.
    /// </summary>
    public void Initialize(string _title, RewardType _type, CharacterOverworld _cow, bool _interactable, ContinueFSM _continueFSM)
    {
        BaseInitialize(_title, _type, _cow, _interactable, _continueFSM);

        for (int i = 0; i < m_RewardButtons.Length; ++i)
        {
            if (m_RewardButtons[i].m_RewardType == _type)
            {
                string disp = FTKHub.Localized<Google2u.TextMenu>(m_RewardButtons[i].m_Display);
                string func = m_RewardButtons[i].m_Func;
                float val = m_RewardButtons[i].m_Value;
                RewardButtonInfo rbi = new RewardButtonInfo(i, disp, func, val, _type);
                InstantiateRewardButton(rbi, this);
            }
        }

        BaseInitialize2();
    }

    /// <summary>
    /// Expects a three-element object array ordered as type, amount, item, as packed by
    /// MultiChoose.OnChoose; a different shape fails the casts. Life raises the life pool by one,
    /// Scourge calls RemoveScourge once, Lore changes nothing, and Item adds one item of the given
    /// id.
    /// </summary>
    public static void AcceptChooseReward(object _v, ContinueFSM _cfsm)
    {
        object[] objArr = (object[])_v;
        ChooseType chooseType = (ChooseType)objArr[0];
        int amount = (int)objArr[1];
        GridEditor.FTK_itembase.ID itemType = (GridEditor.FTK_itembase.ID)objArr[2];

        bool cont = true;
        switch (chooseType)
        {
            case ChooseType.Life:
                GameFlow.Instance.RPCAllSelf("SetLifePool", GameFlow.Instance.m_LifePool + 1);
                break;
            case ChooseType.Chaos:
                // Chaos hands the FSM to the message coordinator, which applies the change and takes over continuing it;
                // continuing here too would advance it twice.
                cont = false;
                MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.ChaosChange, GameFlow.Instance.m_Chaos, amount);
                break;
            case ChooseType.Scourge:
                GameFlow.Instance.RemoveScourge();
                break;
            case ChooseType.Lore:
                break;
            case ChooseType.Item:
                //Give the player an item
                CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
                // The floating "+name" text is shown on the character before the item goes into
                // the backpack.
                string disp = "+" + FTKHub.Instance.GetItemDisplayName(itemType);
                cow.PlayCharacterAbilityEvent(disp, string.Empty);
                cow.AddItemToBackpack(itemType, true);
                break;
        }

        // Every case except Chaos continues the FSM here with no event.
        if (cont)
        {
            _cfsm.Continue(null);
        }
    }

    /// <summary>
    /// Interactable only for the owner of the character; each choice of the database record becomes
    /// a button mapped to its MultiChoose.
    /// </summary>
    public void InitializeFromDatabase(string _title, CharacterOverworld _cow, GridEditor.FTK_chooseReward.ID _chooseId, ContinueFSM _continueFSM)
    {
        BaseInitialize(_title, RewardType.ChooseDatabase, _cow, _cow.IsOwner, _continueFSM);

        var currentP = GridEditor.FTK_chooseRewardDB.Get(_chooseId);
        m_MultiChooseButtons = new Dictionary<uiChooseRewardButton, MultiChoose>();
        var chooses = GridEditor.FTK_chooseRewardDB.Get(_chooseId).GetChoices();
        for(int i = 0; i < chooses.Count; ++i)
        {
            MultiChoose chooseInfo = chooses[i];
            RewardButtonInfo rbi = new RewardButtonInfo(i, chooseInfo.GetDisplay(), "ClickMultiChoose", 0.0f, RewardType.ChooseDatabase);
            m_MultiChooseButtons.Add(InstantiateRewardButton(rbi, this), chooseInfo);
        }

        BaseInitialize2();
    }

    /// <summary>
    /// Passes no FSM, so Close continues nothing; the character's POI is cast to an alluring pool,
    /// which fails for any other POI type.
    /// </summary>
    public void InitializeAlluringPool(CharacterOverworld _cow)
    {
        BaseInitialize(FTKHub.Localized<Google2u.TextMenu>("STR_TravelTo"), RewardType.AlluringPool, _cow, _cow.IsOwner, null);

        MiniHexAlluringPool alluringPool = (MiniHexAlluringPool)_cow.GetPOI();
        List<MiniHexAlluringPool> options = alluringPool.GetAlluringPoolOptions();

        m_AlluringPoolButtons = new Dictionary<uiChooseRewardButton, MiniHexAlluringPool>();
        for (int i = 0; i < options.Count; ++i)
        {
            MiniHexAlluringPool option = options[i];
            RewardButtonInfo rbi = new RewardButtonInfo(i, option.m_HexLand.GetRealmDisplayValue(), "ClickAlluringPool", 0.0f, RewardType.AlluringPool);
            m_AlluringPoolButtons.Add(InstantiateRewardButton(rbi, this), option);
        }
        // The cancel button comes last with the next index, for example 3 after three pools, and
        // maps to null so ClickAlluringPool takes the cancel path.
        RewardButtonInfo ri = new RewardButtonInfo(m_AlluringPoolButtons.Count, FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel"), "ClickAlluringPool", 0.0f, RewardType.AlluringPool);
        m_AlluringPoolButtons.Add(InstantiateRewardButton(ri, this), null);

        BaseInitialize2();
    }

    /// <summary>
    /// Lists only towns that at least one visitor has reached (m_VisitedBy not empty) plus a
    /// trailing cancel button mapped to null.
    /// </summary>
    public void InitializeTownRespawn(CharacterOverworld _cow, ContinueFSM _continueFSM)
    {
        BaseInitialize(FTKHub.Localized<Google2u.TextMenu>("STR_RespawnIn"), RewardType.TownRespawn, _cow, _cow.IsOwner, _continueFSM);

        List<MiniHexInfo> towns = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town);
        m_RespawnTownButtons = new Dictionary<uiChooseRewardButton, MiniHexTown>();
        for(int i = 0; i < towns.Count; ++i)
        {
            MiniHexTown town = (MiniHexTown)towns[i];
            if(town.m_VisitedBy.Count > 0)
            {
                // m_Index follows the full town list, so when the first town is unvisited the
                // first button gets index 1; ClickTownRespawn uses the dictionary, not this index.
                RewardButtonInfo rbi = new RewardButtonInfo(i, town.GetPOIDisplayValue(), "ClickTownRespawn", 0.0f, RewardType.TownRespawn);
                m_RespawnTownButtons.Add(InstantiateRewardButton(rbi, this), town);
            }
        }

        RewardButtonInfo ri = new RewardButtonInfo(m_RespawnTownButtons.Count, FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel"), "ClickTownRespawn", 0.0f, RewardType.TownRespawn);
        m_RespawnTownButtons.Add(InstantiateRewardButton(ri, this), null);

        BaseInitialize2();
    }

    /// <summary>
    /// Passes no FSM; the result reaches combat only through the damage calculator's target set in
    /// ClickDummySelectCombat.
    /// </summary>
    public void InitializeTargetDummyCombat(List<CharacterDummy> _players, CharacterOverworld _cow)
    {
        BaseInitialize(FTKHub.Localized<Google2u.TextMenu>("STR_SelectPlayer"), RewardType.PlayerDummySelect, _cow, _cow.IsOwner, null);

        m_DummySelectButtons = new Dictionary<uiChooseRewardButton, CharacterDummy>();
        for(int i = 0; i < _players.Count; ++i)
        {
            CharacterDummy cd = _players[i];
            RewardButtonInfo rbi = new RewardButtonInfo(i, cd.m_CharacterOverworld.m_CharacterStats.m_CharacterName, "ClickDummySelectCombat", 0.0f, RewardType.PlayerDummySelect);
            m_DummySelectButtons.Add(InstantiateRewardButton(rbi, this), cd);
        }

        BaseInitialize2();

        // Under combat automation a target is picked without player input.
        if (CombatAutomation.Auto)
        {
            StartCoroutine(DoAutomatedSelect(RewardType.PlayerDummySelect));
        }
    }

    /// <summary>
    /// Waits half a second of scaled game time, then clicks a button chosen at random; Random.Range
    /// with int bounds excludes the upper bound, so any of the buttons can be picked.
    /// </summary>
    private IEnumerator DoAutomatedSelect(RewardType _rewardType)
    {
        yield return new WaitForSeconds(0.5f);

        switch (_rewardType)
        {
            case RewardType.PlayerDummySelect:
                List<uiChooseRewardButton> buttons = new List<uiChooseRewardButton>(m_DummySelectButtons.Keys);
                uiChooseRewardButton random = buttons[Random.Range(0, buttons.Count)];
                ClickDummySelectCombat(random);
                break;
        }
    }

    /// <summary>
    /// With perma-death on, the menu never opens: the FSM is sent continueMove and continued at
    /// once.
    /// </summary>
    public void InitializeRevive(CharacterOverworld _cow, ContinueFSM _cfsm)
    {
        if(GameFlow.Instance.IsPermaDeath)
        {
            _cfsm.SetEvent("continueMove");
            _cfsm.Continue(null);
            return;
        }
        BaseInitialize(FTKHub.Localized<Google2u.TextMenu>("STR_RevivePlayer"), RewardType.ReviveSelect, _cow, _cow.IsOwner, null);
        m_ReviveContinueFSM = _cfsm;

        // Cleared here because, unlike the other maps, this one is reused rather than replaced.
        m_ReviveSelectButtons.Clear();
        int buttonIndex = 0;
        // Offers other characters in the same hex who are waiting to respawn; the acting character
        // itself is skipped.
        foreach(CharacterOverworld cow in _cow.m_HexLand.m_PlayersInHex)
        {
            if(cow.m_WaitForRespawn && cow != _cow)
            {
                RewardButtonInfo rbi = new RewardButtonInfo(buttonIndex++, cow.m_CharacterStats.m_CharacterName, "ClickReviveSelect", 0.0f, RewardType.ReviveSelect);
                m_ReviveSelectButtons.Add(InstantiateRewardButton(rbi, this), cow);
            }
        }
        // Outside dungeons a cancel button is added and mapped to the acting character, so
        // ClickReviveSelect treats choosing yourself as cancel.
        if(!GameLogic.Instance.GetCurrentCOW().IsInDungeon())
        {
            RewardButtonInfo rbi = new RewardButtonInfo(buttonIndex++, FTKHub.Localized<Google2u.TextMenu>("STR_buttonCancel"), "ClickReviveSelect", 0.0f, RewardType.ReviveSelect);
            m_ReviveSelectButtons.Add(InstantiateRewardButton(rbi, this), _cow);
        }

        BaseInitialize2();
    }

    /// <summary>
    /// Destroys every button and empties all maps so the next Initialize starts clean; handlers
    /// must read their payload before calling this.
    /// </summary>
    public void ClickFinished()
    {
        foreach (uiChooseRewardButton button in m_AllButtons)
        {
            Destroy(button.gameObject);
        }
        m_AllButtons.Clear();
        m_RespawnTownButtons.Clear();
        m_AlluringPoolButtons.Clear();
        m_DummySelectButtons.Clear();
        m_ItemSelectButtons.Clear();
        m_StatGainButtons.Clear();
        m_ReviveSelectButtons.Clear();
        m_MultiChooseButtons.Clear();
    }

    /// <summary>
    /// Nulling the FSM after continuing it keeps a second Close, such as the one queued by
    /// ClickTownRespawn's RPC callback, from continuing it again. Also resets the camera shift,
    /// hides the menu and releases input focus.
    /// </summary>
    public void Close()
    {
        if(m_ContinueFSM != null)
        {
            m_ContinueFSM.Continue(null);
            m_ContinueFSM = null;
        }
        OverworldCamera.Instance.m_RtsCamera.m_TargetShift = 0.0f;
        base.gameObject.SetActive(false);
        FTKInput.Instance.Close(m_InputFocus);
    }

    /// <summary>
    /// Clones the prefab button and parents it to the menu; SetParent keeps world scale by default,
    /// so local scale is reset to one. Registration order in the input focus sets which button
    /// BaseInitialize2 selects first.
    /// </summary>
    private uiChooseRewardButton InstantiateRewardButton(RewardButtonInfo _rbi, uiChooseRewardMenu _owner)
    {
        uiChooseRewardButton button = Instantiate<uiChooseRewardButton>(FTKUI.Instance.m_ChooseRewardButton);

        button.m_InputFocus = m_InputFocus;
        button.m_UnitySelectable = button.GetComponent<Button>();
        button.transform.SetParent(base.transform);
        button.transform.localScale = Vector3.one;
        m_AllButtons.Add(button);

        button.InitializeButton(_rbi, _owner);

        m_InputFocus.AddSelectables(button.GetComponent<uiFTKButton>());
        return button;
    }

    /// <summary>
    /// Reads the amount from the inspector entry at the button's index, applies it, then tears down
    /// and closes, which continues the FSM.
    /// </summary>
    public void ClickMaxFocus(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType.MaxFocus, m_RewardButtons[_button.m_Info.m_Index].m_Value);
        ClickFinished();
        Close();
    }

    public void ClickMaxHealth(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType.MaxHP, m_RewardButtons[_button.m_Info.m_Index].m_Value);
        ClickFinished();
        Close();
    }

    public void ClickMaxDefense(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType.PhysDef, m_RewardButtons[_button.m_Info.m_Index].m_Value);
        ClickFinished();
        Close();
    }

    public void ClickMaxResist(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType.MagDef, m_RewardButtons[_button.m_Info.m_Index].m_Value);
        ClickFinished();
        Close();
    }

    public void ClickEvade(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType.Evade, m_RewardButtons[_button.m_Info.m_Index].m_Value);
        ClickFinished();
        Close();
    }

    /// <summary>
    /// Uses the amount stored on the button itself (0.02) rather than m_RewardButtons, since skill
    /// trainer buttons have no inspector entry.
    /// </summary>
    public void ClickSkillTrain(uiChooseRewardButton _button)
    {
        m_CurrentCow.m_CharacterStats.AugmentCharacterStat(m_StatGainButtons[_button], _button.m_Info.m_Value);
        ClickFinished();
        Close();
    }

    /// <summary>
    /// OnChoose stores the chosen data in the menu's FSM before Close continues it, so the code run
    /// on continuing receives the choice.
    /// </summary>
    public void ClickMultiChoose(uiChooseRewardButton _button)
    {
        m_MultiChooseButtons[_button].OnChoose(m_CurrentCow);
        ClickFinished();
        Close();
    }

    /// <summary>
    /// A null payload is the cancel button; otherwise a respawn RPC goes to all clients with the
    /// town's hex id and a ContinueFSM that waits for every client and then calls Close.
    /// </summary>
    public void ClickTownRespawn(uiChooseRewardButton _button)
    {
        if (m_RespawnTownButtons[_button] != null)
        {
            m_CurrentCow.RPCAllSelf("RespawnRPC", m_RespawnTownButtons[_button].m_HexLand.GetHexLandID(), CharacterOverworld.ResurrectionType.Town, new ContinueFSM(() => { Close(); }, ContinueFSM.WaitClients.All));
        }
        ClickFinished();
        Close();
    }

    /// <summary>
    /// Moves the camera onto the highlighted town; the cancel button has nothing to show.
    /// </summary>
    public void SelectTownRespawn(uiChooseRewardButton _button)
    {
        if (m_RespawnTownButtons[_button] != null)
        {
            m_RespawnTownButtons[_button].m_FollowHelper.SetCameraTarget(true);
        }
    }

    /// <summary>
    /// A real pool sends the character there; the null cancel entry shuts the location menu and
    /// sends Cancel to the movement FSM.
    /// </summary>
    public void ClickAlluringPool(uiChooseRewardButton _button)
    {
        MiniHexAlluringPool mhap = m_AlluringPoolButtons[_button];
        if (mhap != null)
        {
            mhap.GoToThisPool(m_CurrentCow);
        }
        else
        {
            uiLocationMenuDisplay.Instance.StartShutdown(null);
            FTKUtil.SendEventSubFSM(FTKHub.Instance.m_Movement, "Cancel");
        }

        ClickFinished();
        Close();
    }

    /// <summary>
    /// Hands the chosen dummy to the damage calculator as the attack target before closing.
    /// </summary>
    public void ClickDummySelectCombat(uiChooseRewardButton _button)
    {
        GameLogic.Instance.m_DamageCalculator.m_UserPickAttackTarget = m_DummySelectButtons[_button];

        ClickFinished();
        Close();
    }

    /// <summary>
    /// The payload is read before ClickFinished clears the map. Choosing another character sets
    /// reviveFinished and respawns them, and the revive FSM continues only when every client
    /// reports completion; choosing yourself (cancel) continues it at once with continueMove.
    /// </summary>
    public void ClickReviveSelect(uiChooseRewardButton _button)
    {
        CharacterOverworld cow = m_ReviveSelectButtons[_button];
        ClickFinished();
        Close();
        if(cow != m_CurrentCow)
        {
            m_ReviveContinueFSM.SetEvent("reviveFinished");
            cow.RPCAllSelf("RespawnRPC", cow.m_HexLand.GetHexLandID(), CharacterOverworld.ResurrectionType.Normal, new ContinueFSM(() => { OnReviveComplete(); }, ContinueFSM.WaitClients.All));
        }
        else
        {
            m_ReviveContinueFSM.Continue("continueMove");
        }
    }

    /// <summary>
    /// Callback passed with the revive RPC; continues the revive FSM with the event set beforehand.
    /// </summary>
    public void OnReviveComplete()
    {
        m_ReviveContinueFSM.Continue(null);
    }

    #region uiWorldSpaceZoom
    /// <summary>
    /// Called when the menu's zoom-in finishes: plays the menu sound and, for revive menus, shows
    /// the reviving tutorial.
    /// </summary>
    public void ZoomInFinished()
    {
        AudioManager.Instance.AudioEvent("Play_gui_ex_choose_reward_menu", null);
        if (m_RewardType == RewardType.ReviveSelect)
        {
            FTKTutorial.Instance.ShowTutorial(FTKTutorial.Type.Reviving, false, true);
        }
    }
    #endregion
}

/// <summary>
/// One database choice: its kind, an amount, and an item id that defaults to None for non-item
/// choices.
/// </summary>
public class MultiChoose
{
    public ChooseType m_Choose;
    public int m_Value;
    public GridEditor.FTK_itembase.ID m_Item;

    public MultiChoose(ChooseType _t, int _v, GridEditor.FTK_itembase.ID _i = GridEditor.FTK_itembase.ID.None)
    {
        m_Choose = _t;
        m_Value = _v;
        m_Item = _i;
    }

    /// <summary>
    /// The order and types here must match the casts in AcceptChooseReward; m_Value is boxed as
    /// int, so the (int) unboxing there succeeds.
    /// </summary>
    public void OnChoose(CharacterOverworld _cow)
    {
        object[] objs = new object[3];
        objs[0] = m_Choose;
        objs[1] = m_Value;
        objs[2] = m_Item;
        FTKUI.Instance.m_ChooseRewardMenu.m_ContinueFSM.SetObject(objs);
    }

    /// <summary>
    /// Non-item kinds put the amount into a localized format string; items build the text directly,
    /// for example m_Value 2 gives "+2 " followed by the item's display name.
    /// </summary>
    public string GetDisplay()
    {
        switch (m_Choose)
        {
            case ChooseType.Life:
                return string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardLife"), m_Value);
            case ChooseType.Chaos:
                return string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardChaos"), m_Value);
            case ChooseType.Scourge:
                return string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardScourge"), m_Value);
            case ChooseType.Lore:
                return string.Format(FTKHub.Localized<Google2u.TextMenu>("STR_rewardLore"), m_Value);
            case ChooseType.Item:
                return "+" + m_Value + " " + FTKHub.Instance.GetItemDisplayName(m_Item);
            default:
                return "unknown choose type";
        }
    }
}

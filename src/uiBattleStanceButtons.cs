/*
 * Shows and runs the in-combat action buttons for the combatant held in a PlayMaker global
 * variable. Initialize builds the flee, equip, heal, attack, taunt and per-proficiency buttons,
 * registers the visible ones with an input focus and selects the current enemy.
 * DisplayBattleActionInfo fills the info panel for a highlighted button and records it in
 * m_CombatActionProfile. FocusSlot, the HUD focus animation and FocusSlotAnimateFinish then spend
 * focus points against that profile. The Attack and Engage methods resolve the chosen action
 * through the player slot system and hide the buttons. Inventory add and remove events only set a
 * flag, and Update rebuilds the buttons on its next frame.
 */
using GridEditor;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FTKHelp;
using FTKItemName;

/// <summary>
/// Passes itself to the HUD focus animation in FocusSlot, and the animation's completion and
/// interruption are handled by FocusSlotAnimateFinish and FocusSlotAnimateInterrupt.
/// </summary>
public class uiBattleStanceButtons : MonoBehaviour, IFocusSlotCallBack
{
    /// <summary>
    /// Holds the action whose info was last displayed. FocusSlot, FocusSlotAnimateFinish,
    /// GetCurrentSelectedProf and the retargeting code in Update all read it, so it must be set by
    /// DisplayBattleActionInfo before focus is spent.
    /// </summary>
    public struct CombatActionProfile
    {
        public uiBattleButton m_Button;       // Button the user pressed
        /// <summary>
        /// SetCombatActionProfile may replace the caller's value with "illuminate" or "darkness".
        /// </summary>
        public string         m_ShowSlot;     // slot to be shown after forced focus
        public int            m_Slots;        // Number of slots to use for this action
        public bool           m_NoFocus;      // given ability is not focusable
    }

    /// <summary>
    /// Pairs a spawned proficiency button with its proficiency ID. Lookups compare button
    /// references, so each button maps to a single entry.
    /// </summary>
    public struct ProfValues
    {
        public uiBattleButton m_Button;
        public FTK_proficiencyTable.ID m_Prof;
    }

    public GameObject m_DisplayRoot;
    public bool m_Initialized;
    /// <summary>
    /// A pending rebuild request that Update consumes by calling Initialize(true).
    /// </summary>
    private bool m_Refresh;
    public uiBattleButton m_FleeButton;
    public uiBattleButton m_EquipRandomButton;
    public uiBattleButton m_PartyHealButton;
    public uiBattleButton m_AttackButton;
    public uiBattleButton m_ShieldTauntButton;
    public uiBattleButton m_ProficiencyButtonMaster;
    public Text m_BattleActionDisplay;
    public float m_ButtonScaleValue;
    public uiBattleButtonInfoPanel m_InfoPanel;
    public GameObject m_DebugPanel;
    public Transform m_BattleStanceRoot;
    /// <summary>
    /// A value of -1 means the event is not registered, and OnDestroy then skips unregistering it.
    /// </summary>
    private int m_AddEventID = -1;
    private int m_RemoveEventID = -1;
    public AkEventID m_ProficiencySoundID;
    public bool m_CanFocus;
    PlayMakerFSM m_CombatAnimsFSM;
    Weapon m_EquippedWeapon = null;        // weapon we are drawing buttons for
    /// <summary>
    /// True while the focus-spend animation plays. FocusSlot and the attack, taunt and flee methods
    /// return early while it is set.
    /// </summary>
    public bool m_Focusing = false;
    /// <summary>
    /// Set when a running focus animation is interrupted, so that the finish callback discards that
    /// one focus spend.
    /// </summary>
    public bool m_FocusInterrupt = false;
    [NonSerialized]
    public FTKInputFocus m_InputFocus;

    [HideInInspector]
    public CombatActionProfile m_CombatActionProfile = new CombatActionProfile();

    /// <summary>
    /// Read from the global FSM variable on every access, so it follows whichever combatant that
    /// variable currently holds.
    /// </summary>
    public CharacterOverworld CombatCow
    {
        get { return (CharacterOverworld)FsmVariables.GlobalVariables.GetFsmObject("compCombatOverworld").Value; }
    }

    /// <summary>
    /// Starts empty, so the destroy loop in CreateProficiencyButtons and the selectable loop in
    /// Initialize do nothing on the first turn.
    /// </summary>
    public ProfValues[] m_Proficiencies = new ProfValues[0];

    /// <summary>
    /// Prepares the hidden initial state. The template button is disabled because only its clones
    /// are shown. BattleButtonsOff(false) hides the display and clears m_Initialized without
    /// touching the HUD. An input focus is created only when none was assigned beforehand.
    /// </summary>
    void Awake()
    {
        m_BattleStanceRoot.gameObject.SetActive(true);
        m_ProficiencyButtonMaster.gameObject.SetActive(false);
        BattleButtonsOff(false);
        if (!m_InputFocus)
        {
            m_InputFocus = base.gameObject.AddComponent<FTKInputFocus>();
            m_InputFocus.m_InputMode = FTKInput.InputMode.InCombatUI;
        }        
        m_DebugPanel.SetActive(false);
        // Both inventory events go to the payload overload of RefreshBattleButtons, which only
        // sets m_Refresh.
        m_AddEventID = FTKHub.Instance.m_Events.RegisterEvent("oncowinvadd", RefreshBattleButtons);
        m_RemoveEventID = FTKHub.Instance.m_Events.RegisterEvent("oncowinvremove", RefreshBattleButtons);
    }

    /// <summary>
    /// Unregisters only while the hub still exists and only for IDs that were actually registered.
    /// </summary>
    void OnDestroy() 
    {
        if (FTKHub.Instance)
        {
            if (m_AddEventID != -1)
            {
                FTKHub.Instance.m_Events.UnregisterEventById(m_AddEventID);
            }
            if (m_RemoveEventID != -1)
            {
                FTKHub.Instance.m_Events.UnregisterEventById(m_RemoveEventID);
            }
        }
    }

    /// <summary>
    /// Sets up the buttons for the current combatant's turn. _refresh is true only for the rebuild
    /// Update runs after an inventory change, and that rebuild skips the mouse status, end-turn
    /// button and vibration steps.
    /// </summary>
    public void Initialize(bool _refresh = false)
    {
        m_Initialized = true;
        m_Focusing = false;
        m_DisplayRoot.SetActive(true);

        m_FleeButton.m_Button.interactable = CombatCow.CanFlee();
        // Must be assigned before CreateProficiencyButtons, which reads the proficiency IDs from
        // this weapon.
        m_EquippedWeapon = CombatCow.m_CurrentDummy.m_EventListener.m_Weapon;
        CreateProficiencyButtons();

        // The proficiency buttons were just recreated, so the stored profile button matches none
        // of them. This selection therefore uses no proficiency targeting unless an orb item card
        // is open.
        SelectEnemyDummy(EncounterSession.Instance.GetCurrentEnemy().FID);

        // The attack button is shown with the weapon's icon unless the weapon entry forbids a
        // regular attack.
        if (!FTK_weaponStats2DB.GetDB().GetEntry(CombatCow.m_WeaponID).m_NoRegularAttack)
        {
            m_AttackButton.gameObject.SetActive(true);
            m_AttackButton.gameObject.GetComponent<Image>().sprite = FTK_weaponStats2DB.GetDB().GetEntry(CombatCow.m_WeaponID).m_Icon;
        }
        else
        {
            m_AttackButton.gameObject.SetActive(false);
        }

        bool hasShield = (CombatCow.m_ShieldID != FTK_itembase.ID.None);
        // Equipping a random pack weapon is offered only to an unarmed combatant whose pack yields
        // a weapon for the current shield state.
        if (CombatCow.m_WeaponID == FTK_itembase.ID.unarmed && CombatCow.m_CharacterStats.GetRandomPackWeapon(hasShield) != FTK_itembase.ID.None)
        {
            m_EquipRandomButton.gameObject.SetActive(true);
        }
        else
        {
            m_EquipRandomButton.gameObject.SetActive(false);
        }
        // Party heal and taunt also need at least one other character in combat besides this
        // combatant.
        bool otherCowInCombat = false;
        foreach (CharacterOverworld otherCow in FTKHub.Instance.m_CharacterOverworlds)
        {
            if (otherCow.m_CharacterStats.m_IsInCombat && otherCow != CombatCow)
            {
                otherCowInCombat = true;
                break;
            }
        }
        m_PartyHealButton.gameObject.SetActive(CombatCow.CanPartyHeal() && otherCowInCombat);
        m_ShieldTauntButton.gameObject.SetActive(CombatCow.CanTaunt() && otherCowInCombat);
        // The selectable list is rebuilt from scratch. Flee and party heal must be both
        // interactable and active to be added, while the other buttons only need to be active.
        m_InputFocus.m_Selectables.Clear();
        if (m_FleeButton.m_Button.interactable && m_FleeButton.gameObject.activeSelf)
        {
            m_InputFocus.AddSelectables(m_FleeButton.m_Selectable);
        }
        if (m_PartyHealButton.m_Button.interactable && m_PartyHealButton.gameObject.activeSelf)
        {
            m_InputFocus.AddSelectables(m_PartyHealButton.m_Selectable);
        }
        if (m_EquipRandomButton.gameObject.activeSelf)
        {
            m_InputFocus.AddSelectables(m_EquipRandomButton.m_Selectable);
        }
        if (m_AttackButton.gameObject.activeSelf)
        {
            m_InputFocus.AddSelectables(m_AttackButton.m_Selectable);
        }
        if (m_ShieldTauntButton.gameObject.activeSelf)
        {
            m_InputFocus.AddSelectables(m_ShieldTauntButton.m_Selectable);
        }
        foreach (var prof in m_Proficiencies)
        {
            if (prof.m_Button.gameObject.activeSelf)
            {
                m_InputFocus.AddSelectables(prof.m_Button.m_Selectable);
            }
        }
        // The attack button is preferred as the first selection, then the first proficiency in
        // weapon order. If neither exists, an error is logged and m_FirstSelected keeps its
        // previous value.
        if (m_AttackButton.gameObject.activeSelf)
        {
            m_InputFocus.m_FirstSelected = m_AttackButton.m_Selectable;
        }
        else if (m_Proficiencies.Length > 0)
        {
            m_InputFocus.m_FirstSelected = m_Proficiencies[0].m_Button.m_Selectable;
        }
        else
        {
            Debug.LogError("Bad Weapon Attack Assignment");
        }
        FTKInput.Instance.SetFocus(m_InputFocus, m_InputFocus.m_FirstSelected, false, null, false);
        // Turn-start effects run only on a fresh setup, so an inventory-triggered rebuild does not
        // repeat them.
        if (!_refresh)
        {
            FTKUI.Instance.UpdatePlayerMouseInputStatus();
            FTKUI.Instance.EnableEndTurnButton(true, CombatCow);
            CombatCow.Vibrate();
        }
    }

    /// <summary>
    /// Stores the action chosen for focus spending. An illuminated attacker overrides the slot
    /// display before darkness is checked, so an attacker with both flags gets "illuminate".
    /// </summary>
    void SetCombatActionProfile(CharacterDummy _attacker, uiBattleButton _button, string _showSlot, int _slots, bool _noFocus)
    {
        m_CombatActionProfile.m_Button = _button;
        m_CombatActionProfile.m_ShowSlot = _showSlot;
        m_CombatActionProfile.m_Slots = _slots;
        m_CombatActionProfile.m_NoFocus = _noFocus;
        if (_attacker.Illuminated)
        {
            m_CombatActionProfile.m_ShowSlot = "illuminate";   // illuminate
        }
        else if (_attacker.Darkness)
        {
            m_CombatActionProfile.m_ShowSlot = "darkness";    // darkness
        }
    }

    /// <summary>
    /// Destroys the previous clones, then clones the template once per proficiency of
    /// m_EquippedWeapon, in the order GetProficiencyIDs returns them. Each clone gets the table
    /// entry's battle button sprite.
    /// </summary>
    void CreateProficiencyButtons()
    {
        foreach (ProfValues prof in m_Proficiencies)
        {
            if (prof.m_Button)
            {
                // Unity destroys the object at the end of the frame, and the array is replaced
                // just below, so old references are not used again.
                GameObject.Destroy(prof.m_Button.gameObject);
            }
        }
        List<FTK_proficiencyTable.ID> profs = m_EquippedWeapon.GetProficiencyIDs();
        FTK_proficiencyTableDB profDB = TableManager.Instance.Get<FTK_proficiencyTableDB>();
        m_Proficiencies = new ProfValues[profs.Count];
        for (int i = 0; i < m_Proficiencies.Length; ++i)
        {
            FTK_proficiencyTable prof = profDB.GetEntry(profs[i]);
            m_Proficiencies[i].m_Prof = profs[i];
            m_Proficiencies[i].m_Button = GameObject.Instantiate<uiBattleButton>(m_ProficiencyButtonMaster);
            // Parents each clone beside the template, keeping its local layout values rather than
            // its world position.
            m_Proficiencies[i].m_Button.transform.SetParent(m_ProficiencyButtonMaster.transform.parent, false);
            m_Proficiencies[i].m_Button.gameObject.SetActive(true);
            m_Proficiencies[i].m_Button.gameObject.GetComponent<Image>().sprite = prof.m_BattleButton;
        }
    }

    /// <summary>
    /// Starts one focus spend for the current profile. It requires no animation running, a
    /// character able to focus, fewer points spent than the action's slots, and a focusable action.
    /// For example, with 3 slots and SpentFocus 2 it animates, but with SpentFocus 3 it resets the
    /// cursor and disables focusing.
    /// </summary>
    public void FocusSlot(uiBattleButton _button)
    {
        if (m_Focusing) return;
        if (CombatCow.m_CharacterStats.CanFocus() && CombatCow.m_CharacterStats.SpentFocus < m_CombatActionProfile.m_Slots && !m_CombatActionProfile.m_NoFocus)
        {
            m_Focusing = true;
            CombatCow.m_UIPlayMainHud.AnimateUseFocus(FTKUI.Instance.m_PlayerSlots, this);
        }
        else
        {
            VisualParams.Instance.SetCursor(false);
            uiToolTipFocusable.gCanFocus = false;
        }
    }

    /// <summary>
    /// Completes one focus spend once the HUD animation ends. An interrupted spend only clears the
    /// interrupt flag, without charging a point or changing the slots.
    /// </summary>
    public void FocusSlotAnimateFinish(SlotSystemBase _slotSystem)
    {
        m_Focusing = false;
        if (m_FocusInterrupt)
        {
            m_FocusInterrupt = false;
            return;
        }
        CombatCow.m_CharacterStats.UpdateFocusPoints(1, false, true);
        // SpentFocus counts points used on this action. The slot preview and the accuracy shown at
        // full focus both compare against it.
        CombatCow.m_CharacterStats.SpentFocus += 1;
        _slotSystem.SetPreSlotRoll(m_CombatActionProfile.m_Slots, CombatCow.m_CharacterStats.SpentFocus, m_CombatActionProfile.m_ShowSlot, false, true);
        // Redisplaying lets the panel reach 100% accuracy once SpentFocus equals the slot count.
        DisplayBattleActionInfo(m_CombatActionProfile.m_Button, true);
        // Further focusing stops when points run out or every slot is focused, for example 3 of 3.
        if (CombatCow.m_CharacterStats.m_FocusPoints == 0 || CombatCow.m_CharacterStats.SpentFocus == m_CombatActionProfile.m_Slots)
        {
            VisualParams.Instance.SetCursor(false);
            uiToolTipFocusable.gCanFocus = false;
        }
    }

    /// <summary>
    /// Flags the interruption only while an animation is running and only once.
    /// FocusSlotAnimateFinish consumes the flag.
    /// </summary>
    public void FocusSlotAnimateInterrupt()
    {
        if (m_Focusing && !m_FocusInterrupt)
        {
            m_FocusInterrupt = true;
        }
    }

    public void RefreshBattleButtons()
    {
        RefreshBattleButtons(null);
    }

    /// <summary>
    /// Requests a rebuild only while the buttons are shown. Clearing the flag otherwise keeps a
    /// stale request from rebuilding the next time Initialize is called.
    /// </summary>
    public void RefreshBattleButtons(FTKEventManager.EventPayload _payload)
    {
        if (m_Initialized)
        {
            m_Refresh = true;
        }
        else
        {
            m_Refresh = false;
        }
    }

    /// <summary>
    /// With _on true, computes damage, accuracy and slot count for the button's type, records the
    /// profile, previews the slots and fills the info panel. With _on false, it only disables
    /// focusing.
    /// </summary>
    public void DisplayBattleActionInfo( uiBattleButton _button, bool _on)
    {
        SlotSystemBase slotSystem = FTKUI.Instance.m_PlayerSlots;
        if (_on)
        {
            EnemyDummy target = EncounterSession.Instance.GetCurrentEnemy();
            int damage = CombatCow.m_CharacterStats.GetWeaponMaxDamage(target.m_EnemyCombat.m_RaceTypes);
            if (target.Frozen)
            {
                // Damage against a frozen target is scaled and rounded. For example, a factor of
                // 1.5 turns 10 into 15.
                damage = FTKUtil.RoundToInt(damage * GameFlow.Instance.m_FrozenDmgPercent);
            }
            float accuracy = 0;
            int slots = 0;
            string buttonName = String.Empty;
            string[] buttonDescription = new string[2];
            // Default second description line, which most branches replace.
            buttonDescription[1] = FTKUI.GetKeyInfoRichText(Color.gray, false, FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsStandardAttack"));
            bool hasDamage = false;
            bool hasAccuracy = false;
            bool hasFocusPoints = true;
            FTK_weaponStats2 weapon = FTK_weaponStats2DB.GetDB().GetEntry(CombatCow.m_WeaponID);
            FTK_weaponStats2.DamageType dmgType = weapon._dmgtype;
            FTK_weaponStats2.SkillType skillType = weapon._skilltest;
            FTK_proficiencyTable.ID selectedProf = FTK_proficiencyTable.ID.None;
            // Focus availability starts from the weapon. Flee and taunt force it on, and equip and
            // party heal force it off.
            hasFocusPoints = !weapon.m_NoFocus;
            switch (_button.m_ButtonType)
            {
                case uiBattleButton.BattleButtonType.flee:
                    {
                        hasAccuracy = true;
                        hasFocusPoints = true;
                        skillType = FTK_weaponStats2.SkillType.quickness;
                        // Flee uses the default slot count, or a single slot with the elite flee
                        // skill.
                        slots = GameFlow.Instance.m_DefaultSlots;
                        buttonDescription[0] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsTargetSelf");
                        if (CombatCow.m_CharacterStats.m_CharacterSkills.m_Flee)
                        {
                            slots = 1;
                            buttonName = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsEliteFlee");
                        }
                        else
                        {
                            buttonName = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsFlee");
                        }
                        // The perfect-roll chance line is added only when fleeing is currently
                        // allowed.
                        if (CombatCow.CanFlee())
                        {
                            float perfAccuracy = CombatCow.m_CharacterStats.CalculateFullSkillChance(skillType, slots, 0f);
                            string extraPerfectDesc = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsLeaveCombat");
                            buttonDescription[1] = FTKUI.GetPerfectDescriptionFormatted(perfAccuracy, extraPerfectDesc);
                        }
                        accuracy = CombatCow.m_CharacterStats.GetSkillValue(skillType, true, 0f);
                        // Once every slot is focused, the flee counts as certain, for example
                        // slots 1 with SpentFocus 1.
                        if (slots == CombatCow.m_CharacterStats.SpentFocus)
                        {
                            accuracy = 1.0f;
                        }
                        SetCombatActionProfile(CombatCow.GetCombatDummy(), _button, skillType.ToString(), slots, false);
                        slotSystem.SetPreSlotRoll(slots, CombatCow.m_CharacterStats.SpentFocus, m_CombatActionProfile.m_ShowSlot, false, true);
                        break;
                    }
                case uiBattleButton.BattleButtonType.equiprandom:
                    {
                        // Equip and party heal use no slot roll, so they clear the slots, leave
                        // slots at 0 and keep the previous m_CombatActionProfile.
                        slotSystem.ResetSlots();
                        buttonName = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsEquipWeapon");
                        buttonDescription[0] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsTargetSelf");
                        buttonDescription[1] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsRandomWeapon");
                        hasFocusPoints = false;
                        break;
                    }
                case uiBattleButton.BattleButtonType.partyheal:
                    {
                        hasDamage = false;
                        hasAccuracy = false;
                        hasFocusPoints = false;
                        buttonName = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsPartyHeal");
                        buttonDescription[0] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsTargetParty");
                        buttonDescription[1] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsPartyHealGodsbeard");
                        slotSystem.ResetSlots();
                        break;
                    }
                case uiBattleButton.BattleButtonType.attack:
                    {
                        // A plain attack takes its slot count, skill test and focusability from
                        // the weapon entry.
                        slots = weapon._slots;
                        hasDamage = true;
                        hasAccuracy = true;
                        buttonName = weapon.GetAttackDisplay();
                        buttonDescription[0] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsSingleTarget");
                        accuracy = CombatCow.m_CharacterStats.GetSkillValue(weapon._skilltest, true, 0f);
                        if (slots == CombatCow.m_CharacterStats.SpentFocus)
                        {
                            accuracy = 1.0f;
                        }
                        SetCombatActionProfile(CombatCow.GetCombatDummy(), _button, weapon._skilltest.ToString(), slots, weapon.m_NoFocus);
                        FTKUI.Instance.m_PlayerSlots.SetPreSlotRoll(slots, CombatCow.m_CharacterStats.SpentFocus, m_CombatActionProfile.m_ShowSlot, false, false);
                        break;
                    }
                case uiBattleButton.BattleButtonType.shieldtaunt:
                    {
                        hasFocusPoints = true;
                        selectedProf = FTK_proficiencyTable.ID.taunt;
                        FTK_proficiencyTable perkProf = FTK_proficiencyTableDB.GetDB().GetEntry(selectedProf);
                        slots = GameFlow.Instance.m_DefaultSlots;
                        skillType = FTK_weaponStats2.SkillType.vitality;
                        hasAccuracy = true;
                        // Taunt tests vitality and adds the taunt proficiency's per-slot bonus to
                        // the shown accuracy, while the perfect chance below uses no bonus.
                        accuracy = CombatCow.m_CharacterStats.GetSkillValue(skillType, true, perkProf.m_PerSlotSkillRoll);
                        if (slots == CombatCow.m_CharacterStats.SpentFocus)
                        {
                            accuracy = 1.0f;
                        }
                        buttonName = FTKHub.Localized<Google2u.TextMisc>("STR_profTaunt");
                        float perfAccuracy = CombatCow.m_CharacterStats.CalculateFullSkillChance(skillType, slots, 0f);
                        buttonDescription[0] = FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsTargetSelf");
                        buttonDescription[1] = FTKUI.GetPerfectDescriptionFormatted(perfAccuracy, FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsDrawAttention"));
                        SetCombatActionProfile(CombatCow.GetCombatDummy(), _button, skillType.ToString(), slots, false);
                        FTKUI.Instance.m_PlayerSlots.SetPreSlotRoll(slots, CombatCow.m_CharacterStats.SpentFocus, m_CombatActionProfile.m_ShowSlot, false, false);
                        break;
                    }
                case uiBattleButton.BattleButtonType.proficiency:
                    {
                        hasAccuracy = true;
                        // Finds which proficiency this button was created for.
                        foreach (ProfValues prof in m_Proficiencies)
                        {
                            if (prof.m_Button == _button)
                            {
                                selectedProf = prof.m_Prof;
                                break;
                            }
                        }
                        FTK_proficiencyTable profEntry = FTK_proficiencyTableDB.GetDB().GetEntry(selectedProf);
                        if (!profEntry.m_Harmless)
                        {
                            hasDamage = true;
                        }
                        // A positive slot override replaces the weapon's slot count. For example,
                        // an override of 1 on a 3-slot weapon rolls 1 slot.
                        if (profEntry.m_SlotOverride > 0)
                        {
                            slots = profEntry.m_SlotOverride;
                        }
                        else
                        {
                            slots = weapon._slots;
                        }
                        buttonName = profEntry.GetDisplayTitle();
                        // Replaces the whole description array, so the entry must supply at least
                        // two lines for the panel assignments below.
                        buttonDescription = profEntry.GetBattleButtonInfo(CombatCow);
                        accuracy = CombatCow.m_CharacterStats.GetSkillValue(weapon._skilltest, true, profEntry.m_PerSlotSkillRoll);
                        if (slots == CombatCow.m_CharacterStats.SpentFocus)
                        {
                            accuracy = 1.0f;
                        }
                        // For example, base damage 10 with a multiplier of 1.5 shows 15.
                        damage = FTKUtil.RoundToInt(damage * profEntry.m_DmgMultiplier);
                        if (profEntry.m_DmgTypeOverride != FTK_weaponStats2.DamageType.none)
                        {
                            dmgType = profEntry.m_DmgTypeOverride;
                        }
                        SetCombatActionProfile(CombatCow.GetCombatDummy(), _button, weapon._skilltest.ToString(), slots, weapon.m_NoFocus);
                        FTKUI.Instance.m_PlayerSlots.SetPreSlotRoll(slots, CombatCow.m_CharacterStats.SpentFocus, m_CombatActionProfile.m_ShowSlot, false, false);
                        break;
                    }
            }
            m_InfoPanel.gameObject.SetActive(true);
            m_BattleActionDisplay.text = buttonName.ToUpper();
            m_InfoPanel.m_Description[0].text = buttonDescription[0];
            m_InfoPanel.m_Description[1].text = buttonDescription[1];
            m_InfoPanel.SetDisplay(CombatCow, skillType, dmgType, selectedProf, _button);
            m_InfoPanel.m_DMGRoot.SetActive(hasDamage);
            m_InfoPanel.m_ACCRoot.SetActive(hasAccuracy);
            if (hasDamage)
            {
                m_InfoPanel.m_DamageValue.gameObject.SetActive(true);
                m_InfoPanel.m_DamageValue.text = damage.ToString();
            }
            if (hasAccuracy)
            {
                m_InfoPanel.m_ACCValue.gameObject.SetActive(true);
                // Shown as a rounded percentage, so 0.756 displays as 76%.
                m_InfoPanel.m_ACCValue.text = FTKUtil.RoundToInt(accuracy * 100).ToString() + "%";
            }

            // Focusing stays on only while the character can focus and unfocused slots remain. For
            // example, slots 3 with SpentFocus 3 turns it off.
            if (hasFocusPoints && (!CombatCow.m_CharacterStats.CanFocus() || slots <= CombatCow.m_CharacterStats.SpentFocus))
            {
                hasFocusPoints = false;
            }

            uiToolTipFocusable.gCanFocus = hasFocusPoints;


            // Reselecting the current enemy updates its target type for the newly displayed
            // action.
            SelectEnemyDummy(EncounterSession.Instance.GetCurrentEnemy().FID);
        }
        else
        {
            uiToolTipFocusable.gCanFocus = false;
        }
    }

    /// <summary>
    /// Resolves a regular attack with no proficiency, logs it and hides the buttons with a HUD
    /// refresh. It is ignored while focus is being spent.
    /// </summary>
    public void Attack()
    {
        if (m_Focusing) return;
        FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(CombatCow, true, FTK_proficiencyTable.ID.None);
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(CombatCow.m_CurrentDummy.GameLogID + " is attempting normal attack", true);
        BattleButtonsOff(true);
    }

    /// <summary>
    /// Same flow as Attack, using the proficiency bound to the pressed button.
    /// </summary>
    public void AttackProficiency(uiBattleButton _button)
    {
        if (m_Focusing) return;
        FTK_proficiencyTable.ID prof = GetProfValue(_button).m_Prof;
        FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(CombatCow, true, prof);
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(CombatCow.m_CurrentDummy.GameLogID + " is attempting prof attack(" + prof.ToString() + ")", true);
        BattleButtonsOff(true);
    }

    public void EngageShieldTaunt()
    {
        if (m_Focusing) return;
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(CombatCow.m_CurrentDummy.GameLogID + " is attempting shield taunt", true);
        FTKUI.Instance.m_PlayerSlots.ComputeShieldTauntSlotResults(CombatCow, true);
        BattleButtonsOff(true);
    }

    public void EngageFlee()
    {
        if (m_Focusing) return;
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(CombatCow.m_CurrentDummy.GameLogID + " is attempting to flee", true);
        FTKUI.Instance.m_PlayerSlots.ComputeFleeSlotResults(CombatCow, true);
        BattleButtonsOff(true);
    }

    /// <summary>
    /// Returns the entry for the button, or logs an error and returns a default ProfValues when the
    /// button is not one of the current proficiency buttons.
    /// </summary>
    ProfValues GetProfValue(uiBattleButton _button)
    {
        foreach (ProfValues prof in m_Proficiencies)
        {
            if (prof.m_Button == _button)
            {
                return prof;
            }
        }
        Debug.LogError("No prof values");
        return new ProfValues();
    }

    /// <summary>
    /// Sets a cheat outcome on the slot system before a regular attack is computed. Unlike Attack,
    /// it does not check m_Focusing or refresh the HUD.
    /// </summary>
    public void CheatKillSingle()
    {
        FTKUI.Instance.m_PlayerSlots.m_CheatAttack = SlotControl.AttackCheatType.KillSingle;
        FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(CombatCow, true, FTK_proficiencyTable.ID.None);
        BattleButtonsOff(false);
    }

    public void CheatKillAll()
    {
        FTKUI.Instance.m_PlayerSlots.m_CheatAttack = SlotControl.AttackCheatType.KillAll;
        FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(CombatCow, true, FTK_proficiencyTable.ID.None);
        BattleButtonsOff(false);
    }

    public void CheatMiss()
    {
        FTKUI.Instance.m_PlayerSlots.m_CheatAttack = SlotControl.AttackCheatType.Miss;
        FTKUI.Instance.m_PlayerSlots.ComputeAttackSlotResults(CombatCow, true, FTK_proficiencyTable.ID.None);
        BattleButtonsOff(false);
    }

    /// <summary>
    /// Clearing m_Initialized stops Update's per-frame handling and turns later refresh requests
    /// into no-ops until Initialize runs again.
    /// </summary>
    public void BattleButtonsOff(bool _refreshHud)
    {
        m_Initialized = false;
        if (_refreshHud)
        {
            CombatCow.m_UIPlayMainHud.RefreshQuickItems();
        }
        m_DisplayRoot.SetActive(false);
    }

    /// <summary>
    /// Draws a pack weapon again, equips it through an RPC sent to all including this client, and
    /// skips the slot roll.
    /// </summary>
    public void EngageEquipRandom()
    {
        bool hasShield = (CombatCow.m_ShieldID != FTK_itembase.ID.None);
        FTK_itembase.ID item = CombatCow.m_CharacterStats.GetRandomPackWeapon(hasShield);
        CombatCow.RPCAllSelf("EquipItemRPC", item);
        FTKUI.Instance.m_PlayerSlots.BypassCombatSlots(CombatCow.m_CurrentDummy, true, false, false);
        BattleButtonsOff(true);
    }

    /// <summary>
    /// Performs the heal, logs it and skips the slot roll.
    /// </summary>
    public void EngagePartyHeal()
    {
        CombatCow.DoPartyHeal();
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(CombatCow.m_CurrentDummy.GameLogID + " is attempting to party heal", true);
        FTKUI.Instance.m_PlayerSlots.BypassCombatSlots(CombatCow.m_CurrentDummy, true, false, false);
        BattleButtonsOff(true);
    }

    /// <summary>
    /// Runs only while the buttons are shown. It handles a deferred rebuild, reclaims input focus,
    /// closes an open item card, handles the inventory and end-turn buttons, mouse targeting and
    /// enemy cycling.
    /// </summary>
    void Update()
    {
        if (m_Initialized)
        {
            if (m_Refresh)
            {
                m_Refresh = false;
                this.Initialize(true);
            }
            if (!m_InputFocus.m_HasInputFocus)
            {
                // avoid pressing buttons while in tutorial examine		
                bool bIsOptionsMenuActive = uiOptionsMenu.Instance.m_MainOptions.gameObject.activeInHierarchy;
                bool isTutorialAction = FTKHelp.FTKTutorial.Instance.m_CurrentFlasher != null;
                // Focus is reclaimed only when no tutorial flasher is active, the options menu is
                // closed and quick-use does not hold input.
                if (!isTutorialAction && (!bIsOptionsMenuActive && !CombatCow.m_UIPlayMainHud.m_QuickUseInput.m_HasInputFocus))
                {
                    FTKInput.Instance.SetFocus(m_InputFocus, m_InputFocus.m_FirstSelected, false, null, false);
                }
            }

            uiInventoryItemDisplay invDisplay = FTKUI.Instance.m_ItemCardDisplay;
            if (FTKInput.Instance.m_CurrentInputFocus == m_InputFocus)
            {
                // any button while card showing immediately closes it.
                if (invDisplay.gameObject.activeInHierarchy)
                {
                    invDisplay.CloseImmediately();
                }
            }

            // Hands input to the quick-use bar in combat mode.
            if (m_InputFocus.GetButtonDown("Inventory"))
            {
                CombatCow.m_UIPlayMainHud.m_QuickUseInput.m_InputMode = FTKInput.InputMode.InCombatUI;
                FTKInput.Instance.SetFocus(CombatCow.m_UIPlayMainHud.m_QuickUseInput, null, false, null, false);
            }
            else if (m_InputFocus.GetButtonDown("EndTurn"))
            {
                if (uiEndTurnButton.Instance.interactable)
                {
                    uiEndTurnButton.Instance.OnEndTurn();  
                }
            }

            // Uses GetMouseButton rather than GetMouseButtonDown, so targeting repeats every frame
            // while the button is held over an enemy outside the UI.
            if (!FTKUI.IsMouseOverUI() && CombatCow.m_IsUseMouse && Input.GetMouseButton(0))
            {
                Ray ray = OverlayCamera.Instance.m_Camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hitInfo = new RaycastHit();
                // Only colliders on the DummyCapsule layer within 100 units count as hits.
                if (Physics.Raycast(ray, out hitInfo, 100.0f, (1 << LayerMask.NameToLayer("DummyCapsule"))))
                {
                    EnemyDummy enemyHit = hitInfo.collider.GetComponent<EnemyDummy>();
                    if (enemyHit && CanSelectEnemy())
                    {
                        SelectEnemyDummy(enemyHit.FID);
                        if (m_CombatActionProfile.m_Button)
                        {
                            // Redisplaying updates damage for the new target's race types and
                            // frozen state.
                            DisplayBattleActionInfo(m_CombatActionProfile.m_Button, true);
                        }
                    }
                }
            }
            int changeMode = 0;
            // EnemyPrev steps the diorama index up by one and EnemyNext steps it down.
            if (FTKInput.Instance.GetButtonDown(CombatCow.m_RewiredPlayer, "EnemyPrev"))
            {
                changeMode = 1;
            }
            else if (FTKInput.Instance.GetButtonDown(CombatCow.m_RewiredPlayer, "EnemyNext"))
            {
                changeMode = -1;
            }
            // SELECT TARGETING
            if (changeMode != 0)
            {
                EnemyDummy currDummy = EncounterSession.Instance.GetCurrentEnemy();
                int currDummyTargetIndex = currDummy.m_DioramaTargetIndex;
                // When the current action cannot target enemies, the search is skipped.
                bool bFoundValidSelection = !CanSelectEnemy();
                int newIndex = currDummyTargetIndex;
                while (!bFoundValidSelection)
                {
                    // The index wraps around. With gMaxEnemies 4, index 0 stepping by -1 gives (0
                    // - 1 + 4) % 4 = 3.
                    newIndex = (newIndex + changeMode + GameFlowMC.gMaxEnemies) % GameFlowMC.gMaxEnemies;
                    foreach (KeyValuePair<FTKPlayerID, EnemyDummy> dummyPair in EncounterSession.Instance.m_EnemyDummies)
                    {
                        EnemyDummy dummy = dummyPair.Value;
                        if (dummy.m_IsAlive && dummy.m_DioramaTargetIndex == newIndex)
                        {
                            // Reaching the current dummy's index again ends the search without
                            // changing the target.
                            if (dummy != currDummy)
                            {
                                SelectEnemyDummy(dummy.FID);
                                if (m_CombatActionProfile.m_Button)
                                {
                                    DisplayBattleActionInfo(m_CombatActionProfile.m_Button, true);
                                }
                            }
                            bFoundValidSelection = true;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false when the selected proficiency picks friendlies, hits an area or targets
    /// friendlies. Returns true when no proficiency is selected.
    /// </summary>
    bool CanSelectEnemy()
    {
        FTK_proficiencyTable perkProf = null;
        bool canPlayerTarget = true;
        if (GetCurrentSelectedProf() != FTK_proficiencyTable.ID.None)
        {
            perkProf = FTK_proficiencyTableDB.GetDB().GetEntry(GetCurrentSelectedProf());
            if (perkProf.m_Target == CharacterDummy.TargetType.PickFriendly || perkProf.m_Target == CharacterDummy.TargetType.Aoe || perkProf.m_TargetFriendly)
            {
                canPlayerTarget = false;
            }
        }

        return canPlayerTarget;
    }

    /// <summary>
    /// Sets the combatant's target together with the target type and friendliness. An open item
    /// card for an orb whose proficiency is not friendly-targeting forces area targeting. Otherwise
    /// the selected proficiency decides.
    /// </summary>
    public void SelectEnemyDummy(FTKPlayerID _victim)
    {
        CharacterDummy.TargetType targetInfo = CharacterDummy.TargetType.None;
        bool friendlyTarget = false;

        // check if using an orb
        bool usingOrb = false;

        if(FTKUI.Instance.m_ItemCardDisplay.gameObject.activeInHierarchy)
        {
            FTK_itembase.ID id = FTKUI.Instance.m_ItemCardDisplay.GetCurrentItemID();

            if(id != FTK_itembase.ID.None)
            {
                FTKItem currentItem = FTKItem.Get(id);

                if(currentItem is OrbItemBase)
                {                
                    OrbItemBase orb = (OrbItemBase)currentItem;

                    if (orb.ProficiencyToUse != FTK_proficiencyTable.ID.None)
                    {
                        FTK_proficiencyTable prof = FTK_proficiencyTableDB.Get(orb.ProficiencyToUse);
                        if (prof.m_TargetFriendly == false)
                        {
                            friendlyTarget = false;
                            targetInfo = CharacterDummy.TargetType.Aoe;
							usingOrb = true;
                        }
                    }
                }
            }            
        }        

        if(!usingOrb)
        {
            FTK_proficiencyTable.ID perkProf = GetCurrentSelectedProf();
            GetTargetInfo(perkProf, out targetInfo, out friendlyTarget);
        }

        // Applied locally first, then sent to every other client.
        CombatCow.m_CurrentDummy.SetEnemyDummy(_victim, targetInfo, friendlyTarget);
        CombatCow.m_CurrentDummy.RPCAllButSelf("SetEnemyDummy", _victim, targetInfo, friendlyTarget);
    }

    /// <summary>
    /// Maps the profile's button to its proficiency. Attack, flee, taunt and the other fixed
    /// buttons map to None.
    /// </summary>
    public FTK_proficiencyTable.ID GetCurrentSelectedProf()
    {
        foreach (ProfValues prof in m_Proficiencies)
        {
            if (m_CombatActionProfile.m_Button == prof.m_Button)
            {
                return prof.m_Prof;
            }
        }
        return FTK_proficiencyTable.ID.None;
    }

    /// <summary>
    /// With no proficiency, the result is TargetType.None and not friendly.
    /// </summary>
    public void GetTargetInfo(FTK_proficiencyTable.ID pid, out CharacterDummy.TargetType _targetType, out bool _targetFriendly)
    {
        if (pid != FTK_proficiencyTable.ID.None)
        {
            FTK_proficiencyTable perkProf = FTK_proficiencyTableDB.Get(pid);
            _targetFriendly = perkProf.m_TargetFriendly;
            _targetType = perkProf.m_Target;
        }
        else
        {
            _targetType = CharacterDummy.TargetType.None;
            _targetFriendly = false;
        }
    }

}

/*
 * Shows slot rolls and turns their results into game effects. SetPreSlotRoll lays out ghost
 * previews of the slots, ResetSlots blanks and hides them, and the Did methods decide whether an
 * ally encourages, an enemy distracts or the RoyalDroll takes a slot. Three Apply methods map a
 * slot output meaning to an effect for quick rolls, overworld events and dungeon events, and each
 * clears the character's spent focus. The quick and overworld handlers act only on the owning
 * client, while the dungeon handler applies some effects from any client and lets the master
 * client decide how the encounter continues. m_Skip is shared with SlotProperty, whose animation
 * stops when it is set.
 */
using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using Rewired;
using Photon;

public class SlotSystemBase : FTKNetworkNonMC
{
    public enum SlotType
    {
        none,
        action,
        flee,
        shieldtaunt,
        attack,
        doorbash,
        trapproceed,
        trapdisarm,
        dungeonminiencounter
    }

    public GameObject m_SlotParent;
    /// <summary>
    /// Nine slot views by default; ResetSlots and SetPreSlotRoll walk the whole array, so every
    /// element must be assigned.
    /// </summary>
    public SlotProperty[] m_Slots = new SlotProperty[9];
    public Sprite m_SlotBlank;

    /// <summary>
    /// Not serialized, so it is never saved with the object; SlotAnimation polls it each frame and
    /// ends early once it is set.
    /// </summary>
    [NonSerialized]
    public bool m_Skip;

    public AkEventID m_SlotSuccessSoundID;
    public AkEventID m_SlotFailSoundID;

    /// <summary>
    /// Slot value that SlotProperty.Show treats as a failed slot, alongside "miss" and the other
    /// failure values.
    /// </summary>
    public static string RoyalDrollSlotValue = "scourgeCslot";

    public SlotSystemBase() 
    {

    }

    /// <summary>
    /// Puts the blank sprite back on every result image, hides the parent and closes the slot
    /// legend only if it is currently on.
    /// </summary>
    public virtual void ResetSlots()
    {
        foreach (SlotProperty sp in m_Slots)
        {
            sp.m_result.sprite = m_SlotBlank;
        }

        m_SlotParent.SetActive(false);

        if (uiSlotLegend.Instance.m_LegendOn)
            uiSlotLegend.Instance.DisengageSlotLegend();
    }

    public virtual void OnEachSlotRolledEvent(int _currentSuccess, int _spentFocus)
    { }

    /// <summary>
    /// Shows the first _amount slots as ghost previews of _goodSlot and hides the rest. With
    /// _amount 5 and _spentFocus 2, slots 0 and 1 are gold, 2 to 4 take the ghost tint, 5 to 8 are
    /// hidden, and only slot 0 may play a sound. With _deadSlotPreview no slot is gold and each
    /// shown slot gets the "deadslot" icon.
    /// </summary>
    public virtual void SetPreSlotRoll(int _amount, int _spentFocus, string _goodSlot, bool _deadSlotPreview, bool _allowSound=true)
    {
        m_SlotParent.SetActive(true);

        for (int i = 0; i < m_Slots.Length; i++)
        {
            string slot = _goodSlot;
            bool focused = (i < _spentFocus) && !_deadSlotPreview;
            // One sound for the whole preview, and only when focus was spent; _allowSound can
            // silence even that.
            bool playSound = (i == 0 && _spentFocus > 0);

            if (!_allowSound)
                playSound = false;

            if (i < _amount)
            {
                m_Slots[i].Show(this, slot, false, true, _deadSlotPreview, focused, false, playSound);
            }
            else
            {
                m_Slots[i].gameObject.SetActive(false);
            }
        }

        // Rebuilds the layout now so the newly shown and hidden slots are positioned in this frame
        // rather than on the next layout pass.
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(m_SlotParent.GetComponent<RectTransform>());
       
    }

    /// <summary>
    /// Looks at the attacker's own side in list order and gives each ally that can encourage a 35
    /// percent chance; the first success plays its encourage event and ends the search. With two
    /// such allies the overall chance is 1 - 0.65 * 0.65, about 58 percent, and an empty list
    /// returns false.
    /// </summary>
    public bool DidAttackerGetEncouragedSlot(CharacterDummy _attacker)
    {
        List<CharacterDummy> others = new List<CharacterDummy>();
        if (_attacker is EnemyDummy)
        {
            others = EncounterSession.Instance.GetOtherCombatEnemyMembers((EnemyDummy)_attacker);
        }
        else
        {
            others = EncounterSession.Instance.GetOtherCombatPlayerMembers(_attacker);
        }

        foreach (CharacterDummy cd in others)
        {
            if (cd.CanEncourage())
            {
                if (UnityEngine.Random.value < 0.35f)
                {
                    cd.PlayCharacterAbilityEvent(CharacterEventListener.CombatAnimTrigger.ItemUse, false, FTKHub.Localized<Google2u.TextMisc>("STR_HudEncourage"), "Play_com_abi_encourage");
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns HauntManager.IsRoyalDrollActive(true) directly; no chance is rolled here.
    /// </summary>
    public bool DidRoyalDrollTakeSlot()
    {
        return HauntManager.IsRoyalDrollActive(true);
    }

    /// <summary>
    /// Distraction comes from the victim's allies, not the attacker's, and an enemy attacker marked
    /// m_ImmuneDistract never loses a slot this way.
    /// </summary>
    public bool DidAttackerGetDistractedSlot(CharacterDummy _attacker, CharacterDummy _victim, int _slotTotal)
    {
        if (_attacker is EnemyDummy)
        {
            EnemyDummy enemy = (EnemyDummy)_attacker;
            if (enemy.m_EnemyCombat.m_ImmuneDistract)
                return false;
        }

        List<CharacterDummy> others = new List<CharacterDummy>();

        if (_victim is EnemyDummy)
        {
            others = EncounterSession.Instance.GetOtherCombatEnemyMembers((EnemyDummy)_victim);
        }
        else
        {
            others = EncounterSession.Instance.GetOtherCombatPlayerMembers(_victim);
        }
         // Shuffling makes which eligible ally distracts random instead of always favoring the
         // first in the list.
         others.Shuffle();

        // The chance for each eligible ally falls by a fifth per slot already counted: 0.15 at 0,
        // 0.12 at 1, about 0.077 at 3.
        float chance = 0.15f * Mathf.Pow(0.8f, _slotTotal);
        foreach (CharacterDummy cd in others)
        {
            if (cd.CanDistract())
            {
                if (UnityEngine.Random.value < chance)
                {
                    cd.PlayCharacterAbilityEvent(CharacterEventListener.CombatAnimTrigger.ItemUse, false, FTKHub.Localized<Google2u.TextMisc>("STR_HudDistract"), "Play_com_abi_distraction");
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Applies a quick slot result to the character. Everything runs only on the owning client,
    /// which starts by clearing spent focus; shared values such as chaos and the life pool are set
    /// through RPCAllSelf calls. Meanings that fall to default show no HUD text.
    /// </summary>
    public void ApplyQuickSlotOutputMeaning(CharacterOverworld _cow, uiSlotLegend.SlotOutput _output)
    {
        bool showHudText = true;
        if (_cow.IsOwner)
        {
            _cow.m_CharacterStats.ResetSpentFocus(); //Covers all usages of spent quick slots
            switch (_output.m_Meaning)
            {
                case FTK_slotOutputMeaning.ID.ChaosUp: 
                    {
                        // At the chaos cap a Chaos event is queued instead of raising the value.
                        if (GameFlow.Instance.m_Chaos == GameFlow.Instance.MaxChaos)
                        {
                            GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, 1);
                        }
                        else
                        {
                            GameFlow.Instance.RPCAllSelf("SetChaos", GameFlow.Instance.m_Chaos + 1);
                        }
                       
                    }
                    break;
                case FTK_slotOutputMeaning.ID.ChaosDown:
                    {
                        int chaos = _output.m_Value;
                        // Abs makes the sign of m_Value irrelevant: -2 and 2 both reduce chaos by
                        // 2.
                        GameFlow.Instance.RPCAllSelf("ReduceChaos", Mathf.Abs(chaos));
                    }
                    break;
                case FTK_slotOutputMeaning.ID.ResetChaos:
                    GameFlow.Instance.RPCAllSelf("SetChaos", 0);
                    break;
                case FTK_slotOutputMeaning.ID.MaxChaos:
                    {
                        // Queues one Chaos event per missing point, so a max of 6 and a current
                        // value of 2 queue 4 events; at or above the max the loop runs zero times.
                        int missingChaos = GameFlow.Instance.GetGameDifficulty().m_MaxChaos - GameFlow.Instance.m_Chaos;
                        for (int i = 0; i < missingChaos; i++)
                        {
                            GameLogic.Instance.QueueEvent(GameLogic.EventType.Chaos, 1);
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.LifePoolUp:
                case FTK_slotOutputMeaning.ID.LifePoolDown:
                    {
                        // Both meanings add m_Value, so the sign stored in the output decides the
                        // direction; the same holds for the XP and gold pairs below.
                        int newlifepool = GameFlow.Instance.m_LifePool + _output.m_Value;
                        GameFlow.Instance.RPCAllSelf("SetLifePool", newlifepool);
                    }
                    break;
                case FTK_slotOutputMeaning.ID.Unlucky:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Unlucky, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Feeble:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Feeble, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Blind:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Blind, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Foolish:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Foolish, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Clumsy:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Clumsy, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Unwell:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Unwell, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Lethargic:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.CurseType.Lethargic, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.RandomCurse:
                    _cow.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse(), false, true);
                    break;
                case FTK_slotOutputMeaning.ID.Damage:
                    _cow.m_CharacterStats.TakeSecondaryDamageNonCombat(_output.m_Value, CharacterStats.SecondayDamageType.Default, true);
                    break;
                case FTK_slotOutputMeaning.ID.Death:
                    {
                        // Death is dealt as non-combat damage equal to current health; a character
                        // with Death immunity only gets the immune HUD text.
                        if (_cow.m_CharacterStats.HasImmunity(ProficiencyBase.Category.Death))
                            _cow.SpawnHudText(FTKHub.Localized<Google2u.TextMisc>("STR_ImmuneHud"), string.Empty);
                        else
                            _cow.m_CharacterStats.TakeSecondaryDamageNonCombat(_cow.m_CharacterStats.m_HealthCurrent, CharacterStats.SecondayDamageType.Default, true);
                    }
                    break;
                case FTK_slotOutputMeaning.ID.GainHP:
                    _cow.m_CharacterStats.GainSpecificHealth(_output.m_Value, true, true);
                    break;
                case FTK_slotOutputMeaning.ID.FullHeal:
                    _cow.m_CharacterStats.PlayerFullHeal4();
                    break;
                case FTK_slotOutputMeaning.ID.FullPartyHeal:
                    EncounterSessionMC.Instance.RPC("OverworldFullPartyHealMC");
                    break;
                case FTK_slotOutputMeaning.ID.GainXP:
                case FTK_slotOutputMeaning.ID.LoseXP:
                    _cow.m_CharacterStats.UpdateXP(_output.m_Value, true, true);
                    break;
                case FTK_slotOutputMeaning.ID.NextLevel:
                    _cow.m_CharacterStats.UpdateXP(_cow.m_CharacterStats.GetXpTillNextPlayerLevel(), true, true);
                    break;
                case FTK_slotOutputMeaning.ID.Poison:
                    _cow.m_CharacterStats.SetPoison(1, true);
                    break;
                case FTK_slotOutputMeaning.ID.GainAllFocus:
                    _cow.m_CharacterStats.UpdateFocusPoints(_cow.m_CharacterStats.MaxFocus, true, true);
                    break;
                case FTK_slotOutputMeaning.ID.LoseAllFocus:
                    _cow.m_CharacterStats.UpdateFocusPoints(_cow.m_CharacterStats.MaxFocus, false, true);
                    break;


                case FTK_slotOutputMeaning.ID.DoubleGold:
                    // Adding the current balance doubles it, so 40 gold becomes 80; zero or
                    // negative gold is left alone.
                    if (_cow.m_CharacterStats.m_Gold > 0) _cow.m_CharacterStats.ChangeGold(_cow.m_CharacterStats.m_Gold, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.LoseAllGold:
                    // Subtracting the whole balance leaves zero gold.
                    _cow.m_CharacterStats.ChangeGold(-_cow.m_CharacterStats.m_Gold, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.SkipTurn:
                    {
                        // The pending action is always cleared, but skip turns are added only when
                        // the character stands on a POI, one call per point of m_Value.
                        _cow.ResetPlayerAction();
                        if (_cow.GetPOI())
                        {
                            for (int i = 0; i < _output.m_Value; i++)
                            {
                                _cow.AddSkipTurnsSync(_cow.GetPOI().GetPOIDisplayValue());
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.MaxFocus:
                    _cow.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxFocus, _output.m_Value);
                    break;


                case FTK_slotOutputMeaning.ID.LoseAllXP: 
                    _cow.m_CharacterStats.ResetXP(); 
                    break;
                // Each item loss picks a random item from that inventory area and, when one
                // exists, shows it as "-name" before removing it; None means there is nothing to
                // lose and nothing happens.
                case FTK_slotOutputMeaning.ID.LoseBeltItem:
                    {
                        FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomBeltItem();
                        if (itemid != FTK_itembase.ID.None)
                        {
                            string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                            _cow.SpawnHudText(itemtext, string.Empty);
                            _cow.m_CharacterStats.StealBeltItem(itemid);
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.LosePackItem:
                    {
                        FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomPackItem(null, true);
                        if (itemid != FTK_itembase.ID.None)
                        {
                            string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                            _cow.SpawnHudText(itemtext, string.Empty);
                            _cow.m_CharacterStats.StealPackItem(itemid);
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.LoseEquippedItem:
                    {
                        FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomEquippedItem();
                        if (itemid != FTK_itembase.ID.None)
                        {
                            string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                            _cow.SpawnHudText(itemtext, string.Empty);
                            _cow.m_CharacterStats.StealEquippedItem(itemid);
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.GainGold:
                case FTK_slotOutputMeaning.ID.LoseGold:
                    _cow.m_CharacterStats.ChangeGold(_output.m_Value, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.ShipDamage:
                    {
                        // Applies only when the last hex has a boat POI; otherwise an error is
                        // logged and nothing changes. The boat breaks once health drops below
                        // zero: 2 health and 3 damage give -1 and break it, while 2 damage leaves
                        // it at 0.
                        if (_cow.m_LastHexLand.m_POI is MiniHexBoat)
                        {
                            MiniHexBoat boat = (MiniHexBoat)_cow.m_LastHexLand.m_POI;
                            boat.m_Health -= _output.m_Value;
                            boat.SyncMember("m_Health");

                            if (boat.m_Health < 0)
                            {
                                boat.RPCAllSelf("BreakShip");
                            }
                        }
                        else
                        {
                            Debug.LogError("Boat error");
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.AddMovement:
                    // m_Value is passed straight to UpdatePlayerAction as extra movement.
                    _cow.UpdatePlayerAction(_output.m_Value);
                    break;
                case FTK_slotOutputMeaning.ID.PartyCurse:
                    {
                        // Party effects loop over every overworld character, not just the owner,
                        // skipping those waiting to respawn, and all of them are applied from this
                        // owner's client.
                        foreach (CharacterOverworld co in FTKHub.Instance.m_CharacterOverworlds)
                        {
                            if (!co.m_WaitForRespawn)
                            {
                                co.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse(), false, true);
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.PartyDeath:
                    {
                        foreach (CharacterOverworld co in FTKHub.Instance.m_CharacterOverworlds)
                        {
                            if (!co.m_WaitForRespawn)
                            {
                                if (co.m_CharacterStats.HasImmunity(ProficiencyBase.Category.Death))
                                    co.SpawnHudText(FTKHub.Localized<Google2u.TextMisc>("STR_ImmuneHud"), string.Empty);
                                else
                                    co.m_CharacterStats.TakeSecondaryDamageNonCombat(co.m_CharacterStats.m_HealthCurrent, CharacterStats.SecondayDamageType.Default, true);
                            }
                        }

                        break;
                    }
                case FTK_slotOutputMeaning.ID.PartyDamage:
                    {
                        foreach (CharacterOverworld co in FTKHub.Instance.m_CharacterOverworlds)
                        {
                            if (!co.m_WaitForRespawn)
                            {
                                co.m_CharacterStats.TakeSecondaryDamageNonCombat(_output.m_Value, CharacterStats.SecondayDamageType.Default, true);
                            }
                        }
                        break;
                    }
                default:
                    showHudText = false;
                    break;
            }

            // HUD text appears only for handled meanings whose DB entry does not set
            // m_BypassOnlineHud; the combat dummy is used when it exists and the overlay camera is
            // active.
            if (showHudText && !FTK_slotOutputMeaningDB.Get(_output.m_Meaning).m_BypassOnlineHud)
            {
                if (_cow.m_CurrentDummy && OverlayCamera.Instance.gameObject.activeSelf)
                    _cow.m_CurrentDummy.SpawnHudText(_output.GetDisplayName(), string.Empty, HudTextManager.HudTextID.CombatCommentary);
                else
                    _cow.SpawnHudText(_output.GetDisplayName(), string.Empty);
            }
        }

    }

    /// <summary>
    /// Handles outputs of an overworld encounter, owner only, after clearing spent focus. Loot is
    /// delivered with a ContinueFSM built on "continueMove" and WaitClients.Self. Meanings without
    /// a case, and NextLevel, DoubleGold and LoseAllGold, do nothing here and no HUD text is shown.
    /// </summary>
    public void ApplyOverWorldEventSlotOutputMeaning(SubPanelBaseBase _subpanel, MiniEncounter _mhe, uiSlotLegend.SlotOutput _output, CharacterOverworld _cow)
    {
        if (_cow.IsOwner)
        {
            _cow.m_CharacterStats.ResetSpentFocus();
            switch (_output.m_Meaning)
            {
                case FTK_slotOutputMeaning.ID.TreasureChest:
                case FTK_slotOutputMeaning.ID.RoyalChest:
                    // Both chest meanings use the TreasureChest entry, so a RoyalChest result
                    // draws on the same loot source as a normal chest.
                    FTK_miniEncounter.ID encounter = FTK_miniEncounter.ID.TreasureChest;

                    _mhe.DeliverLootToPlayer(MiniHexDungeon.EncounterType.UnlockedChest, encounter.ToString(), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_TreasureChest), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_TreasureChestMsg), new ContinueFSM(FTKUI.Instance.m_EncounterMenu.m_ContinueFSM, "continueMove", ContinueFSM.WaitClients.Self));
                break;
                case FTK_slotOutputMeaning.ID.NextLevel:
                    break;
                case FTK_slotOutputMeaning.ID.DoubleGold:
                    break;
                case FTK_slotOutputMeaning.ID.LoseAllGold:
                    break;

                case FTK_slotOutputMeaning.ID.GainItem:
                    // The encounter's own type name is passed as the loot key here, unlike the
                    // chest cases.
                    _mhe.DeliverLootToPlayer(MiniHexDungeon.EncounterType.MiniEncounter, _mhe.m_Type.ToString(), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_ItemReceived), FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_ItemReceivedMsg), new ContinueFSM(FTKUI.Instance.m_EncounterMenu.m_ContinueFSM, "continueMove", ContinueFSM.WaitClients.Self));
                    break;

                case FTK_slotOutputMeaning.ID.Fight:
                    // Hands control to the panel owner's state machine with the "fight" transition
                    // instead of applying an effect.
                    _subpanel.m_Owner.m_ContinueFSM.Continue("fight");
                    break;
                case FTK_slotOutputMeaning.ID.RandomHex:
                    // Picks a random hex in the same realm as the encounter's hex and moves the
                    // character there at once.
                    HexLand newhex = FTKHex.Instance.GetRandomRealmHex(_mhe.m_HexLand.m_HexInfo.m_Realm,false, true);
                    _cow.SnapTo(newhex);
                    break;
                case FTK_slotOutputMeaning.ID.ShipWreck:
                    {
                        if (_cow.m_LastHexLand.m_POI is MiniHexBoat)
                        {
                            MiniHexBoat boat = (MiniHexBoat)_cow.m_LastHexLand.m_POI;
                            // Sets the boat's health to zero and syncs it; no BreakShip RPC is
                            // sent from this case.
                            boat.m_Health = 0;
                            boat.SyncMember("m_Health");
                        }
                        else
                        {
                            Debug.LogError("Boat error");
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Turns on the focus effect of the current dummy only when the roll passed; a failed roll
    /// changes nothing.
    /// </summary>
    public void FinishedDungeonEncounter(uiSlotLegend.SlotOutput _output, CharacterOverworld _cow)
    {
        if (_output.m_Passed)
        {
            _cow.m_CurrentDummy.m_DummyFX.FocusFXOn();
        }
    }

    /// <summary>
    /// Handles dungeon encounter outputs in two passes. The first applies effects, some only on the
    /// owner and others, such as Damage and the party cases, through RPC damage calls from
    /// whichever client runs it. The second, on the master client in a DungeonMiniEncounter only,
    /// decides how the encounter ends. Spent focus is cleared last here, after the HUD text.
    /// </summary>
    public void ApplyDungeonEventSlotOutputMeaning(uiSlotLegend.SlotOutput _output, CharacterOverworld _cow)
    {
        // The check below handles a missing dungeon by logging and skipping the effects, and the
        // master client pass also requires it.
        MiniHexDungeon dungeon = (MiniHexDungeon)_cow.m_HexLand.m_POI;
        bool showHudText = true;
        if (dungeon)
        {
            switch (_output.m_Meaning)
            {
                case FTK_slotOutputMeaning.ID.RandomCurse:
                    if (_cow.IsOwner)
                        _cow.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse(), true, true);
                    break;
                case FTK_slotOutputMeaning.ID.PartyCurse:
                    {
                        List<CharacterOverworld> alivePlayers = dungeon.GetAlivePlayersInside();
                        foreach (CharacterOverworld co in alivePlayers)
                        {
                            // Party curses reach only alive players inside the dungeon who are in
                            // the vote queue and are owned by this client, so each client curses
                            // its own characters.
                            if (co.IsOwner && EncounterSessionMC.Instance.m_VoteQueue.Contains(co.m_FTKPlayerID))
                            {
                                co.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse(), true, true);
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.Damage:
                    // A zero value means lethal: it becomes the current health, so 7 health gives
                    // 7 damage.
                    if (_output.m_Value == 0)
                        _output.m_Value = _cow.m_CharacterStats.m_HealthCurrent;

                    // Damage in the three trap encounter types is tagged Trap rather than Default.
                    bool isTrap = dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap1 || dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap2 || dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap3;
                    CharacterStats.SecondayDamageType dmgType = CharacterStats.SecondayDamageType.Default;
                    if (isTrap)
                        dmgType = CharacterStats.SecondayDamageType.Trap;

                    _cow.m_CharacterStats.TakeSecondaryDamageNonCombatRPC(_output.m_Value, dmgType, true);
                    break;
                case FTK_slotOutputMeaning.ID.PartyDamage:
                    {
                        bool isTrapEncounter = dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap1 || dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap2 || dungeon.m_EncounterType == MiniHexDungeon.EncounterType.Trap3;
                        foreach (CharacterOverworld co in dungeon.GetAlivePlayersInside())
                        {
                            CharacterStats.SecondayDamageType type = CharacterStats.SecondayDamageType.Default;

                            // Only the character who rolled takes Trap damage; other voters in the
                            // room take Default damage of the same amount.
                            if (isTrapEncounter && _cow == co)
                                type = CharacterStats.SecondayDamageType.Trap;

                            // Characters not in the vote queue are left out of party effects.
                            if (EncounterSessionMC.Instance.m_VoteQueue.Contains(co.m_FTKPlayerID))
                            {
                                co.m_CharacterStats.TakeSecondaryDamageNonCombatRPC(_output.m_Value, type, true);
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.PartyDeath:
                    {
                        foreach (CharacterOverworld co in dungeon.GetAlivePlayersInside())
                        {
                            if (EncounterSessionMC.Instance.m_VoteQueue.Contains(co.m_FTKPlayerID))
                            {
                                if (co.m_CharacterStats.HasImmunity(ProficiencyBase.Category.Death))
                                    co.m_CurrentDummy.SpawnHudText(FTKHub.Localized<Google2u.TextMisc>("STR_ImmuneHud"), string.Empty, HudTextManager.HudTextID.CombatCommentary);
                                else
                                    co.m_CharacterStats.TakeSecondaryDamageNonCombatRPC(co.m_CharacterStats.m_HealthCurrent, CharacterStats.SecondayDamageType.Default, true);
                            }
                        }

                        break;
                    }
                case FTK_slotOutputMeaning.ID.DungeonForward:
                    // Forward moves m_Value rooms on and Back negates it to move back; both finish
                    // the encounter for the rolling player right away, which is why the master
                    // pass below skips these two meanings.
                    dungeon.SkipRoomsAndShuffleDungeon(_output.m_Value);
                    EncounterSessionMC.Instance.CommenceMiniEncounterFinished(_cow.m_FTKPlayerID);
                    break;
                case FTK_slotOutputMeaning.ID.DungeonBack:
                    dungeon.SkipRoomsAndShuffleDungeon(-_output.m_Value);
                    EncounterSessionMC.Instance.CommenceMiniEncounterFinished(_cow.m_FTKPlayerID);
                    break;
                case FTK_slotOutputMeaning.ID.LoseAllFocus:
                    if (_cow.IsOwner)
                        _cow.m_CharacterStats.UpdateFocusPoints(_cow.m_CharacterStats.MaxFocus, false, true);
                    break;
                case FTK_slotOutputMeaning.ID.LoseBeltItem:
                    {
                        if (_cow.IsOwner)
                        {
                            FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomBeltItem();
                            if (itemid != FTK_itembase.ID.None)
                            {   
                                string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                                _cow.GetCombatDummy().SpawnHudText(itemtext, string.Empty, HudTextManager.HudTextID.CombatCommentary);
                                _cow.m_CharacterStats.StealBeltItem(itemid);
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.LosePackItem:
                    {
                        if (_cow.IsOwner)
                        {
                            FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomPackItem(null, true);
                            if (itemid != FTK_itembase.ID.None)
                            {                                
                                string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                                _cow.GetCombatDummy().SpawnHudText(itemtext, string.Empty, HudTextManager.HudTextID.CombatCommentary);
                                _cow.m_CharacterStats.StealPackItem(itemid);
                            }
                        }
                    }
                    break;
                case FTK_slotOutputMeaning.ID.LoseEquippedItem:
                    {
                        if (_cow.IsOwner)
                        {
                            FTK_itembase.ID itemid = _cow.m_CharacterStats.GetRandomEquippedItem();
                            if (itemid != FTK_itembase.ID.None)
                            {                                
                                string itemtext = "-" + FTKHub.Instance.GetItemDisplayName(itemid);
                                _cow.GetCombatDummy().SpawnHudText(itemtext, string.Empty, HudTextManager.HudTextID.CombatCommentary);
                                _cow.m_CharacterStats.StealEquippedItem(itemid);
                            }
                        }
                    }
                    break;
                default:
                    showHudText = false;
                    break;
            }
        }
        else
        {
            Debug.LogError("No dungeon");
        }

        // The master client alone decides what follows a dungeon mini encounter: Fight starts a
        // battle, DungeonForward and DungeonBack were already finished above, and every other
        // meaning, GainItem included, ends the encounter.
        if (PhotonNetwork.isMasterClient && dungeon && dungeon.m_EncounterType == MiniHexDungeon.EncounterType.DungeonMiniEncounter)
        {
            switch (_output.m_Meaning)
            {
                case FTK_slotOutputMeaning.ID.GainItem:
                    EncounterSessionMC.Instance.CommenceMiniEncounterFinished(_cow.m_FTKPlayerID);
                    break;
                case FTK_slotOutputMeaning.ID.Fight:
                    {
                        FTK_enemyCombat.ID featuredEnemy = dungeon.GetDBEntry().m_FeaturedEnemy;
                        // Without a featured enemy in the DB entry, an error is logged and batA is
                        // fought instead.
                        if (featuredEnemy == FTK_enemyCombat.ID.None)
                        {
                            Debug.LogError("NO FEATURED ENEMY SET");
                            featuredEnemy = FTK_enemyCombat.ID.batA;
                        }
                        EncounterSessionMC.Instance.CommenceMiniEncounterBattle(_cow.m_FTKPlayerID, featuredEnemy);
                    }
                    break;
                case FTK_slotOutputMeaning.ID.DungeonForward:
                case FTK_slotOutputMeaning.ID.DungeonBack:
                    break;
                default:
                    EncounterSessionMC.Instance.CommenceMiniEncounterFinished(_cow.m_FTKPlayerID);
                    break;
            }
        }

        // HUD text follows the same m_BypassOnlineHud rule as quick slots but always uses the
        // current dummy; spent focus is cleared here only for the owner.
        if (_cow.IsOwner)
        {
            if (showHudText && !FTK_slotOutputMeaningDB.Get(_output.m_Meaning).m_BypassOnlineHud)
                _cow.m_CurrentDummy.SpawnHudText(_output.GetDisplayName(), string.Empty, HudTextManager.HudTextID.CombatCommentary);
            _cow.m_CharacterStats.ResetSpentFocus();
        }
    }
}

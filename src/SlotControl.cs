/*
 * Runs the slot rolls for attacks, flees, shield taunts and general skill tests. Each Compute
 * method builds an array of per-slot result strings and a success count on the rolling client,
 * then sends them to SetSlotResults through RPCAllSelf. SetSlotResults starts the DisplaySlots
 * coroutine. That coroutine can first wait for the dummy's state machine. It then reveals the
 * slots one at a time with skippable delays, applies the combat or dungeon outcome, takes the
 * spent focus from the owner and resets. The public roll flags and m_CurrentSuccess are updated as
 * that coroutine moves through its stages. Slots below the spent-focus count succeed for the
 * player unless a cheat forces a miss, and the illuminated, darkness and shocked states take
 * precedence over random rolls.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json;
using System.Collections.Generic;
using GridEditor;
using UnityEngine.UI;

public class SlotControl : SlotSystemBase
{
    /// <summary>
    /// Forces attack outcomes in ComputeAttackSlotResults: Miss turns every slot into a miss, and
    /// KillSingle and KillAll turn every slot into a success. The value is also passed to the
    /// damage calculator and is cleared by each ActualReset.
    /// </summary>
    [HideInInspector]
    public AttackCheatType m_CheatAttack = AttackCheatType.None;

    /// <summary>
    /// Set to true when DisplaySlots reaches the end of its rolls.
    /// </summary>
    [System.NonSerialized]
    public bool m_HasSlotRolled = false;
    /// <summary>
    /// True from the start of the reveal until the outcome has been applied. The holds after a roll
    /// end early if it becomes true again, that is, if a new roll has started.
    /// </summary>
    [System.NonSerialized]
    public bool m_SlotRolling = false;
    /// <summary>
    /// True only while DisplaySlots is revealing the non-focused slots one by one.
    /// </summary>
    [System.NonSerialized]
    public bool m_SlotRolling2 = false;
    /// <summary>
    /// Successes counted among the slots revealed so far, reported through OnEachSlotRolledEvent
    /// together with the spent focus.
    /// </summary>
    [System.NonSerialized]
    public int m_CurrentSuccess = 0;

    public enum AttackCheatType
    {
        None,
        Miss,
        KillSingle,
        KillAll,
    }

    /// <summary>
    /// Raiser delegate handed back by the FTKEventManager constructor; ComputeSkillTestResults
    /// calls it with "AfterSkillRoll".
    /// </summary>
    private FTKEventManager.DCallEventsByName m_CallEventsByName;

    public FTKEventManager m_Events;

    /// <summary>
    /// Creates m_Events with AfterSkillRoll as its one event name and keeps the raiser delegate
    /// returned through the out parameter.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        List<string> events = new List<string>();
        events.Add( "AfterSkillRoll" );
        m_Events = new FTKEventManager( events, out m_CallEventsByName );
    }

    /// <summary>
    /// On the player slot panel, the rolling dummy is the character's own current dummy. On any
    /// other panel it is the enemy dummy held in the PlayMaker global compEnemyDummy, and _cow is
    /// ignored.
    /// </summary>
    CharacterDummy GetDummy( CharacterOverworld _cow )
    {
        if ( FTKUI.Instance.m_PlayerSlots == this )
        {
            return _cow.m_CurrentDummy;
        }
        else
        {
            return ( (EnemyDummy)HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmObject( "compEnemyDummy" ).Value );
        }
    }

    // Use this for initialization
    void Start()
    {
        // The slot panel starts hidden.
        m_SlotParent.SetActive(false);

        ResetSlots();
    }

    public override void ResetSlots()
    {
        ActualReset();
    }

    /// <summary>
    /// Besides the base reset, this clears any attack cheat. On the player panel it also moves the
    /// panel back to the combat position, undoing the move to the action position made by
    /// SetSlotResults.
    /// </summary>
    public void ActualReset()
    {
        base.ResetSlots();

        m_CheatAttack = AttackCheatType.None;

        if ( FTKUI.Instance.m_PlayerSlots == this )
        {
            transform.localPosition = FTKUI.Instance.m_CombatSlotTarget.localPosition;
        }
    }


    /// <summary>
    /// Runs on each client that receives the RPC, using results computed elsewhere. It only
    /// repositions the panel, logs combat rolls and starts DisplaySlots, so every receiver plays
    /// back the same slots. _prof arrives as an int and is cast back to the proficiency ID; flee,
    /// taunt and skill-test rolls send -1.
    /// </summary>
    [PunRPC]
    public void SetSlotResults(bool _skip, FTKPlayerID _player, int _spentFocus, string[] _slotResults, int _slotSuccess, string _goodSlot,
                               SlotType _slotType, int _prof)
    {
        // The panel moves before the none check below, so an action roll is shown at the
        // action-slot position.
        if ( SlotType.action == _slotType )
        {
            transform.localPosition = FTKUI.Instance.m_ActionSlotTarget.localPosition;
        }

        if ( _slotType == SlotType.none )
        {
            Debug.LogError( "No slot type assigned" );
            return;
        }


        CharacterOverworld currentCharacter = FTKHub.Instance.GetCharacterOverworldByFID( _player );

        // Only the combat roll types are written to the encounter log.
        if ( _slotType == SlotType.attack || _slotType == SlotType.flee || _slotType == SlotType.shieldtaunt )
        {
            EncounterSession.Instance.AddCombatEventToActiveLogEntry( GetDummy( currentCharacter ).GameLogID + " rolls slots (" + _slotType.ToString() + ")" );
        }

        StartCoroutine( DisplaySlots( _skip, currentCharacter, _slotResults, _goodSlot, _slotSuccess, _slotType, _spentFocus, (GridEditor.FTK_proficiencyTable.ID)_prof ) );
    }

    IEnumerator DisplaySlots(bool _skip, CharacterOverworld _cow, string[] _slotResults, string _goodSlot, int _slotSuccess,
                             SlotType _slotType, int _spentFocus, GridEditor.FTK_proficiencyTable.ID _prof )
    {
        // Lets one frame pass after the RPC starts the coroutine, before doing any work.
        yield return null;

        // A roll is perfect when every slot succeeds, for example 3 successes out of 3 slots. This
        // flag drives the full-slot tint, the flee outcome and the flee sound.
        bool perfectSlots = _slotSuccess == _slotResults.Length;

        if ( _slotType == SlotType.flee || _slotType == SlotType.attack )
        {
            GameLogic.DebugLog( FTKLog.LogGroup.Combat, "DisplaySlots Flee or Attack" );
            float timeWarning = 5.0f;
            // Blocks until the dummy reaches the Wait For Stance state. There is no time limit;
            // while waiting it only logs the current state every 5 seconds.
            while ( GetDummy( _cow ).m_CharacterDummyFSM.ActiveStateName != "Wait For Stance" )
            {
                if ( timeWarning <= 0 )
                {
                    GameLogic.DebugLog( FTKLog.LogGroup.Combat, string.Format( "DisplaySlots wait A: {0}", GetDummy( _cow ).m_CharacterDummyFSM.ActiveStateName ) );
                    timeWarning = 5.0f;
                }

                timeWarning -= Time.deltaTime;
                yield return null;
            }

            // Moves the dummy's state machine out of the stance wait, using the event that matches
            // the roll type.
            if ( _slotType == SlotType.flee )
            {
                GetDummy( _cow ).m_CharacterDummyFSM.SendEvent( "FleeSelected" );
            }
            else if ( _slotType == SlotType.attack )
            {
                GetDummy( _cow ).m_CharacterDummyFSM.SendEvent( "StanceSelected" );
            }

            // An enemy dummy's roll does not start its reveal until m_SlotParent is no longer
            // active.
            if ( GetDummy( _cow ) is EnemyDummy )
            {
                while ( m_SlotParent.gameObject.activeSelf )
                {
                    yield return null;
                }
            }
        }
        GameLogic.DebugLog( FTKLog.LogGroup.Combat, "DisplaySlots wait finished" );

        m_SlotRolling = true;
        m_SlotRolling2 = false;

        m_Skip = _skip;

        // Left-click input is reset before skip clicks are polled, unless the RPC has already
        // asked to skip.
        if ( false == m_Skip )
            FTKInput.Instance.ResetLeftClick();
        // Door, trap and dungeon mini-encounter rolls use the encounter delay before the reveal
        // instead of the default slot delay.
        float timeDelay = VisualParams.Instance.m_SlotDelaySpeed;

        switch ( _slotType )
        {
            case SlotType.doorbash:
            case SlotType.trapproceed:
            case SlotType.trapdisarm:
            case SlotType.dungeonminiencounter:
                timeDelay = VisualParams.Instance.m_EncounterSlotDelaySpeed;
                break;            
        }

        // A click seen here leaves m_Skip true, which also cuts short every later delay in this
        // run.
        while ( timeDelay > 0 && m_Skip == false )
        {
            m_Skip = FTKInput.Instance.CheckSkipClick();
            timeDelay -= Time.deltaTime;
            yield return null;
        }

        // The reveal loop below starts at index _spentFocus, so the slots before it, the ones
        // bought with focus, are handled by SetPreSlotRoll.
        SetPreSlotRoll( _slotResults.Length, _spentFocus, _goodSlot, false, true );
        OnEachSlotRolledEvent( m_CurrentSuccess, _spentFocus );

        // If focus covers every slot there is nothing left to reveal, so the combat action is
        // applied at once. For example, 3 focus on 3 slots.
        if ( _spentFocus >= _slotResults.Length )
        {
            ApplySlotCombatAction( _cow, _slotType, _slotSuccess, _slotResults.Length, _prof );            
        }
        else 
        {
            bool actionExecuted = false;

            // The count restarts from zero and covers only the slots revealed in this loop;
            // _spentFocus is passed alongside it.
            m_CurrentSuccess = 0;
            m_SlotRolling2 = true;
            for ( int i = _spentFocus; i < _slotResults.Length; i++ )
            {
                // Inside this loop playSound is false only for the first revealed slot when some
                // focus was spent. For example, with 2 focus the slot at index 2 plays no sound.
                bool playSound = i >= _spentFocus;
                if ( i == _spentFocus && _spentFocus > 0 )
                {
                    playSound = false;
                }

                // Show is told whether this is the last slot and is given the skip flag sent with
                // the RPC; when it returns true, the slot is counted as a success.
                if ( m_Slots[ i ].Show( this, _slotResults[ i ],
                                i == _slotResults.Length - 1, false, false, false, _skip, playSound ) )
                {
                    m_CurrentSuccess++;
                }

                // The combat action fires exactly once: at the second-to-last slot, or at the only
                // remaining slot. For example, with 4 slots and 1 focus it fires at index 2. It
                // uses the precomputed _slotSuccess rather than m_CurrentSuccess.
                if ( false == actionExecuted && i >= _slotResults.Length - 2 )
                {
                    actionExecuted = true;

                    ApplySlotCombatAction( _cow, _slotType, _slotSuccess, _slotResults.Length, _prof );
                }

                // On the last slot, a perfect roll tints every slot with the proficiency's color.
                // A perfect flee without a proficiency uses the "flee" tint instead.
                if ( i == _slotResults.Length - 1 )
                {
                    if ( perfectSlots )
                    {
                        if ( _prof != GridEditor.FTK_proficiencyTable.ID.None )
                        {
                            FullSlotsEvent( _prof.ToString() );
                        }
                        else
                        {
                            if ( _slotType == SlotType.flee )
                            {
                                FullSlotsEvent( "flee" );
                            }
                        }
                    }
                }
                
                // After each reveal, the per-slot delay runs unless the roll is being skipped.
                timeDelay = VisualParams.Instance.m_SlotDelaySpeed;
                OnEachSlotRolledEvent( m_CurrentSuccess, _spentFocus );
                while ( timeDelay > 0 && m_Skip == false )
                {
                    m_Skip = FTKInput.Instance.CheckSkipClick();
                    timeDelay -= Time.deltaTime;
                    yield return null;
                }
            }
        }

        // Reports the final count once more after all slots have been revealed.
        OnEachSlotRolledEvent( m_CurrentSuccess, _spentFocus );

        // Chooses how long the finished slots stay visible. Shield taunt and other unlisted types
        // keep 0 and reset without a hold; action rolls use their own timeout further down.
        float delaySlotReset = 0.0f;
        switch ( _slotType )
        {
            case SlotType.doorbash:
            case SlotType.trapproceed:
            case SlotType.trapdisarm:
            case SlotType.dungeonminiencounter:
                delaySlotReset = VisualParams.Instance.m_EncounterSlotFinishSpeed;
                timeDelay = VisualParams.Instance.m_SlotDelaySpeed;
                break;

            case SlotType.flee:
                delaySlotReset = VisualParams.Instance.m_SlotFinishSpeed;
                timeDelay = VisualParams.Instance.m_SlotDelaySpeed;
                break;

            case SlotType.attack:
                delaySlotReset = VisualParams.Instance.m_SlotFinishSpeedCombat;
                break;

            default:
                timeDelay = VisualParams.Instance.m_SlotFinishSpeed;
                break;
        }


        // Adds the spent focus to the combat or the encounter focus stat, depending on roll type.
        // Action rolls add to neither.
        switch ( _slotType )
        {
            case SlotType.shieldtaunt:
            case SlotType.attack:
                FTKGameStats.Inst.m_CombatFocus += _spentFocus;
                break;

            case SlotType.flee:
            {
                // An imperfect flee plays the neutral success sound. Only the client that owns the
                // character calls Flee, passing whether the roll was perfect.
                if ( perfectSlots == false )
                {
                    AudioManager.Instance.AudioEvent( FTK_slotOutputMeaning.SlotSuccessAudioID.Play_mus_slot_success_neu.ToString() );
                }

                if ( _cow.m_PhotonView.isMine )
                {
                    GetDummy( _cow ).Flee( perfectSlots );
                }

                FTKGameStats.Inst.m_CombatFocus += _spentFocus;
                break;
            }
                      
            case SlotType.doorbash:
            case SlotType.trapproceed:
            case SlotType.trapdisarm:
            case SlotType.dungeonminiencounter:
            {
                FTKGameStats.Inst.m_EncounterFocus += _spentFocus;
                // Dungeon rolls are resolved here, after the full reveal, not part-way through it
                // like the combat actions.
                ApplySlotDungeonAction( _cow, _slotType, _slotSuccess );
                break;
            }           
        }

        // Only the owning client changes the stats. Spent focus is reduced by the slot count (3
        // slots take 3 off) before ResetSpentFocus(true) is called.
        if ( _cow.m_PhotonView.isMine )
        {
            _cow.m_CharacterStats.SpentFocus -= _slotResults.Length;
            _cow.m_CharacterStats.ResetSpentFocus( true );
        }

        m_SlotRolling2 = false;
        m_SlotRolling = false;
        m_HasSlotRolled = true;
        // For the owner, an action roll hands input back to in-game movement and keeps the result
        // visible until the action timeout runs out or a skip occurs. On other clients the display
        // also stops early if a new roll begins.
        if ( _slotType == SlotType.action )
        {
            if ( _cow.IsOwner )
            {
                _cow.Vibrate();

                _cow.m_InputFocus.m_InputMode = FTKInput.InputMode.InGameMovement;

                if ( false == uiLocationMenuDisplay.Instance.IsShowing() )
                {
                    FTKInput.Instance.SetFocus( _cow.m_InputFocus );
                    FTKHelp.FTKTutorial.Instance.ShowTutorial( FTKHelp.FTKTutorial.Type.TurnStart );
                }

                timeDelay = VisualParams.Instance.m_ActionSlotDisplayTimeout;
                while ( m_Skip == false && timeDelay > 0.0f )
                {
                    timeDelay -= Time.deltaTime;
                    m_Skip = FTKInput.Instance.CheckSkipClick();
                    yield return null;
                }
            }
            else
            {
                timeDelay = VisualParams.Instance.m_ActionSlotDisplayTimeout;
                // The decrement is part of the loop condition, so the timeout still counts down
                // once per frame.
                while ( m_Skip == false && ( timeDelay -= Time.deltaTime ) > 0.0f && m_SlotRolling == false )
                {
                    m_Skip = FTKInput.Instance.CheckSkipClick();
                    yield return null;
                }
            }
        }
        else
        {
            // Non-action rolls keep the result visible for delaySlotReset seconds, ending early if
            // a new roll has set m_SlotRolling.
            if ( delaySlotReset > 0.0f )
            {
                float timeReset = delaySlotReset;
                while ( ( timeReset -= Time.deltaTime ) > 0.0f && m_SlotRolling == false )
                {
                    yield return null;
                }
            }
        }

        // Every run ends with a reset, whether or not it was skipped.
        ResetSlots();
    }

    /// <summary>
    /// Attacks are calculated only on the client that owns the character's photon view. Shield
    /// taunts run on every client that reaches this call. Other roll types do nothing here.
    /// </summary>
    void ApplySlotCombatAction(CharacterOverworld _cow, SlotType _type, int _slotSuccess, int _slotAmount, GridEditor.FTK_proficiencyTable.ID _prof )
    {
        switch ( _type )
        {
            case SlotType.attack:
            {
                if ( _cow.m_PhotonView.isMine )
                {
                    // Comparing this panel with the player panel tells CalculateAttack which side
                    // is attacking.
                    CalculateAttack( _cow, this == FTKUI.Instance.m_PlayerSlots, _slotSuccess, _slotAmount, _prof );
                    GetDummy( _cow ).SetMarkersOff();
                }
                break;
            }                
            case SlotType.shieldtaunt:
            {
                CalculateShieldTaunt( _cow, _slotSuccess == _slotAmount );
                GetDummy( _cow ).SetMarkersOff();
                break;
            }
        }
    }

    /// <summary>
    /// Records the dungeon roll result locally and sends the same vote through the
    /// EncounterSessionMC RPC.
    /// </summary>
    void SendVoteSlotOutput( SlotSystemBase.SlotType _type, uiSlotLegend.SlotOutput _slotOutput )
    {
        EncounterSession.Instance.VoteSlotFinished( _type, _slotOutput.m_Meaning, _slotOutput.m_Value, _slotOutput.m_Passed, _slotOutput.m_XpReward );
        EncounterSessionMC.Instance.RPC( "VoteSlotFinished",
                                            _type,
                                            _slotOutput.m_Meaning,
                                            _slotOutput.m_Value,
                                            _slotOutput.m_Passed,
                                            _slotOutput.m_XpReward );
    }

    /// <summary>
    /// Looks up the meaning provided by the door, trap or mini encounter that the roll was for. It
    /// then turns the success count into a slot output through the legend at the dungeon's natural
    /// tier, and votes that output.
    /// </summary>
    void ApplySlotDungeonAction( CharacterOverworld _cow, SlotSystemBase.SlotType _type, int _success )
    {
        if ( uiSlotLegend.Instance.m_LegendOn )
        {
            uiSlotLegend.Instance.HighLightLegendEntry( _success );
        }

        DioramaDungeon diorama = null;
        if ( FTKHub.Instance.m_ActiveDiorama
             && FTKHub.Instance.m_ActiveDiorama is DioramaDungeon )
        {
            diorama = FTKHub.Instance.GetDioramaDungeon();
        }

        uiSlotLegend.SlotOutput output = null;
        FTK_slotOutput.ID meaning = FTK_slotOutput.ID.None;

        // The cast needs the character's POI to be a MiniHexDungeon. The four dungeon cases also
        // read from the diorama, which is set only when the active diorama is a DioramaDungeon.
        MiniHexDungeon mini = (MiniHexDungeon)_cow.GetPOI();
        GridEditor.FTK_progressionTier.ID currentDungeonPTier =
            GridEditor.FTK_progressionTierDB.GetDB().GetNaturalProgressionTierOfDungeon( mini );

        switch ( _type )
        {
            case SlotType.doorbash:
                {
                    meaning = diorama.m_DoorToBash.GetComponent<DungeonDoor>().GetDoorBashOutput( _cow );
                    output = uiSlotLegend.Instance.GetSlotOutputResult( _success, meaning, currentDungeonPTier );
                    SendVoteSlotOutput( SlotSystemBase.SlotType.doorbash, output );
                    break;
                }
            case SlotType.trapproceed:
                {
                    meaning = diorama.m_ActiveTrap.GetProceedOutput( _cow );
                    output = uiSlotLegend.Instance.GetSlotOutputResult( _success, meaning, currentDungeonPTier );
                    SendVoteSlotOutput( SlotSystemBase.SlotType.trapproceed, output );
                    break;
                }
            case SlotType.trapdisarm:
                {
                    meaning = diorama.m_ActiveTrap.GetDisarmOutput( _cow );
                    output = uiSlotLegend.Instance.GetSlotOutputResult( _success, meaning, currentDungeonPTier );
                    SendVoteSlotOutput( SlotSystemBase.SlotType.trapdisarm, output );
                    break;
                }
            case SlotType.dungeonminiencounter:
                {
                    meaning = diorama.m_DungeonEncounter.GetDBEntry().m_SlotRoll;
                    output = uiSlotLegend.Instance.GetSlotOutputResult( _success, meaning, currentDungeonPTier );
                    SendVoteSlotOutput( SlotSystemBase.SlotType.dungeonminiencounter, output );
                    break;
                }
            case SlotType.none:
            {
                Debug.LogError( "Bad Slot Action" );
                break;
            }
        }

        // Only the owner resets focus and gains XP. The XP is the output's reward scaled by the
        // game stage for this dungeon's tier, and it is granted only when an output was produced.
        if ( _cow.IsOwner )
        {
            _cow.m_CharacterStats.ResetSpentFocus( false );
            if ( output != null )
            {
                int xp = GameDefinition.Instance.GetGameStage().GetXpReward( output.m_XpReward, currentDungeonPTier );
                _cow.m_CharacterStats.UpdateXP( xp, true );
            }
        }
    }

    /// <summary>
    /// Tints every slot's result text with the color registered under _type, which is a proficiency
    /// name or "flee".
    /// </summary>
    void FullSlotsEvent( string _type )
    {
        Color c = VisualParams.Instance.m_ColorTints.GetColorTint( _type );

        RectTransform rT = m_SlotParent.GetComponent<RectTransform>();

        Vector3 screenViewport = new Vector3( rT.position.x / Screen.width, rT.position.y / Screen.height, 10.0f );
        FTKHub.Instance.m_UIFXCamera.ViewportToWorldPoint( screenViewport );

        foreach ( SlotProperty s in m_Slots )
        {
            s.m_result.color = c;
        }
    }

    //Combat Section
    public void ComputeAttackSlotResults( CharacterOverworld _cow, bool _player, FTK_proficiencyTable.ID _prof = FTK_proficiencyTable.ID.None )
    {
        // When _player is true, ourDummy is the current enemy, and the roll may use spent focus.
        // Otherwise ourDummy is _cow's own dummy, and the attacking dummy comes from GetDummy. The
        // results built here are sent through SetSlotResultsSequence.
        CharacterDummy ourDummy;
        int spentFocus = 0;
        if ( _player )
        {
            spentFocus = _cow.m_CharacterStats.SpentFocus;
            ourDummy = EncounterSession.Instance.GetCurrentEnemy();
        }
        else
        {
            ourDummy = _cow.m_CurrentDummy;
        }

        //first item in a profs array
        string skillIcon = "";
        bool criticalStrike = false;

        FTK_proficiencyTable prof = null;
        CharacterDummy.TargetType targetType = CharacterDummy.TargetType.None;
        string[] slotResults = null;
        int successes = 0;
        FTK_weaponStats2.SkillType skillType = FTK_weaponStats2.SkillType.none;
        float prog = 0.0f;
        float skillBonus = 0;

        // A proficiency supplies the target type and a per-slot bonus that is added to the
        // player's skill roll.
        if ( _prof != FTK_proficiencyTable.ID.None )
        {
            prof = FTK_proficiencyTableDB.Get( _prof );
            targetType = prof.m_Target;

            prog = prof.m_PerSlotSkillRoll;
        }


        // The player's slot count and icon come from the equipped weapon, unless the proficiency
        // overrides the count. A critical strike comes from any one of three abilities.
        if ( _player )
        {
            FTK_weaponStats2 wepStats = FTK_weaponStats2DB.GetDB( ).GetEntry( _cow.m_WeaponID );
            skillType = wepStats._skilltest;
            slotResults = new string[ wepStats._slots ];
            skillIcon = wepStats._skilltest.ToString( );
            criticalStrike = CharacterAbility.CriticalStrike( GetDummy( _cow ) ) ||
                             CharacterAbility.CalledShot( _cow ) ||
                             CharacterAbility.Justice( _cow );

            CharacterAbility.Discipline( _cow );

            if ( _prof != FTK_proficiencyTable.ID.None 
                && prof.m_SlotOverride > 0 )
            {
                slotResults = new string[ prof.m_SlotOverride ];
            }
        }
        else
        {
            // An enemy uses its combat entry's slot count and accuracy. Defend markers go on
            // _cow's dummy, or on the enemy itself when the proficiency targets friendlies.
            EnemyDummy ourDummyE = ( (EnemyDummy)GetDummy( _cow ) );

            CharacterDummy targetDummy = _cow.m_CurrentDummy;
            if ( _prof != FTK_proficiencyTable.ID.None &&
                 prof.m_TargetFriendly )
            {
                targetDummy = ourDummyE;
            }

            EncounterSession.Instance.SetAllDefendMarkers( targetDummy.FID, targetType, true );

            slotResults = new string[ ourDummyE.m_EnemyCombat._slots ];
            if ( ourDummyE.m_EnemyCombat.m_WeaponAsset != null )
            {
                skillIcon = ourDummyE.m_EnemyCombat.m_WeaponAsset.m_WeaponType.ToString();
            }
            else
            {
                // Uses the bladed icon when the enemy has no weapon asset.
                skillIcon = Weapon.WeaponType.bladed.ToString();
                Debug.Log( " Error --- No Weapon Assigned");
            }

            skillBonus = ourDummyE.m_EnemyCombat._accuracy;

            // Without a proficiency, the enemy can critically strike. With one, the icon becomes
            // the proficiency's name and its slot override applies.
            if ( _prof == FTK_proficiencyTable.ID.None )
            {
                criticalStrike = CharacterAbility.CriticalStrike( GetDummy( _cow ) );
            }
            else 
            {
                if ( prof.m_SlotOverride > 0 )
                {
                    slotResults = new string[ prof.m_SlotOverride ];
                }

                skillIcon = _prof.ToString();
            }
        }

        bool illuminate = false;
        bool encourage = false;
        bool royalDragonPassOne = false;

        // Pre-rolled outcomes for each player slot, read later at the random-roll step.
        bool[] successSlots = new bool[slotResults.Length];

        //do aya skill roll here first
        if ( _player )
        {
            // Rolls every player slot and repeats the whole set while no more than half succeed
            // and the computed skill value is at or below 0.01. Each repeat sends a stats event
            // holding n, k and p.
            while ( true )
            {
                int king = 0;
                for ( int i = 0; i < slotResults.Length; i++ )
                {
                    bool success = _cow.m_CharacterStats.m_SkillRoll[skillType].Roll( prog );
                    successSlots[i] = success;

                    if ( success )
                    {
                        king++;
                    }
                }

                // More than half means, for example, 3 of 4 slots or 2 of 3; 2 of 4 moves on to
                // the skill-value check.
                if (king > slotResults.Length * 0.5f )
                    break;

                float playerSkill = FTKUtil.CalcSkillValue( _cow.m_CharacterStats.GetSkillValue( skillType, true, prog ), slotResults.Length, king );
                if ( playerSkill > 0.01f ) 
                    break;
      
                FTKGameStats.Inst.SendCustomStats( "Wink", new Dictionary<string, object>()
                {
                    { "n", slotResults.Length },
                    { "k", king },
                    { "p",  playerSkill }
                } );
            }            
        }

        // The order of checks for each slot is: miss cheat, then focus or kill cheat, illuminated,
        // darkness, a shocked first slot, critical strike, and only then the random roll.
        for ( int i = 0; i < slotResults.Length; i++ )
        {
            if ( m_CheatAttack == AttackCheatType.Miss )
            {
                slotResults[i] = "miss";
                continue;
            }
            else if ( IsSlotFocused( _cow, _player, i ) 
                      || m_CheatAttack == AttackCheatType.KillSingle
                      || m_CheatAttack == AttackCheatType.KillAll )
            {
                successes++;
                slotResults[i] = skillIcon;
                continue;
            }
            else if ( GetDummy( _cow ).Illuminated )
            {
                successes++;
                slotResults[i] = "illuminate";
                continue;
            }
            else if ( GetDummy( _cow ).Darkness )
            {
                slotResults[i] = "darkness";
                continue;
            }
            else if (i == 0 && GetDummy( _cow ).Shocked )
            {
                //block first slot completely
                slotResults[i] = "vexxed";
                continue;
            }

            if ( criticalStrike )
            {
                successes++;
                slotResults[i] = skillIcon;
                continue;
            }

            // Player slots use the pre-rolled outcome. Enemy slots succeed when a random value in
            // 0..1 falls below the accuracy, so an accuracy of 0.7 succeeds about 70% of the time.
            bool randSuccess = false;
            if ( _player )
            {
                randSuccess = successSlots[i];
            }
            else
            {
                randSuccess = UnityEngine.Random.value < skillBonus;
            }
            if ( randSuccess )
            {
                // A successful slot can be lost once per roll to distraction, or once to Royal
                // Droll for the player. Neither of these counts as a success.
                if ( false == illuminate 
                     && DidAttackerGetDistractedSlot( GetDummy( _cow ), ourDummy, slotResults.Length ) )
                {
                    slotResults[i] = "distract";
                    illuminate = true;
                }
                else if ( _player && DidRoyalDrollTakeSlot() 
                          && royalDragonPassOne == false )
                {
                    slotResults[i] = RoyalDrollSlotValue;
                    royalDragonPassOne = true;
                }
                else
                {
                    successes++;
                    slotResults[i] = skillIcon;
                }
            }
            else
            {
                // A failed slot can be turned into a success once per roll through encouragement.
                if ( false == encourage 
                     && DidAttackerGetEncouragedSlot( GetDummy( _cow ) ) )
                {
                    slotResults[i] = "encourage";
                    encourage = true;
                    successes++;
                }
                else
                {
                    slotResults[i] = "miss";
                }
            }
        }

        // A distract or encourage result adds a half-second pause before the results are
        // broadcast.
        StartCoroutine( SetSlotResultsSequence( _cow, illuminate || encourage, spentFocus, slotResults, successes, skillIcon, SlotType.attack, (int)_prof ) );
    }

    /// <summary>
    /// Waits first if asked, then sends the roll to SetSlotResults through RPCAllSelf with _skip
    /// set to false.
    /// </summary>
    IEnumerator SetSlotResultsSequence( CharacterOverworld _cow, bool _pause, int _spentFocus, string[] _results, int _slotSuccess, string _skillIcon, SlotType _slotType, int _proficiency )
    {
        if ( _pause )
        {
            yield return new WaitForSeconds( 0.5f );
        }
        
        RPCAllSelf( "SetSlotResults",
                    false,
                    _cow.m_FTKPlayerID,
                    _spentFocus,
                    _results,
                    _slotSuccess,
                    _skillIcon,
                    _slotType,
                    _proficiency);
      
    }

    //flee
    public void ComputeFleeSlotResults( CharacterOverworld _cow, bool _player )
    {
        // Flee rolls use quickness. A player with the flee skill gets a single slot, so one
        // success makes the flee perfect. An enemy succeeds on a slot when a random value falls
        // below its quickness.
        FTK_weaponStats2.SkillType fleeSkill = FTK_weaponStats2.SkillType.quickness;

        int spentFocus = 0;
        int maxSlots = GameFlow.Instance.m_DefaultSlots;
        float skillBonus = 0.0f;
        if ( _player )
        {
            spentFocus = _cow.m_CharacterStats.SpentFocus;

            if ( _cow.m_CharacterStats.m_CharacterSkills.m_Flee )
                maxSlots = 1;
        }
        else
        {
            EnemyDummy ourDummy = ( (EnemyDummy)GetDummy( _cow ) );
            skillBonus = ourDummy.m_EnemyCombat._quickness;
        }

        string[] slotResults = new string[ maxSlots ];

        int successes = 0;
        bool royalDragonPassOne = false;

        for ( int i = 0; i < slotResults.Length; i++ )
        {
            if ( IsSlotFocused( _cow, _player, i ) )
            {
                successes++;
                slotResults[i] = fleeSkill.ToString();
                continue;
            }
            else if ( GetDummy( _cow ).Illuminated )
            {
                successes++;
                slotResults[i] = "illuminate";
                continue;
            }
            else if ( GetDummy( _cow ).Darkness )
            {
                slotResults[i] = "darkness";
                continue;
            }

            bool randominoSuccessino = false;

            if ( _player )
            {               
                randominoSuccessino = _cow.m_CharacterStats.m_SkillRoll[fleeSkill].Roll( 0.0f );
            }
            else
            {
                randominoSuccessino = UnityEngine.Random.value < skillBonus;
            }
            
            // Here the shocked check comes after the roll, so for a blocked first slot the rolled
            // value is discarded.
            if ( i == 0 && GetDummy( _cow ).Shocked )
            {
                //block first slot completely
                slotResults[i] = "vexxed";
            }
            else if ( randominoSuccessino )
            {
                if ( _player && DidRoyalDrollTakeSlot() 
                     && royalDragonPassOne == false )
                {
                    slotResults[i] = RoyalDrollSlotValue;
                    royalDragonPassOne = true;
                }
                else
                {
                    successes++;
                    slotResults[i] = fleeSkill.ToString();
                }
                  
            }
            else
            {
                slotResults[i] = "miss";
            }
        }

        // -1 is sent as the proficiency.
        RPCAllSelf( "SetSlotResults",
                        false,
                        _cow.m_FTKPlayerID,
                        spentFocus,
                        slotResults,
                        successes,
                        fleeSkill.ToString(),
                        SlotType.flee,
                        -1);
    }

    //taunt
    public void ComputeShieldTauntSlotResults( CharacterOverworld _cow, bool _player )
    {
        // The taunt rolls vitality with the taunt proficiency's per-slot bonus.
        // CalculateShieldTaunt later needs every slot to succeed.
        FTK_proficiencyTable.ID tauntID = FTK_proficiencyTable.ID.taunt;
        FTK_weaponStats2.SkillType skillToUse = FTK_weaponStats2.SkillType.vitality;

        FTK_proficiencyTable prof = FTK_proficiencyTableDB.GetDB().GetEntry( tauntID );
        
        string[] slotResults = new string[ GameFlow.Instance.m_DefaultSlots ];

        int successes = 0;
        bool royalDragonPassOne = false;

        // Each slot takes exactly one branch of the chain below. Royal Droll can take one slot
        // that is not focused, illuminated, dark or blocked, and it does so before any skill roll
        // is made.
        for ( int i = 0; i < slotResults.Length; i++ )
        {
            if ( IsSlotFocused( _cow, _player, i ) )
            {
                successes++;
                slotResults[i] = skillToUse.ToString();
            }
            else if ( GetDummy( _cow ).Illuminated )
            {
                successes++;
                slotResults[i] = "illuminate";
                continue;
            }
            else if ( GetDummy( _cow ).Darkness )
            {
                slotResults[i] = "darkness";
                continue;
            }
            else if ( i == 0 && GetDummy( _cow ).Shocked )
            {
                //block first slot completely
                slotResults[i] = "vexxed";
            }
            else if ( DidRoyalDrollTakeSlot() 
                      && royalDragonPassOne == false )
            {
                slotResults[i] = RoyalDrollSlotValue;
                royalDragonPassOne = true;
            }
            else if ( _cow.m_CharacterStats.m_SkillRoll[skillToUse].Roll( prof.m_PerSlotSkillRoll ) )
            {
                slotResults[i] = skillToUse.ToString();
                successes++;
            }
            else
            {
                slotResults[i] = "miss";
            }
        }

        RPCAllSelf( "SetSlotResults",
                    false,
                    _cow.m_FTKPlayerID,
                    _cow.m_CharacterStats.SpentFocus,
                    slotResults,
                    successes,
                    skillToUse.ToString(),
                    SlotType.shieldtaunt,
                    -1);
    }

    //general
    public void ComputeSkillTestResults( CharacterOverworld _cow, FTK_weaponStats2.SkillType _skill, SlotType _slotType, int _slotAmount )
    {
        // A non-combat test of _slotAmount slots. The fail cheat misses every slot, focused slots
        // succeed, Royal Droll may take one slot, and the remaining slots roll the skill with no
        // bonus.
        if ( _slotType == SlotType.none )
        {
            Debug.LogError( "No slot type assigned" );
            return;
        }

        string[] slotResults = new string[ _slotAmount ];

        int successes = 0;
        
        bool royalDragonPassOne = false;

        for ( int i = 0; i < slotResults.Length; i++ )
        {
            if ( GameCheat.Instance.m_FailSkillRoll )
            {
                slotResults[i] = "miss";
            }
            else if ( IsSlotFocused( _cow, true, i ) )
            {
                successes++;
                slotResults[i] = _skill.ToString();
            }
            else if ( DidRoyalDrollTakeSlot() 
                      && royalDragonPassOne == false )
            {
                slotResults[i] = RoyalDrollSlotValue;
                royalDragonPassOne = true;
            }
            else if ( _cow.m_CharacterStats.m_SkillRoll[_skill].Roll( 0.0f ) )
            {
                slotResults[i] = _skill.ToString();
                successes++;
            }
            else
            {
                slotResults[i] = "miss";
            }
        }

        // Raised only on the rolling client, after the results exist and before they are
        // broadcast.
        m_CallEventsByName( "AfterSkillRoll", null );

        RPCAllSelf( "SetSlotResults",
                false,
                _cow.m_FTKPlayerID,
                _cow.m_CharacterStats.SpentFocus,
                slotResults,
                successes,
                _skill.ToString(),
                _slotType,
                -1);
    }

    /// <summary>
    /// Focus fills slots from the left: with SpentFocus 2, indices 0 and 1 are focused. The enemy
    /// side never has focused slots.
    /// </summary>
    private bool IsSlotFocused( CharacterOverworld _cow, bool _player, int _slotIndex )
    {
        if ( _player == false )
        {
           return false;
        }
        if ( _slotIndex < _cow.m_CharacterStats.SpentFocus )
        {   
            return true;
        }
        else
        {
            return false;
        }
    }

    //do attack and defend here
    public void CalculateAttack( CharacterOverworld _cow, bool _player, int _slotSuccess, int _slotAmount, GridEditor.FTK_proficiencyTable.ID _prof )
    {     
        // When _player is true, target is _cow's own dummy and source is the current enemy;
        // otherwise the two swap. Spent focus is passed only for the player.
        bool canBreak = false;

        int focus = 0;
        if ( _player )
        {
            focus = _cow.m_CharacterStats.SpentFocus;

            FTK_weaponStats2 stat = FTK_weaponStats2DB.GetDB().GetEntry( _cow.m_WeaponID );
            canBreak = stat.m_CanBreak;
        }

        CharacterDummy ourDummy = EncounterSession.Instance.GetCurrentEnemy();

        CharacterDummy ourCurrentDummy = _cow.m_CurrentDummy;

        CharacterDummy target;
        CharacterDummy source;
        if ( _player )
        {
            target = ourCurrentDummy;
            source = ourDummy;
        }
        else
        {
            target = ourDummy;
            source = ourCurrentDummy;
        }

        // The success fraction, for example 2 of 3 slots gives 0.667. The float cast avoids
        // integer division.
        float avg = _slotSuccess / (float)_slotAmount;

        GameLogic.Instance.m_DamageCalculator.StartEngageAttack( target, source, avg, focus, _prof, false, m_CheatAttack );
    }

    public void CalculateShieldTaunt( CharacterOverworld _cow, bool _successful )
    {
        // A perfect taunt adds the taunt proficiency to the dummy. In every case the intro event
        // and the taunt FX play, and the slots are then bypassed on this client with all three
        // flags false.
        if ( _successful )
        {
            GetDummy( _cow ).AddProfToDummy( GridEditor.FTK_proficiencyTable.ID.taunt );
        }

        GetDummy( _cow ).PlayCharacterAbilityEventRPC( CharacterEventListener.CombatAnimTrigger.Intro, false, "","" );

        GetDummy( _cow ).m_DummyFX.ProficiencyFXOn( GridEditor.FTK_proficiencyTable.ID.taunt );

        BypassCombatSlotsRPC( GetDummy( _cow ).FID, false, false, false );
    }


    public void BypassCombatSlots( CharacterDummy _dummy, bool _resetSlots, bool _leaveCombat, bool _directAttack )
    {
        // The bypass is broadcast by dummy ID, so each client looks up its own dummy instance.
        RPCAllSelf( "BypassCombatSlotsRPC", _dummy.FID, _resetSlots, _leaveCombat, _directAttack );
    }

    [PunRPC]
    public void BypassCombatSlotsRPC( FTKPlayerID _dummyID, bool _resetSlots, bool _leaveCombat, bool _directAttack )
    {
        // Finds the dummy in the encounter's dummy table using the ID.
        StartCoroutine( BypassCombatSlotsSequence( EncounterSession.Instance.m_Dummies[_dummyID], _resetSlots, _leaveCombat, _directAttack ) );
    }

    IEnumerator BypassCombatSlotsSequence( CharacterDummy _dummy, bool _resetSlots, bool _leaveCombat, bool _directAttack )
    {
        // As in DisplaySlots, this waits without limit for Wait For Stance and logs every 5
        // seconds.
        float timeWarning = 5.0f;
        while ( _dummy.m_CharacterDummyFSM.ActiveStateName != "Wait For Stance" )
        {
            if ( timeWarning <= 0 )
            {
                GameLogic.DebugLog( FTKLog.LogGroup.Combat, string.Format( "BypassCombatSlotsSequence {0}", _dummy.m_CharacterDummyFSM.ActiveStateName ) );
                timeWarning = 5.0f;
            }

            timeWarning -= Time.deltaTime;
            yield return null;
        }
        
        if ( _resetSlots )
        {
            ResetSlots();
        }

        EncounterSession.Instance.TurnOffAllMarkers( );
        FTKUI.Instance.m_BattleStanceButtons.BattleButtonsOff( false );

        // A direct attack leaves the state machine alone. Otherwise, unless the dummy is leaving
        // combat, it is sent SkipSelected and, 1.25 s later, SkipFinished.
        if ( _directAttack )
        {
            
        }
        else if ( _leaveCombat == false && _directAttack == false )
        {
            _dummy.m_CharacterDummyFSM.SendEvent( "SkipSelected" );
            yield return new WaitForSeconds( 1.25f );
            _dummy.m_CharacterDummyFSM.SendEvent( "SkipFinished" );
        }

        // The bypass is logged in every case.
        EncounterSession.Instance.AddCombatEventToActiveLogEntry( _dummy.GameLogID + " bypasses slot roll" , true );

        yield break;
    }
}

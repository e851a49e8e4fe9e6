/*
 * Central audio controller that turns game events into sound engine calls. It posts named or
 * numbered events, sets the "Music" state for exploration, dungeon and combat, and pushes volume
 * and ambience parameter values. Other code reaches it through the lazily found Instance. Combat
 * music is driven by a PlayMaker state machine that calls back into CombatLowUpdate,
 * CombatMidUpdate and CombatHiUpdate, while victory flags set from outside decide when the fight
 * ends. Overworld ambience runs in two steps: PreUpdateOverworldSound empties each realm's
 * distance list, and UpdateOverworldSound turns the distances gathered since then into smoothed
 * per-realm volumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GridEditor;
using ID = GridEditor.FTK_realm.ID;
using GroundMaterial = GridEditor.FTK_realm.GroundMaterial;

public class AudioManager : FullInspector.BaseBehavior
{
	/// <summary>
	/// Cached result of the scene search in Instance; while no AudioManager exists it stays null
	/// and the search repeats on each access.
	/// </summary>
	private static AudioManager _gInstance;
    /// <summary>
    /// Seconds between the end of a dungeon fight and the switch back to dungeon music.
    /// </summary>
    private static float DUNGEON_MUSIC_DELAY = 5.0f;
    public static AudioManager Instance
    {
        get
        {
            if (_gInstance == null)
            {
                _gInstance = FindObjectOfType<AudioManager>();
            }
            return _gInstance;
        }
    }

    public bool m_IsGame = true;
    [FullInspector.InspectorRange(0.0f, 100.0f)]
    public float m_MusicVolume;
    /// <summary>
    /// Fallback used by LoadPreferences when nothing was saved, on the same 0 to 100 scale as
    /// m_MusicVolume.
    /// </summary>
    public float m_DefaultMusicVolume = 100.0f;

    [FullInspector.InspectorRange(0.0f, 100.0f)]
    public float m_FXVolume;
    public float m_DefaultFXVolume = 100.0f;

    /// <summary>
    /// Values last sent to the engine; Update compares against them so a volume is sent and saved
    /// only when it changes. LoadPreferences sets them to -1, which no slider value in 0 to 100
    /// equals, so the next Update sends both volumes.
    /// </summary>
    private float m_LastMusicVolume;
    private float m_LastFXVolume;

    public AkEventID m_GameStartMusic;
    public AkEventID m_CloudDisappearSound;
    public AkEventID m_ArrowHit;
    public AkEventID m_ArrowMiss;
    public AkEventID m_TextChangeSound;
    public ID m_Realm;

    [System.NonSerialized]
    [HideInInspector]
    public BattleLevel m_BattleLevel;
    /// <summary>
    /// Stages of a fight; SetBattleLevel maps each one to the suffix of the music state name.
    /// </summary>
    public enum BattleLevel { Encounter, Low, Mid, High, End, EndDefeat, EndTotalDefeat }; 
    /// <summary>
    /// Selects the prefix of the combat music state: Easy keeps combat_1, Normal gives combat_2,
    /// Boss combat_3, HarazuelArrival combat_harazuel_arrival.
    /// </summary>
    public enum CombatLevel { Easy, Normal, Boss, HarazuelArrival};
    // combat music
    public Dictionary<BattleLevel, int> m_BattleLevelTable = new Dictionary<BattleLevel, int>();
    /// <summary>
    /// Combat music state machine; Awake disables it and StartCombatMusic enables it.
    /// </summary>
    public PlayMakerFSM m_CombatFSM;
    /// <summary>
    /// Set by SetCombatPlayerVictory or SetCombatEnemyVictory, cleared by StartCombatMusic and read
    /// by CheckCombatStatus. Player victory is checked first, so it wins if both are set.
    /// </summary>
    private bool m_CombatPlayerVictory;
    private bool m_CombatEnemyVictory;

    // food steps
    public Dictionary<GroundMaterial, AkFootStepID> m_FootSteps = new Dictionary<GroundMaterial, AkFootStepID>();

    // body fall
    public Dictionary<GroundMaterial, AkBodyFallID> m_BodyFall = new Dictionary<GroundMaterial, AkBodyFallID>();

    // Weapons
    public Dictionary<Weapon.WeaponType, AkEventID> m_WeaponImpactOneHand = new Dictionary<Weapon.WeaponType, AkEventID>();
    public Dictionary<Weapon.WeaponType, AkEventID> m_WeaponImpactTwoHands = new Dictionary<Weapon.WeaponType, AkEventID>();

    // Loot
    public enum LootLevel { Small, Medium, Big};
    public Dictionary<LootLevel, AkEventID> m_LootStingerLevels = new Dictionary<LootLevel, AkEventID>();

    // sms
    public float m_CombatTenseHealth = 0.7f;
    /// <summary>
    /// Thresholds for CombatMidUpdate: it steps up when all health is below m_CombatTenseHealth or
    /// any player is below m_CombatCriticalHealth.
    /// </summary>
    public float m_CombatCriticalHealth = 0.1f;

    // Focus sounds
    public AkEventID m_FocusSound = new AkEventID();

    // Oceanside RTPCS
    public float m_RTPCSpeed = 0.8f;
    /// <summary>
    /// Per-realm distances gathered for the current update, the weights derived from them, and the
    /// smoothed volume per realm. m_RTPCSpeed is the weight of the new target: with 0.8, the new
    /// value is 0.2 times the old value plus 0.8 times the target.
    /// </summary>
    [System.NonSerialized]
    public Dictionary<ID, List<float>> m_RealmHexDist = new Dictionary<ID, List<float>>();
    [System.NonSerialized]
    public Dictionary<ID, List<float>> m_RealmHexScale = new Dictionary<ID, List<float>>();
    [System.NonSerialized]
    public Dictionary<ID, float> m_RealmRTPC = new Dictionary<ID, float>();

    /// <summary>
    /// Smoothed camera-height value for the high clouds ambience: 0 at the camera's minimum
    /// distance, 100 at its maximum.
    /// </summary>
    [System.NonSerialized]
    public float m_HeightRTPC;

    // Sound control
    [System.NonSerialized]
    private bool m_BoatMoveSoundPlaying;
    /// <summary>
    /// With these flags the boat and airship methods post a play only while stopped and a stop only
    /// while playing, so repeated calls don't post duplicate events.
    /// </summary>
    [System.NonSerialized]
    private bool m_AirshipMoveSoundPlaying;

    // preferences
    static string PREF_MUSIC_VOLUME = "Music_Volume";
    /// <summary>
    /// Keys under which Update saves the volumes and LoadPreferences reads them back.
    /// </summary>
    static string PREF_FX_VOLUME = "FX_Volume";

    protected override void Awake()
    {
        base.Awake();

        // The state machine must not run before a fight starts.
        if (m_CombatFSM)
        {
            m_CombatFSM.enabled = false;
        }

        // Initialize ocean realm arrays
        System.Array values = System.Enum.GetValues(typeof(FTK_realm.ID));
        // One entry per realm ID, so indexing by any ID works later, including the fixed IDs read
        // in UpdateOverworldSound.
        foreach (ID id in values)
        {
            m_RealmHexDist[id] = new List<float>();
            m_RealmHexScale[id] = new List<float>();
            m_RealmRTPC[id] = 0.0f;
        }

        m_HeightRTPC = 0.0f;
    }

    public void LoadPreferences()
    {
        // Reads the saved volumes and falls back to the defaults when nothing was stored.
        m_MusicVolume = PlayerPrefs.GetFloat(PREF_MUSIC_VOLUME, m_DefaultMusicVolume);
        m_FXVolume = PlayerPrefs.GetFloat(PREF_FX_VOLUME, m_DefaultFXVolume);
        m_LastMusicVolume = -1;
        m_LastFXVolume = -1;
    }

    // Use this for initialization
    void Start ()
    {
        if( m_IsGame)
        {
            AudioEvent(m_GameStartMusic, null);
        }
    }

	// Update is called once per frame
	void Update ()
    {
	    // Any change, including one made in the inspector, sends the new master volume and saves
	    // it at once.
	    if( m_LastMusicVolume != m_MusicVolume)
        {
            AkSoundEngine.SetRTPCValue("MUSIC_MASTER_VOLUME", m_MusicVolume);
            m_LastMusicVolume = m_MusicVolume;
            PlayerPrefs.SetFloat(PREF_MUSIC_VOLUME, m_MusicVolume);
        }
        if (m_LastFXVolume != m_FXVolume)
        {
            AkSoundEngine.SetRTPCValue("SFX_MASTER_VOLUME", m_FXVolume);
            m_LastFXVolume = m_FXVolume;
            PlayerPrefs.SetFloat(PREF_FX_VOLUME, m_FXVolume);
        }
    }


    /// <summary>
    /// Shuts down menu music, game music, travel loops, rain, realm ambience and diorama sounds. It
    /// needs the GameLogic and OverworldCamera instances to exist.
    /// </summary>
    public void StopAllSound()
    {
        // Main menu music
        AudioManager.Instance.StopMainMenuMusic();

        // In game music
        AudioManager.Instance.SetInGameMusic(false);

        // Boat
        AudioManager.Instance.PlayBoatMoveSound(false);

        // Airship
        AudioManager.Instance.PlayAirShipMoveSound(false);

        // weather
        if( GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn)
        {
            // The rain stop is posted only while the weather manager reports rain playing, and the
            // flag is cleared so the rain no longer counts as playing.
            AudioManager.Instance.AudioEvent((int)AK.EVENTS.STOP_AMB_EX_SPC_RAIN);
            GameLogic.Instance.m_WeatherManager.m_IsRainSoundOn = false;
        }

        // Overworld ambient
        OverworldCamera.Instance.TurnOffRealmAmbient();
        
        // dioramas
        AudioManager.Instance.AudioEvent( "Stop_all_diorama_sound");
    }

    public void SetInGameMusic(bool _en)
    {
        if (_en)
        {   
            // Starts the music event and then sets the Music state to the new-game start section;
            // later SetState calls move to other sections.
            AkSoundEngine.PostEvent("Play_Music", gameObject);
            AkSoundEngine.SetState("Music", "new_game_start");
        }
        else
        {
            AkSoundEngine.PostEvent("Stop_Music", gameObject);
        }
    }

    /// <summary>
    /// Runs as a coroutine on this object, so the sequence ends early if the object is deactivated
    /// or destroyed.
    /// </summary>
    public void MainMenuToGameStartMusic()
    {
        StartCoroutine(MainMenuToGameStartMusicSequence());
    }

    IEnumerator MainMenuToGameStartMusicSequence()
    {
        Instance.StopMainMenuMusic();
        yield return new WaitForSeconds(0.35f); // wait for 350 ms to account for stoppable events (short ln)
        Instance.SetInGameMusic( true);
    }

    /// <summary>
    /// Order matters here. Combat info is initialized before SetBattleLevel reads the combat music
    /// level from EncounterSession, and the flags are cleared before the state machine starts
    /// polling them.
    /// </summary>
    public void StartCombatMusic()
    {
        // Init combat data
        EncounterSession.Instance.InitializeCombatMusicInfo();

        SetBattleLevel(BattleLevel.Low);

        m_CombatPlayerVictory = false;
        m_CombatEnemyVictory = false;

        // trigger playmaker
        m_CombatFSM.enabled = false;
        // Disabling first means the enable takes effect even when the machine is still enabled
        // from an earlier fight.
        m_CombatFSM.enabled = true;
    }

    public void PlayDungeonMusic()
    {
        FTK_dungeonEncounter.ID dungeonId = EncounterSession.Instance.GetCurrentDungeon();
        FTK_dungeonEncounter dungeonDB = FTK_dungeonEncounterDB.Get(dungeonId);
        // A dungeon whose music state is X yields the Music state dungeon_X.
        string musicStateName = "dungeon_" + dungeonDB.m_MusicState;

        AkSoundEngine.SetState("Music", musicStateName);
        Debug.Log("Dungeon Music " + musicStateName);
    }

    public void SetCombatPlayerVictory()
    {
        m_CombatPlayerVictory = true;
    }

    public void SetCombatEnemyVictory()
    {
        m_CombatEnemyVictory = true;
    }


    // update functions, called in playmaker
    public void CombatLowUpdate()
    {
        // Once a result is flagged, CheckCombatStatus has already sent the ending event, so no
        // step-up is tried.
        if( CheckCombatStatus() == false)
        {
            // Low moves to Mid after the enemy's first attack or after two rounds. The round count
            // is reset so that Mid counts its own two rounds.
            if(EncounterSession.Instance.m_HasEnemyAttacked == true ||
                EncounterSession.Instance.m_CombatRoundCount >= 2)
            {
                EncounterSession.Instance.m_CombatRoundCount = 0;
                SetBattleLevel( BattleLevel.Mid);
                m_CombatFSM.SendEvent("StepUp");
            }
        }
    }

    public void CombatMidUpdate()
    {
        if( CheckCombatStatus() == false)
        {
            // Mid moves to High after two more rounds or on either health threshold. Unlike the
            // Low step, this one does not reset the round count.
            if(EncounterSession.Instance.m_CombatRoundCount >= 2 || 
                EncounterSession.Instance.IsAllHealthBelow( m_CombatTenseHealth) ||
                EncounterSession.Instance.IsAnyPlayerHealthBelow( m_CombatCriticalHealth))
            {
                SetBattleLevel( BattleLevel.High);
                m_CombatFSM.SendEvent("StepUp");
            }
        }
    }

    /// <summary>
    /// Returns true once a result is known and sends the matching event to the state machine. It
    /// sends again on every call for as long as a flag stays set.
    /// </summary>
    public bool CheckCombatStatus()
    {
        if (m_CombatPlayerVictory)
        {
            m_CombatFSM.SendEvent("PlayerVictory");
            return true;
        }
        else if (m_CombatEnemyVictory)
        {
            bool heroesDie = true;
            // The defeat is total only if every hero is waiting for respawn. With an empty list,
            // heroesDie stays true and TotalDefeat is sent.
            foreach (CharacterOverworld character in FTKHub.Instance.m_CharacterOverworlds)
            {
                if (!character.m_WaitForRespawn)
                {
                    heroesDie = false;
                }
            }
            if (heroesDie)
            {
                m_CombatFSM.SendEvent("TotalDefeat");
                return true;
            }
            m_CombatFSM.SendEvent("EnemyVictory");
            return true;
        }

        return false;
    }

    /// <summary>
    /// High has no further step, so only the end checks run.
    /// </summary>
    public void CombatHiUpdate()
    {
        CheckCombatStatus();
    }

    /// <summary>
    /// The Vexor battle's End state is end_vexor_defeated, and dungeon music does not return after
    /// it.
    /// </summary>
    public void CombatPlayerVictory()
    {
        Instance.SetBattleLevel( BattleLevel.End);

        // Play dungeon music if we are in dungeon
        if(EncounterSession.Instance.m_EncounterLocation == EncounterSessionMC.EncounterLocation.Dungeon &&
            !EncounterSession.Instance.IsKillVexorBattle())
        {
            StartCoroutine(TriggerDungeonMusicDelay(DUNGEON_MUSIC_DELAY));            
        }
    }

    /// <summary>
    /// Dungeon music returns after the delay with no Vexor exception; a total defeat never
    /// schedules it.
    /// </summary>
    public void CombatEnemyVictory()
    {
        Instance.SetBattleLevel( BattleLevel.EndDefeat);

        if (EncounterSession.Instance.m_EncounterLocation == EncounterSessionMC.EncounterLocation.Dungeon)
        {
            StartCoroutine(TriggerDungeonMusicDelay(DUNGEON_MUSIC_DELAY));
        }
    }

    public void CombatTotalDefeat()
    {
        Instance.SetBattleLevel(BattleLevel.EndTotalDefeat);
    }

    IEnumerator TriggerDungeonMusicDelay(float _sec)
    {
        yield return new WaitForSeconds(_sec);
        Instance.PlayDungeonMusic();  
    }

    public void PlayEnemyEncounter()
    {
        SetBattleLevel( BattleLevel.Encounter);
    }

    /// <summary>
    /// Stores the stage and sets the Music state to prefix + "_" + stage. For example, a Boss fight
    /// at Mid gives combat_3_med, and an Easy fight's End gives combat_1_end.
    /// </summary>
    void SetBattleLevel( BattleLevel _lvl)
    {
        m_BattleLevel = _lvl;
        string state;
        // Easy, and any level not matched below, keeps combat_1.
        string combat1 = "combat_1";
        
        if(EncounterSession.Instance.GetCombatMusicLevel() == CombatLevel.Normal)
        {
            combat1 = "combat_2";
        }else if(EncounterSession.Instance.GetCombatMusicLevel() == CombatLevel.Boss)
        {
            combat1 = "combat_3";
        }else if(EncounterSession.Instance.GetCombatMusicLevel() == CombatLevel.HarazuelArrival)
        {
            combat1 = "combat_harazuel_arrival";
        }
        
        switch( _lvl)
        {
            case BattleLevel.Encounter:
                state = "encounter";
                break;
            case BattleLevel.Low:
                state = "low";
                break;
            case BattleLevel.Mid:
                state = "med";
                break;
            case BattleLevel.High:
                state = "high";
                break;
            case BattleLevel.End:
                if(EncounterSession.Instance.IsKillVexorBattle())
                {
                    state = "end_vexor_defeated";
                }else
                {
                    state = "end";
                }
                break;
            case BattleLevel.EndDefeat:
                state = "end_defeat";
                break;
            case BattleLevel.EndTotalDefeat:
                state = "end_total_defeat";
                break;
            // Reached only for values outside the enum.
            default:
                state = "encounter";
                break;
        }

        AkSoundEngine.SetState("Music", combat1 + "_" + state);
    }

    public void PlayHarauelExplode()
    {
        AkSoundEngine.SetState("Music", "harazuel_explode");
    }

    public void PlayCreditMusic()
    {
        AkSoundEngine.SetState("Music", "endgame_credits");
    }

    public void PlayFanFareMusic()
    {
        AkSoundEngine.SetState("Music", "end_fanfare");
    }

    /// <summary>
    /// Chaos weather comes first, then night, then the current realm's lowercased music event.
    /// ChangeRealm updates m_Realm before calling this.
    /// </summary>
    public void PlayExplorationMusic()
    {
        if( GameLogic.Instance.m_WeatherManager.IsItChaosWeather())
        {
            AkSoundEngine.SetState("Music", "explore_high_chaos");
        }else if( FTKHub.Instance.m_TimeOfDayProperties.IsItNight())
        {
            AkSoundEngine.SetState("Music", "explore_nightfall");
        }else
        {
            string realmMusicEvent = FTK_realmDB.Get( m_Realm).m_MusicEvent.ToLower();
            AkSoundEngine.SetState("Music", realmMusicEvent);
        }
    }

    public void ChangeRealm(ID _rl)
    {
        m_Realm = _rl;
        PlayExplorationMusic();
    }

    public void StopMainMenuMusic()
    {
        AkSoundEngine.PostEvent("Stop_menu_amb_plains_lp", gameObject);
    }

    /// <summary>
    /// A null emitter falls back to the manager's own object.
    /// </summary>
    public void ArrowMissEvent(GameObject _go = null)
    {
        if( _go == null)
        {
            _go = gameObject;
        }
        AudioEvent( m_ArrowMiss, _go);
    }

    public void AudioEventPlaymaker(string _eventName, GameObject _go = null)
    {
        AudioEvent(_eventName, _go);
    }

    /// <summary>
    /// Each overload posts on the given object or, when it is null, on the manager's own object.
    /// The int and AkEventID forms cast the ID to uint.
    /// </summary>
    public void AudioEvent(  string _eventName, GameObject _go = null)
    {
        if( _go == null)
        {
            _go = gameObject;
        }

        AkSoundEngine.PostEvent(_eventName, _go);
    }

    public void AudioEvent(int _eventID, GameObject _go = null)
    {
        if (_go == null)
        {
            _go = gameObject;
        }

        AkSoundEngine.PostEvent((uint)_eventID, _go);
    }

    public void AudioEvent(AkEventID _eventID, GameObject _go = null)
    {
        if (_go == null)
        {
            _go = gameObject;
        }

        AkSoundEngine.PostEvent((uint)_eventID.m_EventID, _go);
    }

    public void MainMenuButtonClick()
    {
        AkSoundEngine.PostEvent( "Play_gui_main_menu_click", gameObject);
    }

    public void MainMenuButtonOver()
    {
        AkSoundEngine.PostEvent("Play_gui_main_menu_highlight", gameObject);
    }

    public void SetState(string _state, string _val)
    {
        AkSoundEngine.SetState( _state, _val);
    }

    public void SetSwitch(string _group, string _val, GameObject _go)
    {
        AkSoundEngine.SetSwitch( _group, _val, _go);
    }

    public void SetSwitch(uint _group, uint _val, GameObject _go)
    {
        AkSoundEngine.SetSwitch(_group, _val, _go);
    }

    /// <summary>
    /// _switch receives the group's current switch on _go, and _res receives the engine's result
    /// code.
    /// </summary>
    public void GetSwitch( uint _group, GameObject _go, out AKRESULT _res, out uint _switch)
    {
        _res = AkSoundEngine.GetSwitch(_group, _go, out _switch);
    }


    /// <summary>
    /// A set override (nonzero event ID) wins. Otherwise the stats entry whose prefab is this
    /// GameObject picks the one-hand or two-hand table. If no entry matches, or the hand count is
    /// something else, the one-hand value set first stays.
    /// </summary>
    public void AssignWeaponImpactSound(Weapon _weapon)
    {
        // This is read before the override test, so m_WeaponImpactOneHand must contain the
        // weapon's type even when the weapon has an override.
        _weapon.m_ImpactSound = m_WeaponImpactOneHand[_weapon.m_WeaponType];

        FTK_weaponStats2DB weaponDB = FTK_weaponStats2DB.GetDB();

        if (_weapon.m_ImpactSoundOverride != null &&
            _weapon.m_ImpactSoundOverride.m_EventID != 0)
        {
            _weapon.m_ImpactSound = _weapon.m_ImpactSoundOverride;
        }
        else
        {
            // The first entry with a matching prefab decides.
            foreach (GridEditor.FTK_weaponStats2 weapon in weaponDB.m_Array)
            {
                if (weapon.m_Prefab == _weapon.gameObject)
                {
                    if (weapon.m_WeaponHands == 1)
                    {
                        _weapon.m_ImpactSound = m_WeaponImpactOneHand[_weapon.m_WeaponType];
                    }
                    else if (weapon.m_WeaponHands == 2)
                    {
                        _weapon.m_ImpactSound = m_WeaponImpactTwoHands[_weapon.m_WeaponType];
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Makes the same choice, but finds the stats row by item ID. With a hand count other than 1 or
    /// 2, m_ImpactSound keeps its previous value.
    /// </summary>
    public void AssignWeaponImpactSound(Weapon _weapon, FTK_itembase.ID _wid)
    {
        if (_weapon.m_ImpactSoundOverride != null &&
            _weapon.m_ImpactSoundOverride.m_EventID != 0)
        {
            _weapon.m_ImpactSound = _weapon.m_ImpactSoundOverride;
            return;
        }
        FTK_weaponStats2 weapon = FTK_weaponStats2DB.Get(_wid);
        if (weapon.m_WeaponHands == 1)
        {
            _weapon.m_ImpactSound = m_WeaponImpactOneHand[_weapon.m_WeaponType];
        }
        else if (weapon.m_WeaponHands == 2)
        {
            _weapon.m_ImpactSound = m_WeaponImpactTwoHands[_weapon.m_WeaponType];
        }
    }

    public void PlayLootStinger( LootLevel _lootLevel)
    {
        // m_LootStingerLevels needs an entry for every level passed in.
        AudioEvent(m_LootStingerLevels[_lootLevel]);
    }

    public void PlayFocusSound()
    {
        AudioEvent(m_FocusSound);
    }

    /// <summary>
    /// Empties every realm's list, so the next UpdateOverworldSound sees only distances added after
    /// this call.
    /// </summary>
    public void PreUpdateOverworldSound()
    {
        ID[] keys = new ID[m_RealmHexDist.Keys.Count];
        m_RealmHexDist.Keys.CopyTo(keys, 0);
        foreach (ID id in keys)
        {
            m_RealmHexDist[id].Clear();
        }
    }

    /// <summary>
    /// Closer hexes weigh more. Each realm's share of the total weight becomes a percentage, and
    /// that percentage is blended into the realm's previous value.
    /// </summary>
    public void UpdateOverworldSound()
    {
        ID[] keys = new ID[m_RealmHexDist.Keys.Count];
        m_RealmHexDist.Keys.CopyTo(keys, 0);

        // Find loudest distance
        float highDist = float.NegativeInfinity;
        foreach (ID rid in keys)
        {
            foreach (float dist in m_RealmHexDist[rid])
            {
                if (dist > highDist)
                {
                    highDist = dist;
                }
            }
        }
        // Scaling the largest distance up by 1% gives the farthest hex a small positive weight
        // instead of zero. Example: realm A has distances 2 and 4 and realm B has 6; highDist is
        // 6.06, A's weights are 4.06 + 2.06 = 6.12, and B's weight is 0.06.
        highDist = highDist * 1.01f;

        // Convert dist to scale
        foreach (ID rid in keys)
        {
            m_RealmHexScale[rid].Clear();
            foreach (float dist in m_RealmHexDist[rid])
            {
                m_RealmHexScale[rid].Add(highDist - dist);
            }
        }

        // Holds each realm's summed weight.
        Dictionary<ID, float> avgScale = new Dictionary<ID, float>();
        float totalScale = 0.0f;
        // Calculate average scale and total scale, while init for next step
        foreach (ID rid in keys)
        {
            float rTotalScale = 0.0f;
            foreach (float scale in m_RealmHexScale[rid])
            {
                rTotalScale = rTotalScale + scale;
            }

            avgScale[rid] = rTotalScale;
            totalScale = totalScale + rTotalScale;
        }

        // Calculate percentage based on avg
        foreach (ID rid in keys)
        {
            // If no distances were gathered, totalScale is 0 and every share is 0.
            float pct = (totalScale > 0.0f) ? avgScale[rid] / totalScale : 0.0f;
            pct = pct * 100.0f;
            // In the example above, A's share is 6.12 / 6.18, about 99%, so a value starting at 0
            // becomes about 79.2.
            m_RealmRTPC[rid] = m_RealmRTPC[rid] * (1 - m_RTPCSpeed) + (m_RTPCSpeed * pct);
        }
        // Set RTPCs
        AkSoundEngine.SetRTPCValue("AMB_BURNING_FOREST_VOLUME", (float)m_RealmRTPC[ID.BurningForest]);
        AkSoundEngine.SetRTPCValue("AMB_DROPSTONE_BADLANDS_VOLUME", (float)m_RealmRTPC[ID.DropstoneBadlands]);
        AkSoundEngine.SetRTPCValue("AMB_GOLDEN_PLAINS_VOLUME", (float)m_RealmRTPC[ID.GoldenPlains]);
        AkSoundEngine.SetRTPCValue("AMB_GUARDIAN_FOREST_VOLUME", (float)m_RealmRTPC[ID.GuardianForest]);
        AkSoundEngine.SetRTPCValue("AMB_JUNGLE_VOLUME", (float)m_RealmRTPC[ID.JungleFalls]);
        AkSoundEngine.SetRTPCValue("AMB_PARCHED_WASTE_VOLUME", (float)m_RealmRTPC[ID.ParchedWaste]);
        AkSoundEngine.SetRTPCValue("AMB_SEA_VOLUME", (float)m_RealmRTPC[ID.WaterRealm]);

        // Arctic and Tundra drive one snow ambience, using the louder of the two.
        float rtpcSnow = Mathf.Max(m_RealmRTPC[ID.Arctic], m_RealmRTPC[ID.Tundra]);
        AkSoundEngine.SetRTPCValue("AMB_SNOW_VOLUME", rtpcSnow);
        AkSoundEngine.SetRTPCValue("AMB_SWAMP_VOLUME", (float)m_RealmRTPC[ID.PoisonBog]);

        // Maps the camera distance onto 0 to 100 across its min-to-max range: with min 10, max 50
        // and distance 20 the result is 25. MaxDistance must differ from MinDistance.
        float rtpcHeight = (OverworldCamera.Instance.m_RtsCamera.Distance - OverworldCamera.Instance.m_RtsCamera.MinDistance) / (OverworldCamera.Instance.m_RtsCamera.MaxDistance - OverworldCamera.Instance.m_RtsCamera.MinDistance) * 100.0f;
        m_HeightRTPC = m_HeightRTPC * (1 - m_RTPCSpeed) + (m_RTPCSpeed * rtpcHeight);
        AkSoundEngine.SetRTPCValue("AMB_HIGH_CLOUDS_VOLUME", m_HeightRTPC);
    }

    public void TextEnterSound()
    {
        // Passes the int ID, so the int overload posts it.
        AudioManager.Instance.AudioEvent( m_TextChangeSound.m_EventID);
    }

    // UI sounds
    public void PlayInvalidActionSound()
    {
        AudioEvent("Play_gui_ex_invalid_action");
    }

    public void PlayBoatMoveSound(bool _en)
    {
        if(_en)
        {
            if (m_BoatMoveSoundPlaying == false)
            {
                AudioEvent( "Play_sfx_ship_travel");
                m_BoatMoveSoundPlaying = true;
            }
        }else
        {
            if (m_BoatMoveSoundPlaying == true)
            {
                AudioEvent("Stop_sfx_ship_travel");
                m_BoatMoveSoundPlaying = false;
            }
        }
    }

    public void PlayAirShipMoveSound(bool _en)
    {
        if (_en)
        {
            if (m_AirshipMoveSoundPlaying == false)
            {
                AudioEvent("Play_sfx_airship_travel_start");
                m_AirshipMoveSoundPlaying = true;
            }
        }
        else
        {
            if (m_AirshipMoveSoundPlaying == true)
            {
                AudioEvent("Stop_sfx_airship_travel_stop");
                m_AirshipMoveSoundPlaying = false;
            }
        }
    }
}

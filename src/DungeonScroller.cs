/*
 * Runs the camera transition that carries a player from one dungeon room to the next, using two
 * diorama sections that take turns being the current room and the next one. The dungeon flow
 * drives the stages in order. PrepareScroll picks and places the next section and works out the
 * camera's start and end points. StartScrolling fills the next section for the encounter type and
 * starts the UpdateScrolling coroutine. ScrollComplete swaps the two section references and plays
 * the closing camera cut, and FinishScrolling shows the room's message and shifts everything back
 * by one room length. Each stage ends by sending a named event such as "startWait", "scrollDone",
 * "waitCameraCut" or "gotoComplete" to GameLogic's dungeon flow, and the stages share the section,
 * position, fade and timing fields. Stair transitions fade to a colour and back, and the snow
 * mountain's last level skips the scroll to fade in the mountain top instead.
 */
using GridEditor;
using StatsAchievements;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static FTKHub;
using static MiniHexDungeon;
using Random = UnityEngine.Random;

public class DungeonScroller : MonoBehaviour
{
    /// <summary>
    /// Cached singleton backing field, filled lazily by Instance.
    /// </summary>
    private static DungeonScroller _gDungeonScroller;
    public static DungeonScroller Instance
    {
        get
        {
            // Unity's overloaded == also reports a destroyed object as null, so the scene is
            // searched again both on first access and after the cached scroller has been
            // destroyed.
            if (_gDungeonScroller == null)
            {
                _gDungeonScroller = FindObjectOfType<DungeonScroller>();
            }

            return _gDungeonScroller;
        }
    }

    public delegate void ContinueFunction();

    /// <summary>
    /// Runtime-only flag that Unity does not serialize, so it is neither saved with the component
    /// nor shown in the inspector.
    /// </summary>
    [System.NonSerialized]
    public bool m_DungeonMusicPlaying;
    /// <summary>
    /// Linear fog distances and colour applied to RenderSettings by EnableFog; DungeonExit turns
    /// fog off again.
    /// </summary>
    public float       m_DungeonFogStart  = 10;
    public float       m_DungeonFogEnd    = 20;
    public Color       m_DungeonFogColor  = Color.black;
    /// <summary>
    /// Maps the normalized scroll time (0 to 1) to the interpolation factor between m_StartPos and
    /// m_EndPos, so its shape sets the easing of the camera move.
    /// </summary>
    public AnimationCurve m_ScrollCurve;
    /// <summary>
    /// Seconds the camera takes to travel from m_StartPos to m_EndPos in UpdateScrolling.
    /// </summary>
    public float       m_ScrollTime       = 3.0f;
    /// <summary>
    /// Seconds for each fade: fade-in while scrolling, the mountain-top fade-in, the fade to colour
    /// before a stair, and the fade back in after the stair pause.
    /// </summary>
    public float       m_StairFadeTime    = 1.0f;
    /// <summary>
    /// Seconds StairPause holds the camera still before fading back in.
    /// </summary>
    public float       m_StairPauseTime   = 1.0f;
    /// <summary>
    /// World z distance between the two sections. Every scroll places the next section at the
    /// current section's z minus this value, and FinishScrolling adds it back so both end up where
    /// they started. With 12 and a current section at z 0, the next section goes to z -12.
    /// </summary>
    public float       m_DungeonRoomLength= 12.0f;
    public float       m_DoorOpenTime     = 1.0f;

    /// <summary>
    /// Section the camera is in now. ScrollComplete swaps this with m_SectionNext, so the same two
    /// objects alternate between the roles.
    /// </summary>
    [HideInInspector]
    public DioramaDungeon  m_SectionCurrent = null;
    /// <summary>
    /// Section the camera is scrolling toward, chosen in PrepareScroll as the dungeon pair of
    /// m_SectionCurrent.
    /// </summary>
    [HideInInspector]
    public DioramaDungeon  m_SectionNext    = null;
    /// <summary>
    /// Player whose overworld character is used to find the dungeon POI; EncounterOpen also
    /// overwrites it with the player opening a chest.
    /// </summary>
    [HideInInspector]
    public FTKPlayerID m_CurrentPlayer;
    /// <summary>
    /// World positions the overlay camera moves between, both computed in PrepareScroll from the
    /// sections' camera shot markers.
    /// </summary>
    [HideInInspector]
    public Vector3 m_StartPos = new Vector3 (0.0f, 0.0f, 0.0f);
    [HideInInspector]
    public Vector3 m_EndPos   = new Vector3 (0.0f, 0.0f, 0.0f);

    /// <summary>
    /// Camera cut manager cached in PrepareScroll, so ScrollComplete and ScrollToDarkness need
    /// PrepareScroll to have run first.
    /// </summary>
    private CameraCutManager m_CurrentCameraCutManager = null;
	/// <summary>
	/// Cleared only for the snow mountain's last level. It then sends StartScrolling and
	/// ScrollComplete down their no-scroll branches.
	/// </summary>
	private bool m_DoScroll = true;
	/// <summary>
	/// Encounter in the room being entered; each stage switches on it to decide what to spawn,
	/// which camera cut to play and which message to show.
	/// </summary>
	public MiniHexDungeon.EncounterType m_EncounterType = MiniHexDungeon.EncounterType.EmptyRoom;
    /// <summary>
    /// Extra encounter detail; for a Door encounter a value of 1 picks the boss door instead of the
    /// normal door.
    /// </summary>
    public int             m_EncounterContext = 0;
    /// <summary>
    /// When true, PrepareScroll plays the "ScrollStart" camera cut for most encounter types;
    /// SetEncounterAfterStair clears it.
    /// </summary>
    public bool              m_PlayStartCameraCut = false;
    /// <summary>
    /// When true, the screen starts fully covered in the next section's fade colour and fades in
    /// during the scroll. FadeToBlack sets it, and it is cleared once a fade-in finishes.
    /// </summary>
    public bool              m_FadeIn = false;
    private bool             m_ScrollFromStair = false;
    /// <summary>
    /// Overlay camera's fade component, fetched in PrepareScroll and again in ScrollToDarkness.
    /// </summary>
    private FadeToColor    m_FadeToColor;
    /// <summary>
    /// Set in PrepareScroll from the dungeon ID. It changes how the Harazuel section pair is
    /// ordered and skips some room and stair activation in StartScrolling.
    /// </summary>
    private bool m_IsHarazuel = false;
    private bool m_IsSnowMountain = false;
    /// <summary>
    /// Selects which Harazuel section layout is current: 0 puts a non-DioramaDungeonHarazuel
    /// section first, and 1 puts the DioramaDungeonHarazuel section first.
    /// </summary>
    private int m_HarazuelRoom = 1;
    /// <summary>
    /// Time the scroll began, set in StartScrolling and shared by UpdateScrolling and
    /// FadeInMountainTop so both fades measure from the same moment.
    /// </summary>
    private float m_StartTime;

    public bool IsCameraCutRunning()
    {
        return CameraCutManager.IsCameraCutRunning;
    }

    /// <summary>
    /// After a stair, the room entered next is treated as an enemy encounter, and the opening
    /// camera cut is not played.
    /// </summary>
    public void SetEncounterAfterStair()
    {
        m_EncounterType = MiniHexDungeon.EncounterType.Enemy;
        m_PlayStartCameraCut = false;
    }

    public void EnableFog()
    {
        RenderSettings.fog       = true;
        RenderSettings.fogMode   = FogMode.Linear;
        RenderSettings.fogStartDistance = m_DungeonFogStart;
        RenderSettings.fogEndDistance = m_DungeonFogEnd;
        RenderSettings.fogColor = m_DungeonFogColor;
    }

    /// <summary>
    /// Readies the transition: picks the next section, orders the Harazuel pair, prepares the
    /// rooms, places the next section and computes the camera path. It then tells the dungeon flow
    /// whether to wait before starting.
    /// </summary>
    public void PrepareScroll ( )
    {
        uiGameTrackerHUD.Instance.ToggleGameTrackerMode(uiGameTrackerHUD.GameTrackerMode.Dungeon);
        FTKHub.Instance.ResetPlayerDummies();
        m_FadeToColor = FTKHub.Instance.m_OverlayCamera.GetComponent<FadeToColor>();
        m_SectionNext = DioramaManager.Instance.GetDungeonPair ( m_SectionCurrent );

        CharacterOverworld characterOW = FTKHub.Instance.GetCharacterOverworldByFID(m_CurrentPlayer);

        // Need to access directly as 
        // 1. player pois will be null in multiplayer if they haven't entered yet
        // 2. Don't want to reference dungeonProperties (if it doesn't exist yet)
        MiniHexDungeon dungeon = characterOW.m_HexLand.GetPOI() as MiniHexDungeon;
		// Reset on every call, since an earlier snow-mountain last-level transition may have left
		// it false.
		m_DoScroll = true;
		m_IsHarazuel = dungeon.m_ID == FTK_dungeonEncounter.ID.Harazuel;
        m_IsSnowMountain = dungeon.m_ID == FTK_dungeonEncounter.ID.SnowMountain;
        // Decision table for m_HarazuelRoom. At the last level, Stair or Enemy gives 1 and any
        // other encounter gives 0 plus the final-room achievement. At other levels, Enemy gives 0
        // and anything else gives 1.
        if (m_IsHarazuel)
        {
            if (dungeon.IsAtLastLevel())
            {
                if (m_EncounterType == MiniHexDungeon.EncounterType.Stair)
                {
                    m_HarazuelRoom = 1;
                }
                else if (m_EncounterType == MiniHexDungeon.EncounterType.Enemy)
                {
                    m_HarazuelRoom = 1;
                }
                else
                {
                    FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FINAL_ROOM_HARAZUEL, true, true);
                    m_HarazuelRoom = 0;
                }
            }
            else
            {
                if (m_EncounterType == MiniHexDungeon.EncounterType.Enemy)
                {
                    m_HarazuelRoom = 0;
                }
                else
                {
                    m_HarazuelRoom = 1;
                }
            }

            // Room 0 makes sure the current section is not the DioramaDungeonHarazuel one,
            // swapping the pair if needed, then configures the current section as
            // DioramaDungeonHarazuel2. The pair must hold one section of each type for these casts
            // to succeed.
            if (m_HarazuelRoom == 0)
            {
                if (m_SectionCurrent is DioramaDungeonHarazuel)
                {
                    DioramaDungeon temp = m_SectionNext;
                    m_SectionNext = m_SectionCurrent;
                    m_SectionCurrent = temp;
                }

                // The swap may have made a hidden section current, so it is switched on
                // explicitly.
                m_SectionCurrent.gameObject.SetActive(true);

                DioramaDungeonHarazuel2 harazuel = m_SectionCurrent as DioramaDungeonHarazuel2;
                // The last level shows a portal and earlier levels show a stair.
                if (dungeon.IsAtLastLevel())
                {
                    harazuel.SetPortal();
                }
                else
                {
                    harazuel.SetStair();
                }
            }
            else
            {
                // Room 1 is the mirror case: the DioramaDungeonHarazuel section becomes current,
                // and the other section is configured as DioramaDungeonHarazuel2.
                if (!(m_SectionCurrent is DioramaDungeonHarazuel))
                {
                    DioramaDungeon temp = m_SectionNext;
                    m_SectionNext = m_SectionCurrent;
                    m_SectionCurrent = temp;
                }

                m_SectionCurrent.gameObject.SetActive(true);

                DioramaDungeonHarazuel2 harazuel = m_SectionNext as DioramaDungeonHarazuel2;
                if (dungeon.IsAtLastLevel())
                {
                    harazuel.SetPortal();
                }
                else
                {
                    harazuel.SetStair();
                }
            }
        }
        else if (m_IsSnowMountain)
        {
            // On the mountain's last level the mountain top replaces the paired section and no
            // scroll happens; ScrollComplete and FadeInMountainTop handle the arrival instead.
            if (dungeon.IsAtLastLevel())
            {
                m_SectionNext = DioramaManager.Instance.GetMountainTop();
                m_DoScroll = false;
            }
            else
            {
                // For ordinary rooms the section being left shows its room with the stair hidden.
                if (m_SectionCurrent.m_Stair)
                {
                    m_SectionCurrent.m_Stair.gameObject.SetActive(false);
                }

                if (m_SectionCurrent.m_Room)
                {
                    m_SectionCurrent.m_Room.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (m_SectionCurrent.m_Stair)
            {
                m_SectionCurrent.m_Stair.gameObject.SetActive(false);
            }

            if (m_SectionCurrent.m_Room)
            {
                m_SectionCurrent.m_Room.gameObject.SetActive(true);
            }
        }

        // The next section is cleaned before being shown, so objects left from its previous use,
        // such as a spawned chest, do not appear in the new room.
        m_SectionNext.CleanUpDiorama();
        m_SectionNext.gameObject.SetActive ( true );
        m_CurrentCameraCutManager = CameraCutManager.Instance;

        if (m_DoScroll)
        {
            // The next section is placed exactly one room length further along negative z than the
            // current one.
            Vector3 pos = m_SectionCurrent.transform.position;
            pos.z -= m_DungeonRoomLength;
            m_SectionNext.transform.position = pos;

            // The camera moves from the current section's "ScrollStart" marker to the next
            // section's. If both sections place the marker at the same local offset, it travels
            // exactly m_DungeonRoomLength, for example from z 3 to z -9 with a length of 12.
            m_StartPos = m_SectionCurrent.GetComponentInChildren<CameraShotManager>().transform.Find("ScrollStart").position;
            m_EndPos   = m_SectionNext.GetComponentInChildren<CameraShotManager>().transform.Find("ScrollStart").position;
            // For Harazuel room 0, the start point is placed m_ScrollDist beyond the end instead;
            // with an end z of -9 and a distance of 5, the start z becomes -4.
            if (m_IsHarazuel && m_HarazuelRoom == 0)
            {
                DioramaDungeonHarazuel harazuel = m_SectionNext as DioramaDungeonHarazuel;
                m_StartPos.z = m_EndPos.z + harazuel.m_ScrollDist;
            }

            // ExitRoom plays no opening cut, and Stair also retargets the camera to the next
            // section's "StairStand" marker. Types not listed here do nothing.
            switch (m_EncounterType)
            {
                case MiniHexDungeon.EncounterType.ExitRoom:
                    {
                        break;
                    }
                case MiniHexDungeon.EncounterType.Enemy:
                case MiniHexDungeon.EncounterType.Trap1:
                case MiniHexDungeon.EncounterType.Trap2:
                case MiniHexDungeon.EncounterType.Trap3:
                case MiniHexDungeon.EncounterType.UnlockedChest:
                case MiniHexDungeon.EncounterType.LockedChest:
                case MiniHexDungeon.EncounterType.UnlockedChestMimic:
                case MiniHexDungeon.EncounterType.LockedChestMimic:
                case MiniHexDungeon.EncounterType.RoyalChest:
                case MiniHexDungeon.EncounterType.Door:
                case MiniHexDungeon.EncounterType.EmptyRoom:
                case MiniHexDungeon.EncounterType.DungeonMiniEncounter:
                    {
                        if (m_PlayStartCameraCut)
                        {
                            m_CurrentCameraCutManager.PlayCameraCutSequence("ScrollStart");
                        }
                        break;
                    }
                case MiniHexDungeon.EncounterType.Stair:
                    {
                        if (m_PlayStartCameraCut)
                        {
                            m_CurrentCameraCutManager.PlayCameraCutSequence ( "ScrollStart" );
                        }

                        m_EndPos = m_SectionNext.GetComponentInChildren<CameraShotManager>().transform.Find("StairStand").position;
                        break;
                    }
                case MiniHexDungeon.EncounterType.Cleared:
                    {
                        if (m_PlayStartCameraCut)
                        {
                            m_CurrentCameraCutManager.PlayCameraCutSequence("ScrollStart");
                        }
                        break;
                    }
            }
        }

        // Fading in or entering an empty room sends "startDontWait"; every other case sends
        // "startWait".
        if (m_FadeIn || m_EncounterType == MiniHexDungeon.EncounterType.EmptyRoom)
        {
            GameLogic.Instance.m_DungeonFlow.SendEvent("startDontWait");
        }
        else
        {
            GameLogic.Instance.m_DungeonFlow.SendEvent("startWait");
        }
    }

    /// <summary>
    /// Fills the next section for the encounter, updates the HUD, records m_StartTime, sets up any
    /// fade-in, and either starts UpdateScrolling or sends "dontScroll".
    /// </summary>
    public void StartScrolling ( )
    {
        AudioManager.Instance.AudioEvent("Play_sfx_dungeon_tunnel_transition");

        CharacterOverworld characterOW = FTKHub.Instance.GetCharacterOverworldByFID(m_CurrentPlayer);
        MiniHexDungeon dungeon = characterOW.m_HexLand.GetPOI() as MiniHexDungeon;

        uiGameTrackerHUD.Instance.ToggleGameTrackerMode(uiGameTrackerHUD.GameTrackerMode.Dungeon);

        FTKHub.Instance.OnSetDiorama(m_SectionNext, false);

        HudTextManager.Instance.IncrementCounter();

        // When the active diorama's player count has changed, the HUD of the character who entered
        // the dungeon, or of the current character if that one is waiting to respawn, has
        // interaction turned off and shows the turn UI.
        if ( FTKHub.Instance.m_ActiveDiorama && FTKHub.Instance.m_ActiveDiorama.m_PlayerCountChanged)
        {
            CharacterOverworld cow = GameFlow.Instance.m_DungeonEnterCow;
            if (cow.m_WaitForRespawn)
            {
                cow = characterOW;
            }
            cow.m_UIPlayMainHud.SetInteraction(false, false);
            cow.m_UIPlayMainHud.SetOtherInteraction(false, false);
            cow.m_UIPlayMainHud.SetTurnUi(true);
        }

        // A static message left over from the previous room is removed before the new room is
        // shown.
        if (uiStaticMessageHud.Instance.m_StaticMessageOn)
        {
            uiStaticMessageHud.Instance.DisableStaticMessage();
        }

        uiGameTrackerHUD.Instance.SetCurrentPlayerLocationDisplay(characterOW);

        // Everything is switched off first, so each case below switches on only what its encounter
        // needs.
        m_SectionNext.TurnOffAllDoorsAndRooms ();

        bool isNextRoomLastRoom = dungeon.IsInLastRoom();
        // The end-room dressing is visible only when the dungeon reports the player is in its last
        // room.
        if (m_SectionNext.m_EndRoom)
        {
            m_SectionNext.m_EndRoom.gameObject.SetActive(isNextRoomLastRoom);
        }

        switch (m_EncounterType)
        {
            case MiniHexDungeon.EncounterType.DungeonMiniEncounter:
                {
                    // The Harazuel sections skip the generic room here, as they do for the stair
                    // below.
                    m_SectionNext.m_DungeonEncounter.Initialize(dungeon.m_CurrentDungeonMiniEncounter, dungeon);
                    if (!m_IsHarazuel)
                    {
                        m_SectionNext.m_Room.gameObject.SetActive (true);
                    }
                    break;
                }
            case MiniHexDungeon.EncounterType.ExitRoom:
                {
                    m_SectionNext.m_ExitAsset.gameObject.SetActive (true);
                    m_SectionNext.m_Room.gameObject.SetActive (true);

                    break;
                }
            case MiniHexDungeon.EncounterType.EmptyRoom:
                {
                    m_SectionNext.m_Room.gameObject.SetActive (true);
                    break;
                }
            case MiniHexDungeon.EncounterType.Enemy:
                {
                    // Existing enemy dummies are told their combat has finished before new ones
                    // are set up from the dungeon's encounter object list.
                    foreach (GameObject dummy in FTKHub.Instance.m_Dummies)
                    {
                        EnemyDummy enemy = dummy.GetComponent<EnemyDummy>();
                        if (enemy)
                        {
                            enemy.CombatFinished();
                        }
                    }

                    string[] encounters = FTKUtil.ListToArray<string>(dungeon.m_EncounterObjects);
                    EncounterSession.Instance.InitEnemyDummyForCombat(encounters);
                    m_SectionNext.m_Room.gameObject.SetActive (true);
                    break;
                }
            case MiniHexDungeon.EncounterType.Stair:
                {
                    if (!m_IsHarazuel)
                    {
                        if (m_SectionNext.m_Stair)
                        {
                            m_SectionNext.m_Stair.gameObject.SetActive(true);
                        }
                        else
                        {
                            Debug.LogError("This dungeon has no stair");
                        }
                    }
                    break;
                }
            case MiniHexDungeon.EncounterType.Door:
                {
                    // m_DoorToBash is remembered on the section so that FinishScrolling can show
                    // that door's message.
                    if (m_EncounterContext == 1)
                    {
                        m_SectionNext.m_DoorToBash = m_SectionNext.m_BossDoor;
                    }
                    else
                    {
                        m_SectionNext.m_DoorToBash = m_SectionNext.m_Door;
                    }
                    m_SectionNext.m_Room.gameObject.SetActive ( true );
                    m_SectionNext.m_DoorToBash.gameObject.SetActive ( true );
                    m_SectionNext.m_DoorToBash.m_Animator.Play( "Start" );

                    break;
                }
            case MiniHexDungeon.EncounterType.UnlockedChest:
            case MiniHexDungeon.EncounterType.LockedChest:
            case MiniHexDungeon.EncounterType.UnlockedChestMimic:
            case MiniHexDungeon.EncounterType.LockedChestMimic:
                {
                    // The chest skin is parsed by name from the first encounter object string.
                    // That entry must exist and be a member name of the skin ID enum, or indexing
                    // or Enum.Parse throws.
                    FTK_treasureChestSkins.ID skinID = (GridEditor.FTK_treasureChestSkins.ID)Enum.Parse ( typeof ( GridEditor.FTK_treasureChestSkins.ID ), EncounterSession.Instance.m_EncounterObjects[0] );
                    SpawnChest ( skinID , m_SectionNext.GetDefaultEnemyTarget() );
                    m_SectionNext.m_Room.gameObject.SetActive ( true );
                    break;
                }
            case MiniHexDungeon.EncounterType.RoyalChest:
                {
                    // A missing royal chest falls back to the generic royal chest;
                    // EncounterOpenComplete uses the same fallback, so the spawned skin and the
                    // reward agree.
                    FTK_treasureChests.ID ID = dungeon.GetDungeonProperties().m_RoyalChest;
                    if (ID == FTK_treasureChests.ID.None)
                    {
                        UnityEngine.Debug.Log("No chest assigned! Return generic");
                        ID = FTK_treasureChests.ID.treasureRoyal;
                    }
                    SpawnChest(FTK_treasureChestsDB.GetDB().GetEntry(ID).m_Skin, m_SectionNext.GetDefaultEnemyTarget());
                    m_SectionNext.m_Room.gameObject.SetActive(true);
                    break;
                }
            case MiniHexDungeon.EncounterType.Trap1:
            case MiniHexDungeon.EncounterType.Trap2:
            case MiniHexDungeon.EncounterType.Trap3:
                {
                    m_SectionNext.m_Room.gameObject.SetActive(true);
                    m_SectionNext.Prepare(m_EncounterType);
                    break;
                }
        }

        // StartScrolling and the coroutine start in the same frame, so the first scroll and fade
        // values are 0.
        m_StartTime = Time.time;

        // The fade begins fully opaque in the next section's colour, and UpdateScrolling lowers
        // it.
        if (m_FadeIn)
        {
            m_FadeToColor.enabled = true;
            m_FadeToColor.m_Alpha = 1.0f;
            m_FadeToColor.m_Color = m_SectionNext.m_FadeColor;
        }

        if (m_DoScroll)
        {
            StartCoroutine(UpdateScrolling());
        }
        else
        {
            GameLogic.Instance.m_DungeonFlow.SendEvent("dontScroll");
        }
    }

    /// <summary>
    /// Moves the overlay camera each frame until both the scroll and the fade are done, which takes
    /// the larger of m_ScrollTime and m_StairFadeTime. With 3 s and 1 s, at 1.5 s the scroll factor
    /// is curve(0.5) while the clamped fade alpha is already 0.
    /// </summary>
    public IEnumerator UpdateScrolling()
    {
        float alpha = (Time.time - m_StartTime) / m_ScrollTime;
        float fadeAlpha = (Time.time - m_StartTime) / m_StairFadeTime;
        bool swapRoom = false;

        while (alpha < 1.0f || fadeAlpha < 1.0f)
        {
            alpha = (Time.time - m_StartTime) / m_ScrollTime;
            fadeAlpha = (Time.time - m_StartTime) / m_StairFadeTime;

            if (m_FadeIn)
            {
                m_FadeToColor.m_Alpha = Mathf.Clamp01(1.0f - fadeAlpha);
            }

            float smooth = m_ScrollCurve.Evaluate(Mathf.Clamp01(alpha));
            FTKHub.Instance.m_OverlayCamera.transform.position = Vector3.Lerp(m_StartPos, m_EndPos, smooth);

            // When the current section can see the next room, it is moved one room length past the
            // next section once alpha reaches its m_SwapRoomAt, so it shows as the room beyond.
            // With the next section at z -12, it moves to z -24. The swapRoom flag limits this to
            // once per scroll.
            if ( swapRoom == false && m_SectionCurrent.m_CanSeeNextRoom && alpha >= m_SectionCurrent.m_SwapRoomAt)
            {
                Vector3 pos = m_SectionNext.transform.position;
                pos.z -= m_DungeonRoomLength;
                m_SectionCurrent.transform.position = pos;
                m_SectionCurrent.gameObject.SetActive(true);
                m_SectionCurrent.CleanUpDiorama();
                swapRoom = true;
            }

            yield return null;
        }

        // After the loop the camera snaps to the exact end point, because the last frame's curve
        // value may stop short of it; the camera cut manager gets the same position.
        m_FadeToColor.enabled = false;
        m_FadeIn = false;

        CameraCutManager.Instance.SetPosition(m_EndPos);
        FTKHub.Instance.m_OverlayCamera.transform.position = m_EndPos;
        GameLogic.Instance.m_DungeonFlow.SendEvent("scrollDone");
    }

    /// <summary>
    /// Swaps the roles so m_SectionCurrent is the room just entered, then plays the closing camera
    /// cut, or on the no-scroll path sets up the mountain-top fade-in.
    /// </summary>
    public void ScrollComplete ()
    {
        DioramaDungeon temp = m_SectionCurrent;
        m_SectionCurrent = m_SectionNext;
        m_SectionNext = temp;

        // The section just left stays active only if it can show the room beyond, since it may
        // have been moved ahead in UpdateScrolling.
        if (m_SectionNext.m_CanSeeNextRoom == false)
        {
            m_SectionNext.gameObject.SetActive(false);
        }

        if (m_DoScroll)
        {
            string trigger = string.Empty;

            // Enemy rooms close with the "ScrollEnd" cut; every other listed type uses
            // "ScrollEndTrap". Both then send "waitCameraCut".
            switch (m_EncounterType)
            {
                case MiniHexDungeon.EncounterType.Enemy:
                {
                    m_CurrentCameraCutManager.PlayCameraCutSequence ( "ScrollEnd" );
                    trigger = "waitCameraCut";
                    break;
                }
                case MiniHexDungeon.EncounterType.Trap1:
                case MiniHexDungeon.EncounterType.Trap2:
                case MiniHexDungeon.EncounterType.Trap3:
                case MiniHexDungeon.EncounterType.UnlockedChest:
                case MiniHexDungeon.EncounterType.LockedChest:
                case MiniHexDungeon.EncounterType.UnlockedChestMimic:
                case MiniHexDungeon.EncounterType.LockedChestMimic:
                case MiniHexDungeon.EncounterType.RoyalChest:
                case MiniHexDungeon.EncounterType.Door:
                case MiniHexDungeon.EncounterType.Stair:
                case MiniHexDungeon.EncounterType.EmptyRoom:
                case MiniHexDungeon.EncounterType.ExitRoom:
                case MiniHexDungeon.EncounterType.Cleared:
                case MiniHexDungeon.EncounterType.DungeonMiniEncounter:
                    {
                        m_CurrentCameraCutManager.PlayCameraCutSequence ( "ScrollEndTrap" );
                        trigger = "waitCameraCut";
                        break;
                    }
            }

            GameLogic.Instance.m_DungeonFlow.SendEvent(trigger);
        }
        else
        {
            // Mountain-top path: the scene diorama's prefab and its dungeon pair are hidden, and
            // the overlay camera is reset to its start position before fading in.
            m_SectionNext.m_SceneDiorama.m_Prefab.gameObject.SetActive(false);
            DioramaManager.Instance.GetDungeonPair(m_SectionNext.m_SceneDiorama.m_Prefab as DioramaDungeon).gameObject.SetActive(false);
            OverlayCamera.Instance.GetStartPosition(false);
            OverlayCamera.Instance.ApplyStartPosition();
            StartCoroutine(FadeInMountainTop());
        }
    }

    /// <summary>
    /// Measures from m_StartTime set in StartScrolling, so time already spent counts toward the
    /// fade. If more than m_StairFadeTime has passed, the loop body never runs and the fade ends at
    /// once.
    /// </summary>
    private IEnumerator FadeInMountainTop()
    {
        float fadeAlpha = (Time.time - m_StartTime) / m_StairFadeTime;

        while (fadeAlpha < 1.0f)
        {
            fadeAlpha = (Time.time - m_StartTime) / m_StairFadeTime;

            if (m_FadeIn)
            {
                m_FadeToColor.m_Alpha = 1.0f - Mathf.Clamp01(fadeAlpha);
            }

            yield return null;
        }

        m_FadeToColor.enabled = false;
        m_FadeIn = false;
        GameLogic.Instance.m_DungeonFlow.SendEvent("fadeInFinished");
    }

    /// <summary>
    /// Shows the entered room's message, sets up player dummies, then shifts both sections, the
    /// encounter objects, the dummies and the camera back by one room length, so the world returns
    /// to its usual placement with the view unchanged.
    /// </summary>
    public void FinishScrolling ( )
    {
        CharacterOverworld character = FTKHub.Instance.GetCharacterOverworldByFID ( m_CurrentPlayer );
        DioramaDungeon diorama = FTKHub.Instance.GetDioramaDungeon();

        bool giveContinue = true;
        bool hasContinueToShow = false;
        bool showMessage = true;
        switch ( m_EncounterType )
        {
            case MiniHexDungeon.EncounterType.EmptyRoom:
            {
                string message = FTKHub.Localized<Google2u.TextMisc>("STR_dungeonEmptyRoom");
                uiStaticMessageHud.Instance.ShowStaticMessage(message, string.Empty);
                break;
            }
            case MiniHexDungeon.EncounterType.ExitRoom:
            {
                Debug.LogError("Not handled");
                string message = FTKHub.Localized<Google2u.TextMisc>("STR_dungeonExitRoom");
                uiStaticMessageHud.Instance.ShowStaticMessage(message, string.Empty);
                break;
            }
            // Enemy rooms start combat music and set hasContinueToShow, so the player dummies are
            // not turned toward the exit below.
            case MiniHexDungeon.EncounterType.Enemy:
            {
                hasContinueToShow = true;
                GameLogic.Instance.m_DungeonFlow.SendEvent ( "gotoComplete" );
                AudioManager.Instance.StartCombatMusic();
                break;
            }
            case MiniHexDungeon.EncounterType.Trap1:
            case MiniHexDungeon.EncounterType.Trap2:
            case MiniHexDungeon.EncounterType.Trap3:
            {
                diorama.m_ActiveTrap.DisplayStaticMessage();
                break;
            }
            case MiniHexDungeon.EncounterType.DungeonMiniEncounter:
            {
                if (diorama.m_DungeonEncounter.m_ID == FTK_dungeonMiniEncounter.ID.DungeonMerchant)
                {
                    AudioManager.Instance.AudioEvent("Play_sfx_dungeon_goblin_merchant_appear");
                }
                diorama.m_DungeonEncounter.DisplayStaticName();
                break;
            }
            case MiniHexDungeon.EncounterType.Stair:
            {
                string message = FTKHub.Localized<Google2u.TextMisc>("STR_dungeonNextLevel");
                uiStaticMessageHud.Instance.ShowStaticMessage(message, string.Empty);
                break;
            }
            case MiniHexDungeon.EncounterType.Cleared:
            {
                break;
            }
            case MiniHexDungeon.EncounterType.Door:
            {
                diorama.m_DoorToBash.DisplayStaticMessage();
                break;
            }
            case MiniHexDungeon.EncounterType.UnlockedChest:
            case MiniHexDungeon.EncounterType.LockedChest:
            case MiniHexDungeon.EncounterType.UnlockedChestMimic:
            case MiniHexDungeon.EncounterType.LockedChestMimic:
            case MiniHexDungeon.EncounterType.RoyalChest:
            {
                // After the swap in ScrollComplete, the chest spawned into the next section by
                // SpawnChest is now on m_SectionCurrent.
                EncounterChest chest = ( EncounterChest ) m_SectionCurrent.m_EncounterProps;
                chest.DisplayStaticMessage ( Instance.m_EncounterType, false );
                break;
            }
            // Unhandled encounter types log an error and skip the "gotoComplete" event sent below.
            default:
            {
                Debug.LogError("Handle case "+m_EncounterType);
                showMessage = false;
                break;
            }
        }

        if (showMessage)
        {
            GameLogic.Instance.m_DungeonFlow.SendEvent ( "gotoComplete" );
        }

        if ( giveContinue )
        {
            //give players a spider dummy each
            //so they can look around at encounter
            EncounterSession.Instance.InitPlayerDummyForCombat();

            if (hasContinueToShow == false)
            {
                // Dummies face the room's exit target unless an enemy encounter is under way.
                EncounterSession.Instance.LookAtAllPlayerDummies(m_SectionCurrent.m_ExitTarget);
            }
        }

        //Reset encounter to where they were originally
        m_SectionCurrent.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
        // The section just left is shifted too. If it was moved ahead to z -24 it lands at z -12,
        // still one room beyond the current section, which is now back at z 0.
        m_SectionNext.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
        m_SectionNext.CleanUpDiorama();

        // Mini-encounter objects and chest props are shifted separately; SpawnChest instantiates
        // the chest without a parent, so moving the section does not move it.
        switch(m_EncounterType)
        {
            case MiniHexDungeon.EncounterType.DungeonMiniEncounter:
                {
                    m_SectionCurrent.m_DungeonEncounter.m_EncounterObject.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
                    break;
                }
            case MiniHexDungeon.EncounterType.UnlockedChest:
            case MiniHexDungeon.EncounterType.LockedChest:
            case MiniHexDungeon.EncounterType.UnlockedChestMimic:
            case MiniHexDungeon.EncounterType.LockedChestMimic:
            case MiniHexDungeon.EncounterType.RoyalChest:
                {
                    m_SectionCurrent.m_EncounterProps.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
                    break;
                }
        }

        // Player dummies and the overlay camera get the same shift, so what the camera shows does
        // not change.
        foreach (KeyValuePair<FTKPlayerID, CharacterDummy> dummy in EncounterSession.Instance.m_Dummies)
        {
            dummy.Value.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
        }

        OverlayCamera.Instance.transform.position += new Vector3(0.0f, 0.0f, m_DungeonRoomLength);
    }

    public void TransitionComplete ( )
    {
        EncounterSession.Instance.DungeonScrollComplete();
    }

    //STAIR - FADE OUT
    public void ScrollToDarkness ( )
    {
        // Plays the "ScrollToStair" cut while fading from clear to the next section's fade colour.
        m_CurrentCameraCutManager.PlayCameraCutSequence ( "ScrollToStair" );

        // The fade component is fetched again here rather than relying on the value cached by
        // PrepareScroll.
        m_FadeToColor              = FTKHub.Instance.m_OverlayCamera.GetComponent<FadeToColor>();
        m_FadeToColor.m_Alpha      = 0.0f;
        m_FadeToColor.m_Color      = m_SectionNext.m_FadeColor;
        m_FadeToColor.enabled      = true;
        StartCoroutine ( FadeToBlack () );
    }

    /// <summary>
    /// Raises the fade alpha over m_StairFadeTime, clamped at 1, and keeps waiting while a camera
    /// cut is still running. It then sets m_FadeIn so the next scroll starts fully covered and
    /// fades in.
    /// </summary>
    public IEnumerator FadeToBlack ( )
    {
        float startTime = UnityEngine.Time.time;

        while ( UnityEngine.Time.time - startTime < m_StairFadeTime || CameraCutManager.IsCameraCutRunning )
        {
            float alpha = Mathf.Clamp01 ( ( Time.time - startTime ) / m_StairFadeTime );
            m_FadeToColor.m_Alpha = alpha;
            yield return null;
        }

        GameLogic.Instance.m_DungeonScroller.m_FadeIn = true;
        GameLogic.Instance.m_DungeonFlow.SendEvent ( "fadeOutFinished" );
    }

    public void StairAnotherEncounter ( )
    {
        //This is an evil hack to force fsm to wait for an engage encounter
        GameLogic.Instance.m_DungeonFlow.enabled = false;

        // Only the client that owns the current character marks the room cleared and sends
        // "stairEncounter" to that character's turn engage.
        if ( GameLogic.Instance.GetCurrentCOW().IsOwner )
        {
            CharacterOverworld characterOW = GameLogic.Instance.GetCurrentCOW();
            MiniHexDungeon dungeon = characterOW.m_HexLand.GetPOI() as MiniHexDungeon;

            dungeon.ClearedRoom();
            GameLogic.Instance.GetCurrentCOW().m_TurnEngage.SendEvent("stairEncounter" );
        }
    }

    /// <summary>
    /// After a stair, puts the camera at the current section's "ScrollStart" marker and swaps the
    /// next section's stair for its room. It holds for m_StairPauseTime, then fades from opaque to
    /// clear in the current section's fade colour. The next section must have a stair object.
    /// </summary>
    public IEnumerator StairPause ( )
    {
        Transform camTran = FTKHub.Instance.m_OverlayCamera.transform;
        Vector3 pos = m_SectionCurrent.GetComponentInChildren<CameraShotManager>().transform.Find("ScrollStart").position;
        camTran.position = pos;
        // Looking at a point at the same height along the horizontal part of the forward vector
        // removes any pitch but keeps the heading.
        camTran.LookAt(camTran.position + new Vector3(camTran.forward.x, 0.0f, camTran.forward.z));
        m_SectionNext.m_Stair.gameObject.SetActive(false);
        m_SectionNext.m_Room.gameObject.SetActive(true);

        float startTime = UnityEngine.Time.time;
        while ( UnityEngine.Time.time - startTime < m_StairPauseTime )
        {
            yield return null;
        }

        startTime = Time.time;

        m_FadeToColor.m_Color = m_SectionCurrent.m_FadeColor;
        while ( UnityEngine.Time.time - startTime < m_StairFadeTime )
        {
            float alpha           = Mathf.Clamp01 ( ( Time.time - startTime ) / m_StairFadeTime );
            m_FadeToColor.m_Alpha = 1.0f - alpha;

            yield return null;
        }

        m_FadeToColor.enabled = false;
        GameLogic.Instance.m_DungeonFlow.SendEvent ( "fadeInFinished" );
    }

    /// <summary>
    /// Leaving the dungeon turns fog off, cleans whichever sections exist and switches the HUD back
    /// to overworld mode.
    /// </summary>
    public void DungeonExit ()
    {
        RenderSettings.fog = false;
        
        if (m_SectionCurrent)
        {
            m_SectionCurrent.CleanUpDiorama();
        }

        if (m_SectionNext)
        {
            m_SectionNext.CleanUpDiorama();
        }

        uiGameTrackerHUD.Instance.ToggleGameTrackerMode(uiGameTrackerHUD.GameTrackerMode.Overworld);
    }

    /// <summary>
    /// Only chest encounters open anything. The completion callback is registered before Open so
    /// that finishing the animation reaches EncounterOpenComplete.
    /// </summary>
    public void EncounterOpen ( FTKPlayerID _player )
    {
        m_CurrentPlayer = _player;
        if ( m_EncounterType == MiniHexDungeon.EncounterType.LockedChest || m_EncounterType == MiniHexDungeon.EncounterType.LockedChestMimic || 
             m_EncounterType == MiniHexDungeon.EncounterType.UnlockedChestMimic || m_EncounterType == MiniHexDungeon.EncounterType.UnlockedChest ||
             m_EncounterType == MiniHexDungeon.EncounterType.RoyalChest)
        {
            m_SectionCurrent.m_EncounterProps.m_OpenFinishedCallback = new EncounterProps.OpenFinishedCallback ( this.EncounterOpenComplete );
            m_SectionCurrent.m_EncounterProps.Open ();
        }
    }

    /// <summary>
    /// Every client removes a mimic chest from the active diorama. Only the master client then
    /// starts the reveal battle for a mimic or grants the chest reward to m_CurrentPlayer.
    /// </summary>
    public void EncounterOpenComplete ( )
    {
        if (m_EncounterType == MiniHexDungeon.EncounterType.LockedChestMimic || m_EncounterType == MiniHexDungeon.EncounterType.UnlockedChestMimic)
        {
            //clear chest off of diorama
            FTKHub.Instance.m_ActiveDiorama.ClearCurrentEncounterProps();
        }


        if (PhotonNetwork.isMasterClient)
        {
            if (m_EncounterType == MiniHexDungeon.EncounterType.LockedChestMimic || m_EncounterType == MiniHexDungeon.EncounterType.UnlockedChestMimic)
            {
                EncounterSessionMC.Instance.RPC("CommenceRevealBattle", new object[] { m_CurrentPlayer });
            }
            else if (m_EncounterType == MiniHexDungeon.EncounterType.LockedChest || m_EncounterType == MiniHexDungeon.EncounterType.UnlockedChest)
            {
                CharacterOverworld characterOW = GameLogic.Instance.GetCurrentCOW();
                MiniHexDungeon dungeon = characterOW.m_HexLand.GetPOI() as MiniHexDungeon;

                // Regular chests reward the ID of GameLogic's current treasure chest, with an
                // empty second list.
                EncounterSessionMC.Instance.CombatPlayerVictory(new string[] { GameLogic.Instance.GetTreasureChest().m_ID }, new string[] { }, m_CurrentPlayer);
            }
            else if (m_EncounterType == MiniHexDungeon.EncounterType.RoyalChest)
            {
                CharacterOverworld characterOW = GameLogic.Instance.GetCurrentCOW();
                MiniHexDungeon dungeon = characterOW.m_HexLand.GetPOI() as MiniHexDungeon;

                // Same fallback as StartScrolling, so a royal room with no assigned chest rewards
                // the generic royal chest it displayed.
                FTK_treasureChests.ID ID = dungeon.GetDungeonProperties().m_RoyalChest;
                if (ID == FTK_treasureChests.ID.None)
                {
                    ID = FTK_treasureChests.ID.treasureRoyal;
                    UnityEngine.Debug.Log("No chest assigned! Returning generic");
                }
                EncounterSessionMC.Instance.CombatPlayerVictory(new string[] { ID.ToString() }, new string[] { }, m_CurrentPlayer);
            }
        }
    }

    public void PlayTrapAnimation ( FTKPlayerID _player )
    {
        Debug.LogError("PlayTrapAnimation Error");
    }
    
    public void DoorOpenProceed ( )
    {
        // Ends the door encounter through EncounterSessionMC's RPC with the arguments true and
        // false.
        EncounterSessionMC.Instance.RPC ( "EncounterFinished" , new object[] {true , false} );
    }

    /// <summary>
    /// Waits frame by frame until layer 0 of the current section's door animator is in the "reset"
    /// state, then sets the "reset" trigger.
    /// </summary>
    private IEnumerator UpdateDoorOpen ( )
    {
        while (m_SectionCurrent.m_Door.m_Animator.GetCurrentAnimatorStateInfo(0).IsName("reset") == false)
        {
            yield return null;
        }

        m_SectionCurrent.m_Door.m_Animator.SetTrigger("reset");
    }

    /// <summary>
    /// Instantiates the skin's asset at the target's position and rotation as the next section's
    /// encounter props and adds it to that section's m_DioramaCleanup list. It must run while
    /// m_SectionNext is the room being filled, as in StartScrolling.
    /// </summary>
    public void SpawnChest ( FTK_treasureChestSkins.ID _skinID , Transform _target )
    {
        m_SectionNext.m_EncounterProps = UnityEngine.Object.Instantiate ( FTK_treasureChestSkinsDB.GetDB ().GetEntry ( _skinID ).m_Asset , _target.position , _target.rotation );
        m_SectionNext.m_DioramaCleanup.Add(m_SectionNext.m_EncounterProps.gameObject);
    }
}

/*
 * Holds per-dungeon-type settings edited in the inspector and turns them into an enemy difficulty
 * for one dungeon floor. GetDifficulty picks a path from m_StartDifficulty: Progression and
 * Override go through GetStartDifficulty, which takes a base value and adds the floor level, while
 * Override with the Table level-up method adds a bonus from the count of dungeons of that kind
 * already cleared; Explicit reads m_ExplicitTable directly. The computed paths clamp to between 1
 * and the game flow's maximum enemy level. The private bool properties drive the inspector's
 * show-if conditions, which name them by string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FullInspector;

using GridEditor;

[Serializable]
public class DungeonTypePropteries
{
    public enum StartDungeonDifficulty
    {
        Progression,
        Override,
        Explicit,
    }

    public enum DungeonLevelUp
    {
        None,
        Table,
    }

    public enum DungeonSpecial
    {
        None,
        Encounter,
        RoyalChest,
    }

    public enum ShuffleType
    {
        Enemy,
        TreasureChest,
        Encounter,
        Trap,
        LockedDoor,
    }

    [InspectorTooltip("Use supplied difficulty value or default to progression tier values")]
    public StartDungeonDifficulty m_StartDifficulty;

    public int m_Depth;
    public int m_Rooms;

    /// <summary>
    /// Shown and read only when the start difficulty is Override; under Progression, GetDifficulty
    /// never looks at it.
    /// </summary>
    [InspectorShowIf("UseOverride")]
    [InspectorTooltip("Should remaining dungeons of type level up upon completion?")]
    public DungeonLevelUp m_LevelUpMethod;

    /// <summary>
    /// Read only on the Explicit path of GetDifficulty: a level past the end reuses the last entry,
    /// and an empty table logs a message and returns 1.
    /// </summary>
    [InspectorShowIf("UseExplicit")]
    [InspectorTooltip("Exact values for each floor of dungeon. Index should match the depth value. Base zero, depth of 3 would have 4 entries")]
    public int[] m_ExplicitTable;

    public DungeonSpecial m_LastRoom;
    public bool m_Locked;
    public bool m_Hidden;
    public bool m_HasBoss;
    [InspectorShowIf("m_HasBoss")]
    public bool m_HasBossEveryFloor;
    [InspectorShowIf("m_HasBoss")]
    public bool m_HasBossDoor;
    [InspectorShowIf("m_HasBoss")]
    [InspectorTooltip("If false the boss enemy will be pulled from the Generic Boss dictionary based on Progression Tier. If true, use the CustomBossIndex below. (Note: You probably only want Custom Bosses in story, not dynamic modes)")]
    public bool m_UseCustomBoss;

    [InspectorShowIf("IsCustomBoss")]
    [InspectorTooltip("This table uses the dungeon level as the index. Will use last entry if dungeon level exceeds length")]
    public FTK_enemySet.ID[] m_CustomBossIndex;

    [InspectorTooltip("Defeine per floor, or it uses last index")]
    public DungeonShuffleBag[] m_DungeonShuffleBag;

    [InspectorButton, InspectorName("Set Default Shuffle Bag")]
    public void ShuffleBagDefault()
    {
        // One bag per floor including floor zero, so a depth of 3 yields 4 bags; any existing bags
        // are replaced.
        m_DungeonShuffleBag = new DungeonShuffleBag[m_Depth + 1 ];

        for ( int i = 0; i < m_DungeonShuffleBag.Length; i++ )
        {
            m_DungeonShuffleBag[ i ] = new DungeonShuffleBag();
            // Each floor gets identical defaults: a required count of 3 enemies and, below, an
            // optional count of 1 each for trap, locked door, treasure chest and encounter.
            m_DungeonShuffleBag[ i ].m_MustHave = new Dictionary<ShuffleType, int>()
                {
                    { ShuffleType.Enemy, 3 },
                };

            m_DungeonShuffleBag[ i ].m_CanHave  = new Dictionary<ShuffleType, int>()
                {
                    { ShuffleType.Trap, 1 },
                    { ShuffleType.LockedDoor, 1 },
                    { ShuffleType.TreasureChest, 1 },
                    { ShuffleType.Encounter, 1 },
                };
        }
    }

    [InspectorTooltip("The starting difficulty for the dungeon")]
    [InspectorShowIf("UseOverride")]
    public int m_StartDifficultyLevel = 1;

    /// <summary>
    /// These names must stay in step with the strings in the InspectorShowIf attributes, which
    /// refer to them by name.
    /// </summary>
    private bool UseProgression { get { return m_StartDifficulty == StartDungeonDifficulty.Progression;} }
    private bool UseExplicit    { get { return m_StartDifficulty == StartDungeonDifficulty.Explicit; } }
    private bool UseOverride    { get { return m_StartDifficulty == StartDungeonDifficulty.Override; } }

    // Hmm, this maybe should be something more generic, but
    // for the sake of simplicity at this moment..
    [InspectorShowIf("IsLastRoomRoyalChest")]
    public FTK_treasureChests.ID m_RoyalChest = FTK_treasureChests.ID.treasureRoyal;

    [InspectorShowIf("IsLastRoomEncounter")]
    public FTK_dungeonMiniEncounter.ID m_Encounter = FTK_dungeonMiniEncounter.ID.VexorGenerator;

    [InspectorTooltip("This should have a reveal stat associated with it. If this event has never been triggered, it will appear in the last room regardless of what is set (Royal Chest or DungeonMiniEncounter)")]
    public FTK_dungeonMiniEncounter.ID m_LastRoomSpecialEvent = FTK_dungeonMiniEncounter.ID.None;

    private bool IsLastRoomRoyalChest
    { get { return m_LastRoom == DungeonSpecial.RoyalChest; } }
    
    private bool IsLastRoomEncounter
    { get { return m_LastRoom == DungeonSpecial.Encounter; } }

    private bool IsCustomBoss
    { get { return m_HasBoss && m_UseCustomBoss; } }

    public float m_MimicChance = 0.35f;

    private   bool       IsDungeonLevelUp   { get { return !UseProgression && m_LevelUpMethod == DungeonLevelUp.Table; } }

    //-------------------------------------------------------------------------
    //  Setup Methods
    //-------------------------------------------------------------------------
    public int GetDifficulty(MiniHexDungeon _dungeon, int _level)
    {
        // Progression ignores m_LevelUpMethod; Override goes straight to GetStartDifficulty with
        // None, or adds the cleared-dungeon bonus with Table.
        if ( UseProgression )
            return GetStartDifficulty( _dungeon, _level );
        else if( m_StartDifficulty == StartDungeonDifficulty.Override )
        {

            switch ( m_LevelUpMethod )
            {
                case DungeonLevelUp.None:
                    return GetStartDifficulty( _dungeon, _level );
                case DungeonLevelUp.Table:
                    return GetDifficultyLevelUpTable(_dungeon, _level);

            }
        }
        else if ( m_StartDifficulty == StartDungeonDifficulty.Explicit )
        {
            // The index is used only when the level lies inside the table; for example, a 4-entry
            // table with level 6 takes the branch below and returns entry 3.
            int index = Mathf.Min(m_ExplicitTable.Length-1, _level);
            if ( _level >= m_ExplicitTable.Length)
            {

                // An empty table has no last entry, so it logs the dungeon and falls through to
                // the default return.
                if ( m_ExplicitTable.Length > 0 )
                    return m_ExplicitTable[m_ExplicitTable.Length - 1];
                else
                    Debug.Log("Bad explicit dungeon level request (" + _dungeon.GetPOIDisplayValue() + ")! Check code!");
            }
            else
                return m_ExplicitTable[index];
        }

        // The fallback for an empty explicit table and for any level-up method the switch doesn't
        // handle; explicit table values are returned without clamping.
        return 1;
    }

    // Standard 
    private int GetStartDifficulty(MiniHexDungeon _dungeon, int _level)
    {
        // Stays 0 under Explicit and when the realm stage has no current progression tier, so the
        // floor level alone sets the result, lifted to at least 1 by the clamp.
        int difficulty = 0;

        if (m_StartDifficulty == StartDungeonDifficulty.Progression)
        {
            // The tier comes from the stage of the realm that holds the dungeon's hex, so dungeons
            // in different realms can start at different difficulties.
            GameStage stage = GameDefinition.Instance.GetRealmStage(_dungeon.m_HexLand.m_HexInfo.m_Realm);

            FTK_progressionTier.ID id = stage.GetCurrentProgressionTier();
            if (id != FTK_progressionTier.ID.None)
            {
                // A dungeon type not listed here keeps a base of 0.
                switch (_dungeon.GetDungeonType())
                {
                    case MiniHexDungeon.DungeonType.Main:
                        difficulty = FTK_progressionTierDB.Get(id).m_MainDungeonDifficulty;
                        break;

                    case MiniHexDungeon.DungeonType.Mini:
                        difficulty = FTK_progressionTierDB.Get(id).m_MiniDungeonDifficulty;
                        break;

                    case MiniHexDungeon.DungeonType.SeaCave:
                        difficulty = FTK_progressionTierDB.Get(id).m_SeaCaveDifficulty;
                        break;
                }
            }
        }
        else if ( m_StartDifficulty == StartDungeonDifficulty.Override )
        {
            difficulty = m_StartDifficultyLevel;
        }

        // Adds one per floor, which equals difficulty + _level; for example, an Override base of 1
        // on level 2 gives 3.
        int count = _level;
        for ( int i=0; i < count; i++ )
            difficulty += 1;

        // For example, a base of 0 on level 0 becomes 1, and anything above m_MaxEnemyLevel is cut
        // down to it.
        return Mathf.Clamp(difficulty, 1, GameFlow.Instance.m_MaxEnemyLevel);
    }

    // Increase set number value based on which dungeon beingiterated through
    private int GetDifficultyLevelUpTable(MiniHexDungeon _dungeon, int _level)
    {
        // The start value already includes the floor level and its clamp; the table bonus is added
        // on top and clamped again at the end.
        int StartDifficulty = GetStartDifficulty(_dungeon, _level);
        MiniHexDungeon.DungeonType type = _dungeon.GetDungeonType();

        GameDefinition gameDef = GameDefinition.Instance;
        GameDefinition.Data data = GameDefinition.Instance.m_GameDefData;
        int defTotalCompleted = 0;

        // The cleared count stays 0 when there is no game-definition data or the type isn't
        // listed, and the check below then returns the start difficulty unchanged.
        if ( GameDefinition.Instance.m_GameDefData != null )
        {
            switch (type)
            {
                case MiniHexDungeon.DungeonType.Main:
                    defTotalCompleted = data.m_MainDungeonCleared;
                    break;
                case MiniHexDungeon.DungeonType.Mini:
                    defTotalCompleted = data.m_MiniDungeonCleared;
                    break;
                case MiniHexDungeon.DungeonType.SeaCave:
                    defTotalCompleted = data.m_SeaCaveCleared;
                    break;
            }
        }

        // Prevent a NPE or other wacky stuff.
        if (defTotalCompleted == 0)
            return StartDifficulty;

        int extraDifficulty = 0;

        int[] tableValues = null;
        // Only grab the table information if it exist.
        if (gameDef.m_DungeonLvlUpTable.ContainsKey(_dungeon.GetDungeonType()))
            tableValues = gameDef.m_DungeonLvlUpTable[_dungeon.GetDungeonType()];

        // Null table? Then just usthe game def total completed +1.
        if (tableValues == null || tableValues.Length == 0)
            {
                Debug.Log("Dungeon specified to use Level Up Table but not type data exists in dictionary.");
                // Without a table for this type, the bonus is the cleared count plus one; for
                // example, 2 cleared gives +3.
                extraDifficulty = defTotalCompleted + 1;
            }
        // A table existed? yay and lets use it.
        else
        {
            // Indexes by the cleared count and reuses the last entry once the count runs past the
            // table; for example, table {0,1,2} with 5 cleared picks 2, and the line below adds 1
            // to make 3.
            extraDifficulty = tableValues[Mathf.Min(defTotalCompleted, tableValues.Length - 1)];

            if ( defTotalCompleted >= tableValues.Length )
                       extraDifficulty = extraDifficulty + 1;
        }
           
        // Finish the difficulty calc.
        int finalDifficulty = StartDifficulty + extraDifficulty;

        // Clamp based on the game flow level.
        return Mathf.Clamp(finalDifficulty, 1, GameFlow.Instance.m_MaxEnemyLevel);
    }
}

/*
 * Runs a dungeon point of interest on the overworld hex map. It reads its dungeon ID from the
 * network instantiation data and spawns its art and lock effects. When a party loads in, it builds
 * a seeded list of rooms for each level and syncs that list to the other clients. Progress is held
 * in m_Level and m_RoomIndex. Encounter reads the room at that position through NextEncounter into
 * m_EncounterType, m_EncounterContext and m_EncounterObjects, sends them to the other clients and
 * starts an encounter session through EncounterCommon. ClearedRoom advances the position, and
 * SetClear deactivates the hex. m_ID must be set before GetDBEntry or GetDungeonProperties is
 * used, and m_DungeonEncounters must be generated before Encounter reads from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using GridEditor;


/// <summary>
/// Holds one dungeon's room layout and its current position, on top of the shared point-of-interest
/// behaviour of MiniHexInfo.
/// </summary>
public class MiniHexDungeon : MiniHexInfo
{
    //an encounter is a collection of rooms

    #region For Serialization
    [HideInInspector]
    [FTKSerialize]
    public FTK_dungeonEncounter.ID m_ID;


    /// <summary>
    /// Type of the room being played now. Awake and ResetEncounterType put it back to Next,
    /// NextEncounter copies it from the room, and SetClear sets it to Cleared.
    /// </summary>
    [FTKSerialize]
    public EncounterType m_EncounterType = EncounterType.Next;
    /// <summary>
    /// Copied from the room's m_Context. It is -1 when the room has none, holds the enemy set ID as
    /// an int for rooms built from a set, and is 1 for the boss door.
    /// </summary>
    [FTKSerialize]
    public int m_EncounterContext;
    /// <summary>
    /// Payload of the current room: enemy ID names, a chest skin name, a mini encounter ID name or
    /// a trap marker. It is sent to other clients as a string array.
    /// </summary>
    [FTKSerialize]
    public List<string> m_EncounterObjects = new List<string>(3);
    /// <summary>
    /// Set from the first encounter object when the room is a DungeonMiniEncounter, and reset to
    /// None by ResetEncounterType.
    /// </summary>
    public FTK_dungeonMiniEncounter.ID m_CurrentDungeonMiniEncounter;
    [NonSerialized]
    [FTKSerialize]
    public bool m_HadMerchant = false;
    public string m_Diorama;

    /// <summary>
    /// Zero-based index of the current level. ClearedRoom pushes it to MaxLevel + 1 after the final
    /// room, which IsDungeonCleared reads as cleared.
    /// </summary>
    [NonSerialized]
    [ExplicitSync]
    [FTKSerialize]
    public int m_Level;
    /// <summary>
    /// Index of the current room within m_DungeonEncounters[m_Level].
    /// </summary>
    [NonSerialized]
    [ExplicitSync]
    [FTKSerialize]
    public int m_RoomIndex;

    /// <summary>
    /// Maps each level index, 0 through MaxLevel, to its ordered rooms. The shuffled unlocked rooms
    /// come first, followed by the fixed rooms (door, boss, stair or final room) in the order they
    /// were generated.
    /// </summary>
    [ExplicitSync]
    [FTKSerialize]
    public Dictionary<int, List<RoomInfo>> m_DungeonEncounters = new Dictionary<int, List<RoomInfo>>();
    [NonSerialized]
    [FTKSerialize]
    public FTK_enemyCombat.ID m_LastSourceEnemy = FTK_enemyCombat.ID.None;

    [NonSerialized]
    [FTKSerialize]
    public FTK_dungeonMiniEncounter.ID m_LastMiniEncounter = FTK_dungeonMiniEncounter.ID.None;



    /// <summary>
    /// Names slots in the Photon instantiation data array. Slot 3 holds the dungeon encounter ID.
    /// </summary>
    public enum InstantiationDataDungeon
    {
        DungeonID = 3,

        COUNT
    }   
    #endregion


    #region Unity Hook Handling
    public MiniHexDungeon() : base()
    {       
    }

    /// <summary>
    /// Reads the dungeon ID from the instantiation data before GetDBEntry, because the database
    /// lookup is keyed on m_ID. It then copies the find-lock and air-dock flags from that entry.
    /// </summary>
    protected override void LoadDBInfo()
    {
        base.LoadDBInfo();
        if (m_PhotonView.instantiationData == null)
            Debug.Log(name);
        m_ID = (FTK_dungeonEncounter.ID)(m_PhotonView.instantiationData[(int)InstantiationDataDungeon.DungeonID]);

        FTK_dungeonEncounter dungeonTable = GetDBEntry();

        m_FindLock = dungeonTable.m_FindLock;
        m_AirDock = dungeonTable.m_AirDock;
    }

    //Not Network Event
    protected override void Awake()
    {
        base.Awake();     
        // m_ID is read again here because the art asset, the lock effect choice and the dungeon
        // properties below all depend on it.
        m_ID = (FTK_dungeonEncounter.ID)(m_PhotonView.instantiationData[(int)InstantiationDataDungeon.DungeonID]);

        AttachGameObject(UnityEngine.Object.Instantiate(GetDBEntry().m_ArtAsset));
        // Uses the shared quest-lock effect unless the dungeon is Harazuel, which has its own.
        GameObject lockFx = FTKHex.Instance.m_FxQuestLock;
        
        if (m_ID == FTK_dungeonEncounter.ID.Harazuel)
        {
            lockFx = FTKHex.Instance.m_FxHarazuelQuestLock;
        }
        InstantiateLockFX(lockFx);

        // Starts with no room in progress; a context of -1 means no context.
        m_EncounterType = EncounterType.Next;
        m_EncounterContext = -1;

        // Locked and hidden states come from GetDungeonProperties, which takes a per-ID override
        // first and then the defaults for the dungeon type.
        m_Locked = GetDungeonProperties().m_Locked;
        m_Hidden = GetDungeonProperties().m_Hidden;
    }

    /// <summary>
    /// A deactivated (cleared) dungeon shows neither the lock effect nor the active effect.
    /// Otherwise the lock effect shows only while locked, and the active effect only while
    /// unlocked.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        if (m_Deactivated)
        {
            ActiveFxToggle(false);
            m_LockFx.SetActive(false);
        }
        else
        {
            m_LockFx.SetActive(m_Locked);
            ActiveFxToggle(!m_Locked);

        }
        if (m_Hidden)
            HidePoi();
        else
            FindPoi();

        PoiEffectToggle(!m_Deactivated);
    }

    /// <summary>
    /// Rebuilds the merchant stock from scratch. Each town staple for the current difficulty is
    /// stocked at its database _shopStock. Then one shop inventory is created per m_Shops entry,
    /// using the m_ItemsPerShop entry at the same index, so m_ItemsPerShop must be at least as long
    /// as m_Shops. The result is synced at the end.
    /// </summary>
    private void GenerateShopItems()
    {
        m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
        m_ShopItemStockCurrent = new ItemContainer();

        FTK_gameDifficulty difficulty = GameFlow.Instance.GetGameDifficulty();
        foreach (var staple in difficulty.m_TownStaples)
        {
            int stock = FTK_itemsDB.GetDB().GetEntry(staple)._shopStock;
            int price = FTK_itemsDB.GetDB().GetEntry(staple)._goldValue;
            m_ShopItemStock[staple] = stock;
            m_ShopItemStockCurrent.Add(staple, stock);
        }

        for(int i =0; i < GetDBEntry().m_Shops.Length; ++i)
        {
            GameLogic.Instance.m_TownManager.CreateShopInventory(GetDBEntry().m_ItemsPerShop[i], GetDBEntry().m_Shops[i], this, false, false, true);
        }

        SyncShopStock();
    }

    public static Dictionary<int, List<RoomInfo>> GenerateDungeonEncounters(MiniHexDungeon _dungeon, int _randSeed)
    {
        // Every shuffle and random pick below draws from this one generator, in a fixed order, so
        // the same seed gives the same choices for the same database and game state.
        FTKRandom encounterRand = new FTKRandom(_randSeed);

        // Generating encounters also regenerates the shop stock as a side effect.
        _dungeon.GenerateShopItems();

        Dictionary<int, List<RoomInfo>> dungeonEncounters = new Dictionary<int, List<RoomInfo>>();

        DungeonTypePropteries dungeonProperties = _dungeon.GetDungeonProperties();

        //Special case for Harazuel
        if (_dungeon.m_ID == FTK_dungeonEncounter.ID.Harazuel)
        {
            // Harazuel uses a fixed layout over levels 0 through MaxLevel. Each earlier level is
            // its custom boss followed by a stair, and the last level is the royal chest followed
            // by the final boss. m_CustomBossIndex therefore needs MaxLevel + 1 entries; a
            // MaxLevel of 2 needs 3.
            for (int i = 0; i <= _dungeon.MaxLevel; ++i)
            {
                if (i < _dungeon.MaxLevel)
                {
                    dungeonEncounters.Add(i, new List<RoomInfo>()
                    {
                        new RoomInfo(dungeonProperties.m_CustomBossIndex[i]),
                        new RoomInfo(EncounterType.Stair)
                    });
                }
                else
                {
                    dungeonEncounters.Add(i, new List<RoomInfo>()
                    {
                        new RoomInfo(EncounterType.RoyalChest, new string[] { dungeonProperties.m_RoyalChest.ToString() }),
                        new RoomInfo(dungeonProperties.m_CustomBossIndex[i])
                    });
                }
            }
        }
        else
        {
            List<FTK_dungeonMiniEncounter.ID> selectedEncounters = new List<FTK_dungeonMiniEncounter.ID>();

            int maxDepth = _dungeon.MaxLevel;
            // With the development short-dungeon cheat, only level 0 is generated and each level
            // has two rooms.
            if (FTKVersion.Instance.m_IsDevelopment && GameCheat.Instance.m_ShortDungeons)
            {
                maxDepth = 0;
            }

            for (int i = 0; i <= maxDepth; ++i)
            {
                //factor in the boss room
                int numNormalRooms = _dungeon.RoomsPerLevel - 1;
                // numNormalRooms is RoomsPerLevel - 1, and the room loop runs j from 0 through
                // numNormalRooms inclusive, so each level still gets RoomsPerLevel rooms. For
                // example, 6 rooms gives numNormalRooms 5 and j = 0..5.
                if (FTKVersion.Instance.m_IsDevelopment && GameCheat.Instance.m_ShortDungeons)
                {
                    numNormalRooms = 1;
                }

                //Create a list of room types
                //shuffle bag style
                List<RoomInfo> unlockedRooms = new List<RoomInfo>();
                List<RoomInfo> lockedRooms = new List<RoomInfo>();

                //on last level add exit room
                int maxRoomPerLevel = i != maxDepth ? numNormalRooms : numNormalRooms - 1;


                // SnowMountain's last level holds a single room: the first custom boss.
                if (_dungeon.m_ID == FTK_dungeonEncounter.ID.SnowMountain && i == maxDepth)
                {
                    dungeonEncounters.Add(i, new List<RoomInfo>()
                    {
                        new RoomInfo(dungeonProperties.m_CustomBossIndex[0])
                    });
                }
                else
                {
                    // allRooms is filled with up to maxRoomPerLevel shuffle types. That is
                    // numNormalRooms on earlier levels and one fewer on the last level, which
                    // leaves space for the extra special slot there.
                    List<DungeonTypePropteries.ShuffleType> allRooms = new List<DungeonTypePropteries.ShuffleType>();

                    // Returning null abandons the whole layout, and the caller assigns the null to
                    // m_DungeonEncounters.
                    if (dungeonProperties.m_DungeonShuffleBag.Length == 0)
                    {
                        Debug.Log("No Shuffle Bag Defined " + _dungeon.GetIDString());
                        return null;
                    }

                    //which bag
                    int index = Mathf.Min(i, dungeonProperties.m_DungeonShuffleBag.Length - 1);
                    // Levels past the number of configured bags reuse the last bag. With 3 bags,
                    // level 4 uses bag 2.
                    DungeonShuffleBag shuffleBag = dungeonProperties.m_DungeonShuffleBag[index];

                    // Adds each must-have type as many times as the bag asks for it. Traps and
                    // locked doors are skipped when the database entry has none. Because the test
                    // is <=, the list can reach maxRoomPerLevel + 1 entries. The break only leaves
                    // the inner loop, so later keys are still tried against the same cap.
                    foreach (DungeonTypePropteries.ShuffleType encounterType in shuffleBag.m_MustHave.Keys)
                    {
                        for (int mustHaveRep = 0; mustHaveRep < shuffleBag.m_MustHave[encounterType]; mustHaveRep++)
                        {
                            if (encounterType == DungeonTypePropteries.ShuffleType.Trap)
                            {
                                if (!_dungeon.GetDBEntry().m_HasTraps)
                                {
                                    continue;
                                }
                            }
                            if (encounterType == DungeonTypePropteries.ShuffleType.LockedDoor)
                            {
                                if (!_dungeon.GetDBEntry().m_HasDoors)
                                {
                                    continue;
                                }
                            }

                            if (allRooms.Count <= maxRoomPerLevel)
                            {
                                allRooms.Add(encounterType);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Puts every allowed copy of the optional types into one pool and shuffles it.
                    // Entries are then drawn from the front to top up allRooms.
                    List<DungeonTypePropteries.ShuffleType> bagOfEncounters = new List<DungeonTypePropteries.ShuffleType>();
                    foreach (DungeonTypePropteries.ShuffleType encounterType in shuffleBag.m_CanHave.Keys)
                    {
                        for (int rep = 0; rep < shuffleBag.m_CanHave[encounterType]; rep++)
                        {
                            if (encounterType == DungeonTypePropteries.ShuffleType.Trap)
                            {
                                if (!_dungeon.GetDBEntry().m_HasTraps)
                                {
                                    continue;
                                }
                            }
                            if (encounterType == DungeonTypePropteries.ShuffleType.LockedDoor)
                            {
                                if (!_dungeon.GetDBEntry().m_HasDoors)
                                {
                                    continue;
                                }
                            }

                            bagOfEncounters.Add(encounterType);
                        }
                    }

                    FTKUtil.Shuffle(bagOfEncounters, encounterRand);

                    //add the rest of the room from
                    int curPos = 0;
                    // Tops allRooms up to maxRoomPerLevel. When the pool runs out, plain Encounter
                    // rooms fill the rest.
                    while (allRooms.Count < maxRoomPerLevel)
                    {
                        if (curPos < bagOfEncounters.Count)
                        {
                            allRooms.Add(bagOfEncounters[curPos]);
                            curPos++;
                        }
                        else
                        {
                            Debug.Log("shuffle bag limit reached, returning encounter");
                            allRooms.Add(DungeonTypePropteries.ShuffleType.Encounter);
                        }
                    }

                    // The second shuffle mixes the must-have entries in with the optional ones.
                    FTKUtil.Shuffle(allRooms, encounterRand);

                    // For each slot j, the checks run in this order: the final room of the last
                    // level, the stair on other levels, the boss slot, the boss door slot, and
                    // otherwise a normal room from allRooms[j]. With 6 rooms and the static
                    // indexes 1 and 2, numNormalRooms is 5, the boss is j = 4, the door is j = 3
                    // on the last level, and j = 5 is the stair or final room.
                    for (int j = 0; j <= numNormalRooms; ++j)
                    {
                        bool isLastRoom = j == numNormalRooms;
                        bool isLevelMax = i == maxDepth;

                        //add Specialize Room at the end
                        if (isLastRoom && isLevelMax)
                        {
                            //special reward
                            bool addNormalRoom = false;
                            // A configured special event takes the final room. The exception is
                            // when it unlocks a lore item, is flagged not to spawn after reveal,
                            // and the lore item is already shared-revealed; then m_LastRoom
                            // decides the room instead.
                            if (dungeonProperties.m_LastRoomSpecialEvent != FTK_dungeonMiniEncounter.ID.None)
                            {
                                addNormalRoom = true;
                                string loreId = FTK_dungeonMiniEncounterDB.Get(dungeonProperties.m_LastRoomSpecialEvent).m_LoreItemUnlock;
                                if (!string.IsNullOrEmpty(loreId))
                                {
                                    if (FTK_dungeonMiniEncounterDB.Get(dungeonProperties.m_LastRoomSpecialEvent).m_DontSpawnIfLoreReveal)
                                    {
                                        if (FTK_loreItemDB.Get(loreId).IsRevealShared())
                                        {
                                            addNormalRoom = false;
                                        }
                                    }
                                }
                            }

                            if (addNormalRoom)
                            {
                                lockedRooms.Add(new RoomInfo(EncounterType.DungeonMiniEncounter, new string[] { dungeonProperties.m_LastRoomSpecialEvent.ToString() }));
                            }
                            else
                            {
                                if (dungeonProperties.m_LastRoom == DungeonTypePropteries.DungeonSpecial.None)
                                {
                                    lockedRooms.Add(new RoomInfo(EncounterType.EmptyRoom));
                                }
                                else if (dungeonProperties.m_LastRoom == DungeonTypePropteries.DungeonSpecial.RoyalChest)
                                {
                                    // A missing royal chest is logged, but the room is still added
                                    // with the None chest.
                                    if (dungeonProperties.m_RoyalChest == FTK_treasureChests.ID.None)
                                    {
                                        Debug.LogError("No Royal Chest set for " + _dungeon.GetPOIDisplayValue());
                                    }

                                    lockedRooms.Add(new RoomInfo(EncounterType.RoyalChest, new string[] { dungeonProperties.m_RoyalChest.ToString() }));
                                }
                                else if (dungeonProperties.m_LastRoom == DungeonTypePropteries.DungeonSpecial.Encounter)
                                {
                                    // An Encounter final room with no mini encounter set falls
                                    // back to an empty room.
                                    if (dungeonProperties.m_Encounter == FTK_dungeonMiniEncounter.ID.None)
                                    {
                                        lockedRooms.Add(new RoomInfo(EncounterType.EmptyRoom));
                                        Debug.Log("No encounter set for " + _dungeon.GetPOIDisplayValue() + ", returning empty room");

                                    }
                                    else
                                    {
                                        string miniEncounter = dungeonProperties.m_Encounter.ToString();
                                        lockedRooms.Add(new RoomInfo(EncounterType.DungeonMiniEncounter, new string[] { miniEncounter }));
                                    }
                                }
                            }

                        }
                        else if (isLastRoom && !isLevelMax)
                        {
                            // Every level except the last ends with a stair into the next level.
                            lockedRooms.Add(new RoomInfo(EncounterType.Stair));
                        }
                        else if ((dungeonProperties.m_HasBoss && isLevelMax && j == (numNormalRooms - m_BossRoomIndex)) || (dungeonProperties.m_HasBossEveryFloor && j == (numNormalRooms - m_BossRoomIndex) && !isLevelMax))
                        {
                            bool useGenericBoss = true;
                            // The boss is chosen in this order: the custom boss list, then the
                            // first destination quest with an enemy set, then a generic boss for
                            // the dungeon's progression tier.
                            if (dungeonProperties.m_UseCustomBoss)
                            {
                                int bossLevel = i;
                                if (dungeonProperties.m_CustomBossIndex.Length == 0)
                                {
                                    Debug.LogError(_dungeon.GetPOIDisplayValue() + " no boss enemies set");
                                    return null;
                                }

                                // Levels deeper than the custom boss list reuse its last entry.
                                // With 2 entries, level 3 uses entry 1.
                                if (i >= dungeonProperties.m_CustomBossIndex.Length)
                                {
                                    bossLevel = dungeonProperties.m_CustomBossIndex.Length - 1;
                                    Debug.Log(_dungeon.GetPOIDisplayValue() + " exceeded enemy index, using last entry");
                                }

                                FTK_enemySet.ID setID = dungeonProperties.m_CustomBossIndex[bossLevel];
                                lockedRooms.Add(new RoomInfo(setID));
                                useGenericBoss = false;
                            }
                            // Use the quest boss if one is set
                            else if (_dungeon.m_DestForQuests.Count > 0)
                            {
                                foreach (int questId in _dungeon.m_DestForQuests)
                                {
                                    if (GameLogic.Instance.m_QuestTable[questId].m_EnemySetID != FTK_enemySet.ID.None)
                                    {
                                        lockedRooms.Add(new RoomInfo(GameLogic.Instance.m_QuestTable[questId].m_EnemySetID));
                                        useGenericBoss = false;
                                        break;
                                    }
                                }
                            }

                            if (useGenericBoss)
                            {
                                //determine the boss type based on the difficulty tier of the overworld map
                                FTK_progressionTier.ID tier = FTK_progressionTierDB.GetDB().GetNaturalProgressionTierOfDungeon(_dungeon);
                                // Generic bosses are picked with the same seeded generator, from
                                // the sets allowed for the tier of the dungeon's location.
                                List<FTK_enemySet.ID> generics = FTK_enemySetDB.GetDB().GetPossibleGenericBossSets(tier);
                                lockedRooms.Add(new RoomInfo(generics[encounterRand.Next(0, generics.Count)]));
                            }

                        }
                        else if (dungeonProperties.m_HasBossDoor && isLevelMax && j == (numNormalRooms - m_BossDoorIndex) && !isLastRoom)
                        {
                            // The boss door sits at numNormalRooms - m_BossDoorIndex on the last
                            // level only, and carries context 1. Rooms with a context are not
                            // passed over by SkipRoomsAndShuffleDungeon.
                            lockedRooms.Add(new RoomInfo(EncounterType.Door, 1));
                        }
                        else
                        {
                            // Slots past the end of allRooms default to an Encounter. The allRooms
                            // entry at a slot taken by a boss, door or stair is never used.
                            DungeonTypePropteries.ShuffleType currentEncounterType = DungeonTypePropteries.ShuffleType.Encounter;

                            if (j < allRooms.Count)
                            {
                                currentEncounterType = allRooms[j];
                            }

                            //given specific encounter types
                            EncounterType encounterType = EncounterType.Enemy;
                            // Turns a shuffle type into a room type. Trap1 is only a marker here;
                            // the real trap type is chosen from the diorama further down.
                            switch (currentEncounterType)
                            {
                                case DungeonTypePropteries.ShuffleType.Enemy:
                                    encounterType = EncounterType.Enemy;
                                    break;
                                case DungeonTypePropteries.ShuffleType.Encounter:
                                    encounterType = EncounterType.DungeonMiniEncounter;
                                    break;
                                case DungeonTypePropteries.ShuffleType.LockedDoor:
                                    encounterType = EncounterType.Door;
                                    break;
                                case DungeonTypePropteries.ShuffleType.Trap:
                                    encounterType = EncounterType.Trap1;
                                    break;
                                case DungeonTypePropteries.ShuffleType.TreasureChest:
                                    encounterType = EncounterType.UnlockedChest;

                                    // Determine chance of locked chest
                                    float locked = 0.15f;
                                    // The first roll against m_MimicChance decides mimic or not,
                                    // and a second roll against 0.15 makes the chest locked. For
                                    // example, with m_MimicChance 0.1, rolls of 0.05 and then 0.2
                                    // give UnlockedChestMimic.
                                    if (encounterRand.NextFloat() < dungeonProperties.m_MimicChance)
                                    {
                                        // Mimic Chest
                                        encounterType = EncounterType.UnlockedChestMimic;
                                        if (encounterRand.NextFloat() < locked)
                                        {
                                            encounterType = EncounterType.LockedChestMimic;
                                        }
                                    }
                                    else if (encounterRand.NextFloat() < locked)
                                    {
                                        encounterType = EncounterType.LockedChest;
                                    }

                                    break;
                            }

                            List<string> context = new List<string>();

                            // Door rooms carry no payload.
                            if (encounterType == EncounterType.Door)
                            {
                            }
                            else if (encounterType == EncounterType.UnlockedChest || encounterType == EncounterType.LockedChest || encounterType == EncounterType.LockedChestMimic || encounterType == EncounterType.UnlockedChestMimic)
                            {
                                // Every generated chest uses the Regular skin.
                                context = new List<string> { FTK_treasureChestSkins.ID.Regular.ToString() };
                            }
                            else if (encounterType == EncounterType.DungeonMiniEncounter)
                            {
                                // With no possible encounters configured, the error is logged and
                                // the room keeps an empty payload.
                                if (_dungeon.GetDBEntry().m_PossibleEncounters.Length == 0)
                                {
                                    Debug.LogError("Bad Array Size");
                                }
                                else
                                {
                                    //pick based on weighted value
                                    List<FTK_dungeonMiniEncounter.ID> possible = new List<FTK_dungeonMiniEncounter.ID>(_dungeon.GetDBEntry().m_PossibleEncounters);

                                    // selectedEncounters spans the whole dungeon, so a mini
                                    // encounter chosen on any earlier level or room is removed
                                    // from the pool here.
                                    List<FTK_dungeonMiniEncounter.ID> allPossibleSpecialEvents = new List<FTK_dungeonMiniEncounter.ID>(_dungeon.GetDBEntry().m_SpecialEventEncounters);

                                    //remove the non special event ones we've already used
                                    int currentSelectedCount;
                                    // Remove drops one occurrence per earlier pick, so an ID
                                    // listed twice in m_PossibleEncounters can still be chosen
                                    // once after its first use.
                                    for (currentSelectedCount = 0; currentSelectedCount < selectedEncounters.Count; ++currentSelectedCount)
                                    {
                                        if (possible.Contains(selectedEncounters[currentSelectedCount]))
                                        {
                                            possible.Remove(selectedEncounters[currentSelectedCount]);
                                        }
                                    }

                                    //if empty, replentish our selections
                                    if (possible.Count == 0)
                                    {
                                        possible = new List<FTK_dungeonMiniEncounter.ID>(_dungeon.GetDBEntry().m_PossibleEncounters);
                                    }

                                    //see if there are any special case, exclusive mini encounters 
                                    for (int p = 0; p < allPossibleSpecialEvents.Count; ++p)
                                    {
                                        if (selectedEncounters.Contains(allPossibleSpecialEvents[p]))
                                        {
                                            continue;
                                        }

                                        string loreItemId = FTK_dungeonMiniEncounterDB.Get(allPossibleSpecialEvents[p]).m_LoreItemUnlock;

                                        if (!string.IsNullOrEmpty(loreItemId))
                                        {
                                            bool setExclusive = false;
                                            if (FTK_dungeonMiniEncounterDB.Get(allPossibleSpecialEvents[p]).m_DontSpawnIfLoreReveal)
                                            {
                                                //only add the mini encounter if lore item hasn't been revealed
                                                if (!possible.Contains(allPossibleSpecialEvents[p]) && !FTK_loreItemDB.Get(loreItemId).IsRevealShared())
                                                {
                                                    setExclusive = true;
                                                }
                                            }
                                            else
                                            {
                                                setExclusive = true;
                                            }

                                            if (setExclusive)
                                            {
                                                possible.Clear();
                                                possible.Add(allPossibleSpecialEvents[p]);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            possible.Add(allPossibleSpecialEvents[p]);
                                        }
                                    }

                                    // The pick is recorded in selectedEncounters, so later rooms
                                    // in the dungeon avoid it.
                                    FTK_dungeonMiniEncounter.ID chosenEncounter = possible[encounterRand.Next(0, possible.Count)];
                                    selectedEncounters.Add(chosenEncounter);
                                    context.Add(chosenEncounter.ToString());
                                }
                            }
                            else if (encounterType == EncounterType.Trap1)
                            {
                                // The room's type becomes a random key from the diorama's trap
                                // table, so the traps offered depend on the dungeon's art set.
                                context.Add("trap");
                                List<EncounterType> traps = new List<EncounterType>();
                                foreach (EncounterType trap in _dungeon.GetDioramaPrefab().m_Traps.Keys)
                                {
                                    traps.Add(trap);
                                }

                                encounterType = traps[encounterRand.Next(0, traps.Count)];
                            }
                            else if (encounterType == EncounterType.Enemy)
                            {
                                // Enemies are chosen for level i with the seeded generator, and
                                // their ID names become the room payload.
                                List<FTK_enemyCombat.ID> enemies = GameLogic.Instance.GetRandomDungeonEnemyEncounter(_dungeon, i, encounterRand);
                                foreach (FTK_enemyCombat.ID enemyType in enemies)
                                {
                                    context.Add(enemyType.ToString());
                                }
                            }

                            unlockedRooms.Add(new RoomInfo(encounterType, context));
                        }
                    }

                    //shuffle
                    FTKUtil.Shuffle<RoomInfo>(unlockedRooms, encounterRand);

                    List<RoomInfo> floorEncounters = new List<RoomInfo>(unlockedRooms);
                    floorEncounters.AddRange(lockedRooms);

                    dungeonEncounters.Add(i, floorEncounters);
                }
            }
        }

        return dungeonEncounters;
    }


    #endregion


    #region POI

    /// <summary>
    /// Highest zero-based level index, taken from m_Depth. Generation builds levels 0 through this
    /// value, so a depth of 2 means 3 levels.
    /// </summary>
    public int MaxLevel
    {
        get
        {
            return GetDungeonProperties().m_Depth;
        }
    }

    /// <summary>
    /// Room count for each generated level. The SnowMountain and Harazuel layouts do not follow it.
    /// </summary>
    public int RoomsPerLevel
    {
        get
        {
            return GetDungeonProperties().m_Rooms;
        }
    }

    public override string GetBuyMenuDisplayTitle()
    {
        return FTKHub.Localized<Google2u.TextMisc>("STR_dungeonDungeonMerchant");
    }

    /// <summary>
    /// Dungeon merchant prices use one global scale, whatever the character.
    /// </summary>
    public override float GetCostMultiplier(CharacterOverworld _cow)
    {
        return GameDefinition.Instance.m_DungeonPriceScale;
    }

    /// <summary>
    /// The dungeon ID name is appended to the base ID string. The popup text in
    /// GetMenuDisplayValues is looked up with this key.
    /// </summary>
    public override string GetIDString()
    {
        return base.GetIDString() + m_ID.ToString();
    }

    public override string GetFoundInfoString()
    {
        if (GetDBEntry().m_Type == DungeonType.Main)
            return FTKHub.Localized<Google2u.TextInfo>("STR_DungeonFoundInfo1");
        else
            return FTKHub.Localized<Google2u.TextInfo>("STR_MiniDungeonFoundInfo1");
    }

    public override MenuPOIDisplayValues GetMenuDisplayValues()
    {
        MenuPOIDisplayValues outInfo = new MenuPOIDisplayValues(this);
        outInfo.m_Top = FTKHub.Localized<Google2u.TextLore>("STR_" + GetIDString() + "Popup");
        if (GetDBEntry().m_Type == DungeonType.Main)
            outInfo.m_Bottom = FTKHub.Localized<Google2u.TextLore>("STR_DungeonLore");
        else
            outInfo.m_Bottom = FTKHub.Localized<Google2u.TextLore>("STR_MiniDungeonLore");
        return outInfo;
    }

    public override PoiProfile GetPOIProfile()
    {
        PoiProfile profile = new PoiProfile();
        profile.m_Title = GetPOIDisplayValue();
        // The effect text key uses the base ID string without the dungeon ID.
        profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_" + base.GetIDString() + "Effect");
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];

        profile.m_StateCleared = m_Deactivated;
        profile.m_StateDifficulty = !m_Deactivated;
        profile.m_StateLocked = m_Locked;
        // Difficulty is reported for the deepest level, not the party's current level.
        profile.m_StateDifficultyValue =  GameDefinition.Instance.GetDungeonDifficultyLevel(this, MaxLevel);
        
        return profile;
    }
    #endregion
    #region DUNGEON ENCOUNTER

    public string GetDungeonLevelDisplayValue()
    {
        // The level is shown one-based, so m_Level 0 displays as Level 1.
        return GetPOIDisplayValue() + " - Level "+ (m_Level+1);
    }

    public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
    {
        // Characters still loading get no menu or message.
        if (_cow.m_IsLoading)
            return;

        // A locked, uncleared dungeon takes the normal location menu path, where ShowLocationMenu keeps it shut. The
        // cleared and party-ready checks apply only when it is unlocked or cleared.
        if (!m_Deactivated && m_Locked)
        {
            base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
        }
        else
        {
            // A cleared dungeon only shows the cleared message. An unlocked one shows the
            // party-ready message, naming the realm, when other living characters are not in the
            // party.
            if (m_Deactivated)
            {
                string msg = FTKHub.Localized<Google2u.TextMisc>("STR_DungeonClear");
                MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, msg, 0f);
            }
            else
            {
                if (!EntirePartyReady(_cow))
                {
                    string msg = FTKHub.Localized<Google2u.TextMisc>("STR_EntirePartyReady");
                    string realmRichText = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, m_HexLand.GetRealmDisplayValue());
                    msg = string.Format(msg, realmRichText);
                    MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, msg, 0f);
                }
                else
                {
                    base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
                }
            }
        }
    }

    /// <summary>
    /// ClearedRoom moves m_Level to MaxLevel + 1 after the final room, so a MaxLevel of 2 counts as
    /// cleared at level 3.
    /// </summary>
    public bool IsDungeonCleared()
    {
        return m_Level > MaxLevel;
    }

    /// <summary>
    /// True on the last level at index RoomsPerLevel - 1.
    /// </summary>
    public bool IsInLastRoom()
    {
        return m_Level == MaxLevel && m_RoomIndex == RoomsPerLevel - 1;
    }

    public bool IsAtLastLevel()
    {
        return m_Level == MaxLevel;
    }

    /// <summary>
    /// Counts players in this hex who are not waiting to respawn and report being inside the
    /// dungeon.
    /// </summary>
    public List<CharacterOverworld> GetAlivePlayersInside()
    {
        List<CharacterOverworld> alive = new List<CharacterOverworld>();
        foreach (CharacterOverworld cow in m_HexLand.m_PlayersInHex)
        {
            if (!cow.m_WaitForRespawn && cow.IsInDungeon())
            {
                alive.Add(cow);
            }
        }

        return alive;
    }

    /// <summary>
    /// Returns the first uncompleted story quest among the quests that target this dungeon, or null
    /// when there is none.
    /// </summary>
    public Quest GetQuest()
    {
        foreach (int questId in m_DestForQuests)
        {
            Quest quest = GameLogic.Instance.m_QuestTable[questId];
            if (quest.m_StoryQuest != null && !quest.m_IsCompleted)
            {
                return quest;
            }
        }

        return null;
    }

    public bool IsQuestDungeon()
    {
        return GetQuest() != null;
    }

    /// <summary>
    /// These static offsets are shared by every dungeon. Counted back from numNormalRooms, they
    /// place the boss room and the boss door.
    /// </summary>
    public static int m_BossRoomIndex = 1;
    public static int m_BossDoorIndex = 2;
    /// <summary>
    /// Serializable description of one generated room. m_Context -1 means no context, and
    /// SkipRoomsAndShuffleDungeon only passes over rooms with that value.
    /// </summary>
    [Serializable]
    public class RoomInfo
    {
        public EncounterType m_Type;
        public List<string> m_EncounterObjects;
        public int m_Context = -1;

        /// <summary>
        /// Each constructor copies its inputs into a new list, so later changes to the caller's
        /// collection do not reach the room.
        /// </summary>
        public RoomInfo(EncounterType _type, int _context = -1)
        {
            m_Type = _type;
            m_EncounterObjects = new List<string>();
            m_Context = _context;
        }

        public RoomInfo(EncounterType _type, string[] _objects, int _context = -1)
        {
            m_Type = _type;
            m_EncounterObjects = new List<string>(_objects);
            m_Context = _context;
        }

        public RoomInfo(EncounterType _type,List<string> _objects, int _context = -1)
        {
            m_Type = _type;
            m_EncounterObjects = new List<string>(_objects);
            m_Context = _context;
        }

        /// <summary>
        /// Builds an Enemy room from an enemy set, storing each enemy ID name. The set ID becomes
        /// the context, which marks the room as a boss room that forward skipping stops at.
        /// </summary>
        public RoomInfo(FTK_enemySet.ID _setID)
        {
            m_Type = EncounterType.Enemy;
            string[] enemies = new string[FTK_enemySetDB.Get(_setID).GetEnemySet().Length];
            int enemyIndex = 0;
            foreach(FTK_enemyCombat.ID enemyID in FTK_enemySetDB.Get(_setID).GetEnemySet())
            {
                enemies[enemyIndex++] = enemyID.ToString();
            }

            m_EncounterObjects = new List<string>(enemies);
            m_Context = (int)_setID;
        }

        /// <summary>
        /// Builds a room from an explicit enemy list, storing each ID as its enum name.
        /// </summary>
        public RoomInfo(EncounterType _type, List<FTK_enemyCombat.ID> _enemyList, int _context = -1)
        {
            m_Type = _type;
            string[] enemies = new string[_enemyList.Count];
            int enemyIndex = 0;
            foreach (FTK_enemyCombat.ID enemyID in _enemyList)
                enemies[enemyIndex++] = enemyID.ToString();

            m_EncounterObjects = new List<string>(enemies);
            m_Context = _context;
        }

    }

    /// <summary>
    /// Mini dungeons decay their hex slowly once cleared.
    /// </summary>
    public enum DungeonType
    {
        Main,
        Mini,
        SeaCave
    }

    /// <summary>
    /// Values are sent as ints through SetEncounterObjects, so every client must share the same
    /// member order.
    /// </summary>
    public enum EncounterType
    {
        Next,
        Enemy,
        Trap1,
        Trap2,
        Trap3,
        DeadAdventurer,
        MiniEncounter,
        UnlockedChest,
        LockedChest,
        UnlockedChestMimic,
        LockedChestMimic,
        RoyalChest,
        Door,
        Stair,
        EmptyRoom,
        ExitRoom,
        JustLoots,
        Cleared,
        DungeonMiniEncounter,
        Ready
    }
    
    /// <summary>
    /// Depends on m_ID being set first.
    /// </summary>
    public FTK_dungeonEncounter GetDBEntry()
    {
        return FTK_dungeonEncounterDB.GetDB().GetEntry(m_ID);
    }

    /// <summary>
    /// A per-ID override wins over the per-type defaults. When neither exists, the missing entry is
    /// logged and null is returned.
    /// </summary>
    public DungeonTypePropteries GetDungeonProperties()
    {
        GameDefinition def = GameDefinition.Instance;
        if (def.m_DungeonOverride.ContainsKey(m_ID))
            return def.m_DungeonOverride[m_ID];
        else if (def.m_DungeonTypeProperties.ContainsKey(GetDBEntry().m_Type))
            return def.m_DungeonTypeProperties[GetDBEntry().m_Type];
        else
        {
            Debug.Log(GetPOIDisplayValue() + " not defined in Game Definition: " + def.name);
            return null;
        }
    }

    /// <summary>
    /// A Crypt in the PoisonBog realm uses a different diorama code than its database entry.
    /// </summary>
    public string GetDioramaCode()
    {
        string code = GetDBEntry().m_DioramaCode;
        if (m_ID == FTK_dungeonEncounter.ID.Crypt)
        {
            if (m_HexLand.m_HexInfo.m_Realm == FTK_realm.ID.PoisonBog)
            {
                code = "baseFC";
            }
        }
        return code;
    }

    public DioramaDungeon GetDioramaPrefab()
    {
        // Looks up the diorama by the code from GetDioramaCode and casts it to DioramaDungeon. The
        // trap choice during generation reads its trap table.
        return (DioramaDungeon)DioramaManager.Instance.m_DioramaTable[GetDioramaCode()];
    }

    public void Encounter(FTKPlayerID _fid, ContinueFSM _cfsm = null)
    {
        // A cleared dungeon starts no encounter.
        if (m_Deactivated)
            return;


        // The cheat path forces the room contents and then raises m_Level on all clients through
        // EnterNewLevel.
        if (GameCheat.Instance.m_DungeonCheatOn)
        {
            EncounterCheat(_fid, _cfsm);
            RPCAllSelf("EnterNewLevel");
        }
        else
        {
            // The normal path resets the encounter state on all clients, then reads the current
            // room locally. It sends the resulting type and payload to the other clients before
            // starting the session, so everyone holds the same room.
            RPCAllSelf("ResetEncounterType");
            NextEncounter(_fid);

            string[] enemiesArray = FTKUtil.ListToArray<string>(m_EncounterObjects);
            RPCAllButSelf("SetEncounterObjects", (int)m_EncounterType, enemiesArray);

            EncounterCommon(_fid, _cfsm);
        }
    }

    public void EncounterCheat(FTKPlayerID _fid, ContinueFSM _cfsm = null)
    {
        // Forces the level from the cheat settings. A Stair choice keeps the previous room type
        // and payload.
        m_Level = GameCheat.Instance.m_DungeonLevel;
        switch(GameCheat.Instance.m_DungeonEncounterType)
        {
            case EncounterType.Stair:
                break;
            case EncounterType.Door:
            case EncounterType.EmptyRoom:
            case EncounterType.ExitRoom:
                m_EncounterType = GameCheat.Instance.m_DungeonEncounterType;
                m_EncounterObjects.Clear();
                break;
            case EncounterType.UnlockedChest:
            case EncounterType.LockedChest:
            case EncounterType.UnlockedChestMimic:
            case EncounterType.LockedChestMimic:
                m_EncounterType = GameCheat.Instance.m_DungeonEncounterType;
                m_EncounterObjects.Clear();
                m_EncounterObjects.Add(FTK_treasureChestSkins.ID.Regular.ToString());
                break;
            case EncounterType.RoyalChest:
                m_EncounterType = GameCheat.Instance.m_DungeonEncounterType ;
                m_EncounterObjects.Clear();
                m_EncounterObjects.Add(FTK_treasureChestSkins.ID.Royal.ToString());
                break;
            case EncounterType.DungeonMiniEncounter:
                m_EncounterType = GameCheat.Instance.m_DungeonEncounterType;
                m_EncounterObjects.Clear();
                m_EncounterObjects.Add(GameCheat.Instance.m_DungeonEncounterID.ToString());
                break;
            case EncounterType.Trap1:
            case EncounterType.Trap2:
            case EncounterType.Trap3:
                m_EncounterType = GameCheat.Instance.m_DungeonEncounterType;
                m_EncounterObjects.Clear();
                m_EncounterObjects.Add("Trap");
                break;
            case EncounterType.Enemy:
                m_EncounterType = EncounterType.Enemy;
                m_EncounterObjects.Clear();
                int numEnemiesForCheat = 0;
                // Cheat enemies skip null and empty names. An empty cheat list is logged and
                // leaves the payload empty.
                if (GameCheat.Instance.m_DungeonEnemies.Count > 0)
                {
                    for (int i = 0; i < GameCheat.Instance.m_DungeonEnemies.Count; ++i)
                    {
                        if (GameCheat.Instance.m_DungeonEnemies[i] != null && GameCheat.Instance.m_DungeonEnemies[i] != string.Empty)
                        {
                            m_EncounterObjects.Add(GameCheat.Instance.m_DungeonEnemies[i]);
                            numEnemiesForCheat++;
                        }
                    }
                }
                else
                {
                    Debug.LogError("EncounterCheat");
                }
                break;
        }

        string[] enemiesArray = FTKUtil.ListToArray<string>(m_EncounterObjects);
        RPCAllButSelf("SetEncounterObjects", (int)m_EncounterType, enemiesArray);

        EncounterCommon(_fid, _cfsm);
    } 

    /// <summary>
    /// Moves the position by |_addRoomIndex| rooms, crossing level boundaries and stopping at the
    /// first or last room of the dungeon. A positive count moves forward and stops early at a room
    /// whose context is not -1, such as a boss or the boss door. Zero or a negative count moves
    /// backward. For example, from level 0 room 0 with two normal rooms ahead, a count of 2 leaves
    /// m_RoomIndex at 2.
    /// </summary>
    public void SkipRoomsAndShuffleDungeon(int _addRoomIndex)
    {
        int changeIndex = _addRoomIndex <= 0 ? -1 : 1;

        _addRoomIndex = Mathf.Abs(_addRoomIndex);

        int currentRoomIndex = m_RoomIndex + changeIndex;

        //cheat code for jumping rooms
        for (int i = 0; i < _addRoomIndex; ++i)
        {
            if (currentRoomIndex >= m_DungeonEncounters[m_Level].Count)
            {
                if (m_Level + 1 < m_DungeonEncounters.Count)
                {
                    m_Level++;
                    currentRoomIndex = 0;
                }
                else
                {
                    currentRoomIndex = m_DungeonEncounters[m_Level].Count - 1;      //stops at max
                    break;
                }
            }
            else if (currentRoomIndex < 0)
            {
                if (m_Level > 0)
                {
                    m_Level--;
                    currentRoomIndex = m_DungeonEncounters[m_Level].Count - 1;
                }
                else
                {
                    currentRoomIndex = 0;                                       //stops at zero
                    break;
                }
            }
            else if(changeIndex == 1)   //only need the checking when but going forward
            {
                if (m_DungeonEncounters[m_Level][currentRoomIndex].m_Context == -1)
                {
                    m_RoomIndex = currentRoomIndex;
                    currentRoomIndex += changeIndex;

                    if(currentRoomIndex >= m_DungeonEncounters[m_Level].Count)
                    {
                        if (m_Level + 1 < m_DungeonEncounters.Count)
                        {
                            m_Level++;
                            currentRoomIndex = 0;
                        }
                        else
                        {
                            currentRoomIndex -= changeIndex;
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            else
            {
                currentRoomIndex += changeIndex;

                if (currentRoomIndex < 0)
                {
                    if (m_Level > 0)
                    {
                        m_Level--;
                        currentRoomIndex = m_DungeonEncounters[m_Level].Count - 1;
                    }
                    else
                    {
                        currentRoomIndex -= changeIndex;                       //stops at zero
                        break;
                    }
                }
            }
        }

        // The final index is stored one lower than where the loop stopped.
        m_RoomIndex = currentRoomIndex;
        m_RoomIndex--;
        // Moving backward also rebuilds the whole layout from the encounter session's random
        // generator.
        if(changeIndex == -1)
            m_DungeonEncounters = GenerateDungeonEncounters(this, EncounterSession.Instance.m_Random.Next());

        uiGameTrackerHUD.Instance.ToggleGameTrackerMode(uiGameTrackerHUD.GameTrackerMode.Dungeon);
    }

    [PunRPC]
    public void ResetEncounterType()
    {
        m_EncounterType = EncounterType.Next;
        m_CurrentDungeonMiniEncounter = FTK_dungeonMiniEncounter.ID.None;
    }

    [PunRPC]
    public void EnterNewLevel()
    {
        m_Level++;
        m_RoomIndex = 0;

        uiGameTrackerHUD.Instance.ToggleGameTrackerMode(uiGameTrackerHUD.GameTrackerMode.Dungeon);
    }

    [PunRPC]
    public void SetLastEnemy(FTK_enemyCombat.ID _id)
    {
        m_LastSourceEnemy = _id;
    }

    /// <summary>
    /// Copies the stored room into the live encounter fields. The payload is copied into a new
    /// list, so later changes to m_EncounterObjects do not alter the layout. A stair clears the
    /// payload. An unknown type is logged but still assigned.
    /// </summary>
    public void NextEncounter(FTKPlayerID _fid)
    {
        RoomInfo room = m_DungeonEncounters[m_Level][m_RoomIndex];

        DungeonTypePropteries properties = GetDungeonProperties();

        //for event stack triggering in fsm
        if (room.m_Type == EncounterType.UnlockedChest || room.m_Type == EncounterType.LockedChest || room.m_Type == EncounterType.UnlockedChestMimic || room.m_Type == EncounterType.LockedChestMimic ||
            room.m_Type == EncounterType.RoyalChest || room.m_Type == EncounterType.Door || room.m_Type == EncounterType.ExitRoom || room.m_Type == EncounterType.EmptyRoom)
        {
            m_EncounterObjects = new List<string>(room.m_EncounterObjects);
        }
        else if (room.m_Type == EncounterType.DungeonMiniEncounter || room.m_Type == EncounterType.Trap1 || room.m_Type == EncounterType.Trap2 || room.m_Type == EncounterType.Trap3 || room.m_Type == EncounterType.Enemy)
        {
            m_EncounterObjects = new List<string>(room.m_EncounterObjects);
        }
        else if (room.m_Type == EncounterType.Stair)
        {
            m_EncounterObjects.Clear();
        }
        else
        {
            Debug.LogError("Unknown encounter type: " + room.m_Type);
        }
        
        m_EncounterType = room.m_Type;
        m_EncounterContext = room.m_Context;
        // A mini encounter room stores its encounter ID name as the first payload entry, and it is
        // parsed back to the enum here.
        if (room.m_Type == EncounterType.DungeonMiniEncounter)
            m_CurrentDungeonMiniEncounter = FTK_dungeonMiniEncounter.GetEnum(room.m_EncounterObjects[0]);
    }

    /// <summary>
    /// Gathers every player in the hex who has entered the dungeon and is not waiting to respawn.
    /// The count pass and the fill pass use the same test, so the array is filled exactly.
    /// </summary>
    public void EncounterCommon(FTKPlayerID _currentPlayer, ContinueFSM _cfsm)
    {
        int playersEntered = 0;
        foreach (var player in m_HexLand.m_PlayersInHex)
        {
            if (!player.m_WaitForRespawn && player.m_EnteredDungeon)
                playersEntered++;
        }

        FTKPlayerID[] players = new FTKPlayerID[playersEntered];
        int dungeonPlayer = 0;
        foreach (var player in m_HexLand.m_PlayersInHex)
        {
            if (!player.m_WaitForRespawn && player.m_EnteredDungeon)
                players[dungeonPlayer++] = player.m_FTKPlayerID;
        }

        CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(_currentPlayer);

        string title = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootVictory);
        string encounterBox = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_lootMessageCombat);

        // Only unlocked, locked and royal chests get the treasure texts. Mimic chests keep the
        // victory and combat texts.
        if(m_EncounterType == EncounterType.LockedChest || m_EncounterType == EncounterType.UnlockedChest || m_EncounterType == EncounterType.RoyalChest)
        {
            title = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_TreasureChest);
            encounterBox = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_TreasureChestMsg);
        }


        // With a continuation supplied, the RPC form of the session start is used. Otherwise the
        // local form runs, with a continuation that sends encounterFinish to the current player's
        // turn FSM.
        if(_cfsm != null)
        {         
            EncounterSessionMC.Instance.InitiateCombateSessionRPC(_currentPlayer, players, GetDioramaCode(), EncounterSessionMC.EncounterLocation.Dungeon, string.Empty, m_EncounterType, m_EncounterContext, FTKUtil.ListToArray<string>(m_EncounterObjects), new HexLandID[] { new HexLandID(m_HexLand) }, GameFlow.CombatType.Fight, null, 0, 0, 0, 0, title, encounterBox, HexLandID.NullHexLandID, _cfsm);
        }
        else
        {
            EncounterSessionMC.Instance.InitiateCombateSession(_currentPlayer, players, GetDioramaCode(), EncounterSessionMC.EncounterLocation.Dungeon, string.Empty, m_EncounterType, m_EncounterContext, FTKUtil.ListToArray<string>(m_EncounterObjects), new HexLandID[] { new HexLandID(m_HexLand) }, GameFlow.CombatType.Fight, null, 0, 0, 0, 0, title, encounterBox, HexLandID.NullHexLandID, new ContinueFSM(cow.m_TurnEngage.Fsm, "encounterFinish", ContinueFSM.WaitClients.Self));
        }
    }


    /// <summary>
    /// Advances one room. When the index reaches the end of the level, it wraps to room 0 of the
    /// next level, and after the last level m_Level becomes MaxLevel + 1. Both fields are synced.
    /// </summary>
    public void ClearedRoom()
    {
        m_RoomIndex++;

        if (m_RoomIndex == m_DungeonEncounters[m_Level].Count)
        {
            m_RoomIndex = 0;
            m_Level++;
        }

        SyncMember("m_RoomIndex");
        SyncMember("m_Level");
    }

    [PunRPC]
    public void SetClear()
    {
        DeactivateHex();
        ActiveFxToggle(false);
        PoiEffectToggle(false);

        m_EncounterObjects.Clear();
        m_EncounterType = EncounterType.Cleared;

        SetAllEnteredDungeon(false);

        if (GetDBEntry().m_Type == DungeonType.Mini)
        {
            DecayHexRPC(FTK_hexDecayTime.ID.Slow);
        }
        GameDefinition.Instance.m_GameDefData.AddClearedDungeon(this);
    }


    [PunRPC]
    public void SetAllEnteredDungeon(bool _entered)
    {
        foreach (var player in m_HexLand.m_PlayersInHex)
            player.SetEnteredDungeon(_entered);
    }

    public DungeonType GetDungeonType()
    {
        return GetDBEntry().m_Type;
    }

    /// <summary>
    /// Takes half the level-0 difficulty and clamps it to 0..4. A difficulty of 7 gives 3; 12 gives
    /// 6, clamped to 4.
    /// </summary>
    public int GetDungeonLootLevel()
    {
        int level = Mathf.Clamp(GameDefinition.Instance.GetDungeonDifficultyLevel(this, 0) / 2, 0, 4);
        Debug.Log("Dungeon Loot Lvl: "+level);
        return level;
    }

    //update enemy type;
    [PunRPC]
    public void SetEncounterObjects(int _encounterType, string[] _enemyType)
    {
        m_EncounterType = (EncounterType)_encounterType;
        m_EncounterObjects = FTKUtil.ArrayToList<string>(_enemyType);
    }

    [PunRPC]
    public void UpdateEnemy(string[] _enemyTypes)
    {
        m_EncounterObjects = FTKUtil.ArrayToList<string>(_enemyTypes);
    }


    /// <summary>
    /// Averages the levels of the loading party, then rounds and compares the result with the
    /// difficulty at the current level. The party always includes _source, so the count is never
    /// zero. For example, levels 2, 3 and 3 average 2.67, rounding to 3, which is below a
    /// difficulty of 4 and shows the warning.
    /// </summary>
    public bool DisplayDungeonWarning(CharacterOverworld _source)
    {
        float avgLevel = 0;

        //get all the other playersInParty levelup or not
        List<FTKPlayerID> otherPlayersInParty = GetLoadPartyPlayers(_source);

        foreach (FTKPlayerID fid in otherPlayersInParty)
        {
            CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(fid);
            avgLevel += cow.m_CharacterStats.m_PlayerLevel;
        }

        avgLevel /= otherPlayersInParty.Count;

        int dungeonLevel = GameDefinition.Instance.GetDungeonDifficultyLevel(this, m_Level);
        return FTKUtil.RoundToInt(avgLevel) < dungeonLevel;
    }

    //used to display the warning message
    private bool EntirePartyReady(CharacterOverworld _source)
    {
        if(m_ID == FTK_dungeonEncounter.ID.Harazuel)
        {
            return true;
        }

        List<FTKPlayerID> otherPlayersInParty = GetLoadPartyPlayers(_source);
        int inFarHex = 0;
        //this will ask for status update with host game logic on other player location
        foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
        {
            //skip the party
            if (otherPlayersInParty.Contains(cow.m_FTKPlayerID))
                continue;

            if (GameFlow.Instance.IsPermaDeath && cow.m_WaitForRespawn)
                continue;

            inFarHex++;
        }

        return inFarHex == 0;
    }


    /// <summary>
    /// The source player always comes first. Harazuel pulls in every other character not waiting to
    /// respawn; other dungeons add the players in the same realm.
    /// </summary>
    public override List<FTKPlayerID> GetLoadPartyPlayers(CharacterOverworld _source)
    {
        List<FTKPlayerID> otherPlayersInParty = new List<FTKPlayerID>();
        otherPlayersInParty.Add(_source.m_FTKPlayerID);

        if (m_ID == FTK_dungeonEncounter.ID.Harazuel)
        {
            foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
            {
                if (cow == _source || cow.m_WaitForRespawn)
                    continue;
                otherPlayersInParty.Add(cow.m_FTKPlayerID);
            }
        }
        else
        {
            otherPlayersInParty.AddRange(GameLogic.Instance.GetOtherPlayersInSameRealm(_source));
        }

        return otherPlayersInParty;
    }

    public override void OnPlayerEnter(CharacterOverworld _cow)
    {
        base.OnPlayerEnter(_cow);
    }

    public override bool ShowLocationMenu()
    {
        // The menu is hidden for a cleared dungeon or an incomplete party. Otherwise it shows only
        // when the dungeon is unlocked.
        if (m_Deactivated || !EntirePartyReady(GameLogic.Instance.GetCurrentCOW()))
        {
            return false;
        }
        else
        {
            return !m_Locked;
        }
    }

    /// <summary>
    /// Moves the whole party into the hex on all clients and ends the turn. It then ends movement
    /// so the location menu does not reopen, and closes the open menu. After that it generates a
    /// fresh layout locally from an unseeded generator, resets the position to the first room, and
    /// syncs the layout and position.
    /// </summary>
    public void OnLoadParty(CharacterOverworld _cow)
    {
        List<FTKPlayerID> enteringPlayers = GetLoadPartyPlayers(_cow);
        FTKPlayerID[] idsPartyEntered = FTKUtil.ListToArray<FTKPlayerID>(enteringPlayers);

        RPCAllSelf("PartyEnterHex", new object[] { idsPartyEntered });
        FTKHub.Instance.EndTurn();

        //just end movmenet to prevent the menu from showing 
        _cow.m_TurnEngage.SendEvent("movementFinish");
        //close menu
        uiLocationMenuDisplay.Instance.Shutdown();

        FTKRandom rand = new FTKRandom();
        m_DungeonEncounters = GenerateDungeonEncounters(this, rand.Next());

        m_RoomIndex = 0;
        m_Level = 0;

        SyncMember("m_DungeonEncounters");
        SyncMembers("m_RoomIndex", "m_Level");
    }
    #endregion


    public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        //method specific to each location
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
        // When only peeking at a location, the enter-dungeon entry is shown but disabled.
        switch (_entry.m_MethodInfo.Name)
        {
            case "OnLoadParty":
                if (_isPeep)
                {
                    _entry.DisableButton();
                }
                break;
        }
    }
}

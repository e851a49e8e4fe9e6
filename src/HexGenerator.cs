/*
 * Places a realm's points of interest and builds the mountain hexes on the map border. Awake fills
 * three pools of sanctum, stone hero and haunt IDs from their databases, skipping any entry marked
 * ignore. GenerateRealmPOIs is called once per realm. It draws from those pools without putting
 * IDs back, so IDs used in one realm are unavailable to the realms generated after it. Each
 * placement asks GetPoiTargetFromList for a hex and then spawns a networked mini hex or sends a
 * spawn RPC. SpawnAllBorderHex creates border hexes locally and runs HexInfo.PostAwake on each
 * one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GridEditor;

public class HexGenerator : MonoBehaviour
{
    /// <summary>
    /// Each pool is filled once in Awake and shrinks as GenerateRealmPOIs draws from it.
    /// </summary>
    [HideInInspector]
    List<FTK_sanctumStats.ID> m_SanctumsToGenerate = new List<FTK_sanctumStats.ID>();

    [HideInInspector]
    List<FTK_stoneHero.ID> m_StoneHeroesToGenerate = new List<FTK_stoneHero.ID>();

    [HideInInspector]
    List<FTK_hauntStats.ID> m_HauntsToGenerate = new List<FTK_hauntStats.ID>();

	public GameObject m_AlluringPoolPrefab;

    /// <summary>
    /// Special stone hero types already given out in this game. Each non-regular type is assigned
    /// at most once across all realms.
    /// </summary>
    List<MiniHexStoneHero.StoneHeroType> m_StoneHeroTypesInGame = new List<MiniHexStoneHero.StoneHeroType>();
    bool m_GoldHeroCreated = false;

    public GameObject m_BorderMountainPrefab;

    public static HexGenerator Instance { get { return gHexGenerator; } }
    /// <summary>
    /// Awake sets this, so when there are several generators the one that woke last is the
    /// instance.
    /// </summary>
    static HexGenerator gHexGenerator;

    void Awake()
    {
        gHexGenerator = this;

        // Cache the Sanctum IDs from the DB
        foreach (FTK_sanctumStats sanctum in FTK_sanctumStatsDB.GetDB().m_Array)
        {
            if (sanctum.m_Ignore == true)
            {
                continue;
            }

            m_SanctumsToGenerate.Add(FTK_sanctumStats.GetEnum(sanctum.m_ID));
        }

        foreach (FTK_stoneHero heroes in FTK_stoneHeroDB.GetDB().m_Array)
        {
            if (heroes.m_Ignore == true)
            {
                continue;
            }

            m_StoneHeroesToGenerate.Add(FTK_stoneHero.GetEnum(heroes.m_ID));
        }

        foreach (FTK_hauntStats haunts in FTK_hauntStatsDB.GetDB().m_Array)
        {
            if (haunts.m_Ignore == true)
            {
                continue;
            }

            m_HauntsToGenerate.Add(FTK_hauntStats.GetEnum(haunts.m_ID));
        }
    }

    /// <summary>
    /// Takes the first entry of the realm's town list and returns the realm's big hex that has the
    /// same town ID. It returns null when the realm lists no towns or when no big hex matches.
    /// </summary>
    HexInfo GetStartTownHexInfo(FTK_realm.ID _realmID)
    {

        HexInfo[] townHexes = FTK_realmDB.Get(_realmID).m_TownHexes;
        if (townHexes.Length > 0)
        {
            List<HexInfo> townList = FTKUtil.ArrayToList(townHexes);
            HexInfo startTownHexInfo = null;
            foreach (HexInfo hex in GameLogic.Instance.m_BigHexInRealm[_realmID])
            {
                if (hex.m_TownID == townList[0].m_TownID)
                {
                    startTownHexInfo = hex;
                    break;
                }
            }
            return startTownHexInfo;
        }
        return null;
    }

    // Local function creates a fixed amount of POI's in a realm
    public void GenerateRealmPOIs(FTK_realm.ID _realm, bool _stoneTable)
    {
        RealmProperties Properties = GameDefinition.Instance.GetRealmProperties(_realm);
        List<HexLand> hexList_0 = GameLogic.Instance.m_HexInRealm[_realm];
        // The realm's shared list is copied, so removing sea hexes and shuffling here never
        // changes GameLogic's list.
        List<HexLand> travelableHexList_0 = new List<HexLand>(hexList_0);
        travelableHexList_0.Shuffle();
        FTK_realm data = FTK_realmDB.Get(_realm);
        FTK_realm.ID realmID = FTK_realm.GetEnum(data.m_ID);

        // Starting radius passed to every placement; GetPoiTargetFromList lowers it when no hex
        // fits.
        int poiClearRadius = FTK_realmDB.GetDB().GetEntry(_realm).m_PoiClearRadius;

        HexInfo startTownHexInfo = GetStartTownHexInfo(realmID);
        HexInfo targetHex = startTownHexInfo;
        float maxLength = 0.0f;

        // In a water realm, hexes of type Sea are dropped here, so placements in that realm only
        // pick from the remaining hexes.
        if (data.m_IsWater)
        {
            // removing land hexes from water realm
            List<HexLand> itemRemoves = new List<HexLand>();
            foreach (HexLand hex in travelableHexList_0)
            {
                if (hex.m_Type == HexLand.Type.Sea)
                { itemRemoves.Add(hex); }
            }

            foreach (HexLand hex in itemRemoves)
            { travelableHexList_0.Remove(hex); }
        }

        // The main-dungeon target is the story quest hex farthest from the start town. For
        // example, queue hexes at distances 10 and 25 leave the one at 25.
        if (startTownHexInfo)
        {
            foreach (HexInfo hex in GameLogic.Instance.m_StoryQuestRealmQueue[realmID])
            {
                float dist = (hex.transform.position - startTownHexInfo.transform.position).magnitude;
                if (dist > maxLength)
                {
                    maxLength = dist;
                    targetHex = hex;
                }
            }
        }
        else
        {
            // With no start town, a target is chosen only when the queue holds exactly one hex;
            // otherwise an error is logged and targetHex stays null.
            if (GameLogic.Instance.m_StoryQuestRealmQueue[realmID].Count == 1)
            { targetHex = GameLogic.Instance.m_StoryQuestRealmQueue[realmID][0]; }
            else
            {
                Debug.LogError("GenerateRealmPOIs - line 140");
            }
        }

        // Removing the chosen hex keeps later calls from selecting the same story quest hex.
        GameLogic.Instance.m_StoryQuestRealmQueue[realmID].Remove(targetHex);

        if (Properties.m_MainDungeon != FTK_dungeonEncounter.ID.None)
        {
            bool isGenerateMainDungeon = true;
            // An empty m_GenerateRealmDungeons list allows main dungeons in every realm; a
            // non-empty list limits them to the realms it contains.
            if (GameDefinition.Instance.m_GenerateRealmDungeons.Count > 0 && !GameDefinition.Instance.m_GenerateRealmDungeons.Contains(FTK_realm.GetEnum(data.m_ID)))
            {
                isGenerateMainDungeon = false;
            }

            if (isGenerateMainDungeon)
            {
                // The main dungeon is placed only among the lands of the chosen target hex, while
                // every later POI uses the realm-wide candidate list.
                List<HexLand> hexList = FTKUtil.ArrayToList(targetHex.m_HexLands);
                FTKHub.Instance.NetworkInstantisateMiniHex("MMdungeon", GetPoiTargetFromList(hexList, poiClearRadius, false), new object[] { Properties.m_MainDungeon });
            }
        }

        // The same candidate list is passed to every placement below and is never shortened, so
        // keeping POIs apart depends on IsGoodPoiHex rejecting hexes that are already used.
        for (int poiIndex = 0; poiIndex < Properties.m_MiniDungeons.Count; poiIndex++)
        {
            FTK_dungeonEncounter.ID miniDungeonEnum = Properties.m_MiniDungeons[poiIndex];
            FTKHub.Instance.NetworkInstantisateMiniHex("MMdungeon", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { miniDungeonEnum });
        }

        if (Properties.m_HasAlluringPools)
        {
            if (FTK_lorePoisDB.GetDB().IsPOIUnlocked(MiniHexInfo.MiniHexType.AlluringPool))
            { FTKHub.Instance.NetworkInstantisateMiniHex(m_AlluringPoolPrefab, GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false)); }
        }

        // The stone table needs both the caller's flag and the utility to be unlocked.
        if (_stoneTable && FTK_lorePoisDB.GetDB().IsUtilityUnlocked(FTK_utility.ID.StoneTable))
        {
            FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { FTK_utility.ID.StoneTable });
        }

        if(FTK_lorePoisDB.GetDB().IsUtilityUnlocked(FTK_utility.ID.NightMarket))
        {             
            for(int marketIndex = 0; marketIndex < Properties.m_NightMarkets; ++marketIndex)
            {
                FTKHub.Instance.NetworkInstantisateMiniHex("MMutility", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { FTK_utility.ID.NightMarket });
            }
        }

        if (FTK_miniEncounterDB.GetDB().IsMiniEncounterUnlocked(FTK_miniEncounter.ID.DarkCarnival))
        {
            for (int carnivalIndex = 0; carnivalIndex < Properties.m_DarkCarnivals; ++carnivalIndex)
            {
                // Mini encounters are spawned by RPC using the chosen HexLand's parent and own
                // indices, so the target needs its HexLand component.
                GameObject carnivalGameObj = GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false);
                HexLand hexland = carnivalGameObj.GetComponent<HexLand>();
                GameFlowMC.Instance.RPC("SpawnMiniEncounterHex", new object[] { hexland.m_ParentIndex, hexland.m_Index, 23, true, false });
            }
        }

        // Cult devices and fairy fountains have no unlock check; their last argument comes from
        // the game definition's hide flags.
        for (int cultIndex = 0; cultIndex < Properties.m_CultDevices; ++cultIndex)
        {
            GameObject cultGameObj = GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false);
            HexLand hexland = cultGameObj.GetComponent<HexLand>();
            GameFlowMC.Instance.RPC("SpawnMiniEncounterHex", new object[] { hexland.m_ParentIndex, hexland.m_Index, 13, true, GameDefinition.Instance.m_HideCultDevices });
        }

        for (int cultIndex = 0; cultIndex < Properties.m_FairyFountains; ++cultIndex)
        {
            GameObject fairyObj = GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false);
            HexLand hexland = fairyObj.GetComponent<HexLand>();
            GameFlowMC.Instance.RPC("SpawnMiniEncounterHex", new object[] { hexland.m_ParentIndex, hexland.m_Index, 97, true, GameDefinition.Instance.m_HideFairyFountain });
        }

        if (FTK_miniEncounterDB.GetDB().IsMiniEncounterUnlocked(FTK_miniEncounter.ID.GamblingDen))
        {
            for (int gamblingIndex = 0; gamblingIndex < Properties.m_GamblingDens; ++gamblingIndex)
            {
                GameObject gamblingGameObj = GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false);
                HexLand hexland = gamblingGameObj.GetComponent<HexLand>();
                GameFlowMC.Instance.RPC("SpawnMiniEncounterHex", new object[] { hexland.m_ParentIndex, hexland.m_Index, 37, true, true });
            }
        }

        // One random sanctum is drawn per iteration and taken out of the pool. If the pool
        // empties, the remaining iterations are skipped and a log message is written.
        for (int sanctumIndex = 0; sanctumIndex < Properties.m_Sanctums; ++sanctumIndex)
        {
            if (m_SanctumsToGenerate.Count == 0)
            {
                Debug.Log("Not enough Sanctums to generate");
                break;
            }

            FTK_sanctumStats.ID sanctum = m_SanctumsToGenerate[UnityEngine.Random.Range(0, m_SanctumsToGenerate.Count)];
            m_SanctumsToGenerate.Remove(sanctum);

            bool isGrandSanctum = FTK_lorePoisDB.GetDB().IsGrandSanctumTypeUnlocked(sanctum);

            FTKHub.Instance.NetworkInstantisateMiniHex("MMsanctum", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { sanctum, isGrandSanctum });
        }

        for (int stoneHeroIndex = 0; stoneHeroIndex < Properties.m_StoneHeroes; ++stoneHeroIndex)
        {
            if (m_StoneHeroesToGenerate.Count == 0)
            {
                Debug.Log("Not enough Stone Heroes to generate");
                break;
            }

            FTK_stoneHero.ID stoneHero = m_StoneHeroesToGenerate[UnityEngine.Random.Range(0, m_StoneHeroesToGenerate.Count)];
            m_StoneHeroesToGenerate.Remove(stoneHero);

            MiniHexStoneHero.StoneHeroType stoneHeroType = MiniHexStoneHero.StoneHeroType.StoneHeroRegular;
            // Tries types 1 to 3 in enum order and takes the first one that is unlocked and not
            // yet in the game. If types 1 and 2 are unlocked, the first hero gets 1, the second
            // gets 2 and the third stays Regular.
            for (int typeIndex = 1; typeIndex < 4; ++typeIndex)
			{
                MiniHexStoneHero.StoneHeroType tryStoneHeroType = (MiniHexStoneHero.StoneHeroType)typeIndex;

                if (FTK_lorePoisDB.GetDB().IsStoneHeroTypeUnlocked(tryStoneHeroType) && m_StoneHeroTypesInGame.Contains(tryStoneHeroType) == false)
                {
                    stoneHeroType = tryStoneHeroType;
                    m_StoneHeroTypesInGame.Add(tryStoneHeroType);
                    break;
                }
			}

            GameObject stoneHeroGameObject = FTKHub.Instance.NetworkInstantisateMiniHex("MMstonehero", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { stoneHero, stoneHeroType });
		}

        // Haunts are drawn the same way as sanctums: random pick, removed from the pool, stop when
        // it is empty.
        for (int hauntIndex = 0; hauntIndex < Properties.m_Haunts; ++hauntIndex)
        {
            if (m_HauntsToGenerate.Count == 0)
            {
                Debug.Log("Not enough Haunts to generate");
                break;
            }

            FTK_hauntStats.ID haunt = m_HauntsToGenerate[UnityEngine.Random.Range(0, m_HauntsToGenerate.Count)];
            m_HauntsToGenerate.Remove(haunt);

            FTKHub.Instance.NetworkInstantisateMiniHex("MMhaunt", GetPoiTargetFromList(travelableHexList_0, poiClearRadius, false), new object[] { haunt });
        }
    }

    // Randomly pick POI targets from a HexLand list (must be travel-able)
    public GameObject GetPoiTargetFromList(List<HexLand> _hexlist0, int _clearRadius, bool _water, bool _ignoreBlocked = true, bool _ignoreBoundary = true)
    {
        // Works on a shuffled copy, so the caller's list order is left unchanged and each call
        // picks at random.
        List<HexLand> hexList_0 = new List<HexLand>(_hexlist0);
        hexList_0.Shuffle();
        GameObject land = null;
        HexLand landScript = null;

        do
        {
            int index = 0;
            // Finds the first hex in shuffled order that passes IsGoodPoiHex for the current
            // radius and terrain. _water selects Sea, otherwise Land.
            while (index < hexList_0.Count && (landScript = hexList_0[index]) && landScript.IsGoodPoiHex(_clearRadius, _water ? HexLand.Type.Sea : HexLand.Type.Land, _ignoreBlocked, _ignoreBoundary) == false)
            {
                ++index;
            }
            if (index < hexList_0.Count)
            {
                landScript = hexList_0[index];
                land = landScript.gameObject;
                break;
            }
            else
            {
                // When nothing fits, the radius is lowered and the scan repeats. A start of 2
                // tries 2, 1 and then 0, and stops after 0 fails.
                --_clearRadius;
            }
        } while (_clearRadius >= 0);

        // A null return happens only after radius 0 also fails; the error names the realm of the
        // first candidate.
        if(!land && hexList_0.Count > 0)
        { Debug.LogError("Could not find Hex Target in " + hexList_0[0].m_HexInfo.m_Realm.ToString()); }

        return land;
    }

    /// <summary>
    /// Instantiates locally, not over the network. PostAwake must run explicitly to add the clouds
    /// and weather effects that networked hexes get elsewhere.
    /// </summary>
    public void SpawnBorderHex(Vector3 _pos, float _rotY)
    {
        GameObject zzz = GameObject.Instantiate(Instance.m_BorderMountainPrefab, _pos, Quaternion.Euler(0, _rotY, 0));
        HexInfo HI = zzz.GetComponent<HexInfo>();
        HI.PostAwake();
    }

    /// <summary>
    /// Positions and rotations are paired by index, so _borderRot needs at least as many entries as
    /// _borderPos.
    /// </summary>
    public void SpawnAllBorderHex(Vector3[] _borderPos, float[] _borderRot)
    {
        for (int i=0; i< _borderPos.Length; ++i)
        {
            SpawnBorderHex(_borderPos[i], _borderRot[i]);
        }
    }
}

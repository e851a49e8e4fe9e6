/*
 * Lays out a hex grid of empty target objects around a center hex, lets a chosen map layout's
 * realm casters claim those targets for each realm, then fills the targets with networked hex
 * tiles in batches synchronised with the other clients. GenerateMap sets the order:
 * DetermineMapLayout picks m_CurrentLayout, CheckGenerate builds targets sized by that layout,
 * ArrangeRealmBuildList prepares the per-realm lists, and CastRealms hands them to the layout.
 * BuildHexCoroutine then reads m_RealmToTargets and the leftover m_AllTargets to place towns,
 * land, ocean and border mountains, followed by points of interest.
 */
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using GridEditor;
using UnityEngine;

public class GenerateHexGrid : BaseBehavior
{
    /// <summary>
    /// Finds the scene's GenerateHexGrid on first use and caches it; while none exists it returns
    /// null and searches again on the next call.
    /// </summary>
    public static GenerateHexGrid Instance {
        get {
            if (gGenerateHexGrid == null)
            {
                gGenerateHexGrid = FindObjectOfType<GenerateHexGrid>();
            }
            return gGenerateHexGrid;
        }
    }

    /// <summary>
    /// Makes sure the target root and the center hex exist before any tiles are made, because
    /// Generate clones the center hex and parents every copy under the target root.
    /// </summary>
    public void CheckGenerate()
    {
        if (m_TargetRoots == null)
        {
            GameObject go = new GameObject("TargetRoot");
            m_TargetRoots = go.transform;
        }
        // The root is reparented and reset on every call, so an existing root also ends up at this
        // object's origin with unit scale and no rotation.
        m_TargetRoots.parent = transform;
        m_TargetRoots.localPosition = Vector3.zero;
        m_TargetRoots.localScale = Vector3.one;
        m_TargetRoots.localRotation = Quaternion.identity;

        if (m_CenterHex == null)
        {
            m_CenterHex = new GameObject("HexCenter");
            m_CenterHex.transform.parent = m_TargetRoots;
            m_CenterHex.transform.localPosition = Vector3.zero;
            m_CenterHex.transform.localScale = Vector3.one;
            m_CenterHex.transform.localRotation = Quaternion.identity;
            // Tiles are copies of this object, so each starts on the "Hex Target" layer that
            // RealmCaster.Cast sweeps for, with a sphere collider of radius 3 for it to hit.
            m_CenterHex.layer = LayerMask.NameToLayer("Hex Target");

            SphereCollider sc = m_CenterHex.AddComponent<SphereCollider>();
            sc.radius = 3;
        }
        
        // Rebuilds either when asked to at runtime or when this object has a single child; Clear
        // runs first so old tiles are gone before Generate adds new ones.
        if (m_GenerateAtRuntime || transform.childCount == 1)
        {
            Clear();
            Generate();
        }
    }

    /// <summary>
    /// Removes every tile under the target root except the center hex, which Generate needs as its
    /// template.
    /// </summary>
    public void Clear()
    {
        // The children are copied to an array first, since destroying while walking the live child
        // list would shift the indices under the loop.
        int childCount = m_TargetRoots.childCount;
        Transform[] childList = new Transform[childCount];
        for (int i = 0; i < childCount; i++)
        {
            childList[i] = m_TargetRoots.GetChild(i);
        }

        for (int i = 0; i < childCount; i++)
        {
            if (childList[i].gameObject != m_CenterHex)
            {
                // Destroy is used while playing and DestroyImmediate in the editor, where Destroy
                // cannot be used.
                if (Application.isPlaying)
                {
                    Destroy(childList[i].gameObject);
                }
                else
                {
                    DestroyImmediate(childList[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Walks outward from the center hex ring by ring, split into six 60-degree sectors, placing a
    /// target wherever a ring position falls inside the map rectangle or, unless previewing, inside
    /// the border band around it. Requires m_CurrentLayout, so DetermineMapLayout must run first.
    /// </summary>
    public void Generate()
    {
        m_MapSize = m_CurrentLayout.m_MapSize;

        // With the defaults m_Size 5 and m_ScaleFactor 0.83333 this gives 5 / 5 * 0.83333 =
        // 0.83333.
        m_ChangedRatio = (float)m_Size / 5 * m_ScaleFactor;
        
        // Only the difference of the two fixed points is used: its length sets the tile spacing
        // and its direction sets the grid's orientation.
        Vector3 dir = (topPoint - bottomPoint) * 2;
        m_DistanceBetweenHex = dir.magnitude / 8 * m_ScaleFactor;

        // Acos returns an unsigned angle, so the rebuilt direction is forward turned about the up
        // axis by that angle in the positive sense only; both points have y = 0, so the difference
        // already lies flat.
        float dotProj = Vector3.Dot(dir.normalized, Vector3.forward);
        float angle = Mathf.Acos(dotProj) * Mathf.Rad2Deg;
        dir = Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward;

        Vector3 centerDir = dir.normalized;

        int hexIndex = 0;

        // Bounds start at opposite infinities so the first interior tile sets both; if no interior
        // tile is made they stay infinite.
        m_CasterMin = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
        m_CasterMax = new Vector2(float.NegativeInfinity, float.NegativeInfinity);

        // Each sector runs from corner direction centerDir to perpDir, which is dir turned by 60 *
        // (i + 1) degrees; afterwards centerDir moves to perpDir so the next sector starts where
        // this one ended.
        for(int i = 0;i < 6;i++)
        {
            Vector3 perpDir = Quaternion.AngleAxis(60 * (i + 1), Vector3.up) * dir.normalized;
            int hexCreated = 0;
            int k = 1;
            // Ring k places k tiles on the edge from p0 toward p1, both k spacings from the
            // center, and the sector stops after the first ring in which none of its tiles lands
            // in the map or border. Example: ring 1 places one tile at p0; ring 2 places one at p0
            // and one a spacing toward p1, so six sectors give 6k tiles in ring k.
            do
            {
                hexCreated = 0;
                Vector3 p0 = m_CenterHex.transform.position + centerDir * m_DistanceBetweenHex * k;
                Vector3 p1 = m_CenterHex.transform.position + perpDir * m_DistanceBetweenHex * k;
                
                // p0 and p1 are equally far from the center and 60 degrees apart, so the edge
                // between them is k spacings long and stepping by one spacing lays tiles evenly
                // along it.
                Vector3 step = p1 - p0;
                step.Normalize();
                for (int j = 0; j < k; j++)
                {
                    Vector3 hexTile = p0 + step * m_DistanceBetweenHex * j;
                    Vector3 hexTileOffset = hexTile - m_CenterHex.transform.position;

                    GameObject hex = null;

                    // The map rectangle is centered on the center hex and tested on x and z with
                    // strict bounds; a tile exactly on the edge falls through to the border test.
                    if (hexTileOffset.x < m_MapSize.x * 0.5f && hexTileOffset.z < m_MapSize.y * 0.5f 
                     && hexTileOffset.x > -m_MapSize.x * 0.5f && hexTileOffset.z > -m_MapSize.y * 0.5f)
                    {
                        hexCreated++;
                        hex = Instantiate<GameObject>(m_CenterHex, hexTile, Quaternion.identity);
                        hex.name = "Hex" + hexIndex++;


                        // Bounds grow only from interior tiles; RealmCaster.Prepare clamps caster
                        // positions to them.
                        m_CasterMax = new Vector2(Mathf.Max(hexTileOffset.x, m_CasterMax.x), Mathf.Max(hexTileOffset.z, m_CasterMax.y));
                        m_CasterMin = new Vector2(Mathf.Min(hexTileOffset.x, m_CasterMin.x), Mathf.Min(hexTileOffset.z, m_CasterMin.y));
                        
                    }
                    else if (!m_Preview &&
                             hexTileOffset.x < m_MapSize.x * 0.5f + m_BorderWidth && hexTileOffset.z < m_MapSize.y * 0.5f + m_BorderWidth 
                          && hexTileOffset.x > -m_MapSize.x * 0.5f - m_BorderWidth && hexTileOffset.z > -m_MapSize.y * 0.5f - m_BorderWidth)
                    {
                        hexCreated++;
                        hex = Instantiate<GameObject>(m_CenterHex, hexTile, Quaternion.identity);
                        // Border tiles leave the "Hex Target" layer, so realm casts never claim
                        // them; BuildHexCoroutine recognises them by the name "Border" and gives
                        // them mountains.
                        hex.layer = LayerMask.NameToLayer("Default");

                        hex.name = "Border";
                    }


                    if (hex != null)
                    {
                        hex.transform.position = hexTile;
                        hex.transform.localScale = new Vector3(1, 1, 1);
                        // Copies go under the center hex's parent, the target root, so Clear and
                        // CastRealms see them as its children.
                        hex.transform.parent = m_CenterHex.transform.parent;
                    }
                }
                k++;
            } while (hexCreated != 0);
            centerDir = perpDir;
        }
    }

    /// <summary>
    /// Chooses m_CurrentLayout among child layouts whose m_Modes include the current game mode,
    /// honouring m_ForceLayoutName when forcing is on, and records its transform as
    /// m_RealmCasterRoot.
    /// </summary>
    public void DetermineMapLayout()
    {
        // Only layouts and the target root stay active; every other child is switched off.
        foreach (Transform trans in transform)
        {
            if (trans.GetComponent<MapLayout>() || trans == m_TargetRoots)
            {
                trans.gameObject.SetActive(true);
            }
            else
            {
                trans.gameObject.SetActive(false);
            }
        }

        // Passing true includes inactive layouts in the search.
        MapLayout[] allLayouts = GetComponentsInChildren<MapLayout>(true);
        List<MapLayout> compatibleLayouts = new List<MapLayout>();
        GameDefinition def = GameDefinition.Instance;
        foreach (MapLayout layout in allLayouts)
        {
            if (layout.m_Modes.Contains(def.m_Mode))
            {
                compatibleLayouts.Add(layout);
            }
        }

        MapLayout maSelectedLayout = null;

        if (m_IsForceLayout && !string.IsNullOrEmpty(m_ForceLayoutName))
        {
            // The loop does not stop at a match, so if several compatible layouts share the forced
            // name the last one wins.
            foreach (MapLayout l in compatibleLayouts)
            {
                if (l.name == m_ForceLayoutName)
                {
                    maSelectedLayout = l;
                }
            }
            if (maSelectedLayout == null)
            {
                Debug.LogError("Cannot find Map Layout: " + m_ForceLayoutName);
            }
            else
            {
                m_RealmCasterRoot = maSelectedLayout.transform;
            }
        }

        // Also the fallback when the forced name is not found; this needs at least one compatible
        // layout.
        if (maSelectedLayout == null)
        {
            maSelectedLayout = compatibleLayouts[Random.Range(0, compatibleLayouts.Count)];
            m_RealmCasterRoot = maSelectedLayout.transform;
        }

        Debug.Log("Map layout '" + maSelectedLayout.name + "' selected");
        m_CurrentLayout = maSelectedLayout;
    }

    /// <summary>
    /// Snapshots every target, including the center hex and border tiles, into m_AllTargets before
    /// the layout casts, because RealmCaster.Cast removes each claimed target from that list and
    /// what remains is unclaimed. m_RealmToTargets must already exist, so ArrangeRealmBuildList
    /// runs first.
    /// </summary>
    public void CastRealms()
    {
        m_AllTargets = new List<Transform>(m_TargetRoots.transform.childCount);
        foreach (Transform trans in m_TargetRoots.transform)
        {
            m_AllTargets.Add(trans);
        }

        // MapLayout.Generate also removes from m_RealmList every realm that no caster took.
        m_CurrentLayout.Generate(m_RealmList);
        m_RealmCasterRoot.gameObject.SetActive(false);
    }

    public void ArrangeRealmBuildList()
    {
        // The realm list is a copy, so the layout can remove realms from it without changing
        // GameDefinition's list; each realm gets an empty target list for casters to fill.
        m_RealmList = new List<FTK_realm.ID>(GameDefinition.Instance.m_Realms);
        m_RealmToTargets = new Dictionary<FTK_realm.ID, List<Transform>>();
        foreach (FTK_realm.ID id in m_RealmList)
        {
            m_RealmToTargets[id] = new List<Transform>();
        }
    }

    /// <summary>
    /// Runs the steps in the order their shared state needs: layout choice, grid targets, per-realm
    /// lists, casting, then hex building in a coroutine.
    /// </summary>
    public void GenerateMap()
    {
        DetermineMapLayout();
        CheckGenerate();
        ArrangeRealmBuildList();

        CastRealms();

        // Remove the unused
        List<FTK_realm.ID> listToRemove = new List<FTK_realm.ID>();
        // Keys are gathered first and removed in a second loop, because a Dictionary cannot be
        // changed while its keys are being enumerated.
        foreach (FTK_realm.ID realm in m_RealmToTargets.Keys)
        {
            if (! m_RealmList.Contains(realm))
            {
                listToRemove.Add(realm);
            }
        }
        foreach (FTK_realm.ID realm in listToRemove)
        {
            m_RealmToTargets.Remove(realm);
        }
        
        // Every child, including the layouts and the target root, is deactivated before building;
        // the targets are still reached through m_RealmToTargets and m_AllTargets.
        foreach(Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        Debug.Log("GenerateMap: Starting Coroutine");
        StartCoroutine(BuildHexCoroutine());
    }

    /// <summary>
    /// Spawns a networked scene copy of the prefab by its name at the target's position with the
    /// rotation FTKHex supplies, then runs PostAwake on its HexInfo; the instantiation data carries
    /// realm None.
    /// </summary>
    private HexInfo Instaniate(HexInfo _prefab, Transform _t)
    {
        Vector3 hexRotation = FTKHex.Instance.RotateHexValue(_prefab);
        GameObject go = PhotonNetwork.InstantiateSceneObject(_prefab.gameObject.name, _t.position, Quaternion.Euler(hexRotation), 0, new object[] { false, null, null, FTK_realm.ID.None });

        HexInfo hexInfo = go.GetComponent<HexInfo>();
        hexInfo.PostAwake();
        return hexInfo;
    }

    /// <summary>
    /// Places the realm's first town hex on _t0 and, when a second non-null town hex exists, that
    /// one on _t1. Returns how many were placed, 1 or 2, so the caller knows whether _t1 was used;
    /// needs at least one town hex.
    /// </summary>
    private int BuildHexTown(FTK_realm.ID _realm, Transform _t0, Transform _t1)
    {
        HexInfo[] possibleHexes = FTK_realmDB.Get(_realm).m_TownHexes;
        HexInfo thisHex = possibleHexes[0];
        Instaniate(thisHex, _t0);

        if (possibleHexes.Length > 1 && possibleHexes[1] != null)
        {
            thisHex = possibleHexes[1];
            Instaniate(thisHex, _t1);
            return 2;
        }
        return 1;
    }

    private void BuildHexLand(FTK_realm.ID _realm, Transform _t)
    {
        HexInfo[] possibleHexes = FTK_realmDB.Get(_realm).m_LandHexes;

        // Random.Range with int bounds excludes the upper bound, so any land hex of the realm can
        // be picked.
        HexInfo thisHex = possibleHexes[Random.Range(0, possibleHexes.Length)];
        Instaniate(thisHex, _t);
    }

    /// <summary>
    /// Ocean tiles use a random land hex of GameDefinition's ocean realm with no rotation, pass
    /// that realm in the instantiation data, and are parented to this object.
    /// </summary>
    private void BuildHexOcean(Transform _t)
    {
        FTK_realm.ID usedRealm = GameDefinition.Instance.m_OceanRealm;

        HexInfo[] possibleHexes = FTK_realmDB.Get(usedRealm).m_LandHexes;

        HexInfo thisHex = possibleHexes[Random.Range(0, possibleHexes.Length)];

        GameObject go = PhotonNetwork.InstantiateSceneObject(thisHex.gameObject.name, _t.position, Quaternion.identity, 0, new object[] { false, null, null, usedRealm });
        HexInfo hexInfo = go.GetComponent<HexInfo>();

        hexInfo.PostAwake();
        go.transform.parent = transform;
    }

    static string BuildHexSync = "BuildHexSync";
    /// <summary>
    /// Fills each realm's claimed targets, then the unclaimed ones, then adds markers, the town,
    /// points of interest, ports and ocean points of interest. After each batch it waits until the
    /// other clients confirm the BuildHexSync RPC, judged by m_ClientsReady reaching the unique
    /// client count. If a realm with town hexes has fewer than two targets, only a frame wait
    /// follows the realm loop and the board is created again.
    /// </summary>
    private IEnumerator BuildHexCoroutine()
    {
        bool success = true;
        foreach(FTK_realm.ID realm in m_RealmToTargets.Keys)
        {
            List<Transform> targets = m_RealmToTargets[realm];
            if (FTK_realmDB.Get(realm).m_TownHexes.Length > 0)
            {
                // The town and the second pick need two targets. With fewer, this abandons the
                // build and regenerates the board.
                if (targets.Count < 2)
                {
                    Debug.Log("Error BuildHexCoroutine");
                    success = false;
                    break;
                }
                // pick a target town target
                int townIndex = Random.Range(0, targets.Count);
                Transform townHexTarget = targets[townIndex];
                targets.RemoveAt(townIndex);

                // The town target is already removed; this second target stays in the list unless
                // BuildHexTown used it. Example: five targets and two town hexes leave three for
                // land; with one town hex, four remain.
                int anotherIndex = Random.Range(0, targets.Count);
                Transform threeHexTarget = targets[anotherIndex];

                int burgCount = BuildHexTown(realm, townHexTarget, threeHexTarget);
                if (burgCount == 2)
                {
                    targets.RemoveAt(anotherIndex);
                }
            }
            {
                // This block runs for every realm, town or not, and turns each remaining target
                // into a random land hex.
                int batchSize = 30;
                int sinceLastYield = 0;
                while (targets.Count > 0)
                {
                    // pick another target
                    int landIndex = Random.Range(0, targets.Count);
                    Transform landHexTarget = targets[landIndex];
                    targets.RemoveAt(landIndex);
                    BuildHexLand(realm, landHexTarget);


                    sinceLastYield++;
                    // Every 30 land hexes it waits for the clients; the counter restarts for each
                    // realm.
                    if (sinceLastYield % batchSize == 0)
                    {
                        GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
                        // Yielding null resumes on the next frame, so the game keeps running while
                        // the ready count catches up.
                        while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
                        {
                            yield return null;
                        }
                    }

                    
                }
            }
        }
        yield return new WaitForEndOfFrame();

        if (success)
        {
            Debug.Log("GenerateMap: Coroutine success");
            int batchSize = 30;
            int sinceLastYield = 0;
            // m_AllTargets now holds only targets no realm claimed: border tiles get a local,
            // non-networked mountain and the rest become ocean.
            foreach (Transform trans in m_AllTargets)
            {
                if (trans.name == "Border")
                {
                   // Random.Range with int bounds returns 0 to 5, so the rotation is one of six
                   // multiples of 60 degrees.
                   GameObject go = Instantiate<GameObject>(HexGenerator.Instance.m_BorderMountainPrefab, trans.gameObject.transform.position, Quaternion.Euler(0, 60 * Random.Range(0, 6), 0));

                    HexInfo hexInfo = go.GetComponent<HexInfo>();
                    hexInfo.PostAwake();
                }
                else
                {
                    BuildHexOcean(trans);
                }



                sinceLastYield++;
                if (sinceLastYield % batchSize == 0)
                {
                    GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
                    while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
                    {
                        yield return null;
                    }
                }


            }

            FTKHub.Instance.NetworkInstantisateMarker();
            GameLogic.Instance.CreateTown();
            GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
            while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
            {
                yield return null;
            }

            // Fisher-Yates shuffle of the realm order, which sets the order of point-of-interest
            // generation below.
            for (int i = m_RealmList.Count - 1; i > 0; i--)
            {
                int j = Random.Range(0, i + 1);
                FTK_realm.ID temp = m_RealmList[i];
                m_RealmList[i] = m_RealmList[j];
                m_RealmList[j] = temp;
            }
            List<FTK_realm.ID> possibleStoneTableRealms = new List<FTK_realm.ID>();
            List<FTK_realm.ID> actualStoneTableRealms = new List<FTK_realm.ID>();
            foreach(FTK_realm.ID realm in m_RealmList)
            {
                if (GameDefinition.Instance.GetRealmProperties(realm).m_CanHaveStoneTable)
                {
                    possibleStoneTableRealms.Add(realm);
                }
            }
            FTKUtil.Shuffle(possibleStoneTableRealms);
            
            // Takes the first m_StoneTables shuffled candidates; a request beyond the candidate
            // count only logs.
            for (int i =0;i<GameDefinition.Instance.m_StoneTables;i++)
            {
                if (i < possibleStoneTableRealms.Count)
                {
                    actualStoneTableRealms.Add(possibleStoneTableRealms[i]);
                }
                else
                {
                    Debug.Log("Not enough realms for stone tables, check parameters");
                }
            }

            foreach (FTK_realm.ID realm in m_RealmList)
            {
                // Each realm's points of interest are generated and synced before the next realm
                // starts.
                HexGenerator.Instance.GenerateRealmPOIs(realm, actualStoneTableRealms.Contains(realm));
                
                GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
                while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
                {
                    yield return null;
                }
            }

            GameLogic.Instance.CreatePorts();
            GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
            while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
            {
                yield return null;
            }
            GameLogic.Instance.CreateOceanPois();
            GameFlowMC.Instance.WaitForClientRPCCompleteNotSelf(BuildHexSync, null);
            while (GameFlowMC.Instance.m_ClientsReady[BuildHexSync] < uiStartGame.Instance.m_UniqueClients.Count)
            {
                yield return null;
            }
            
            MapLayout[] mlo = GetComponentsInChildren<MapLayout>();
            foreach (MapLayout m in mlo)
            {
                m.gameObject.SetActive(false);
            }
            GameLogic.Instance.InitializePOIMapData();
            GameFlowMC.Instance.MapGenerationCompleted();



            GameDefinition.Instance.ComputeMapInfo();
        }
        else
        {
            Debug.Log("Trying to generate map again...");
            // Starts a fresh board build through GameStart.
            GameStart.Instance.CreateGameBoard();
        }
    }

    public bool m_Regenerate;
    /// <summary>
    /// When set, Generate makes no border tiles.
    /// </summary>
    public bool m_Preview;
    public bool m_GenerateAtRuntime;

    public bool m_IsForceLayout;
    public string m_ForceLayoutName;

    /// <summary>
    /// Width of the band outside the map rectangle where Generate places border tiles.
    /// </summary>
    public float m_BorderWidth = 20;

    /// <summary>
    /// Copied from the current layout in Generate: the interior rectangle's full extent on x and on
    /// z.
    /// </summary>
    [HideInInspector]
    public Vector2 m_MapSize;

    [HideInInspector]
    public int m_Size = 5;

    [HideInInspector]
    public GameObject m_CenterHex;

    /// <summary>
    /// Scales both the tile spacing and m_ChangedRatio.
    /// </summary>
    [HideInInspector]
    public float m_ScaleFactor = 0.83333f;

    /// <summary>
    /// Parent of the center hex and every generated target.
    /// </summary>
    [HideInInspector]
    public Transform m_TargetRoots;

    /// <summary>
    /// Transform of the chosen layout, switched off after casting.
    /// </summary>
    [HideInInspector]
    public Transform m_RealmCasterRoot;

    [HideInInspector]
    public int m_BorderSize = 2;

    [HideInInspector]
    public float m_ChangedRatio = 1.0f;


    [HideInInspector]
    public List<FTK_realm.ID> m_RealmList;

    [HideInInspector]
    public float m_DistanceBetweenHex;

    /// <summary>
    /// After CastRealms, the targets no realm claimed.
    /// </summary>
    [HideInInspector]
    public List<Transform> m_AllTargets;

    /// <summary>
    /// For each realm, the targets its casters claimed.
    /// </summary>
    [HideInInspector]
    public Dictionary<FTK_realm.ID, List<Transform>> m_RealmToTargets;

    /// <summary>
    /// Only topPoint - bottomPoint is used, in Generate.
    /// </summary>
    private Vector3 topPoint = new Vector3(-54.2056f, 0, 94.64946f);

    private Vector3 bottomPoint = new Vector3(-61.1338f, 0, 34.64949f);

    /// <summary>
    /// Interior tile bounds as offsets from the center hex, with x stored in x and z stored in y.
    /// </summary>
    [HideInInspector]
    public Vector2 m_CasterMin;

    [HideInInspector]
    public Vector2 m_CasterMax;

    [HideInInspector]
    public MapLayout m_CurrentLayout;

    /// <summary>
    /// Cache behind Instance.
    /// </summary>
    static GenerateHexGrid gGenerateHexGrid;
}

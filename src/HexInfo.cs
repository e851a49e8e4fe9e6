/*
 * Builds one big map hex and the small HexLand tiles inside it, then manages that hex's clouds,
 * weather effects and drawing. On network instantiation, Awake reads the saved reveal states and
 * realm from the instantiation data. It spawns a tile for each master grid position and marks each
 * tile Blocked, Sea or Land by matching it against the prefab's HexVector3Array. It also registers
 * the tiles in GameLogic's shared collections and adds the optional town tile. PostAwake, then
 * CollectClouds, must follow. They create the cloud layer and apply the saved states, which the
 * Get*Array methods write out in the same integer format.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using GridEditor;

public class HexInfo : FTKNetworkNonMC
{
    public bool m_IsBorder;

    public int m_Index;

    public MiniHexState[] m_MiniHexStates;

    /// <summary>
    /// Indexed by each tile's m_Index. When there is a town, its tile takes the last slot.
    /// </summary>
    public HexLand[] m_HexLands = new HexLand[0];

    public FTK_townStats.ID m_TownID = FTK_townStats.ID.None;

    public bool m_RotateOn = false;
    public bool m_RotateLimit = false;

    [HideInInspector]
    public string m_RealmTypeValue;

    /// <summary>
    /// Only the first m_NeighborCount entries are read.
    /// </summary>
    public HexInfo[] m_Neighbors = new HexInfo[6];
    [HideInInspector]
    public int m_NeighborCount;

    [HideInInspector]
    public HexLand m_TownHexLand;

    [HideInInspector]
    public int m_WaterSize = 0;

    /// <summary>
    /// Created lazily and filled only for tiles in the WaterRealm that turn out to be land.
    /// </summary>
    [HideInInspector]
    public List<HexLand> m_WaterRealmLandHexes;

    public FTK_realm.ID m_Realm;

    private HexVector3Array m_TargetArray;

    private GameObject m_Clouds;
    private GameObject m_Rain;
    private GameObject m_ChaosRain;

    private GameObject m_Storm;
    private static Vector3 cloudOffset_pos = new Vector3(0, 3.25f, 0);

    public enum MiniHexState
    {
        Normal,
        Poison
    };

    /// <summary>
    /// Indices into the photon instantiation data array. IsOcean holds the initial realm ID, and
    /// index 0 is not read here.
    /// </summary>
    public enum InstantiationDataHexInfo
    {
        RevealHL = 1,
        RevealClouds,
        IsOcean,
        DarkClouds,
        COUNT
    }

    /// <summary>
    /// Start states read in Awake are used once by CollectClouds and then set to null.
    /// </summary>
    [System.NonSerialized]
    public int[] m_StartRevealClouds;
    [System.NonSerialized]
    public int[] m_StartDarkClouds;
    [System.NonSerialized]
    public int[] m_StartRevealHL;

    /// <summary>
    /// Seconds of drawing left. OnWillRenderObject resets it to 1 and Update counts it down.
    /// </summary>
    float m_Visible;

    public static int m_RenderCount = 0;
    public static int m_HICount;

    protected override void Awake()
    {
        base.Awake();

        // Border hexes only register themselves and skip all tile creation.
        if (m_IsBorder)
        { GameFlowMC.Instance.AddBorderHexInfo(this); }
        else
        {
            object data = m_PhotonView.instantiationData[(int)InstantiationDataHexInfo.RevealHL];
            if (data != null)
            { m_StartRevealHL = (int[])data; }

            data = m_PhotonView.instantiationData[(int)InstantiationDataHexInfo.RevealClouds];
            if (data != null)
            { m_StartRevealClouds = (int[])data; }

            // Initial Realm
            data = m_PhotonView.instantiationData[(int)InstantiationDataHexInfo.IsOcean];
            // A None realm leaves the serialized m_Realm value unchanged.
            if ((FTK_realm.ID)data != FTK_realm.ID.None)
            { m_Realm = (FTK_realm.ID)data; }

            // The length check accepts instantiation data that has no dark-cloud entry.
            if ((int)InstantiationDataHexInfo.DarkClouds < m_PhotonView.instantiationData.Length)
            {
                data = m_PhotonView.instantiationData[(int)InstantiationDataHexInfo.DarkClouds];
                if (data !=null)
                { m_StartDarkClouds = (int[])data; }
            }

            // Need to be added before possible GameFlow pause triggerd from NetworkInstantisateMiniHex
            GameFlowMC.Instance.AddHexInfo(this);

            m_TargetArray = GetComponent<HexVector3Array>();

            // Sized to the full master grid, so one slot is left for the town tile when its grid
            // position is skipped below.
            m_HexLands = new HexLand[FTKHex.Instance.m_HexMasterPos.Length];

            m_RealmTypeValue=m_Realm.ToString();

            GameObject HexPrefab = Resources.Load("MMland") as GameObject;

            // The big-hex list for the realm is created on demand, but m_HexInRealm must already
            // have a list for m_Realm before tiles are added to it.
            if (!GameLogic.Instance.m_BigHexInRealm.ContainsKey(m_Realm))
            {
                GameLogic.Instance.m_BigHexInRealm.Add(m_Realm, new List<HexInfo>());
            }

            GameLogic.Instance.m_BigHexInRealm[m_Realm].Add(this);

            int index = 0;
            foreach (Vector3 hexmasterpos in FTKHex.Instance.m_HexMasterPos)
            {
                if (m_TargetArray)
                {
                    // The town's grid position is skipped here without advancing index, so the
                    // town tile is built separately afterward. With 7 positions, tiles 0 to 5 are
                    // spawned and the town gets index 6.
                    if (hexmasterpos == m_TargetArray.m_mmTown_pos && m_TownID != FTK_townStats.ID.None)
                    { continue; }

                    // The same scale factor is applied to m_mmTown_pos below, so the town tile
                    // lines up with the grid.
                    GameObject spawHex = Instantiate(HexPrefab, hexmasterpos * 0.8333f, Quaternion.identity);
                    spawHex.transform.parent = transform;
                    spawHex.transform.localScale = Vector3.one;
                    spawHex.transform.localPosition = hexmasterpos * 0.8333f;
                    spawHex.gameObject.name = "MMland";

                    HexLand HL = spawHex.GetComponent<HexLand>();
                    m_HexLands[index] = HL;

                    HL.m_ParentIndex = m_Index;
                    HL.m_Index = index;
                    ++index;

                    GameLogic.Instance.m_HexInRealm[m_Realm].Add(HL);
                    // Blocked stays as the type unless a target position matches this tile.
                    HL.m_Type = HexLand.Type.Blocked;
                    Vector2 hexMasterPos2D = new Vector2(hexmasterpos.x, hexmasterpos.z);
                    foreach (Vector3 targetpos in m_TargetArray.m_mmHexArrayVector3)
                    {
                        Vector2 targetpos2D = new Vector2(targetpos.x, targetpos.z);

                        // Matching uses only X and Z with a 0.001 tolerance. The target's Y sign
                        // then decides the terrain: below zero is Sea, otherwise Land.
                        if (targetpos2D.AlmostEquals(hexMasterPos2D, 0.001f) == true)
                        {
                            // Detemine Land or Sea
                            if (targetpos.y < 0)
                            {
                                HL.m_Type = HexLand.Type.Sea;
                                GameLogic.Instance.m_AllWaterHexes.Add(HL);
                            }
                            else
                            {
                                HL.m_Type = HexLand.Type.Land;
                                GameLogic.Instance.m_AllLandHexes.Add(HL);

                                if (m_Realm == FTK_realm.ID.WaterRealm)
                                {
                                    if (m_WaterRealmLandHexes == null)
                                    { m_WaterRealmLandHexes = new List<HexLand>(); }

                                    m_WaterRealmLandHexes.Add(HL);
                                }
                            }

                            break;
                        }
                    }

                    // Tiles that cannot be travelled are also tracked in the shared non-walkable
                    // list.
                    if(HL.CanTravel() == false)
					{
                        GameLogic.Instance.m_AllNonWalkableHexes.Add(HL);
					}

                    HL.Initialize(this);
                }//if (m_TargetArray)
            }//foreach (Vector3 hexmasterpos in FTKHex.Instance.m_HexMasterPos)

            // The town tile is added to m_AllLandHexes but not to m_HexInRealm, so realm POI
            // placement never selects it.
            if (m_TownID != FTK_townStats.ID.None)
            {
                //make townHex
                Vector3 townPos = transform.TransformPoint(m_TargetArray.m_mmTown_pos * 0.8333f);

                GameObject spawTown = Instantiate(HexPrefab, townPos, Quaternion.identity);
                m_TownHexLand = spawTown.GetComponent<HexLand>();
                GameLogic.Instance.m_AllLandHexes.Add(m_TownHexLand);

                m_TownHexLand.transform.parent = transform;
                m_TownHexLand.transform.localScale = Vector3.one;

                m_TownHexLand.m_Index = index;
                m_TownHexLand.m_ParentIndex = m_Index;
                m_TownHexLand.Initialize(this);

                // Goes in the last slot, which lines up with m_Index only when exactly one grid
                // position was skipped as the town.
                m_HexLands[m_HexLands.Length - 1] = m_TownHexLand;
            }// if (m_TownID != FTK_townStats.ID.None)
        }
    }// void Awake()

    /// <summary>
    /// Must run before CollectClouds, which reads m_Clouds. Rain, chaos rain and storm effects
    /// start inactive until the Enable methods turn them on.
    /// </summary>
    public void PostAwake()
    {
        Vector3 clouds_pos = transform.position;
        clouds_pos +=cloudOffset_pos;
        m_Clouds = Instantiate(FTKHex.Instance.m_Clouds, clouds_pos, transform.rotation);
        m_Clouds.transform.parent = transform;
        m_Clouds.GetComponent<BigCloud>().m_StartPos = clouds_pos;

        GameObject rainPrefab = FTKHex.Instance.GetRainPrefab(m_Realm);

        if (rainPrefab)
        {
            m_Rain = Instantiate(rainPrefab, transform.position, Quaternion.identity);
            m_Rain.transform.parent = transform;
            m_Rain.SetActive(false);
        }

        // Chaos rain exists only when the difficulty allows chaos above zero, so EnableChaosRain
        // does nothing otherwise.
        if (GameFlow.Instance.GetGameDifficulty().m_MaxChaos > 0)
        {
            m_ChaosRain = Instantiate(FTKHex.Instance.m_ChaosRainFX, transform.position, Quaternion.identity);
            m_ChaosRain.transform.parent = transform;
            m_ChaosRain.SetActive(false);
        }

        GameObject stormPrefab = FTKHex.Instance.GetStormPrefab(m_Realm);

        if (stormPrefab)
        {
            m_Storm = Instantiate(stormPrefab, transform.position, Quaternion.identity);
            m_Storm.transform.parent = transform;
            m_Storm.SetActive(false);
        }

        // Snow Support
        if(m_Realm != FTK_realm.ID.None)
        {
            // Snow is added if either the global rain type or the realm's rain type is snow.
            if(GameDefinition.Instance.m_RainType == WeatherManager.RainType.Snow || FTK_realmDB.Get(m_Realm).m_RainType == WeatherManager.RainType.Snow)
            {
                GameObject snow = Instantiate(FTKHex.Instance.m_AmbientSnowFX, transform.position, Quaternion.identity);
                snow.transform.parent = transform;
            }            
        }

        // Disable All realm light shadows
        var realmLights = GetComponentsInChildren<Light>(true);
        foreach (var light in realmLights)
        {
            light.bounceIntensity = 0;
            light.shadows = LightShadows.None;
        }

        // Parent Realm to GenerateHexGrid
        transform.parent = GenerateHexGrid.Instance.transform;
    }

    /// <summary>
    /// Sphere-casts upward from each tile on the Clouds layer to link tiles and mini clouds both
    /// ways, with no duplicate links. It then applies the start states once.
    /// </summary>
    public void CollectClouds()
    {
        foreach (HexLand HL in m_HexLands)
        {
            HL.m_Clouds = new List<MiniCloud>();

            RaycastHit[] hits = Physics.SphereCastAll(HL.transform.position, GameLogic.Instance.m_HexLandCloudRadius,
                                                      Vector3.up, 20.0f, 1 << LayerMask.NameToLayer("Clouds"));
            foreach (RaycastHit hit in hits)
            {
                MiniCloud minicloud = hit.collider.GetComponent<MiniCloud>();
                if (!HL.m_Clouds.Contains(minicloud))
                { HL.m_Clouds.Add(minicloud); }

                if (minicloud.m_RelatedHL == null)
                { minicloud.m_RelatedHL = new List<HexLand>(); }

                if (!minicloud.m_RelatedHL.Contains(HL))
                { minicloud.m_RelatedHL.Add(HL); }
            }
        }

        // Reveal start clouds if any
        MiniCloud[] allClouds = m_Clouds.GetComponentsInChildren<MiniCloud>(true);

        // Cloud indices refer to GetComponentsInChildren order including inactive children, which
        // is the same order GetCloudRevealArray and GetDarkCloudArray write, so saved indices
        // match.
        if (m_StartRevealClouds != null)
        {
            for (int i = 0; i < m_StartRevealClouds.Length; ++i)
            {
                allClouds[m_StartRevealClouds[i]].Reveal();
            }
        }
        m_StartRevealClouds = null;

        if (m_StartDarkClouds != null)
        {
            for (int i = 0; i < m_StartDarkClouds.Length; ++i)
            {
                allClouds[m_StartDarkClouds[i]].SetDarkCloud();
            }
        }
        m_StartDarkClouds = null;

        if (m_StartRevealHL != null)
        {
            int i = 0;
            foreach (HexLand HL in m_HexLands)
            {
                // Values map to tile slots by position: 0 is hidden, 1 is revealed and 2 is
                // revealed and discovered. The index advances only on the following line.
                HL.m_IsRevealed = m_StartRevealHL[i] > 0 ? true : false;
                HL.m_IsDiscovered = m_StartRevealHL[i++] == 2 ? true : false;
            }
        }

        m_StartRevealHL = null;

    }

    /// <summary>
    /// Returns the child indices of clouds that are no longer up, or null when there are none. For
    /// clouds up, down, up, down it returns 1 and 3.
    /// </summary>
    public int[] GetCloudRevealArray()
    {
        MiniCloud[] allClouds = m_Clouds.GetComponentsInChildren<MiniCloud>(true);

        int numRevealed = 0;
        foreach (MiniCloud minicloud in allClouds)
        {
            if (!minicloud.m_IsUp)
            { numRevealed++; }
        }

        if (numRevealed == 0)
        {
            return null;
        }

        int[] revealedCloudIndex = new int[numRevealed];

        int i = 0;
        int minicloudindex = 0;
        foreach (MiniCloud minicloud in allClouds)
        {
            if (!minicloud.m_IsUp)
            { revealedCloudIndex[i++] = minicloudindex; }

            minicloudindex++;
        }

        return revealedCloudIndex;
    }

    /// <summary>
    /// Same layout as GetCloudRevealArray but for dark clouds, with null when there are none.
    /// </summary>
    public int[] GetDarkCloudArray()
    {
        MiniCloud[] allClouds = m_Clouds.GetComponentsInChildren<MiniCloud>(true);

        int darkClouds = 0;
        foreach (MiniCloud minicloud in allClouds)
        {
            if (minicloud.m_IsDarkCloud)
            { darkClouds++; }
        }

        if (darkClouds == 0)
        {
            return null;
        }

        int[] darkCloudIndex = new int[darkClouds];

        int i = 0;
        int minicloudindex = 0;
        foreach (MiniCloud minicloud in allClouds)
        {
            if (minicloud.m_IsDarkCloud)
            { darkCloudIndex[i++] = minicloudindex; }

            minicloudindex++;
        }

        return darkCloudIndex;
    }

    /// <summary>
    /// Writes one value per tile in m_HexLands order, using the same 0, 1 or 2 code that
    /// CollectClouds reads back.
    /// </summary>
    public int[] GetHexLandRevealArray()
    {
        int[] hlrevealArray = new int[m_HexLands.Length];

        int i = 0;
        foreach (HexLand HL in m_HexLands)
        {
            int val = 0;
            if (HL.m_IsRevealed)
            {
                if (HL.m_IsDiscovered)
                { val = 2; }
                else
                { val = 1; }
            }
            hlrevealArray[i++] = val;
        }

        return hlrevealArray;
    }

    /// <summary>
    /// Requires a town tile. The town is created as a network scene object and then immediately
    /// sent the saved state through an RPC to all clients, including this one.
    /// </summary>
    public MiniHexTown CreateTown(bool _isDeserializing, string _deserializeData)
    {
        GameObject TownMiniHexObject = PhotonNetwork.InstantiateSceneObject("MMtown", m_TownHexLand.transform.position, Quaternion.identity, 0,
                                       new object[]{_isDeserializing,
                                               m_TownHexLand.m_ParentIndex,
                                               m_TownHexLand.m_Index, m_TownID});

        TownMiniHexObject.GetComponent<MiniHexInfo>().RPCAllSelf("StateDataDeserialize", new object[] { _deserializeData, true });

        return TownMiniHexObject.GetComponent<MiniHexTown>();
    }

    /// <summary>
    /// Counts tiles that can be travelled, have no POI and have no players in them.
    /// </summary>
    public int GetValidHexAmount()
    {
        int count = 0;

        foreach (HexLand HL in m_HexLands)
        {
            if(HL.m_POI == null && HL.CanTravel() && HL.m_PlayersInHex.Count == 0)
            { ++count; }
        }

        return count;
    }

    public bool HasWaterRealmNeighbors()
    {
        for (int n = 0; n < m_NeighborCount; ++n)
        {
            if (FTK_realmDB.Get(m_Neighbors[n].m_Realm).m_IsWater == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Draws each travelable non-water tile with Graphics.DrawMesh for about one second after the
    /// hex was last rendered. The property block shows whether the tile is discovered.
    /// </summary>
    void Update()
    {
        m_Visible -= Time.deltaTime;

        // Render the hex
        if (m_Visible > 0.0f)
        {
            Mesh mesh = FTKHex.Instance.m_HexLandMesh;
            Material material = FTKHex.Instance.m_HexLandMaterial;

            int layer = LayerMask.NameToLayer("MMland");

            foreach (HexLand HL in m_HexLands)
            {                
                if (HL.CanTravel() &&!HL.IsWater())
                {
                    MaterialPropertyBlock materialBlock = HL.m_IsDiscovered ? FTKHex.gIdleMaterial : FTKHex.gIdleHiddenMaterial;
                    Graphics.DrawMesh(mesh, HL.transform.position, Quaternion.identity, material, layer, null, 0, materialBlock);
                }
            }

        }// if(m_Visible > 0.0f)
    }

    /// <summary>
    /// Called while a camera renders the hex. It keeps Update drawing and, for non-border hexes,
    /// reports the distance to the camera's look-at point to the audio manager.
    /// </summary>
    void OnWillRenderObject()
    {
        m_Visible = 1.0f;

        if(m_IsBorder == true)
        { return; }

        // Update realm distances to camera for sound manager
        Vector3 distVector = transform.position - OverworldCamera.Instance.m_RtsCamera.LookAt;
        FTK_realm.ID realmEnum = m_Realm;
        // Every water realm reports under the WaterRealm key.
        if (FTK_realmDB.Get(realmEnum).m_IsWater)
        { realmEnum = FTK_realm.ID.WaterRealm; }

        AudioManager.Instance.m_RealmHexDist[realmEnum].Add(distVector.magnitude);
        return;
    }

    public void EnableRain(bool _enable)
    {
        if (m_Rain == null)
        { return; }

        if (_enable)
        { m_Rain.SetActive(true); }
        else
        {
            StartCoroutine(SlowTurnOffParticlesSequence(m_Rain));
        }
    }

    public void EnableChaosRain(bool _enable)
    {
        if(m_ChaosRain == null)
        { return; }

        if (_enable)
        { m_ChaosRain.SetActive(true); }
        else
        {
            StartCoroutine(SlowTurnOffParticlesSequence(m_ChaosRain));
        }
    }

    public void EnableStorm(bool _enable)
    {
        if (m_Storm == null)
        { return; }

        if (_enable)
        { m_Storm.SetActive(true); }
        else
        {
            StartCoroutine(SlowTurnOffParticlesSequence(m_Storm));
        }
    }

    /// <summary>
    /// Stops emission so existing particles finish, then after 3 seconds turns emission back on
    /// before deactivating. This way the next SetActive(true) starts emitting at once.
    /// </summary>
    IEnumerator SlowTurnOffParticlesSequence(GameObject _particleParent)
    {
        ParticleSystem[] particles = _particleParent.GetComponentsInChildren<ParticleSystem>();

        for (int index = 0; index < particles.Length; ++index)
        {
            ParticleSystem.EmissionModule emission = particles[index].emission;
            emission.enabled = false;
        }

        yield return new WaitForSeconds(3.0f);

        for (int index = 0; index < particles.Length; ++index)
        {
            ParticleSystem.EmissionModule emission = particles[index].emission;
            emission.enabled = true;
        }

        _particleParent.gameObject.SetActive(false);
    }

    // Meant for weather effects to clear realm of dark clouds
    public void ScaleDownDarkClouds()
    {
        // Reveals every dark cloud in this hex.
        MiniCloud[] allClouds = m_Clouds.GetComponentsInChildren<MiniCloud>(true);

        foreach (MiniCloud minicloud in allClouds)
        {
            if (minicloud.m_IsDarkCloud)
            { minicloud.Reveal(); }
        }
    }

}

/*
 * Holds the RealmCaster children for one map shape and grows realms from them. Generate hands out
 * realms through each caster's Prepare, rescales caster positions by the map's aspect ratio, then
 * lets casters still short of their size claim grid targets in rounds with a growing cast radius,
 * until every caster is satisfied or MAX_ITERATION rounds pass. Instance is the MapLayout that
 * awoke last, which RealmCaster reads for m_PositionVariation.
 */
using System.Collections.Generic;
using FullInspector;
using GridEditor;
using UnityEngine;

public class MapLayout : BaseBehavior
{
    static public MapLayout Instance {
        get
        {
            return gMapLayout;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        gMapLayout = this;
    }

    public void Generate(List<FTK_realm.ID> _realmList)
    {
        RealmCaster[] allCaster = GetComponentsInChildren<RealmCaster>();
        List<RealmCaster> allCasterList = new List<RealmCaster>();
        List<RealmCaster> unassignCasterList = new List<RealmCaster>();
        // With the default 130 x 90 map this is about 1.44.
        float aspectRatio = GenerateHexGrid.Instance.m_MapSize.x / GenerateHexGrid.Instance.m_MapSize.y;
        List<FTK_realm.ID> realmBuildList = new List<FTK_realm.ID>(_realmList);
        
        FTK_realm.ID playerStartRealm = GameDefinition.Instance.m_StagesArray[0].m_PreferredStartRealm;
        bool foundPlayerStartRealm = false;
        foreach (RealmCaster caster in allCaster)
        {
            if (caster.m_PreferredRealm == playerStartRealm)
            {
                foundPlayerStartRealm = true;
            }
            // Casters with a preferred realm go to the front so their Prepare runs first and
            // claims that realm before random picks can take it.
            if (caster.m_PreferredRealm != FTK_realm.ID.None)
            {
                allCasterList.Insert(0, caster);
            }
            else
            {
                allCasterList.Add(caster);
                unassignCasterList.Add(caster);
            }
        }

        // If no caster prefers the first stage's start realm, one unassigned caster, or any caster
        // when all are assigned, is made to prefer it.
        if (!foundPlayerStartRealm)
        {
            if (unassignCasterList.Count > 0)
            {
                RealmCaster unassigned = unassignCasterList[Random.Range(0, unassignCasterList.Count)];
                unassigned.m_PreferredRealm = playerStartRealm;
            }
            else
            {
                RealmCaster assigned = allCasterList[Random.Range(0, allCasterList.Count)];
                assigned.m_PreferredRealm = playerStartRealm;
            }
        }

        foreach (RealmCaster caster in allCasterList)
        {
            caster.Prepare(realmBuildList, aspectRatio);
        }

        // Realms no caster took are dropped from the caller's list, so it ends up holding only
        // assigned realms.
        foreach (FTK_realm.ID realm in realmBuildList)
        {
            _realmList.Remove(realm);
        }

        // Prepare multiplied each caster's local z by aspectRatio; here the z of its offset from
        // the layout is divided by the same ratio.
        foreach (RealmCaster caster in allCaster)
        {
            Vector3 pos = caster.transform.position;
            Vector3 locPos = pos - transform.position;
            locPos = new Vector3(locPos.x, locPos.y, locPos.z / aspectRatio);
            caster.transform.position = locPos + transform.position;
        }
            
        int totalHexCount = 0;
        int curIter = 0;
        float iterFactor = 5;
        {
            bool successReachSize = false;
            // Each round only casters below their target cast, with radius 0.5 * iterFactor
            // growing 2.5, 3.5, 4.5 and so on. The first SHUFFLE_ITERATION rounds use random
            // order; later rounds go smallest realm first so it gets first pick of contested
            // targets. curIter ends as the number of rounds run.
            for (; !successReachSize && curIter < MAX_ITERATION; curIter++)
            {
                successReachSize = true;
                foreach (RealmCaster cast in allCaster)
                {
                    if (!cast.ReachedMinBigHex())
                    {
                        totalHexCount += cast.Cast(iterFactor, curIter);
                        successReachSize = false;
                    }
                }

                if (curIter < SHUFFLE_ITERATION)
                {
                    Shuffle(allCaster);
                }
                else
                {
                    Sort(allCaster);
                }
                iterFactor += 2;
            }

            if (! successReachSize)
            {
                foreach (RealmCaster cast in allCaster)
                {
                    if (!cast.ReachedMinBigHex())
                    {
                        Debug.Log(cast.m_RealmID + " did not reach min hex count of " + cast.m_DesireBigHexCount + " (only had " + cast.m_BigHexLandCount + ")");
                    }
                }
            }

            Debug.LogFormat("Map generation iteration count {0}, {1} hex land generated ", curIter.ToString(), totalHexCount.ToString());
        }
    }

    /// <summary>
    /// Selection sort in place, ascending by claimed tile count.
    /// </summary>
    private void Sort(RealmCaster[] _realmCaster)
    {
        for (int i = 0; i < _realmCaster.Length - 1; i++)
        {
            int min = i;
            int assignedSize = _realmCaster[min].m_BigHexLandCount;
            for (int j = min + 1; j < _realmCaster.Length; j++)
            {
                if (_realmCaster[j].m_BigHexLandCount < assignedSize)
                {
                    assignedSize = _realmCaster[j].m_BigHexLandCount;
                    min = j;
                }
            }

            RealmCaster temp = _realmCaster[i];
            _realmCaster[i] = _realmCaster[min];
            _realmCaster[min] = temp;
        }
    }

    /// <summary>
    /// Fisher-Yates shuffle in place.
    /// </summary>
    private void Shuffle(RealmCaster[] _realmCaster)
    {
        for (int i = _realmCaster.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            RealmCaster temp = _realmCaster[i];
            _realmCaster[i] = _realmCaster[j];
            _realmCaster[j] = temp;
        }
    }

    /// <summary>
    /// RealmCaster.Cast also halves its dampening after half this many rounds.
    /// </summary>
    public static int MAX_ITERATION = 40;
    public static int SHUFFLE_ITERATION = 2;
    public List<GameDefinition.Mode> m_Modes;

    /// <summary>
    /// Fraction by which Prepare may move each caster's x and z.
    /// </summary>
    public float m_PositionVariation = 0.2f;
    public Vector2 m_MapSize = new Vector2(130, 90);
    static MapLayout gMapLayout;
}

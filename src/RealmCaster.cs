/*
 * Acts as the seed of one realm on the hex grid. Prepare, called by MapLayout.Generate, jitters
 * and clamps the caster's position, picks its realm from the shared build list and sets the tile
 * count it wants. Cast then sweeps a sphere downward onto "Hex Target" colliders and claims hits
 * into GenerateHexGrid's list for that realm, taking them out of m_AllTargets and off that layer
 * so no later cast can claim them again.
 */
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

public class RealmCaster : MonoBehaviour
{
    /// <summary>
    /// In story mode only realms of this stage index can be assigned to this caster.
    /// </summary>
    public int m_StageIndex;

    [HideInInspector]
    public FTK_realm.ID m_RealmID;

    [HideInInspector]
    public int m_BigHexLandCount;

    [HideInInspector]
    public int m_DesireBigHexCount;

    /// <summary>
    /// Realm this caster takes when it is among its candidates; MapLayout may set it.
    /// </summary>
    public FTK_realm.ID m_PreferredRealm = FTK_realm.ID.None;

    public void Prepare(List<FTK_realm.ID> _realmList, float _aspectRatio)
    {
        // The count restarts at zero, so each Prepare begins a fresh realm.
        m_BigHexLandCount = 0;

        Vector3 pos = transform.localPosition;
        // Each of x and z is scaled by a random factor within 1 ± m_PositionVariation and y is set
        // to 0; with 0.2, x = 10 ends between 8 and 12.
        transform.localPosition = new Vector3(pos.x * (1 + Random.Range(-MapLayout.Instance.m_PositionVariation, MapLayout.Instance.m_PositionVariation)), 0, pos.z * (1 + Random.Range(-MapLayout.Instance.m_PositionVariation, MapLayout.Instance.m_PositionVariation)));
        
        pos = transform.localPosition;
        // Clamped to the interior tile bounds GenerateHexGrid computed, then z is stretched by the
        // aspect ratio.
        pos.x = Mathf.Min(pos.x, GenerateHexGrid.Instance.m_CasterMax.x);
        pos.x = Mathf.Max(pos.x, GenerateHexGrid.Instance.m_CasterMin.x);
        pos.z = Mathf.Min(pos.z, GenerateHexGrid.Instance.m_CasterMax.y);
        pos.z = Mathf.Max(pos.z, GenerateHexGrid.Instance.m_CasterMin.y);

        pos = new Vector3(pos.x, pos.y, pos.z*_aspectRatio);
        transform.localPosition = pos;

        GameDefinition def = GameDefinition.Instance;
        List<FTK_realm.ID> candidates = new List<FTK_realm.ID>();

        if (def.m_ModeType == GameDefinition.ModeType.Story)
        {
            // We narrow the candidates down first by only those that can spawn into this caster
            // assuming that we will respect the story mode spawn rule.
            foreach (FTK_realm.ID realm in _realmList)
            {
                GameStage stage = def.GetRealmStage(realm);
                if (stage && stage.m_StageIndex == m_StageIndex)
                {
                    candidates.Add(realm);
                }
            }
        }
        else
        {
            candidates.AddRange(_realmList);
        }

        // With no candidate the caster keeps its previous m_RealmID and m_DesireBigHexCount.
        if (candidates.Count == 0)
        {
            Debug.Log("No realm assignment for caster");
            return;
        }

        FTK_realm.ID assigned = FTK_realm.ID.None;
        foreach (FTK_realm.ID realm in candidates)
        {
            if (realm == m_PreferredRealm)
            {
                assigned = realm;
                break;
            }
        }

        if (assigned != FTK_realm.ID.None)
        {
            m_RealmID = assigned;
            // Removing the realm from the shared list keeps later casters from taking it.
            _realmList.Remove(assigned);
        }
        else
        {
            m_RealmID = candidates[Random.Range(0, candidates.Count)];
            _realmList.Remove(m_RealmID);
        }



        m_DesireBigHexCount = def.GetRealmProperties(m_RealmID).m_RealmSize;
    }

    public bool ReachedMinBigHex()
    {
        return m_BigHexLandCount >= m_DesireBigHexCount;
    }

    public int Cast(float _radiusFactor, int _curIteration)
    {
        float radius = 0.5f * _radiusFactor;
        RaycastHit[] hits = Physics.SphereCastAll(transform.position, radius, Vector3.down, 500, 1 << LayerMask.NameToLayer("Hex Target"));

        // Fraction of the target already reached, 0 to 1. Example: 6 of 12 tiles gives 0.5, so
        // each picked hit is taken half the time; after round 20 it halves to 0.25 and hits are
        // taken three times in four.
        float dampenFactor = Mathf.Clamp01((float)m_BigHexLandCount / m_DesireBigHexCount);

        if (_curIteration > MapLayout.MAX_ITERATION * 0.5f)
        {
            dampenFactor *= 0.5f;
        }

        int addedHex = 0;
        List<Transform> curRealmTargets = GenerateHexGrid.Instance.m_RealmToTargets[m_RealmID];
        List<RaycastHit> hitList = FTKUtil.ArrayToList(hits);
        // Each picked hit leaves hitList, so the loop ends after at most one pass over the hits.
        while (hitList.Count > 0)
        {
            RaycastHit curHex = hitList[0];
            // Until the realm has two tiles, and then half of the time, the pick is random. Otherwise it
            // picks the hit nearest the realm's current centroid, which keeps realms compact.
            if (m_BigHexLandCount <= 1 || Random.value > 0.5f)
            {
                curHex = hitList[Random.Range(0, hitList.Count)];
                hitList.Remove(curHex);
            }
            else
            {
                Vector3 avgCenter = Vector3.zero;
                foreach (Transform target in curRealmTargets)
                {
                    avgCenter += target.transform.position;
                }
                avgCenter /= curRealmTargets.Count;
                
                float nearestDist = float.PositiveInfinity;
                foreach (RaycastHit rHit in hitList)
                {
                    float dist;
                    Vector3 cangle = rHit.transform.position - avgCenter;
                    dist = cangle.magnitude;
                    if (dist < nearestDist)
                    {
                        nearestDist = dist;
                        curHex = rHit;
                    }
                }
                hitList.Remove(curHex);
            }

            // A hit that is not taken stays on the "Hex Target" layer and may be hit by a later
            // cast.
            if (Random.value > dampenFactor)
            {
                bool canReplace = false;

                // A realm's first tile is always accepted; later tiles must lie within 16 units of
                // a tile the realm already holds.
                if (curRealmTargets.Count > 0)
                {

                    foreach (Transform target in curRealmTargets)
                    {
                        float dist = (curHex.transform.position - target.position).magnitude;
                        if (dist < 16)
                        {
                            canReplace = true;
                            break;
                        }
                    }
                }
                else
                {
                    canReplace = true;
                }

                if (canReplace)
                {
                    // Moving the tile to the Default layer keeps every later sphere cast from
                    // hitting it.
                    curRealmTargets.Add(curHex.collider.transform);
                    GenerateHexGrid.Instance.m_AllTargets.Remove(curHex.collider.transform);
                    curHex.collider.gameObject.layer = LayerMask.NameToLayer("Default");
                    addedHex++;
                    m_BigHexLandCount++;
                    if (ReachedMinBigHex())
                    {
                        break;
                    }
                }
            }
        }
        // Returns the tiles claimed in this call, which MapLayout adds to its running total.
        return addedHex;
    }
}

/*
 * A poison hazard hex that loses lifetime each round and poisons the first character to step on
 * it, then decays. Its lifetime travels in the Photon instantiation data: Awake reads it,
 * StateDataSerializePrepare writes the current hex and lifetime back, and MoveTo resets it when
 * the hazard is relocated over RPC.
 */
using UnityEngine;
using StatsAchievements;
using GridEditor;

public class MiniHexPoison : MiniHexHazard
{
    public enum InstantiationDataPoison
    {
        LifeTime = InstantiationDataBase.COUNT,

        COUNT
    }
    
    public int m_LifeTime;	// How long before this poison disappears?

    protected override void Awake()
    {
        base.Awake();
        m_LifeTime = (int)m_PhotonView.instantiationData[(int)InstantiationDataPoison.LifeTime];
    }

    public void UpdateRound()
    {
        // Counts down one per round and two when raining, so a lifetime of 3 drops to 1 after one
        // rainy round.
        m_LifeTime--;
        if (GameLogic.Instance.m_WeatherManager.IsItRaining())
            m_LifeTime--;
    }

    [PunRPC]
    public void MoveTo(int _bigIndex, int _smallIndex, int _lifeTime )
    {
        m_LifeTime = _lifeTime;        
        PlaceAt(_bigIndex, _smallIndex);
    }

    //------------------------------------------------------------------
    public override void StateDataSerializePrepare()
    {
        base.StateDataSerializePrepare();

        // Update our own data
        m_PhotonView.instantiationData[(int)InstantiationDataSpawn.BigIndex] = m_HexLand.m_ParentIndex;
        m_PhotonView.instantiationData[(int)InstantiationDataSpawn.SmallIndex] = m_HexLand.m_Index;
        m_PhotonView.instantiationData[(int)InstantiationDataPoison.LifeTime] = m_LifeTime;
    }

    //------------------------------------------------------------------
    public override void OnPlayerEnter(CharacterOverworld _cow)
    {
        base.OnPlayerEnter(_cow);
        // Once decaying, later entries neither decrement the master's poison count again nor
        // reapply poison.
        if (m_Decaying)
            return;

        if (GameLogic.Instance.IsMasterClient)
            GameLogic.Instance.m_HazardHexManager.m_CurrentPoisonCount--;

        DecayHexRPC(FTK_hexDecayTime.ID.VeryFast);
        int lPoisonAmount = 1;
        // Poison level 1 is only set when the character has less; only the owning, non-loading
        // client sets it, while the sound plays unless the character is immune.
        if (_cow.m_CharacterStats.m_PoisonLvl < lPoisonAmount)
        {
            if (_cow.m_PhotonView.isMine && !_cow.m_IsLoading)
                _cow.m_CharacterStats.SetPoison(lPoisonAmount, true);

            if (_cow.m_CharacterStats.HasImmunity(ProficiencyBase.Category.Poison) == false)
                PlaySound();
        }

    }

}

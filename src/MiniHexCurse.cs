/*
 * Runs a hazard hex that curses the first character to enter it, then decays. On the master client
 * it also lowers the hazard manager's count of curse hexes. MoveTo moves it to another hex by
 * index.
 */
using GridEditor;
using UnityEngine;

//***************************************************************************
// MiniHexCurse
//***************************************************************************

public class MiniHexCurse : MiniHexHazard 
{
	#region Members
	[System.NonSerialized]public int m_LifeTime;
	#endregion
	#region Properties
	#endregion
	#region Methods

	protected override void Awake()
	{
		base.Awake();
	}

	public void UpdateRound()
	{
	}

	[PunRPC]
	public void MoveTo(int _bigIndex, int _smallIndex, int _lifeTime)
	{
        PlaceAt(_bigIndex, _smallIndex);
    }

    public override void StateDataSerializePrepare()
    {
		base.StateDataSerializePrepare();
        m_PhotonView.instantiationData[(int)InstantiationData.ParentIndex] = m_HexLand.m_ParentIndex;
        m_PhotonView.instantiationData[(int)InstantiationData.Index] = m_HexLand.m_Index;
    }
	public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);

        // A decaying curse has already fired, so further entries do nothing.
        if (m_Decaying)
            return;

        // Only the master client changes the shared curse count, so it drops once per curse hex.
        if (GameLogic.Instance.IsMasterClient)
            GameLogic.Instance.m_HazardHexManager.m_CurrentCurseCount--;

        DecayHexRPC(FTK_hexDecayTime.ID.VeryFast);

        // An immune character still uses up the hex, but gets no sound and no curse.
        if (!_cow.m_CharacterStats.HasImmunity(ProficiencyBase.Category.Curse))
		{
            PlaySound();
            // Only the client that owns the character applies the curse, and not while loading.
            if (_cow.m_PhotonView.isMine && !_cow.m_IsLoading)
                _cow.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse());
		}
	}
	#endregion
}

using GridEditor;
using UnityEngine;

/// <summary>
/// Fire hazard: burns a traveller once, then quickly fades.
/// </summary>
public class MiniHexFire : MiniHexHazard
{
	public FTK_enemyCombat.DestroyHex m_Destroy;
	
	public bool m_WillFire;
	
	public Transform m_ParticleRoot;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void ResolveInstantiationData()
	{
		// The volcano gives each fire a lifetime in the slot after the base entries; the fire
		// goes out when that timer runs down.
		this.m_DecayOnTimer = true;
		this.CreateTimer((int)this.m_PhotonView.instantiationData[(int)MiniHexInfo.InstantiationDataBase.COUNT]);
	}
	
	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
	}
	
	public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);
		// A fire already decaying deals no further damage, so one fire hurts at most one entry.
		if (this.m_Decaying)
		{
			return;
		}
		this.DecayHexRPC(FTK_hexDecayTime.ID.VeryFast);
		// Only the owning client applies damage, and not while loading, so the hit is dealt once
		// and not on restore.
		if (_cow.IsOwner && !_cow.m_IsLoading)
		{
			int lowHealth = GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_LowHealth;
			_cow.m_CharacterStats.TakeSecondaryDamageNonCombat(lowHealth, CharacterStats.SecondayDamageType.Default, true);
			_cow.StopWalk();
		}
	}
}

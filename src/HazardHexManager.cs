using System.Collections.Generic;
using GridEditor;

/// <summary>
/// World manager of the land hazards (poison, curse, chaos tiles): counts the live curse and poison
/// tiles, and at each new round ages every hazard (UpdateRound); a poison tile whose life is used up
/// decays.
/// </summary>
public class HazardHexManager : GameLogicManagerBase
{
	public int m_CurrentCurseCount;
	public int m_CurrentPoisonCount;

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		if (!_isNewRound)
		{
			return;
		}
		foreach (MiniHexInfo poi in new List<MiniHexInfo>(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Poison)))
		{
			MiniHexPoison poison = (MiniHexPoison)poi;
			if (!poison || poison.m_Decaying)
			{
				continue;
			}
			poison.UpdateRound();
			if (poison.m_LifeTime <= 0)
			{
				m_CurrentPoisonCount--;
				poison.RPCAllSelf("DecayHexRPC", FTK_hexDecayTime.ID.Average);
			}
		}
		foreach (MiniHexInfo poi in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Curse))
		{
			if (poi)
			{
				((MiniHexCurse)poi).UpdateRound();
			}
		}
		foreach (MiniHexInfo poi in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Chaos))
		{
			if (poi)
			{
				((MiniHexChaos)poi).UpdateRound();
			}
		}
	}
}

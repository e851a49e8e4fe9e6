/*
 * Advances every volcano point of interest each turn and sends a very slow decay RPC for each one
 * that meets a cleanup condition. A volcano qualifies when either of its two destroy settings
 * passes GameLogic's cleanup check. DestroyAllVolcanoes sends the same RPC for every volcano, and
 * only the owner sends it.
 */
using AK;
using GridEditor;
using UnityEngine;
using UnityEngine.Serialization;

public class VolcanoManager : GameLogicManagerBase
{
	public override void Initialize(bool _isLoadGame)
	{
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		MiniHexHaunt haunt = HauntManager.GetHaunt(FTK_enemyCombat.ID.scourgeH);
		foreach (MiniHexInfo miniHexInfo in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Volcano))
		{
			// Assumes the volcano list holds only MiniHexVolcano objects; any other type would
			// throw InvalidCastException here.
			MiniHexVolcano miniHexVolcano = (MiniHexVolcano)miniHexInfo;
			miniHexVolcano.UpdateTurn(_isNewRound);
			if (GameLogic.Instance.IsCleanUpHex(miniHexVolcano.m_Destroy, miniHexInfo, _isNewRound) || GameLogic.Instance.IsCleanUpHex(miniHexVolcano.m_OrDestroy, miniHexInfo, _isNewRound))
			{
				miniHexVolcano.RPCAllSelf("DecayHexRPC", new object[]
				{
					FTK_hexDecayTime.ID.VerySlow
				});
			}
		}
	}

	public void DestroyAllVolcanoes()
	{
		// Non-owners return, so only one instance issues the decay RPCs.
		if (!base.IsOwner)
		{
			return;
		}
		foreach (MiniHexInfo miniHexInfo in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Volcano))
		{
			MiniHexVolcano miniHexVolcano = (MiniHexVolcano)miniHexInfo;
			miniHexVolcano.RPCAllSelf("DecayHexRPC", new object[]
			{
				FTK_hexDecayTime.ID.VerySlow
			});
		}
	}

	public int m_EruptionMin;

	public int m_EruptionMax;
}

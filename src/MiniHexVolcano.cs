/*
 * An impassable hazard that erupts every few rounds. Awake shakes the camera when the overworld
 * view is active, reveals the hex and picks a serialized interval. Each new round advances a
 * counter, and when it reaches the interval the counter resets and fire may spread to eligible
 * neighbours as networked scene objects.
 */
using GridEditor;
using UnityEngine;

public class MiniHexVolcano : MiniHexHazard
{
	public FTK_enemyCombat.DestroyHex m_Destroy;

	public FTK_enemyCombat.DestroyHex m_OrDestroy;

	[FTKSerialize]
	private int m_EruptionRoundCount;

	[FTKSerialize]
	private int m_Eruption;

	protected override void Awake()
	{
		base.Awake();
		if (FTKHub.Instance.m_OverworldCamera.enabled)
		{
			FTKHub.Instance.m_CameraShakeManager.CameraShake(2, FTKHub.Instance.m_OverworldCamera);
		}
		AppearHex(FTK_hexDecayTime.ID.VerySlow, false);
		// Random.Range with ints excludes the maximum, so a min of 2 and a max of 5 give 2 to 4
		// rounds.
		m_Eruption = Random.Range(GameLogic.Instance.m_VolcanoManager.m_EruptionMin, GameLogic.Instance.m_VolcanoManager.m_EruptionMax);
	}

	public override bool CanTravel()
	{
		return false;
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		if (_isNewRound)
		{
			m_EruptionRoundCount++;
			if (m_EruptionRoundCount == m_Eruption)
			{
				m_EruptionRoundCount = 0;
				EruptVolcano();
			}
		}
	}

	private void EruptVolcano()
	{
		foreach (HexLand neighbor in m_HexLand.m_Neighbors)
		{
			// Fire only spreads to travelable, empty, dry land with no players on it (none past the edge).
			if (!neighbor || !neighbor.CanTravel() || neighbor.GetPOI() || neighbor.IsWater() || neighbor.m_PlayersInHex.Count > 0)
			{
				continue;
			}
			// Each eligible neighbour ignites on its own with a 60% chance.
			if (Random.value <= 0.6f)
			{
				CreateFireHex(neighbor);
			}
		}
	}

	public void CreateFireHex(HexLand _hexland)
	{
		// The integer range excludes 6, so the duration is 3, 4 or 5.
		int duration = Random.Range(3, 6);
		GameObject fireHex = PhotonNetwork.InstantiateSceneObject("MMfire", _hexland.transform.position, Quaternion.identity, 0, new object[] { false, _hexland.m_ParentIndex, _hexland.m_Index, duration });
		fireHex.GetComponent<MiniHexInfo>().RPCAllSelf("StateDataDeserialize", new object[] { string.Empty, true });
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dungeon room diorama. The DungeonScroller shows in it what the room holds: a trap (m_Traps, per trap
/// encounter type), a mini encounter (m_DungeonEncounter), a door to bash, a chest (m_EncounterProps), a stair,
/// the exit. Two rooms of a dungeon take turns (DioramaManager.GetDungeonPair).
/// </summary>
public class DioramaDungeon : Diorama
{
	public Dictionary<MiniHexDungeon.EncounterType, DungeonTrap> m_Traps = new Dictionary<MiniHexDungeon.EncounterType, DungeonTrap>();
	[NonSerialized]
	public DungeonTrap m_ActiveTrap;
	public DungeonEncounterReceiver m_DungeonEncounter;
	[NonSerialized]
	public DungeonDoor m_DoorToBash;
	public DungeonDoor m_Door;
	public DungeonDoor m_BossDoor;
	public Transform m_Room;
	public Transform m_Stair;
	public Transform m_EndRoom;
	public Transform m_ExitAsset;
	public Transform m_ExitTarget;
	public Color m_FadeColor = Color.black;
	public bool m_CanSeeNextRoom;
	public float m_SwapRoomAt = 0.5f;

	/// <summary>
	/// Sets up and shows the trap of the given trap encounter type as the room's active trap.
	/// </summary>
	public void Prepare(MiniHexDungeon.EncounterType _type)
	{
		DungeonTrap trap = m_Traps[_type];
		trap.Setup(this, _type);
		trap.Prepare();
	}

	/// <summary>
	/// Hides the room, its doors and the exit (the stair is shown and hidden by the DungeonScroller).
	/// </summary>
	public void TurnOffAllDoorsAndRooms()
	{
		SetShown(m_Room, false);
		SetShown(m_ExitAsset, false);
		if (m_Door)
		{
			m_Door.gameObject.SetActive(false);
		}
		if (m_BossDoor)
		{
			m_BossDoor.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Removes what the last encounter left in the room: spawned objects, the chest, the mini encounter and the
	/// active trap; the enemy stands are free again.
	/// </summary>
	public void CleanUpDiorama()
	{
		foreach (GameObject go in m_DioramaCleanup)
		{
			if (go)
			{
				Destroy(go);
			}
		}
		m_DioramaCleanup.Clear();
		m_EncounterProps = null;
		if (m_DungeonEncounter)
		{
			m_DungeonEncounter.ResetDungeonEncounter();
		}
		if (m_ActiveTrap)
		{
			m_ActiveTrap.TrapCleanup();
			m_ActiveTrap = null;
		}
		m_EnemyTargetsUsed = 0;
	}

	/// <summary>
	/// Where a chest or the first enemy stands: the first enemy stand.
	/// </summary>
	public Transform GetDefaultEnemyTarget()
	{
		return m_EnemyTargets[0];
	}

	protected static void SetShown(Transform _part, bool _on)
	{
		if (_part)
		{
			_part.gameObject.SetActive(_on);
		}
	}
}

using UnityEngine;

/// <summary>
/// Harazuel's other room: its way on is a stair, or a portal on the last level.
/// </summary>
public class DioramaDungeonHarazuel2 : DioramaDungeon
{
	public Transform m_Portal;

	public void SetPortal()
	{
		SetShown(m_Portal, true);
		SetShown(m_Stair, false);
	}

	public void SetStair()
	{
		SetShown(m_Portal, false);
		SetShown(m_Stair, true);
	}
}

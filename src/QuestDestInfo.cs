using UnityEngine;

/// <summary>
/// One destination of a quest as the quest message shows it: the hex, where the camera pans to
/// (if it pans), and whether the place stays hidden (its neighbours are not revealed).
/// </summary>
public class QuestDestInfo
{
	public HexLand m_HexLand;
	public Vector3 m_CameraPanPos;
	public bool m_CameraPan = true;
	public bool m_Hidden;
}

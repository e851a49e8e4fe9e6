using UnityEngine;

/// <summary>A quest (or ping) marker that drops onto its world position, then sits under its holder.</summary>
public class uiQuestMarker : MonoBehaviour
{
	public Vector3 m_WorldPos;
	public GameObject m_MarkerHolder;
	public bool m_IsPing;
	public bool m_MarkerLanded;
}

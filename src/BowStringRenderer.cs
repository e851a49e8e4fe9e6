using UnityEngine;

/// <summary>
/// A bow's string, running through its points (the bow tips and the nock). For a still render
/// (an item snapshot), GenMeshSnapShot freezes the string where its points are now.
/// </summary>
public class BowStringRenderer : MonoBehaviour
{
	public Transform[] m_StringPoints = new Transform[0];
	public Vector3[] m_SnapShot = new Vector3[0];

	public void GenMeshSnapShot()
	{
		m_SnapShot = new Vector3[m_StringPoints.Length];
		for (int i = 0; i < m_StringPoints.Length; i++)
		{
			m_SnapShot[i] = m_StringPoints[i].position;
		}
	}
}

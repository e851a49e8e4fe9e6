/*
 * Holds a position offset and Euler rotation with preset defaults.
 */
using UnityEngine;

public class OffscreenCameraTarget : MonoBehaviour
{
	public Vector3 m_Offset = new Vector3(0f, -1.3f, 7.51f);

	public Vector3 m_Rotate = new Vector3(0f, 180f, 0f);
}

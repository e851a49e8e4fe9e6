using UnityEngine;

/// <summary>
/// Root of a big hex's cloud layer (FTKHex.m_Clouds); its MiniCloud children cover the tiles.
/// </summary>
public class BigCloud : MonoBehaviour
{
	/// <summary>Where the layer was put when the hex was built.</summary>
	public Vector3 m_StartPos;
}

using UnityEngine;

/// <summary>
/// An indoor diorama: while it is the active one, the sun and moon lights are off and the ambient
/// light comes from these colours and intensity instead of the time of day.
/// </summary>
public class DioramaIndoor : Diorama
{
	public Color m_SkyColor;
	public Color m_GroundColor;
	public Color m_EquatorColor;
	public float m_AmbientIntensity = 1f;
}

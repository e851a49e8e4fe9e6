using UnityEngine;

/// <summary>
/// The airship model under an "MMairship" POI (MiniHexAirShip.m_AirShip); its height is animated by the POI.
/// </summary>
public class AirShip : MonoBehaviour
{
	/// <summary>The POI this model belongs to.</summary>
	public MiniHexAirShip GetPOI()
	{
		return GetComponentInParent<MiniHexAirShip>();
	}
}

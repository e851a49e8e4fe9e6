/*
 * Holds two per-helmet flags for top and bottom hair, with no logic.
 */
using UnityEngine;

public class Helmet : MonoBehaviour
{
	public bool m_IsHairTopOn;

	public bool m_IsHairBottomOn;
}

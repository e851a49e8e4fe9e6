using UnityEngine;

/// <summary>
/// A full-screen colour laid over what its camera shows while enabled: m_Color at opacity m_Alpha (0 clear,
/// 1 covered). The dungeon scroller drives it for room and stair fades.
/// </summary>
public class FadeToColor : MonoBehaviour
{
	public Color m_Color = Color.black;
	public float m_Alpha;

	/// <summary>
	/// The colour laid over the picture: m_Color with m_Alpha, or clear while disabled.
	/// </summary>
	public Color GetOverlayColor()
	{
		if (!enabled)
		{
			return new Color(0f, 0f, 0f, 0f);
		}
		return new Color(m_Color.r, m_Color.g, m_Color.b, Mathf.Clamp01(m_Alpha));
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One cloud puff over the map. It is up (hiding the tiles under it) until Reveal lowers it; a dark
/// cloud (SetDarkCloud) is a cloud that was brought back over seen tiles.
/// </summary>
public class MiniCloud : MonoBehaviour
{
	/// <summary>The tiles under this cloud (HexInfo.CollectClouds).</summary>
	public List<HexLand> m_RelatedHL;
	public bool m_IsUp = true;
	public bool m_IsDarkCloud;

	/// <summary>Lowers the cloud: the tiles under it become revealed.</summary>
	public void Reveal()
	{
		if (!m_IsUp && !m_IsDarkCloud)
		{
			return;
		}
		m_IsUp = false;
		m_IsDarkCloud = false;
		gameObject.SetActive(false);
		if (m_RelatedHL != null)
		{
			foreach (HexLand hl in m_RelatedHL)
			{
				hl.m_IsRevealed = true;
			}
		}
	}

	public void SetDarkCloud()
	{
		m_IsDarkCloud = true;
		m_IsUp = true;
		gameObject.SetActive(true);
	}
}

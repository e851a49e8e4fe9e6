using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the portraits of the heroes standing on a tile that holds a POI (HexLand.AddPortraitHolder2).
/// </summary>
public class uiHexPortraitHolder : MonoBehaviour
{
	public HexLand m_HexLand;
	/// <summary>The heroes shown, in the order they stand on the tile.</summary>
	public List<CharacterOverworld> m_Shown = new List<CharacterOverworld>();

	public void UpdateDisplay()
	{
		m_Shown.Clear();
		if (m_HexLand)
		{
			m_Shown.AddRange(m_HexLand.m_PlayersInHex);
		}
		gameObject.SetActive(m_Shown.Count > 0);
	}
}

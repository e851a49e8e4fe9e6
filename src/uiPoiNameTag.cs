using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The name tag over a town on the map (MiniHexTown.m_NameTag): shows the town's name, highlighted while
/// the pointer is over the town.
/// </summary>
public class uiPoiNameTag : MonoBehaviour
{
	public Text m_NameText;
	public Color m_NormalColor = Color.white;
	public Color m_HighlightColor = Color.yellow;
	[System.NonSerialized]
	public MiniHexTown m_Town;

	public void Initialize(MiniHexTown _town)
	{
		m_Town = _town;
		if (m_NameText == null)
		{
			m_NameText = gameObject.AddComponent<Text>();
		}
		m_NameText.text = _town.GetPOIDisplayValue();
		ResetHighlight();
	}

	public void HightlightNameTag()
	{
		m_NameText.color = m_HighlightColor;
	}

	public void ResetHighlight()
	{
		m_NameText.color = m_NormalColor;
	}
}

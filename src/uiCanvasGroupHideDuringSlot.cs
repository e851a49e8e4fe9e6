using System.Collections.Generic;
using UnityEngine;

/// <summary>Canvas groups hidden while the slots roll; the statics set all of them at once.</summary>
public class uiCanvasGroupHideDuringSlot : MonoBehaviour
{
	static List<uiCanvasGroupHideDuringSlot> gGroups = new List<uiCanvasGroupHideDuringSlot>();

	public CanvasGroup m_CanvasGroup;

	void Awake()
	{
		if (!m_CanvasGroup) m_CanvasGroup = GetComponent<CanvasGroup>();
		gGroups.Add(this);
	}

	void OnDestroy()
	{
		gGroups.Remove(this);
	}

	public static void SetAlpha(float _alpha)
	{
		foreach (uiCanvasGroupHideDuringSlot g in gGroups)
		{
			g.m_CanvasGroup.alpha = _alpha;
		}
	}

	public static void SetInteractable(bool _on)
	{
		foreach (uiCanvasGroupHideDuringSlot g in gGroups)
		{
			g.m_CanvasGroup.interactable = _on;
		}
	}
}

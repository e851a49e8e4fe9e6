using UnityEngine;

/// <summary>The main in-game canvas group (the HUD is faded and locked through it).</summary>
public class uiCanvasGroupGameMain : MonoBehaviour
{
	static uiCanvasGroupGameMain gMain;

	public CanvasGroup m_CanvasGroup;

	public static uiCanvasGroupGameMain Instance
	{
		get
		{
			if (gMain == null)
			{
				gMain = FindObjectOfType<uiCanvasGroupGameMain>();
			}
			return gMain;
		}
	}

	void Awake()
	{
		if (!m_CanvasGroup) m_CanvasGroup = GetComponent<CanvasGroup>();
	}
}

using UnityEngine;

/// <summary>The tooltip layer (its CanvasGroup is faded out while the UI is hidden).</summary>
public class uiToolTipManager : MonoBehaviour
{
	static uiToolTipManager gManager;

	public static uiToolTipManager Instance
	{
		get
		{
			if (gManager == null)
			{
				gManager = FindObjectOfType<uiToolTipManager>();
			}
			return gManager;
		}
	}
}

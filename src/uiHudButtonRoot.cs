using UnityEngine;

/// <summary>The HUD's button root; the in-game chat box is parented to m_ChatBoxTarget.</summary>
public class uiHudButtonRoot : MonoBehaviour
{
	static uiHudButtonRoot gRoot;

	public Transform m_ChatBoxTarget;

	public static uiHudButtonRoot Instance
	{
		get
		{
			if (gRoot == null)
			{
				gRoot = FindObjectOfType<uiHudButtonRoot>();
			}
			return gRoot;
		}
	}
}

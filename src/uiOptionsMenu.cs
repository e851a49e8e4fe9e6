using UnityEngine;

/// <summary>
/// The options menu. While its main panel (m_MainOptions) is shown, in-game menus leave the input
/// focus to it.
/// </summary>
public class uiOptionsMenu : MonoBehaviour
{
	static uiOptionsMenu gInstance;

	public static uiOptionsMenu Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiOptionsMenu>();
			}
			return gInstance;
		}
	}

	public Transform m_MainOptions;
}

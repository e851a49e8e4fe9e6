using UnityEngine;

/// <summary>
/// The overworld status of the hex under the pointer (FTKUI.m_HexStatusOverworld); m_Target is that hex.
/// </summary>
public class uiHexStatusOverworld : MonoBehaviour
{
	public HexLand m_Target;

	public void SetEnable(bool _enable)
	{
		gameObject.SetActive(_enable);
	}
}

/*
 * Shows optional extra text in parentheses, cleared whenever the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiButtonExtraInfo : MonoBehaviour
{
	public Text m_ExtraInfo;

	private void OnEnable()
	{
		m_ExtraInfo.text = string.Empty;
	}

	public void SetExtraInfo(string _extra)
	{
		m_ExtraInfo.text = "(" + _extra + ")";
	}
}

using Google2u;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A UI element with a tooltip: hovering it makes it the shown tooltip (gShowing, with its texts in
/// gToolTipText / gMoreToolTipText); leaving it hides it. The base texts are the TextInfo rows named by
/// m_ToolTip and m_MoreToolTip; subclasses build their own.
/// </summary>
public class uiToolTipGeneral : MonoBehaviour, IToolTipInfo, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
	public string m_ToolTip = string.Empty;
	public string m_MoreToolTip = string.Empty;

	public static uiToolTipGeneral gShowing;
	public static string gToolTipText = string.Empty;
	public static string gMoreToolTipText = string.Empty;

	public virtual string GetToolTip()
	{
		return string.IsNullOrEmpty(m_ToolTip) ? string.Empty : FTKHub.Localized<TextInfo>(m_ToolTip);
	}

	public virtual string GetMoreToolTip()
	{
		return string.IsNullOrEmpty(m_MoreToolTip) ? string.Empty : FTKHub.Localized<TextInfo>(m_MoreToolTip);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		gShowing = this;
		gToolTipText = GetToolTip();
		gMoreToolTipText = GetMoreToolTip();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (gShowing == this)
		{
			gShowing = null;
			gToolTipText = string.Empty;
			gMoreToolTipText = string.Empty;
		}
	}
}

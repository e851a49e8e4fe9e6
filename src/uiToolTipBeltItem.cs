/*
 * Implements pointer enter and exit handlers with empty bodies, so pointer events here have no
 * effect.
 */
using GridEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class uiToolTipBeltItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
	}
	public void OnPointerExit(PointerEventData eventData)
	{
	}
}

using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The focus spot of the combat slot row. gCanFocus says whether another focus point may be spent on the
/// previewed action; clicking the spot while it may spends one (uiBattleStanceButtons.FocusSlot).
/// </summary>
public class uiToolTipFocusable : MonoBehaviour, IPointerClickHandler
{
	public static bool gCanFocus;

	public uiBattleStanceButtons m_BattleStanceButtons;

	public void OnPointerClick(PointerEventData _eventData)
	{
		if (gCanFocus)
		{
			m_BattleStanceButtons.FocusSlot(m_BattleStanceButtons.m_CombatActionProfile.m_Button);
		}
	}
}

/*
 * Chooses end-turn tooltip text. A disabled button gets its own title and detail. Otherwise, the
 * current COW being in a dungeon selects combat text, and the detail also depends on whether the
 * difficulty grants health at turn end.
 */
using Google2u;
using UnityEngine.EventSystems;
public class uiToolTipEndTurn : uiToolTipGeneral, IToolTipInfo, IPointerEnterHandler, IPointerExitHandler, IEventSystemHandler
{
	public uiEndTurnButton m_EndTurnButton;
	public override string GetToolTip()
	{
		if (m_EndTurnButton.interactable)
		{
			if (GameLogic.Instance.GetCurrentCOW().IsInDungeon())
			{
				return FTKHub.Localized<TextInfo>("STR_endTurnCombat");
			}
			return FTKHub.Localized<TextInfo>("STR_endTurn");
		}
		return FTKHub.Localized<TextInfo>("STR_endTurnDisabled");
	}
	public override string GetMoreToolTip()
	{
		if (m_EndTurnButton.interactable)
		{
			if (GameLogic.Instance.GetCurrentCOW().IsInDungeon())
			{
				return FTKHub.Localized<TextInfo>("STR_endTurnCombatInfo");
			}
			if (GameFlow.Instance.GetGameDifficulty().m_EndTurnHealthGain)
			{
				return FTKHub.Localized<TextInfo>("STR_endTurnInfo");
			}
			return FTKHub.Localized<TextInfo>("STR_endTurnInfoNoHealth");
		}
		return FTKHub.Localized<TextInfo>("STR_endTurnDisabledInfo");
	}
}

/*
 * Builds the chaos tooltip: at chaos 0 it uses the base text; otherwise it formats each message
 * for the current level, whose list sits at index chaos - 1.
 */
using System.Collections.Generic;
using Google2u;
using UnityEngine;
public class uiToolTipChaosLevel : uiToolTipGeneral
{
	public override string GetMoreToolTip()
	{
		if (GameFlow.Instance.m_Chaos == 0)
		{
			return base.GetMoreToolTip();
		}
		int chaos = GameFlow.Instance.m_Chaos;
		List<string> messageKeys = GameEventManager.Instance.m_ChaosLevelsMessages[chaos - 1];
		string tooltip = string.Empty;
		for (int i = 0; i < messageKeys.Count; i++)
		{
			string format = FTKHub.Localized<TextMisc>(messageKeys[i]);
			// {0} is enemy health as a percent: at 0.1 per chaos and chaos 2 it gives 120; {1} is
			// the hex multiplier times chaos.
			format = string.Format(format, (1f + GameFlow.Instance.GetGameDifficulty().m_EnemyHealthPerChaos * chaos) * 100f, GameFlow.Instance.GetGameDifficulty().m_ChaosHexesMultiplier * chaos);
			tooltip += FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_BadStatColor, _isBad: true, format) + "\n";
		}
		if (!string.IsNullOrEmpty(tooltip))
		{
			// Drops the final trailing newline.
			tooltip = tooltip.Remove(tooltip.Length - 1);
		}
		return tooltip;
	}
}

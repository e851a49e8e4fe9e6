using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's main HUD panel: portrait, health, gold, focus and XP readouts, the quick-use (belt)
/// items and the turn and interaction state. Keeps the values it shows so they can be read.
/// </summary>
public class uiPlayerMainHud : MonoBehaviour
{
	public CharacterOverworld m_Cow;
	public RawImage m_Portrait;
	public FTKInputFocus m_QuickUseInput;

	public int m_HealthShown;
	public int m_MaxHealthShown;
	public int m_GoldShown;
	public int m_FocusShown;
	public int m_LevelShown;
	public bool m_IsTurnUi;
	public bool m_CanInteract;
	public bool m_CanInteractOther;
	public System.Collections.Generic.List<GridEditor.FTK_itembase.ID> m_QuickItems = new System.Collections.Generic.List<GridEditor.FTK_itembase.ID>();

	/// <summary>
	/// Reads the hero's current values into the HUD.
	/// </summary>
	public void UpdateHud()
	{
		CharacterStats stats = m_Cow.m_CharacterStats;
		m_HealthShown = stats.m_HealthCurrent;
		m_MaxHealthShown = stats.MaxHealth;
		m_GoldShown = stats.m_Gold;
		m_FocusShown = stats.m_FocusPoints;
		m_LevelShown = stats.m_PlayerLevel;
	}

	public void SetHealthDisplay(int _current, int _max, bool _byPassTransition)
	{
		m_HealthShown = _current;
		m_MaxHealthShown = _max;
	}

	/// <summary>
	/// Rebuilds the quick-use list from the hero's belt items.
	/// </summary>
	public void RepopQuickItems()
	{
		m_QuickItems = m_Cow.m_CharacterStats.GetBeltItems();
	}

	public void RefreshQuickItems()
	{
		RepopQuickItems();
	}

	public void SetInteraction(bool _on, bool _refresh)
	{
		m_CanInteract = _on;
	}

	public void SetOtherInteraction(bool _on, bool _refresh)
	{
		m_CanInteractOther = _on;
	}

	public void SetTurnUi(bool _on)
	{
		m_IsTurnUi = _on;
	}

	/// <summary>
	/// Plays the spend-focus animation; the callback is told when it ends.
	/// </summary>
	public void AnimateUseFocus(SlotControl _slots, IFocusSlotCallBack _callback)
	{
		_callback.FocusSlotAnimateFinish(_slots);
	}
}

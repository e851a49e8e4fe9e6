using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// Keeps the scourge haunt sites by scourge id, and answers which scourge is awake. The scourge
/// ids of the named scourges are scene data (m_Demis, m_Disciple, ...).
/// </summary>
public class HauntManager : MonoBehaviour
{
	public Dictionary<FTK_enemyCombat.ID, MiniHexHaunt> m_HauntDictionary = new Dictionary<FTK_enemyCombat.ID, MiniHexHaunt>();
	public List<FTK_enemyCombat.ID> m_HangManEnemies = new List<FTK_enemyCombat.ID>();
	public string m_ActivateSound = string.Empty;
	public FTK_enemyCombat.ID m_Demis;
	public FTK_enemyCombat.ID m_Disciple;
	public FTK_enemyCombat.ID m_RoyalDroll;
	public FTK_enemyCombat.ID m_OldOne;
	public FTK_enemyCombat.ID m_HangMan;
	public FTK_enemyCombat.ID m_BanditKing;
	public List<MiniHexHaunt> m_ActiveOrder = new List<MiniHexHaunt>();

	public static MiniHexHaunt GetHaunt(FTK_enemyCombat.ID _scourge)
	{
		MiniHexHaunt haunt;
		GameLogic.Instance.m_HauntManager.m_HauntDictionary.TryGetValue(_scourge, out haunt);
		return haunt;
	}

	static bool IsActive(FTK_enemyCombat.ID _scourge)
	{
		MiniHexHaunt haunt = GetHaunt(_scourge);
		return haunt != null && haunt.m_HauntActive;
	}

	// The flag the callers pass does not change the answer: a scourge is active while its site is.
	public static bool IsDemisActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_Demis); }
	public static bool IsDiscipleActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_Disciple); }
	public static bool IsRoyalDrollActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_RoyalDroll); }
	public static bool IsOldOneActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_OldOne); }
	public static bool IsHangManActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_HangMan); }
	public static bool IsBanditKingActive(bool _check = false) { return IsActive(GameLogic.Instance.m_HauntManager.m_BanditKing); }

	public void ActivateHauntEvent(MiniHexHaunt _haunt)
	{
		m_ActiveOrder.Remove(_haunt);
		m_ActiveOrder.Add(_haunt);
		FTKUI.Instance.m_ScourgeStatusHud.UpdateScourgeStatus(_haunt);
	}

	public void SealHauntEvent(MiniHexHaunt _haunt)
	{
		m_ActiveOrder.Remove(_haunt);
	}

	/// <summary>The haunt that woke first among those still active (null when none is).</summary>
	public MiniHexHaunt GetOldestActiveHaunt()
	{
		m_ActiveOrder.RemoveAll(h => h == null || !h.m_HauntActive);
		return m_ActiveOrder.Count > 0 ? m_ActiveOrder[0] : null;
	}

	/// <summary>The Hang Man's minions that may spawn (the pool is scene data).</summary>
	public List<FTK_enemyCombat.ID> GetHangManEnemiesToSpawn(int _minLevel, int _maxLevel)
	{
		return new List<FTK_enemyCombat.ID>(m_HangManEnemies);
	}
}

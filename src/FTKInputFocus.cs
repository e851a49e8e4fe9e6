using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen, menu or button group that can hold the game's input focus. FTKInput.SetFocus calls
/// OnPreSetFocus then OnSetFocus; closing calls OnClose, which runs (once) the m_CloseCallback a
/// screen set for itself. The selectables are what navigation moves between.
/// </summary>
public class FTKInputFocus : MonoBehaviour
{
	public FTKInput.InputMode m_InputMode;
	public Transform m_SelectableParent;
	public List<FTKSelectable> m_Selectables = new List<FTKSelectable>();
	public List<CanvasGroupID> m_SetNonInteract = new List<CanvasGroupID>();
	[NonSerialized]
	public FTKSelectable m_FirstSelected;
	[NonSerialized]
	public Action m_Cancel;
	[NonSerialized]
	public Action m_CloseCallback;
	public bool m_IsOptionSubMenu;
	[NonSerialized]
	public bool m_HasInputFocus;
	[NonSerialized]
	public Rewired.Player m_SimulNavPlayer;
	[NonSerialized]
	public uiQuickPlayerCreate m_SimulNavOwner;

	public virtual void OnPreSetFocus()
	{
	}

	public virtual void OnSetFocus()
	{
		m_HasInputFocus = true;
	}

	public virtual void OnClose()
	{
		m_HasInputFocus = false;
		m_SimulNavOwner = null;
		m_SimulNavPlayer = null;
		if (m_CloseCallback != null)
		{
			Action cb = m_CloseCallback;
			m_CloseCallback = null;
			cb();
		}
	}

	/// <summary>Gives up the focus through FTKInput (which calls OnClose).</summary>
	public void Close()
	{
		FTKInput.Instance.Close(this);
	}

	/// <summary>
	/// Focus held by a character creator's own player (several players navigate at once); it does
	/// not go through the FTKInput focus stack.
	/// </summary>
	public void SetSimulNavFocus(uiQuickPlayerCreate _owner, Rewired.Player _player)
	{
		m_SimulNavOwner = _owner;
		m_SimulNavPlayer = _player;
		OnPreSetFocus();
		OnSetFocus();
	}

	/// <summary>True when this focus holds the input and its player pressed the action this frame.</summary>
	public bool GetButtonDown(string _action)
	{
		if (!m_HasInputFocus)
		{
			return false;
		}
		Rewired.Player player = m_SimulNavPlayer ?? Rewired.ReInput.players.GetPlayer(0);
		return player != null && player.GetButtonDown(_action);
	}

	public void AddSelectables(FTKSelectable _selectable)
	{
		if (_selectable != null && !m_Selectables.Contains(_selectable))
		{
			m_Selectables.Add(_selectable);
		}
	}

	/// <summary>Rebuilds the selectables from the active ones under m_SelectableParent (or this object).</summary>
	public void UpdateSelectables()
	{
		m_Selectables.Clear();
		Transform root = m_SelectableParent != null ? m_SelectableParent : transform;
		foreach (FTKSelectable s in root.GetComponentsInChildren<FTKSelectable>(false))
		{
			m_Selectables.Add(s);
		}
		if (m_FirstSelected == null && m_Selectables.Count > 0)
		{
			m_FirstSelected = m_Selectables[0];
		}
	}

	/// <summary>Drops selectables that were destroyed or hidden, and keeps the first selected one valid.</summary>
	public void FixNavigation()
	{
		m_Selectables.RemoveAll(s => s == null || !s.gameObject.activeInHierarchy);
		if ((m_FirstSelected == null || !m_Selectables.Contains(m_FirstSelected)) && m_Selectables.Count > 0)
		{
			m_FirstSelected = m_Selectables[0];
		}
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The game's input focus: one FTKInputFocus (a screen, menu, dialog or a character's movement) holds
/// the input at a time. A focus set "on top" keeps the one below on the stack, which gets the input
/// back when the top one closes or loses focus; otherwise the new focus replaces the current one.
/// While a focus holds the input, the canvas groups it lists in m_SetNonInteract are not interactable.
/// Also: the skip click of the slot rolls, the player's buttons, the key names of remappable actions.
/// </summary>
public class FTKInput : MonoBehaviour
{
	public enum InputMode
	{
		InGameMovement,
		InGameUI,
		InCombatUI,
		SystemUI,
		SystemDialogMouse,
		SimulNav,
	}

	/// <summary>The key bound to a remappable action, with its modifier key if any.</summary>
	[Serializable]
	public class RemapKeyInfo
	{
		public string m_Action;
		public string m_Key;
		public string m_Modifier;

		public string GetFullDisplayString()
		{
			if (string.IsNullOrEmpty(m_Modifier))
			{
				return m_Key;
			}
			return m_Modifier + " + " + m_Key;
		}
	}

	static FTKInput gInstance;
	static FTKSelectable gSelected;

	public static FTKInput Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<FTKInput>();
			}
			return gInstance;
		}
	}

	[NonSerialized]
	public FTKInputFocus m_CurrentInputFocus;
	[NonSerialized]
	public List<FTKInputFocus> m_FocusStack = new List<FTKInputFocus>();
	public bool m_ControllerCursorMode;
	public Rewired.Integration.UnityUI.RewiredStandaloneInputModule m_StandaloneInputModule;
	public List<RemapKeyInfo> m_RemapKeys = new List<RemapKeyInfo>();
	bool m_LeftClickHeld;

	void Awake()
	{
		gInstance = this;
		if (m_StandaloneInputModule == null)
		{
			m_StandaloneInputModule = FindObjectOfType<Rewired.Integration.UnityUI.RewiredStandaloneInputModule>();
		}
	}

	/// <summary>
	/// Gives _focus the input and selects _selected. _onTop keeps the current focus below it (a dialog over
	/// a screen); _closeCallback runs once when _focus closes. Setting the focus that already holds the input
	/// only moves the selection, unless _reset asks to set it again.
	/// </summary>
	public void SetFocus(FTKInputFocus _focus, FTKSelectable _selected = null, bool _onTop = false, Action _closeCallback = null, bool _reset = false)
	{
		_focus.m_CloseCallback = _closeCallback;
		if (m_CurrentInputFocus != _focus || _reset)
		{
			if (m_CurrentInputFocus != null && m_CurrentInputFocus != _focus)
			{
				m_CurrentInputFocus.m_HasInputFocus = false;
				if (!_onTop)
				{
					m_FocusStack.Remove(m_CurrentInputFocus);
					SetInteract(m_CurrentInputFocus, true);
				}
			}
			m_FocusStack.Remove(_focus);
			m_FocusStack.Add(_focus);
			m_CurrentInputFocus = _focus;
			_focus.OnPreSetFocus();
			SetInteract(_focus, false);
			_focus.OnSetFocus();
		}
		if (_selected != null)
		{
			SetSelected(_selected);
		}
	}

	/// <summary>_focus gives up the input without closing; the focus below it (if any) gets it back.</summary>
	public void LostFocus(FTKInputFocus _focus)
	{
		_focus.m_HasInputFocus = false;
		Remove(_focus);
	}

	/// <summary>_focus closes (its OnClose runs, then its close callback); the focus below it gets the input back.</summary>
	public void Close(FTKInputFocus _focus)
	{
		Remove(_focus);
		_focus.OnClose();
	}

	void Remove(FTKInputFocus _focus)
	{
		m_FocusStack.Remove(_focus);
		SetInteract(_focus, true);
		if (m_CurrentInputFocus == _focus)
		{
			m_CurrentInputFocus = null;
			if (m_FocusStack.Count > 0)
			{
				FTKInputFocus below = m_FocusStack[m_FocusStack.Count - 1];
				m_CurrentInputFocus = below;
				SetInteract(below, false);
				below.OnSetFocus();
				if (below.m_FirstSelected != null)
				{
					SetSelected(below.m_FirstSelected);
				}
			}
		}
	}

	static void SetInteract(FTKInputFocus _focus, bool _interactable)
	{
		foreach (CanvasGroupID id in _focus.m_SetNonInteract)
		{
			GameObject go = GameObject.Find(id.m_Name);
			CanvasGroup group = go != null ? go.GetComponent<CanvasGroup>() : null;
			if (group != null)
			{
				group.interactable = _interactable;
			}
		}
	}

	/// <summary>Moves the selection (controller navigation highlight) to _selectable.</summary>
	public static void SetSelected(FTKSelectable _selectable)
	{
		uiFTKButton old = gSelected as uiFTKButton;
		if (old != null && old != _selectable)
		{
			old.DeselectButton();
		}
		gSelected = _selectable;
		if (EventSystem.current != null)
		{
			EventSystem.current.SetSelectedGameObject(_selectable != null ? _selectable.gameObject : null);
		}
		uiFTKButton button = _selectable as uiFTKButton;
		if (button != null && button != old)
		{
			button.SelectButton();
		}
	}

	/// <summary>A click held when a roll starts doesn't skip it; it counts again once released.</summary>
	public void ResetLeftClick()
	{
		m_LeftClickHeld = Input.GetMouseButton(0);
	}

	/// <summary>True when the player clicked this frame to skip the slot roll.</summary>
	public bool CheckSkipClick()
	{
		if (m_LeftClickHeld)
		{
			m_LeftClickHeld = Input.GetMouseButton(0);
			return false;
		}
		return Input.GetMouseButtonDown(0);
	}

	public bool GetButtonDown(Rewired.Player _player, string _action)
	{
		return _player != null && _player.GetButtonDown(_action);
	}

	/// <summary>The key bound to _action, or null when it has none.</summary>
	public RemapKeyInfo GetRemapKeyInfo(string _action)
	{
		return m_RemapKeys.Find(r => r.m_Action == _action);
	}
}

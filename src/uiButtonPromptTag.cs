/*
 * Marks a UI spot for a button prompt and decides how that prompt is drawn. Initialize and
 * InitializeActionSlot lazily create a child prompt from the UI prefab, work out the controller
 * type and model, and pass these with a remote flag to the prompt's Initialize. In game mode ON
 * the start-game screen's prompt settings are used; otherwise a given character's input settings
 * decide; with no character the start-game settings apply. OverrideDisplay replaces the text
 * afterwards and acts only once a prompt exists.
 */
using System;
using Rewired;
using UnityEngine;

public class uiButtonPromptTag : MonoBehaviour
{
	public enum ControllerModel
	{
		Sony,
		Xbox,
		Logitech,
		Unknown
	}

	public enum PromptType
	{
		Continue,
		Focus,
		MoreInfo,
		StartGame,
		WeaponInfo,
		Equipped
	}

	public PromptType m_PromptType;

	public bool m_AlwaysLocalPrompt;

	[NonSerialized]
	public uiButtonPromptPrefab m_Prefab;

	/// <summary>
	/// Matches substrings of the lowercased name in the order Sony, XInput, Logitech; e.g. a name
	/// containing "xinput" gives Xbox, and anything unmatched gives Unknown.
	/// </summary>
	public static ControllerModel NameToModel(string _s)
	{
		string lower = _s.ToLower();
		if (lower.Contains("sony"))
		{
			return ControllerModel.Sony;
		}
		if (lower.Contains("xinput"))
		{
			return ControllerModel.Xbox;
		}
		if (lower.Contains("logitech"))
		{
			return ControllerModel.Logitech;
		}
		return ControllerModel.Unknown;
	}

	public void Initialize(CharacterOverworld _cow = null)
	{
		// The prompt is created once and reused on later calls; after parenting without keeping
		// world position, its position and scale are reset.
		if (!m_Prefab)
		{
			m_Prefab = UnityEngine.Object.Instantiate(FTKUI.Instance.m_ButtonPromptPrefab);
			m_Prefab.transform.SetParent(base.transform, false);
			m_Prefab.transform.localPosition = Vector3.zero;
			m_Prefab.transform.localScale = Vector3.one;
		}
		ControllerType controllerType = ControllerType.Mouse;
		ControllerModel controllerModel = ControllerModel.Unknown;
		if (GameLogic.Instance.m_GameMode == GameLogic.GameMode.ON)
		{
			controllerType = uiStartGame.Instance.m_PromptControllerType;
			if (controllerType == ControllerType.Joystick)
			{
				controllerModel = uiStartGame.Instance.m_PromptControllerModel;
			}
		}
		else if (_cow != null)
		{
			// Joystick needs controller use without mouse use and at least one joystick, whose
			// first entry supplies the model; otherwise Mouse/Unknown remain.
			if (_cow.m_IsUseController && !_cow.m_IsUseMouse && _cow.m_RewiredPlayer.controllers.joystickCount > 0)
			{
				controllerType = ControllerType.Joystick;
				controllerModel = NameToModel(_cow.m_RewiredPlayer.controllers.Joysticks[0].name);
			}
			else if (_cow.m_IsUseMouse)
			{
				controllerType = ControllerType.Mouse;
			}
		}
		else
		{
			controllerType = uiStartGame.Instance.m_PromptControllerType;
			controllerModel = uiStartGame.Instance.m_PromptControllerModel;
		}
		// With mouse input, the StartGame prompt is hidden instead of shown.
		if (m_PromptType == PromptType.StartGame && controllerType == ControllerType.Mouse)
		{
			m_Prefab.gameObject.SetActive(false);
			return;
		}
		bool _isRemote;
		// In multiplayer, the remote flag depends on who may close the current message; when the
		// message type is 0, Anyone is assumed.
		if (GameLogic.Instance.IsMultiplayer() && !m_AlwaysLocalPrompt)
		{
			MessageCoordinator.CanCloseBy canCloseBy = MessageCoordinator.CanCloseBy.Anyone;
			if (MessageCoordinator.Instance.CurrentMessageType() != 0)
			{
				canCloseBy = MessageCoordinator.Instance.CurrentMsgCloseBy();
			}
			switch (canCloseBy)
			{
			case MessageCoordinator.CanCloseBy.Anyone:
				_isRemote = false;
				break;
			case MessageCoordinator.CanCloseBy.CurrentCOW:
				// Remote unless a character is given and belongs to the local player.
				_isRemote = _cow == null || !_cow.m_FTKPlayerID.IsLocal();
				break;
			case MessageCoordinator.CanCloseBy.Initator:
				_isRemote = MessageCoordinator.Instance.CurrentMsgSender() != PhotonNetwork.player.ID;
				break;
			case MessageCoordinator.CanCloseBy.MasterClient:
				_isRemote = !uiStartGame.Instance.IsMasterClient;
				break;
			default:
				_isRemote = m_PromptType != uiButtonPromptTag.PromptType.MoreInfo;
				break;
			}
		}
		else
		{
			_isRemote = false;
		}
		m_Prefab.Initialize(m_PromptType, controllerType, controllerModel, _isRemote);
	}

	public void InitializeActionSlot(CharacterOverworld _cow = null)
	{
		if (!m_Prefab)
		{
			m_Prefab = UnityEngine.Object.Instantiate(FTKUI.Instance.m_ButtonPromptPrefab);
			m_Prefab.transform.SetParent(base.transform, false);
			m_Prefab.transform.localPosition = Vector3.zero;
			m_Prefab.transform.localScale = Vector3.one;
		}
		ControllerType controllerType = ControllerType.Mouse;
		// Here the remote flag depends only on whether the character is local, not on the message
		// coordinator.
		bool isRemote = _cow != null && !_cow.m_FTKPlayerID.IsLocal();
		ControllerModel controllerModel = ControllerModel.Unknown;
		if (GameLogic.Instance.m_GameMode == GameLogic.GameMode.ON)
		{
			controllerType = uiStartGame.Instance.m_PromptControllerType;
			if (controllerType == ControllerType.Joystick)
			{
				controllerModel = uiStartGame.Instance.m_PromptControllerModel;
			}
		}
		else if (_cow != null)
		{
			// Unlike Initialize, controller use with a joystick picks Joystick even when mouse use
			// is also set.
			if (_cow.m_IsUseController && _cow.m_RewiredPlayer.controllers.joystickCount > 0)
			{
				controllerType = ControllerType.Joystick;
				controllerModel = NameToModel(_cow.m_RewiredPlayer.controllers.Joysticks[0].name);
			}
			else if (_cow.m_IsUseMouse)
			{
				controllerType = ControllerType.Mouse;
			}
		}
		else
		{
			controllerType = uiStartGame.Instance.m_PromptControllerType;
			controllerModel = uiStartGame.Instance.m_PromptControllerModel;
		}
		m_Prefab.Initialize(m_PromptType, controllerType, controllerModel, isRemote);
	}

	public void OverrideDisplay(string _display)
	{
		if (m_Prefab)
		{
			if (m_Prefab.m_Button)
			{
				m_Prefab.m_Button.gameObject.SetActive(false);
			}
			m_Prefab.m_Text.text = _display;
		}
	}
}

/*
 * Fills one button prompt with a localized label and either a key name (mouse) or an icon sprite
 * (other input). Equipped and remote prompts return early with text only. For MoreInfo, the town
 * under the overworld hex-status target can change the label to Inspect and the prompt to
 * Continue. The final type then picks the key text or the sprite from an icon map.
 */
using Google2u;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class uiButtonPromptPrefab : MonoBehaviour
{
	public Text m_Text;

	public Image m_Button;

	public void Initialize(uiButtonPromptTag.PromptType _type, ControllerType _controller, uiButtonPromptTag.ControllerModel _controllerModel, bool _isRemote)
	{
		if (_type == uiButtonPromptTag.PromptType.Equipped)
		{
			m_Text.text = FTKHub.Localized<TextInfo>("STR_equipped");
			m_Button.gameObject.SetActive(false);
			return;
		}
		if (_isRemote)
		{
			m_Button.gameObject.SetActive(false);
			m_Text.text = FTKHub.Localized<TextMenu>("STR_waitRemotePlayer");
			return;
		}
		// The key comes from the enum name, e.g. MoreInfo gives STR_ButtonPromptMoreInfo.
		string promptText = FTKHub.Localized<TextMisc>("STR_ButtonPrompt" + _type.ToString());
		if (_type == uiButtonPromptTag.PromptType.MoreInfo)
		{
			HexLand target = FTKUI.Instance.m_HexStatusOverworld.m_Target;
			CharacterOverworld currentCOW = GameLogic.Instance.GetCurrentCOW();
			bool switchToContinue = false;
			bool canInspect = false;
			// Inspect applies only to towns. In spectator mode it needs at least one visitor.
			// Otherwise it applies when the current character stands on the target hex, which also
			// turns the prompt into Continue, or when the town has visitors.
			if (target && currentCOW)
			{
				MiniHexInfo miniHexInfo = target.GetPOI();
				if (miniHexInfo)
				{
					MiniHexTown miniHexTown;
					if (miniHexInfo is MiniHexTown)
					{
						miniHexTown = (MiniHexTown)(object)miniHexInfo;
						if (GameFlow.Instance.m_SpectatorMode)
						{
							if (miniHexTown.m_VisitedBy.Count > 0)
							{
								canInspect = true;
							}
						}
						else if (currentCOW.m_HexLand == target)
						{
							canInspect = true;
							switchToContinue = true;
						}
						else if (miniHexTown.m_VisitedBy.Count > 0)
						{
							canInspect = true;
						}
					}
				}
			}
			if (canInspect)
			{
				promptText = FTKHub.Localized<TextMisc>("STR_ButtonPromptInspect");
			}
			if (switchToContinue)
			{
				_type = uiButtonPromptTag.PromptType.Continue;
			}
		}
		// Mouse shows no icon; the key name goes before the label. Types without a case, such as
		// StartGame, get an empty key, so the label starts with a space.
		if (_controller == ControllerType.Mouse)
		{
			m_Button.gameObject.SetActive(false);
			string keyText = string.Empty;
			switch (_type)
			{
			case uiButtonPromptTag.PromptType.Continue:
				keyText = FTKHub.Localized<TextMisc>("STR_ButtonPromptClick");
				break;
			case uiButtonPromptTag.PromptType.Focus:
				keyText = FTKHub.Localized<TextMisc>("STR_ButtonPromptRightClick");
				break;
			case uiButtonPromptTag.PromptType.MoreInfo:
			{
				FTKInput.RemapKeyInfo moreInfoKey = FTKInput.Instance.GetRemapKeyInfo("KeyMoreInfo");
				if (moreInfoKey != null)
				{
					keyText = moreInfoKey.GetFullDisplayString();
				}
				break;
			}
			case uiButtonPromptTag.PromptType.WeaponInfo:
			{
				FTKInput.RemapKeyInfo weaponInfoKey = FTKInput.Instance.GetRemapKeyInfo("WeaponInfo");
				if (weaponInfoKey != null)
				{
					keyText = weaponInfoKey.GetFullDisplayString();
				}
				break;
			}
			default:
				keyText = string.Empty;
				break;
			}
			m_Text.text = keyText + " " + promptText;
		}
		else
		{
			m_Button.gameObject.SetActive(true);
			// Non-joystick input uses the mouse icon map; joysticks look up their model, so each
			// model in use needs an entry.
			FTKUI.ButtonIconMap buttonIconMap = FTKUI.Instance.m_MouseIconMap;
			if (_controller == ControllerType.Joystick)
			{
				buttonIconMap = FTKUI.Instance.m_ControllerIconMaps[_controllerModel];
			}
			switch (_type)
			{
			case uiButtonPromptTag.PromptType.Continue:
				m_Button.sprite = buttonIconMap.m_Continue;
				break;
			case uiButtonPromptTag.PromptType.Focus:
				m_Button.sprite = buttonIconMap.m_Focus;
				break;
			case uiButtonPromptTag.PromptType.MoreInfo:
				m_Button.sprite = buttonIconMap.m_MoreInfo;
				break;
			case uiButtonPromptTag.PromptType.StartGame:
				m_Button.sprite = buttonIconMap.m_StartGame;
				break;
			case uiButtonPromptTag.PromptType.WeaponInfo:
				m_Button.sprite = buttonIconMap.m_WeaponInfo;
				break;
			}
			m_Text.text = promptText;
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The root of the in-game HUD: holds the HUD's panels (slots, battle buttons, menus, messages, name tags),
/// runs the screen fades and the message alerts, and builds the rich-text and colours the UI shows.
/// The pointer is over the UI while it is over anything under this object (pointer enter/exit).
/// </summary>
public class FTKUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>One step of a screen fade: alpha from m_From to m_To over m_Time seconds, then m_ContinueFSM goes on.</summary>
	public class ScreenFadeInfo
	{
		public float m_From;
		public float m_To;
		public float m_Time;
		public ContinueFSM m_ContinueFSM;

		public ScreenFadeInfo(float _from, float _to, float _time, ContinueFSM _cfsm)
		{
			m_From = _from;
			m_To = _to;
			m_Time = _time;
			m_ContinueFSM = _cfsm;
		}
	}

	/// <summary>How a price is shown: its colour and font style.</summary>
	public struct CostTextDisplay
	{
		public Color m_Color;
		public FontStyle m_Style;
	}

	/// <summary>The button pictures of one kind of controller.</summary>
	[Serializable]
	public class ButtonIconMap
	{
		public Sprite m_Continue;
		public Sprite m_Focus;
		public Sprite m_MoreInfo;
		public Sprite m_StartGame;
		public Sprite m_WeaponInfo;
	}

	static FTKUI gInstance;

	public static FTKUI Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<FTKUI>();
			}
			return gInstance;
		}
	}

	public RectTransform m_MainCanvas;
	public GameObject m_SystemCanvas;
	public Image m_InGameFade;
	public SlotControl m_PlayerSlots;
	public SlotControl m_MovementSlots;
	public Transform m_ActionSlotTarget;
	public Transform m_CombatSlotTarget;
	public uiBattleStanceButtons m_BattleStanceButtons;
	public uiEnemyHud m_EnemyHud;
	public uiEncounterMenu m_EncounterMenu;
	public uiGlobalMessage m_GlobalMessage;
	public uiPortraitMessage m_PortraitMessage;
	public uiQuestConfirm m_QuestConfirm;
	public uiHexStatusOverworld m_HexStatusOverworld;
	public uiInventoryItemDisplay m_ItemCardDisplay;
	public uiChooseRewardMenu m_ChooseRewardMenu;
	public uiChooseRewardButton m_ChooseRewardButton;
	public ScourgeStatusHud m_ScourgeStatusHud;
	public uiPoiNameTag m_PoiNameTagPrefab;
	public Transform m_PoiNameTags;
	public uiButtonPromptPrefab m_ButtonPromptPrefab;
	public ButtonIconMap m_MouseIconMap = new ButtonIconMap();
	public Dictionary<uiButtonPromptTag.ControllerModel, ButtonIconMap> m_ControllerIconMaps = new Dictionary<uiButtonPromptTag.ControllerModel, ButtonIconMap>();
	public Text m_BossEnemyName;
	public GameObject m_BossEnemyNameGO;
	public Dictionary<string, Sprite> m_SlotIcons = new Dictionary<string, Sprite>();
	// The TextMenu key of each skill's trainer line (e.g. "+{0}% ..."), from the scene.
	public Dictionary<FTK_weaponStats2.SkillType, string> m_SkillReward = new Dictionary<FTK_weaponStats2.SkillType, string>();
	// The curse that lowers each skill.
	public Dictionary<FTK_weaponStats2.SkillType, CharacterStats.CurseType> m_SkillCurseAssociation = new Dictionary<FTK_weaponStats2.SkillType, CharacterStats.CurseType>
	{
		{ FTK_weaponStats2.SkillType.toughness, CharacterStats.CurseType.Feeble },
		{ FTK_weaponStats2.SkillType.fortitude, CharacterStats.CurseType.Foolish },
		{ FTK_weaponStats2.SkillType.awareness, CharacterStats.CurseType.Blind },
		{ FTK_weaponStats2.SkillType.vitality, CharacterStats.CurseType.Unwell },
		{ FTK_weaponStats2.SkillType.quickness, CharacterStats.CurseType.Lethargic },
		{ FTK_weaponStats2.SkillType.talent, CharacterStats.CurseType.Clumsy },
		{ FTK_weaponStats2.SkillType.luck, CharacterStats.CurseType.Unlucky },
	};
	// The message alert (a title and a line), each shown m_MessageAlertTime seconds in turn.
	public GameObject m_MessageAlert;
	public Text m_MessageAlertTitle;
	public Text m_MessageAlertText;
	public float m_MessageAlertTime = 3f;
	[NonSerialized]
	public List<string[]> m_MessageAlertQueue = new List<string[]>();
	[NonSerialized]
	public bool m_PointerOverUI;

	bool m_IsModal;
	Coroutine m_ScreenFadeRoutine;
	Coroutine m_MessageAlertRoutine;

	/// <summary>A message (a quest or story step) holds the HUD.</summary>
	public bool IsModal
	{
		get { return m_IsModal; }
		set { m_IsModal = value; }
	}

	void Awake()
	{
		gInstance = this;
	}

	public void OnPointerEnter(PointerEventData _eventData)
	{
		m_PointerOverUI = true;
	}

	public void OnPointerExit(PointerEventData _eventData)
	{
		m_PointerOverUI = false;
	}

	public static bool IsMouseOverUI()
	{
		return Instance != null && Instance.m_PointerOverUI;
	}

	/// <summary>Text in the given colour; _isBad also sets it in bold (the key words of a message).</summary>
	public static string GetKeyInfoRichText(Color _color, bool _isBad, params string[] _text)
	{
		string text = string.Concat(_text);
		if (_isBad)
		{
			text = "<b>" + text + "</b>";
		}
		Color32 c = _color;
		return string.Format("<color=#{0:X2}{1:X2}{2:X2}>{3}</color>", c.r, c.g, c.b, text);
	}

	/// <summary>"label +N" / "label -N" for one end-of-turn health change, in the colour of its cause.</summary>
	public static string GetCharacterEndTurnHealthModDisplay(string _label, int _mod, Color _color)
	{
		string value = (_mod > 0 ? "+" : string.Empty) + _mod;
		if (!string.IsNullOrEmpty(_label))
		{
			value = _label + " " + value;
		}
		return GetKeyInfoRichText(_color, false, value);
	}

	/// <summary>The chance of a perfect roll (in gold, as a percent) followed by what a perfect roll does.</summary>
	public static string GetPerfectDescriptionFormatted(float _chance, string _description)
	{
		string percent = FTKUtil.RoundToInt(_chance * 100f) + "%";
		return GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_Gold, true, percent) + " " + _description;
	}

	/// <summary>A portrait message's text, then the objective and its description, each on its own lines when given.</summary>
	public static string GetPortraitMessageObjectiveString(string _message, string _objective, string _description)
	{
		string text = _message;
		if (!string.IsNullOrEmpty(_objective))
		{
			text += "\n\n" + _objective;
		}
		if (!string.IsNullOrEmpty(_description))
		{
			text += "\n" + _description;
		}
		return text;
	}

	/// <summary>
	/// How a price shows for _cow: grey (italic) while only looking, the bad-stat colour when the character can't
	/// afford it (a sale is always shown plain), white otherwise.
	/// </summary>
	public static CostTextDisplay GetCostDisplay(CharacterOverworld _cow, int _cost, bool _grey, bool _selling = false)
	{
		CostTextDisplay display = new CostTextDisplay();
		display.m_Color = Color.white;
		display.m_Style = FontStyle.Normal;
		if (_grey)
		{
			display.m_Color = Color.gray;
			display.m_Style = FontStyle.Italic;
		}
		else if (!_selling && !_cow.m_CharacterStats.CanAfford(_cost))
		{
			display.m_Color = VisualParams.Instance.m_ColorTints.m_BadStatColor;
		}
		return display;
	}

	/// <summary>
	/// Runs the fade steps one after the other on m_InGameFade in _color; each step continues its ContinueFSM
	/// when done. _hideWhenDone turns the fade off after the last step. A new fade replaces a running one.
	/// </summary>
	public void ScreenFade(Color _color, ScreenFadeInfo[] _infos, bool _hideWhenDone)
	{
		if (m_ScreenFadeRoutine != null)
		{
			StopCoroutine(m_ScreenFadeRoutine);
		}
		m_ScreenFadeRoutine = StartCoroutine(ScreenFadeSteps(_color, _infos, _hideWhenDone));
	}

	IEnumerator ScreenFadeSteps(Color _color, ScreenFadeInfo[] _infos, bool _hideWhenDone)
	{
		m_InGameFade.gameObject.SetActive(true);
		foreach (ScreenFadeInfo info in _infos)
		{
			float t = 0f;
			while (t < info.m_Time)
			{
				SetFadeAlpha(_color, Mathf.Lerp(info.m_From, info.m_To, t / info.m_Time));
				yield return null;
				t += Time.deltaTime;
			}
			SetFadeAlpha(_color, info.m_To);
			if (info.m_ContinueFSM != null)
			{
				info.m_ContinueFSM.Continue(null);
			}
		}
		if (_hideWhenDone)
		{
			m_InGameFade.gameObject.SetActive(false);
		}
		m_ScreenFadeRoutine = null;
	}

	void SetFadeAlpha(Color _color, float _alpha)
	{
		_color.a = _alpha;
		m_InGameFade.color = _color;
	}

	/// <summary>Shows a message alert: _lines[0] is the title, _lines[1] the message. Alerts show one at a time.</summary>
	public void DisplayMessageAlert(string[] _lines)
	{
		m_MessageAlertQueue.Add(_lines);
		if (m_MessageAlertRoutine == null)
		{
			m_MessageAlertRoutine = StartCoroutine(ShowMessageAlerts());
		}
	}

	IEnumerator ShowMessageAlerts()
	{
		while (m_MessageAlertQueue.Count > 0)
		{
			string[] lines = m_MessageAlertQueue[0];
			if (m_MessageAlertTitle)
			{
				m_MessageAlertTitle.text = lines[0];
			}
			if (m_MessageAlertText)
			{
				m_MessageAlertText.text = lines.Length > 1 ? lines[1] : string.Empty;
			}
			if (m_MessageAlert)
			{
				m_MessageAlert.SetActive(true);
			}
			yield return new WaitForSeconds(m_MessageAlertTime);
			m_MessageAlertQueue.RemoveAt(0);
		}
		if (m_MessageAlert)
		{
			m_MessageAlert.SetActive(false);
		}
		m_MessageAlertRoutine = null;
	}

	/// <summary>The End Turn button can be pressed only when _enable and _cow is the local player's character.</summary>
	public void EnableEndTurnButton(bool _enable, CharacterOverworld _cow)
	{
		uiEndTurnButton.Instance.interactable = _enable && _cow.IsOwner;
	}

	/// <summary>The UI takes mouse input only while the current character plays with the mouse.</summary>
	public void UpdatePlayerMouseInputStatus()
	{
		FTKInput.Instance.m_StandaloneInputModule.allowMouseInput = GameLogic.Instance.GetCurrentCOW().m_IsUseMouse;
	}

	/// <summary>The picture of a slot result (by name, e.g. "deadslot"); none when the scene has no picture for it.</summary>
	public Sprite GetSlotIconSprite(string _slot)
	{
		Sprite sprite;
		m_SlotIcons.TryGetValue(_slot, out sprite);
		return sprite;
	}

	public void EnablePortraitMessage(FTK_talkingHead.ID _talker, string _text, Action _closeCallback, float _delay, Sprite _portrait, string _sound, bool _closeOnClick, bool _enableButton)
	{
		m_PortraitMessage.Show(_talker, _text, _closeCallback, _delay, _portrait, _sound, _closeOnClick, _enableButton);
	}

	/// <summary>Scrolls _scrollRect so that _item (a child of _content) is in view.</summary>
	public void CheckItemInScrollRect(Transform _item, ScrollRect _scrollRect, Transform _content)
	{
		int count = _content.childCount;
		if (count > 1)
		{
			_scrollRect.verticalNormalizedPosition = 1f - (float)_item.GetSiblingIndex() / (count - 1);
		}
	}
}

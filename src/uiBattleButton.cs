using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One button of the combat action bar (uiBattleStanceButtons). Pointing at it previews the action in the info
/// panel; a click commits the action its type stands for.
/// </summary>
public class uiBattleButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public enum BattleButtonType
	{
		flee,
		equiprandom,
		partyheal,
		attack,
		shieldtaunt,
		proficiency
	}

	public Button m_Button;
	public FTKSelectable m_Selectable;
	public BattleButtonType m_ButtonType;

	void Awake()
	{
		if (m_Button == null)
		{
			m_Button = GetComponent<Button>();
		}
		if (m_Selectable == null)
		{
			m_Selectable = GetComponent<FTKSelectable>();
		}
		if (m_Button)
		{
			m_Button.onClick.AddListener(OnClick);
		}
	}

	uiBattleStanceButtons GetBar()
	{
		return GetComponentInParent<uiBattleStanceButtons>();
	}

	public void OnPointerEnter(PointerEventData _eventData)
	{
		GetBar().DisplayBattleActionInfo(this, true);
	}

	public void OnPointerExit(PointerEventData _eventData)
	{
		GetBar().DisplayBattleActionInfo(this, false);
	}

	/// <summary>
	/// Commits the action of this button's type on the bar it belongs to.
	/// </summary>
	public void OnClick()
	{
		uiBattleStanceButtons bar = GetBar();
		switch (m_ButtonType)
		{
			case BattleButtonType.flee:
				bar.EngageFlee();
				break;
			case BattleButtonType.equiprandom:
				bar.EngageEquipRandom();
				break;
			case BattleButtonType.partyheal:
				bar.EngagePartyHeal();
				break;
			case BattleButtonType.attack:
				bar.Attack();
				break;
			case BattleButtonType.shieldtaunt:
				bar.EngageShieldTaunt();
				break;
			case BattleButtonType.proficiency:
				bar.AttackProficiency(this);
				break;
		}
	}
}

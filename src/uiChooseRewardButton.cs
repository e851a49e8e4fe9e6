using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One option of the choose-reward menu: shows the option's text and, when clicked, calls the menu's
/// method named in the option (m_Info.m_Func) with itself. Focusing a town-respawn option shows that
/// town (SelectTownRespawn).
/// </summary>
public class uiChooseRewardButton : uiFTKButton
{
	public Text m_Text;
	[System.NonSerialized]
	public FTKInputFocus m_InputFocus;
	[System.NonSerialized]
	public uiChooseRewardMenu.RewardButtonInfo m_Info;
	[System.NonSerialized]
	public uiChooseRewardMenu m_Owner;

	public void InitializeButton(uiChooseRewardMenu.RewardButtonInfo _info, uiChooseRewardMenu _owner)
	{
		m_Info = _info;
		m_Owner = _owner;
		if (m_Text == null)
		{
			m_Text = GetComponentInChildren<Text>();
		}
		if (m_Text)
		{
			m_Text.text = _info.m_Display;
		}
		AssignButtonClickAction(OnClick);
		m_OnSelect = OnSelected;
	}

	void OnClick()
	{
		if (m_Info.m_ClickSound != null && m_Info.m_ClickSound.m_EventID != 0)
		{
			AudioManager.Instance.AudioEvent(m_Info.m_ClickSound, null);
		}
		MethodInfo mi = typeof(uiChooseRewardMenu).GetMethod(m_Info.m_Func, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		mi.Invoke(m_Owner, new object[] { this });
	}

	void OnSelected()
	{
		if (m_Info.m_RewardType == uiChooseRewardMenu.RewardType.TownRespawn)
		{
			m_Owner.SelectTownRespawn(this);
		}
	}
}

using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry (button) of the location menu: the POI method it runs and whether it can be clicked.
/// </summary>
public class uiLocationMenuEntry : MonoBehaviour
{
	public MethodInfo m_MethodInfo;
	public Button m_Button;
	public Text m_Text;
	public uiLocationMenuDisplay m_Owner;

	public void Initialize(uiLocationMenuDisplay _owner, MethodInfo _method)
	{
		m_Owner = _owner;
		m_MethodInfo = _method;
		m_Text = gameObject.AddComponent<Text>();
		// The label key is composed from the method; a key the menu table lacks shows as itself.
		string key = "STR_" + _method.Name;
		m_Text.text = FTKHub.Localized<Google2u.TextMenu>(key) ?? key;
		m_Button = gameObject.AddComponent<Button>();
		m_Button.onClick.AddListener(OnClick);
	}

	public bool IsEnabled()
	{
		return m_Button.interactable;
	}

	public void DisableButton()
	{
		m_Button.interactable = false;
		m_Text.color = Color.gray;
	}

	void OnClick()
	{
		m_Owner.OnEntryClicked(this);
	}
}

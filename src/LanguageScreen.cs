/*
 * Language picker submenu: choosing a different language saves it to FTKHub and PlayerPrefs, stops
 * all audio and reloads the main scene so the text is rebuilt, while choosing the current language
 * or cancelling only closes the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageScreen : FTKInputFocus
{
    void Awake()
    {
        m_IsOptionSubMenu = true;
        m_Cancel = OnCloseButton;
    }

    public override void OnSetFocus()
    {
        base.OnSetFocus();
        this.gameObject.SetActive(true);
    }

    public void OnButton(LanguageButton _lb)
    {
        if (_lb.m_LanguageCode != FTKHub.Instance.m_Language)
        {
            FTKHub.Instance.m_Language = _lb.m_LanguageCode;
            PlayerPrefs.SetString("Language", FTKHub.Instance.m_Language.ToString());

            // Sets the start screen's first-time flag before the scene reloads.
            uiStartGame.gIsFirstTime = true;

            // reload all localized text
            AudioManager.Instance.StopAllSound();
            SceneManager.LoadScene("FTK_main");
        }
        else
        {
            Close();
        }
    }
	
    public void OnCloseButton()
    {
        this.Close();
    }

    public override void OnClose()
    {
        this.gameObject.SetActive(false);
        base.OnClose();
    }
}

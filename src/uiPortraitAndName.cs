/*
 * Shows a character's HUD portrait texture and name, with an action-point badge in their color.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiPortraitAndName : MonoBehaviour
{
    public void Show(CharacterOverworld _cow)
    {
        base.gameObject.SetActive(true);
        this.m_RawImage.texture = _cow.m_UIPlayMainHud.m_Portrait.texture;
        this.m_PlayerName.text = _cow.m_CharacterStats.m_CharacterName;
        // The badge appears only on that character's turn and while they are not awaiting respawn.
        if (_cow.m_CharacterStats.m_IsMyTurn && !_cow.m_WaitForRespawn)
        {
            this.m_ActionPoint.Show(_cow.m_CharacterStats.m_ActionPoints, VisualParams.Instance.m_ColorTints.GetColorCorrect(_cow.m_CharacterStats.m_ColorMain));
        }
        else
        {
            this.m_ActionPoint.Hide();
        }
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }

    public RawImage m_RawImage;

    public Text m_PlayerName;

    public uiActionPoint m_ActionPoint;
}

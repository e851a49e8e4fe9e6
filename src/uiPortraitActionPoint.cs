/*
 * Shows a character's portrait with a gravestone while they wait to respawn, plus an optional
 * move-point badge. The portrait appears when the character is not visible or is scaled, when the
 * caller forces it, or when awaiting respawn. The badge count follows the same movement-slot rules
 * as the floating label.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiPortraitActionPoint : MonoBehaviour
{
    public void Show(Texture _t, bool _showAction, CharacterOverworld _cow, bool _alwaysShowPortrait = false)
    {
        this.m_Cow = _cow;
        this.m_Portrait.texture = _t;
        // A navigator scale other than one counts as a reason to show the portrait.
        bool active = !_cow.IsVisible() || _cow.m_Navigator.localScale != Vector3.one || _alwaysShowPortrait;
        base.gameObject.SetActive(active || _cow.m_WaitForRespawn);
        this.m_GraveStone.gameObject.SetActive(_cow.m_WaitForRespawn);
        if (_showAction)
        {
            // 0 before rolling starts, realm base slots (plus current success in the second phase)
            // while rolling, and the character's action points after the roll.
            int movePoints = 0;
            if (!FTKUI.Instance.m_MovementSlots.m_HasSlotRolled)
            {
                if (FTKUI.Instance.m_MovementSlots.m_SlotRolling)
                {
                    if (FTKUI.Instance.m_MovementSlots.m_SlotRolling2)
                    {
                        int baseSlots = GridEditor.FTK_realmDB.Get(this.m_Cow.m_HexLand.m_HexInfo.m_Realm).m_BaseSlots;
                        movePoints = FTKUI.Instance.m_MovementSlots.m_CurrentSuccess + baseSlots;
                    }
                    else
                    {
                        int baseSlots = GridEditor.FTK_realmDB.Get(this.m_Cow.m_HexLand.m_HexInfo.m_Realm).m_BaseSlots;
                        movePoints = baseSlots;
                    }
                }
            }
            else
            {
                movePoints = this.m_Cow.m_CharacterStats.m_ActionPoints;
            }
            // The badge is tinted with the current turn character's color, not necessarily _cow's.
            this.m_ActionPoint.Show(movePoints, VisualParams.Instance.m_ColorTints.GetColorCorrect(GameLogic.Instance.GetCurrentCOW().m_CharacterStats.m_ColorMain));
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

    public void OnClick()
    {
        this.m_Cow.SetCameraTarget(false);
    }

    public RawImage m_Portrait;

    public Image m_GraveStone;

    public uiActionPoint m_ActionPoint;

    [System.NonSerialized]
    public CharacterOverworld m_Cow;
}

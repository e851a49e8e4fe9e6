/*
 * Floats a move-point counter over a character on the overworld. Show picks the character,
 * defaulting to the current one, and decides whether the label appears at all. While active,
 * LateUpdate recomputes the count from the movement-slot state each frame and places the label
 * over the character in canvas space. It clamps the label to the canvas edges and lets it catch
 * clicks only while pinned to an edge.
 */
using System;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

public class uiActionPointLabel : MonoBehaviour
{
    /// <summary>
    /// Lazily located if Awake has not already registered the instance.
    /// </summary>
    public static uiActionPointLabel Instance
    {
        get
        {
            if (uiActionPointLabel.gActionPointLabel == null)
            {
                uiActionPointLabel.gActionPointLabel = FindObjectOfType<uiActionPointLabel>();
            }
            return uiActionPointLabel.gActionPointLabel;
        }
    }

    public void OnClick()
    {
        // Points the camera at the tracked character.
        this.m_Cow.SetCameraTarget(false);
    }

    private void Awake()
    {
        uiActionPointLabel.gActionPointLabel = this;
        this.m_CanvasGroup = GetComponent<CanvasGroup>();
        // Hidden at startup; Show must assign m_Cow before LateUpdate runs, which happens only
        // while active.
        this.Hide();
    }

    public void Show(CharacterOverworld _cow = null)
    {
        if (_cow)
        {
            this.m_Cow = _cow;
        }
        else
        {
            this.m_Cow = GameLogic.Instance.GetCurrentCOW();
        }
        // Shown when the character has no hex, when the hex has neither a POI nor an air POI, or
        // when it has no portrait holder; otherwise the label stays hidden.
        if (!this.m_Cow.m_HexLand || (!this.m_Cow.m_HexLand.m_POI && !this.m_Cow.m_HexLand.m_AirPOI) || !this.m_Cow.m_HexLand.m_PortraitHolder)
        {
            base.gameObject.SetActive(true);
            this.m_DisplayRoot.gameObject.SetActive(true);
            this.m_DisplayRoot.GetComponent<Image>().color = VisualParams.Instance.m_ColorTints.GetColorCorrect(this.m_Cow.m_CharacterStats.m_ColorMain);
            base.transform.localScale = Vector3.one;
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }

    private void LateUpdate()
    {
        // Before a roll it stays 0 until rolling starts. During rolling it is the realm's base
        // slots, plus m_CurrentSuccess in the second phase: base 3 and success 2 show 5. After the
        // roll it is the character's action points.
        int movePoints = 0;
        if (!FTKUI.Instance.m_MovementSlots.m_HasSlotRolled)
        {
            if (FTKUI.Instance.m_MovementSlots.m_SlotRolling)
            {
                if (FTKUI.Instance.m_MovementSlots.m_SlotRolling2)
                {
                    int baseSlots = FTK_realmDB.Get(this.m_Cow.m_HexLand.m_HexInfo.m_Realm).m_BaseSlots;
                    movePoints = FTKUI.Instance.m_MovementSlots.m_CurrentSuccess + baseSlots;
                }
                else
                {
                    int baseSlots = FTK_realmDB.Get(this.m_Cow.m_HexLand.m_HexInfo.m_Realm).m_BaseSlots;
                    movePoints = baseSlots;
                }
            }
        }
        else
        {
            movePoints = this.m_Cow.m_CharacterStats.m_ActionPoints;
        }
        this.m_ActionPointText.text = movePoints.ToString();
        // The point above the character is projected to viewport space and mapped to canvas
        // coordinates centered on zero: viewport x 0.75 on a 1920-wide canvas gives 1440 - 960 =
        // 480.
        Vector3 position = this.m_Cow.transform.position + new Vector3(0f, this.m_HeightOffset, this.m_ZOffset * OverworldCamera.Instance.NormalizedHeight());
        Vector3 viewportPoint = FTKHub.Instance.m_OverworldCamera.WorldToViewportPoint(position);
        Vector3 canvasPosition = Vector3.zero;
        canvasPosition.x = FTKUI.Instance.m_MainCanvas.rect.width * viewportPoint.x - FTKUI.Instance.m_MainCanvas.rect.width / 2f;
        canvasPosition.y = FTKUI.Instance.m_MainCanvas.rect.height * viewportPoint.y - FTKUI.Instance.m_MainCanvas.rect.height / 2f;
        canvasPosition.z = 0f;
        float halfWidth = FTKUI.Instance.m_MainCanvas.rect.width * 0.5f;
        float halfHeight = FTKUI.Instance.m_MainCanvas.rect.height * 0.5f;
        bool clampedX = false;
        bool clampedY = false;
        // The boundary vectors' x is the right or top margin and y the left or bottom margin.
        if (canvasPosition.x > halfWidth - VisualParams.Instance.m_ActionPointHBoundary.x)
        {
            clampedX = true;
            canvasPosition.x = halfWidth - VisualParams.Instance.m_ActionPointHBoundary.x;
        }
        else if (canvasPosition.x < -halfWidth + VisualParams.Instance.m_ActionPointHBoundary.y)
        {
            clampedX = true;
            canvasPosition.x = -halfWidth + VisualParams.Instance.m_ActionPointHBoundary.y;
        }
        if (canvasPosition.y > halfHeight - VisualParams.Instance.m_ActionPointVBoundary.x)
        {
            clampedY = true;
            canvasPosition.y = halfHeight - VisualParams.Instance.m_ActionPointVBoundary.x;
        }
        else if (canvasPosition.y < -halfHeight + VisualParams.Instance.m_ActionPointVBoundary.y)
        {
            clampedY = true;
            canvasPosition.y = -halfHeight + VisualParams.Instance.m_ActionPointVBoundary.y;
        }
        // Raycasts are blocked, so OnClick can fire, only while the label is pinned to an edge.
        if (clampedX || clampedY)
        {
            this.m_CanvasGroup.blocksRaycasts = true;
        }
        else
        {
            this.m_CanvasGroup.blocksRaycasts = false;
        }
        base.transform.localPosition = canvasPosition;
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }

    public Text m_ActionPointText;

    [NonSerialized]
    private CanvasGroup m_CanvasGroup;

    private CharacterOverworld m_Cow;

    public RectTransform m_DisplayRoot;

    public int m_LeftPaddingPortraitOn;

    public int m_LeftPaddingPortraitOff;

    public float m_HeightOffset;

    public float m_ZOffset;

    public float m_GroupArrowHO;

    public float m_GroupArrowZO;

    public float m_ArrowNameTagHO;

    public float m_ArrowNameTagZO;

    private static uiActionPointLabel gActionPointLabel;
}

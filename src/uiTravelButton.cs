/*
 * A single fast-travel destination button. Initialize stores the owner menu, the destination
 * index, the cost and whether it is usable, and gives both texts the same colour and style. A
 * click asks the owner to travel only when the button was marked usable, and selecting or
 * deselecting the button shows or hides its highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiTravelButton : uiFTKButton {

    public Image m_HighLight;
    public Text m_LocationText;
    public Text m_PriceText;

    private bool m_CanUse;
    [System.NonSerialized]
    public uiFastTravelMenu m_Owner;
    [System.NonSerialized]
    public int m_LocationIndex;
    [System.NonSerialized]
    public int m_Cost;

    /// <summary>
    /// Starts with the highlight hidden and wires the click and selection handlers.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        SetHighLight(false);
        m_OnSelect = OnSelect;
        AssignButtonClickAction(OnLeftClick);
        m_OnDeselect = OnDeselect;
    }

    public void Initialize(uiFastTravelMenu _owner, bool _canUse, string _locationDisplay, int _locationIndex, int _cost, Color _displayColor, FontStyle _fontStyle)
    {
        m_CanUse = _canUse;
        m_Owner = _owner;
        m_Cost = _cost;
        m_LocationIndex = _locationIndex;

        m_LocationText.text = _locationDisplay;
        m_LocationText.color = _displayColor;
        m_LocationText.fontStyle = _fontStyle;

        m_PriceText.text = _cost.ToString();
        m_PriceText.color = _displayColor;
        m_PriceText.fontStyle = _fontStyle;
    }

    /// <summary>
    /// The highlight image is optional, and this does nothing when it is not assigned.
    /// </summary>
    public void SetHighLight(bool _on)
    {
        if (m_HighLight)
        {
            m_HighLight.gameObject.SetActive(_on);
        }
    }

    /// <summary>
    /// Clicks on an unusable destination are ignored.
    /// </summary>
    void OnLeftClick()
    {
        if (m_CanUse)
        {
            m_Owner.PlayerFastTravel(m_LocationIndex, m_Cost);
        }
    }

    void OnSelect()
    {
        SetHighLight(true);
    }

    void OnDeselect()
    {
        SetHighLight(false);
    }

}

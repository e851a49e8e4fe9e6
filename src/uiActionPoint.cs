/*
 * A small badge that shows a number on a tinted image. Awake caches its RectTransform and starting
 * local position; Show activates it with a point count and color, and Hide deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiActionPoint : MonoBehaviour
{
    public RectTransform m_ActionPointRoot;
    public Text m_ActionPointText;

    [System.NonSerialized]
    public Vector2 m_StartPos;

    [System.NonSerialized]
    public RectTransform m_RectTransform;

    private void Awake()
    {
        this.m_RectTransform = base.GetComponent<RectTransform>();
        this.m_StartPos.x = this.m_RectTransform.localPosition.x;
        this.m_StartPos.y = this.m_RectTransform.localPosition.y;
    }

    public void Show(int _point, Color _color)
    {
        base.gameObject.SetActive(true);
        this.m_ActionPointText.text = _point.ToString();
        base.GetComponent<Image>().color = _color;
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }
}

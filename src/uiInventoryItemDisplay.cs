using System.Collections;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The item card (FTKUI.m_ItemCardDisplay): shows one item for a character, next to the UI element that
/// asked for it (m_LastOwner). Close fades it out over m_FadeTime; CloseImmediately hides it at once.
/// </summary>
public class uiInventoryItemDisplay : MonoBehaviour
{
	public Text m_ItemName;
	public CanvasGroup m_CanvasGroup;
	public float m_FadeTime = 0.2f;
	public Transform m_LastOwner;
	public CharacterOverworld m_Cow;
	public uiItemDetail.Mode m_Mode;
	FTK_itembase.ID m_CurrentItem = FTK_itembase.ID.None;

	public void Show(FTK_itembase.ID _item, Transform _owner, CharacterOverworld _cow, uiItemDetail.Mode _mode)
	{
		StopAllCoroutines();
		m_CurrentItem = _item;
		m_LastOwner = _owner;
		m_Cow = _cow;
		m_Mode = _mode;
		if (m_ItemName)
		{
			m_ItemName.text = FTKHub.Instance.GetItemDisplayName(_item);
		}
		if (m_CanvasGroup)
		{
			m_CanvasGroup.alpha = 1f;
		}
		gameObject.SetActive(true);
	}

	public FTK_itembase.ID GetCurrentItemID()
	{
		return m_CurrentItem;
	}

	public void Close()
	{
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(FadeOut());
		}
	}

	IEnumerator FadeOut()
	{
		float t = 0f;
		while (m_CanvasGroup && t < m_FadeTime)
		{
			m_CanvasGroup.alpha = 1f - t / m_FadeTime;
			yield return null;
			t += Time.deltaTime;
		}
		CloseImmediately();
	}

	public void CloseImmediately()
	{
		StopAllCoroutines();
		m_LastOwner = null;
		m_CurrentItem = FTK_itembase.ID.None;
		gameObject.SetActive(false);
	}
}

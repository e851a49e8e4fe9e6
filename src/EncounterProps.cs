using System.Collections;
using UnityEngine;

/// <summary>
/// A prop of a dungeon encounter that can be opened (a chest). Open plays its "Open" animation; when the
/// animation time has passed, m_OpenFinishedCallback runs.
/// </summary>
public class EncounterProps : MonoBehaviour
{
	public delegate void OpenFinishedCallback();

	public OpenFinishedCallback m_OpenFinishedCallback;
	public Animator m_Animator;
	public float m_OpenTime = 1f;
	public string m_OpenSound = string.Empty;
	[System.NonSerialized]
	public bool m_IsOpen;

	public void Open()
	{
		if (m_Animator == null)
		{
			m_Animator = GetComponentInChildren<Animator>();
		}
		if (m_Animator)
		{
			m_Animator.SetTrigger("Open");
		}
		if (!string.IsNullOrEmpty(m_OpenSound))
		{
			AudioManager.Instance.AudioEvent(m_OpenSound, gameObject);
		}
		StartCoroutine(OpenSequence());
	}

	IEnumerator OpenSequence()
	{
		yield return new WaitForSeconds(m_OpenTime);
		m_IsOpen = true;
		if (m_OpenFinishedCallback != null)
		{
			m_OpenFinishedCallback();
		}
	}
}

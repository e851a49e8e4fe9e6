/*
 * Forwards Unity's OnWillRenderObject callback to the assigned CharacterEventListener.
 */
using UnityEngine;

public class WillRenderNotifier : MonoBehaviour
{
	public CharacterEventListener m_Avatar;

	void OnWillRenderObject()
	{
		m_Avatar.OnWillRenderObject();
	}
}

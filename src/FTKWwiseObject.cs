/*
 * Each frame, copies the followed transform's position, if one is set, onto this object.
 */
using UnityEngine;

public class FTKWwiseObject : MonoBehaviour
{
	public Transform m_FollowObject;

	private void Update()
	{
		if (m_FollowObject)
		{
			base.transform.position = m_FollowObject.transform.position;
		}
	}
}

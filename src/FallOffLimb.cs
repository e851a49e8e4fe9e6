/*
 * Breaks a limb off a skinned model. Awake hides the limb's rigidbody pieces and finds a renderer
 * if none is assigned. FallOff swaps one material slot for the invisible material and activates
 * the pieces. It then pushes each piece away from their shared center, blended with the strike
 * direction, and hides an optional object.
 */
using UnityEngine;

public class FallOffLimb : MonoBehaviour
{
	public SkinnedMeshRenderer m_Renderer;

	public int m_FallOffMaterialIndex;

	public Material m_InvisibleMaterial;

	public Transform m_HideWhenFallOff;

	public Rigidbody[] m_Rigidbodies;

	public void Awake()
	{
		foreach (Rigidbody rigidbody in m_Rigidbodies)
		{
			rigidbody.gameObject.SetActive(false);
		}
		if (m_Renderer == null)
		{
			m_Renderer = GetComponentInChildren<SkinnedMeshRenderer>();
		}
		if (m_Renderer == null)
		{
			Debug.LogError("FallOffLimb - no SkinnedMeshRenderer");
		}
	}

	public void FallOff(Vector3 _struckDir)
	{
		// Unity's materials getter returns a copied array, so the edited array must be assigned
		// back.
		Material[] materials = m_Renderer.materials;
		materials[m_FallOffMaterialIndex] = m_InvisibleMaterial;
		m_Renderer.materials = materials;
		Vector3 center = Vector3.zero;
		foreach (Rigidbody rigidbody in m_Rigidbodies)
		{
			rigidbody.gameObject.SetActive(true);
			center += rigidbody.transform.position;
		}
		center /= m_Rigidbodies.Length;
		foreach (Rigidbody rigidbody in m_Rigidbodies)
		{
			// The push direction is the normalized sum of the outward direction and the strike
			// direction. VelocityChange applies it regardless of mass.
			Vector3 push = rigidbody.transform.position - center;
			push.Normalize();
			push += _struckDir;
			push.Normalize();
			rigidbody.AddForce(push * VisualParams.Instance.m_FallOffForce, ForceMode.VelocityChange);
		}
		if (m_HideWhenFallOff)
		{
			m_HideWhenFallOff.gameObject.SetActive(false);
		}
	}
}

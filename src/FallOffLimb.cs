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
		Rigidbody[] rigidbodies = m_Rigidbodies;
		foreach (Rigidbody rigidbody in rigidbodies)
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
		Material[] materials = m_Renderer.materials;
		materials[m_FallOffMaterialIndex] = m_InvisibleMaterial;
		m_Renderer.materials = materials;
		Vector3 vector = Vector3.zero;
		Rigidbody[] rigidbodies = m_Rigidbodies;
		foreach (Rigidbody rigidbody in rigidbodies)
		{
			rigidbody.gameObject.SetActive(true);
			vector += rigidbody.transform.position;
		}
		// Averages the rigidbody positions to get a center; with an empty array this divides by
		// zero.
		vector /= m_Rigidbodies.Length;
		Rigidbody[] rigidbodies2 = m_Rigidbodies;
		foreach (Rigidbody rigidbody2 in rigidbodies2)
		{
			// Each piece is pushed away from the center, biased toward the strike direction.
			// VelocityChange ignores mass.
			Vector3 vector2 = rigidbody2.transform.position - vector;
			vector2.Normalize();
			vector2 += _struckDir;
			vector2.Normalize();
			rigidbody2.AddForce(vector2 * VisualParams.Instance.m_FallOffForce, ForceMode.VelocityChange);
		}
		if ((bool)m_HideWhenFallOff)
		{
			m_HideWhenFallOff.gameObject.SetActive(false);
		}
	}
}

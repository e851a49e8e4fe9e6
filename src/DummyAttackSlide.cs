using UnityEngine;

/// <summary>
/// Sits on an enemy's diorama spot: where a melee attacker slides to when it attacks from there.
/// </summary>
public class DummyAttackSlide : MonoBehaviour
{
	public Transform m_SlideTarget;
	public float m_SlideTime = 0.25f;
}

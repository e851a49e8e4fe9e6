/*
 * Holds references to two Diorama prefabs and a mountain-top flag, all set in the inspector.
 */
using UnityEngine;

public class SceneDiorama : FullInspector.BaseBehavior
{
	public Diorama m_Prefab;

	public Diorama m_Prefab2;

	public bool m_HasMountainTop;
}

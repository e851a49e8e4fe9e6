using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Receives an animation's events (by name) and runs the action registered for the name.</summary>
public class AnimEventProxy : MonoBehaviour
{
	public Dictionary<string, Action> m_Events = new Dictionary<string, Action>();

	public void AnimEvent(string _name)
	{
		Action action;
		if (m_Events.TryGetValue(_name, out action))
		{
			action();
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets up the scene's singletons: on Awake every ISingleton component under this object and under
/// m_Objects (inactive ones included) gets InitializeSingleton(), which records the instance (and
/// may hide its object, as uiSystemDialog does).
/// </summary>
public class OnOffManager : MonoBehaviour
{
	public interface ISingleton
	{
		void InitializeSingleton();
	}

	public List<GameObject> m_Objects = new List<GameObject>();

	void Awake()
	{
		InitializeAll();
	}

	public void InitializeAll()
	{
		List<ISingleton> found = new List<ISingleton>(GetComponentsInChildren<ISingleton>(true));
		foreach (GameObject go in m_Objects)
		{
			if (go != null)
			{
				foreach (ISingleton s in go.GetComponentsInChildren<ISingleton>(true))
				{
					if (!found.Contains(s))
					{
						found.Add(s);
					}
				}
			}
		}
		foreach (ISingleton s in found)
		{
			s.InitializeSingleton();
		}
	}
}

/*
 * A scene singleton maps bundle names to FXBundle entries. Playing a bundle on a character
 * listener spawns a copy of each effect prefab at the listener's position and rotation, and
 * destroys each copy after m_FXLifeTime seconds. It also fires the bundle's sound when one is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named effect bundles ("Death", "DamagedHeavy", ...) played on a dummy: effect objects spawned at the dummy
/// and a sound.
/// </summary>
public class DefaultFXBundles : MonoBehaviour
{
	[Serializable]
	public class FXBundle
	{
		public List<GameObject> m_FX = new List<GameObject>();
		public string m_Sound = string.Empty;
		public float m_FXLifeTime = 2f;
		[NonSerialized]
		public int m_PlayCount;

		public void Play(CharacterEventListener _listener)
		{
			m_PlayCount++;
			foreach (GameObject fx in m_FX)
			{
				GameObject go = UnityEngine.Object.Instantiate(fx, _listener.transform.position, _listener.transform.rotation);
				UnityEngine.Object.Destroy(go, m_FXLifeTime);
			}
			if (!string.IsNullOrEmpty(m_Sound))
			{
				AudioManager.Instance.AudioEvent(m_Sound, _listener.gameObject);
			}
		}
	}

	static DefaultFXBundles gInstance;

	public static DefaultFXBundles Instance
	{
		get
		{
			// Falls back to a scene search when Awake has not yet stored the instance.
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<DefaultFXBundles>();
			}
			return gInstance;
		}
	}

	public Dictionary<string, FXBundle> m_FXBundles = new Dictionary<string, FXBundle>();

	void Awake()
	{
		gInstance = this;
	}
}

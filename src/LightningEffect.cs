using UnityEngine;

/// <summary>
/// A lightning bolt (WeatherManager.m_LightningPrefab): shown where it is spawned, it removes itself
/// after m_LifeTime seconds (the weather waits for that before the next bolt).
/// </summary>
public class LightningEffect : MonoBehaviour
{
	public float m_LifeTime = 1f;

	void Start()
	{
		Destroy(gameObject, m_LifeTime);
	}
}

using UnityEngine;

/// <summary>
/// What a hit looks and sounds like on a dummy: an effect object spawned at the dummy and a sound. The damage of
/// the last hit played is kept.
/// </summary>
public class HitEffect : MonoBehaviour
{
	public enum Flag
	{
		Normal
	}

	public GameObject m_FX;
	public string m_Sound = string.Empty;
	public float m_FXLifeTime = 2f;
	[System.NonSerialized]
	public int m_PlayCount;
	[System.NonSerialized]
	public DummyDamageInfo m_LastDamage;

	public void Play(CharacterEventListener _listener, DummyDamageInfo _damage, Flag _flag, bool _critical)
	{
		m_PlayCount++;
		m_LastDamage = _damage;
		if (m_FX)
		{
			GameObject fx = Instantiate(m_FX, _listener.transform.position, _listener.transform.rotation);
			Destroy(fx, m_FXLifeTime);
		}
		if (!string.IsNullOrEmpty(m_Sound))
		{
			AudioManager.Instance.AudioEvent(m_Sound, _listener.gameObject);
		}
	}
}

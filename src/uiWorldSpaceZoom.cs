using UnityEngine;

/// <summary>
/// Zooms a world-space menu in each time it is shown; when the zoom is done, the IWorldSpaceZoom components on the same
/// object hear ZoomInFinished.
/// </summary>
public class uiWorldSpaceZoom : MonoBehaviour
{
	public interface IWorldSpaceZoom
	{
		void ZoomInFinished();
	}

	public float m_ZoomTime = 0.25f;
	float m_Timer = -1f;

	void OnEnable()
	{
		ZoomIn();
	}

	public void ZoomIn()
	{
		m_Timer = m_ZoomTime;
		transform.localScale = Vector3.zero;
	}

	void Update()
	{
		if (m_Timer < 0f)
		{
			return;
		}
		m_Timer -= Time.deltaTime;
		transform.localScale = Vector3.one * Mathf.Clamp01(1f - m_Timer / m_ZoomTime);
		if (m_Timer <= 0f)
		{
			m_Timer = -1f;
			foreach (IWorldSpaceZoom z in GetComponents<IWorldSpaceZoom>())
			{
				z.ZoomInFinished();
			}
		}
	}
}

/*
 * Each LateUpdate, pins a health bar over an overworld boat. It fills the bar from the boat's
 * health ratio and projects a point m_HeightOffset above the boat into the overworld camera's
 * viewport. It then shrinks the bar with camera distance and moves it to matching main-canvas
 * coordinates. While no boat is assigned, nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiBoatHealthOW : MonoBehaviour
{
	public float m_HeightOffset;

	public uiTransitionBar m_HealthBar;

	public float m_Size = 1f;

	public MiniHexBoat m_Boat;

	private RectTransform m_RectTransform;

	public virtual void Start()
	{
		m_RectTransform = base.GetComponent<RectTransform>();
	}

	public Vector3 GetWorldPos()
	{
		return m_Boat.transform.position + new Vector3(0f, 0f, 0f);
	}

	public virtual void LateUpdate()
	{
		if (m_Boat)
		{
			m_HealthBar.SetValue(m_Boat.m_Health / m_Boat.m_FullHealth);
			float heightOffset = m_HeightOffset;
			Vector3 worldPos = m_Boat.transform.position + new Vector3(0f, heightOffset, 0f);
			Vector3 viewportPos = FTKHub.Instance.m_OverworldCamera.WorldToViewportPoint(worldPos);
			// Scale falls off inversely with distance, so size 1 at 20 units gives 0.05.
			float scale = m_Size / (worldPos - OverworldCamera.Instance.transform.position).magnitude;
			m_RectTransform.localScale = new Vector3(scale, scale, scale);
			Vector3 localPos = Vector3.zero;
			// Maps viewport 0..1 to a canvas-centred origin: on a 1920-wide canvas, x 0.5 gives 0
			// and x 1 gives 960.
			localPos.x = FTKUI.Instance.m_MainCanvas.rect.width * viewportPos.x - FTKUI.Instance.m_MainCanvas.rect.width / 2f;
			localPos.y = FTKUI.Instance.m_MainCanvas.rect.height * viewportPos.y - FTKUI.Instance.m_MainCanvas.rect.height / 2f;
			localPos.z = 0f;
			m_RectTransform.localPosition = localPos;
		}
	}
}

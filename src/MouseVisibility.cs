/*
 * Hides the system cursor after a stretch of mouse inactivity and shows it again on activity. Each
 * frame, Update compares the mouse position with last frame's and checks the buttons, resetting a
 * countdown and re-enabling mouse input on activity.
 */
using System;
using UnityEngine;

public class MouseVisibility : MonoBehaviour
{
	public float m_HideMouseTime = 5f;

	private float m_Timer;

	private Vector2 m_MousePos;

	[NonSerialized]
	public bool m_MouseMoved;

	private static MouseVisibility gInstance;

	public static MouseVisibility Instance
	{
		get
		{
			if (gInstance == null)
			{
				// Cached after the first successful search; stays null, and is searched again,
				// while none exists.
				gInstance = FindObjectOfType<MouseVisibility>();
			}
			return gInstance;
		}
	}

	private void Start()
	{
		m_MousePos = Input.mousePosition;
		m_Timer = m_HideMouseTime;
	}

	private void Update()
	{
		Vector2 vector = Input.mousePosition;
		// Controller cursor mode counts as activity, so the cursor never hides while it is on.
		if (FTKInput.Instance.m_ControllerCursorMode || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) || m_MousePos.x != vector.x || m_MousePos.y != vector.y)
		{
			m_MouseMoved = true;
			m_Timer = m_HideMouseTime;
			if (!Cursor.visible)
			{
				Cursor.visible = true;
			}
			FTKInput.Instance.m_StandaloneInputModule.allowMouseInput = true;
		}
		else
		{
			m_MouseMoved = false;
			m_Timer -= Time.deltaTime;
			// With the default 5, the cursor hides on the first idle frame after about 5 seconds
			// without input.
			if (m_Timer <= 0f && Cursor.visible)
			{
				Cursor.visible = false;
			}
		}
		m_MousePos = vector;
	}

	public void ShowMouseCursor(bool _v)
	{
		Cursor.visible = _v;
	}

	public bool IsMouseVisible()
	{
		return Cursor.visible;
	}
}

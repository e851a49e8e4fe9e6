/*
 * Saves each frame from the main camera as a numbered PNG while m_StartCapture is set. On the
 * first frame of a capture it caps Time.maximumDeltaTime at one frame of m_FPS and makes sure the
 * readback texture matches the set size.
 */
using System;
using System.IO;
using UnityEngine;

public class CaptureFrame : MonoBehaviour
{
	public bool m_StartCapture;

	public int m_Width = 640;

	public int m_Height = 480;

	public string m_SavePath = string.Empty;

	public int m_FPS = 30;

	private bool m_StartCapturePrev;

	private int frameNo;

	private Texture2D m_ScreenTexture;

	[NonSerialized]
	public RenderTexture m_RenderTexture;

	private void Awake()
	{
		m_RenderTexture = new RenderTexture(m_Width, m_Height, 24);
		m_StartCapturePrev = false;
		frameNo = 0;
	}

	private void LateUpdate()
	{
		if (m_StartCapture)
		{
			if (!m_StartCapturePrev)
			{
				// For example, m_FPS 30 caps the frame delta at about 0.033 seconds.
				Time.maximumDeltaTime = 1f / m_FPS;
				m_StartCapturePrev = true;
				if (m_ScreenTexture == null || m_ScreenTexture.width != m_Width || m_ScreenTexture.height != m_Height)
				{
					m_ScreenTexture = new Texture2D(m_Width, m_Height, TextureFormat.RGB24, false);
				}
			}
			Camera main = Camera.main;
			if (main == null)
			{
				UnityEngine.Debug.Log("No camera");
				return;
			}
			// The camera's own target is put back right after the render, so normal display is
			// unchanged.
			RenderTexture targetTexture = main.targetTexture;
			main.targetTexture = m_RenderTexture;
			main.Render();
			main.targetTexture = targetTexture;
			targetTexture = RenderTexture.active;
			RenderTexture.active = m_RenderTexture;
			// ReadPixels copies from RenderTexture.active, so the capture texture is made active
			// first and the previous one restored after.
			m_ScreenTexture.ReadPixels(new Rect(0f, 0f, m_Width, m_Height), 0, 0);
			RenderTexture.active = targetTexture;
			byte[] bytes = m_ScreenTexture.EncodeToPNG();
			// Frame 7 becomes "a0007.png" in m_SavePath, one folder above the data path.
			string text = frameNo.ToString("0000");
			File.WriteAllBytes(Application.dataPath + "/../" + m_SavePath + "/a" + text + ".png", bytes);
			frameNo++;
		}
		else
		{
			m_StartCapturePrev = false;
		}
	}
}

/*
 * Hands out offscreen cameras, one per name and size, creating one from the prefab the first time
 * a key is asked for. Instance finds the scene's manager lazily.
 */
using GridEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OffscreenCamManager : MonoBehaviour
{
	public OffscreenCamera m_OffscreenCameraPrefab;

	private List<OffscreenCamera> m_Cameras;

	private Dictionary<string, OffscreenCamera> m_CameraTable;

	private static OffscreenCamManager gInstance;

	public static OffscreenCamManager Instance
	{
		get
		{
			if (OffscreenCamManager.gInstance == null)
			{
				OffscreenCamManager.gInstance = UnityEngine.Object.FindObjectOfType<OffscreenCamManager>();
			}
			return OffscreenCamManager.gInstance;
		}
	}

	private void Awake()
	{
		m_CameraTable = new Dictionary<string, OffscreenCamera>();
	}

	public OffscreenCamera GetOSC(string _name, int _width, int _height)
	{
		// For example, "Hero" at 256 by 128 gives the key "Hero,256,256" only if both sizes are
		// 256; otherwise "Hero,256,128".
		string key = _name + "," + _width.ToString() + "," + _height.ToString();
		if (m_CameraTable.ContainsKey(key))
		{
			return m_CameraTable[key];
		}
		OffscreenCamera offscreenCamera = UnityEngine.Object.Instantiate<OffscreenCamera>(m_OffscreenCameraPrefab);
		m_CameraTable[key] = offscreenCamera;
		offscreenCamera.transform.parent = base.transform;
		offscreenCamera.transform.localRotation = Quaternion.identity;
		// The count is taken after the insert, so the first camera sits 1000 units along x, the
		// second 2000, and so on.
		offscreenCamera.transform.localPosition = new Vector3(m_CameraTable.Count * 1000, 0f, 0f);
		offscreenCamera.Init(_width, _height);
		return offscreenCamera;
	}
}

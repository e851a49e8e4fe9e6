/*
 * Gives the select screen camera a singleton. InitializeSingleton registers this instance and
 * caches its Camera, and Instance searches the scene if none was registered.
 */
using System;
using UnityEngine;

public class SelectScreenCamera : MonoBehaviour, OnOffManager.ISingleton
{
	public Transform[] m_PlayerTargets;

	public Transform m_TitleSet;

	[NonSerialized]
	public Camera m_Camera;

	private static SelectScreenCamera gInstance;

	public static SelectScreenCamera Instance
	{
		get
		{
			if (SelectScreenCamera.gInstance == null)
			{
				SelectScreenCamera.gInstance = UnityEngine.Object.FindObjectOfType<SelectScreenCamera>();
			}
			return SelectScreenCamera.gInstance;
		}
	}

	/// <summary>
	/// m_Camera is set only here, so it stays null until this runs.
	/// </summary>
	public void InitializeSingleton()
	{
		SelectScreenCamera.gInstance = this;
		m_Camera = base.GetComponent<Camera>();
	}

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}

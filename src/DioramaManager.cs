using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's dioramas. Each child SceneDiorama, named by its diorama code, holds a diorama (and, for a
/// dungeon, the second room of its pair); m_DioramaTable maps the code to the first one.
/// </summary>
public class DioramaManager : MonoBehaviour
{
	static DioramaManager gInstance;

	public static DioramaManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<DioramaManager>();
			}
			return gInstance;
		}
	}

	public DioramaDungeon m_MountainTop;
	public Dictionary<string, Diorama> m_DioramaTable = new Dictionary<string, Diorama>();

	void Awake()
	{
		gInstance = this;
		foreach (SceneDiorama scene in GetComponentsInChildren<SceneDiorama>(true))
		{
			m_DioramaTable[scene.gameObject.name] = scene.m_Prefab;
			scene.m_Prefab.m_SceneDiorama = scene;
			if (scene.m_Prefab2)
			{
				scene.m_Prefab2.m_SceneDiorama = scene;
			}
		}
		if (m_MountainTop && m_MountainTop.m_SceneDiorama == null)
		{
			SceneDiorama mountain = m_MountainTop.GetComponentInParent<SceneDiorama>();
			m_MountainTop.m_SceneDiorama = mountain;
		}
	}

	/// <summary>
	/// The other room of a dungeon room's pair.
	/// </summary>
	public DioramaDungeon GetDungeonPair(DioramaDungeon _diorama)
	{
		SceneDiorama scene = _diorama.m_SceneDiorama;
		if (scene.m_Prefab == _diorama)
		{
			return scene.m_Prefab2 as DioramaDungeon;
		}
		return scene.m_Prefab as DioramaDungeon;
	}

	/// <summary>
	/// The SnowMountain summit, shown after its last level.
	/// </summary>
	public DioramaDungeon GetMountainTop()
	{
		return m_MountainTop;
	}
}

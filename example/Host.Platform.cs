using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene objects for the platform area (Discord link, session analytics, test scripts) that the core scene
/// does not build. Each builder reuses an object the scene already has.
/// </summary>
public partial class Host
{
	/// <summary>The Discord link (DiscordController, connects on its Start).</summary>
	public DiscordController BuildDiscord()
	{
		if (DiscordController.Instance == null)
		{
			new GameObject("DiscordController").AddComponent<DiscordController>();
		}
		Run(1);
		return DiscordController.Instance;
	}

	/// <summary>What the session analytics read: hub, game logic and flow, start screen, the game definitions.</summary>
	public void BuildSessionScene()
	{
		if (FTKVersion.Instance == null)
		{
			new GameObject("FTKVersion").AddComponent<FTKVersion>();
		}
		if (FTKHub.Instance == null)
		{
			new GameObject("FTKHub").AddComponent<FTKHub>();
		}
		if (GameLogic.Instance == null)
		{
			GameObject go = new GameObject("GameLogic");
			go.AddComponent<PhotonView>();
			go.AddComponent<GameLogic>();
		}
		if (GameFlow.Instance == null)
		{
			GameObject go = new GameObject("GameFlow");
			go.AddComponent<PhotonView>();
			go.AddComponent<GameFlow>();
		}
		if (uiStartGame.Instance == null)
		{
			GameObject go = new GameObject("uiStartGame");
			go.AddComponent<PhotonView>();
			go.AddComponent<uiStartGame>();
		}
		if (GameDefManager.Instance == null)
		{
			GameObject go = new GameObject("GameDefManager");
			go.SetActive(false);
			new GameObject("Standard").AddComponent<GameDefinition>().transform.SetParent(go.transform);
			go.AddComponent<GameDefManager>().m_GameDefPrefabs = new List<GameDefinition>();
			go.SetActive(true);
		}
	}

	/// <summary>The network-instantiated test object (PhotonView + TestPhoton), as a prefab named "TestPhoton".</summary>
	public static void RegisterTestPhotonPrefab()
	{
		Resources.RegisterPrefab("TestPhoton", () =>
		{
			GameObject go = new GameObject("TestPhoton");
			go.AddComponent<PhotonView>();
			go.AddComponent<TestPhoton>();
			return go;
		});
	}
}

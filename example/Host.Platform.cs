using UnityEngine;

/// <summary>
/// Scene objects for the platform area (Discord link, test scripts) that the core scene does not build.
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

using UnityEngine;

/// <summary>Starts a game board: the game's random from GameFlow.m_RandomSeed, then the map; the user's name comes from Photon.</summary>
public class GameStart : MonoBehaviour
{
	static GameStart gGameStart;

	public GenerateHexGrid m_GenerateHexGrid;

	public static GameStart Instance
	{
		get
		{
			if (gGameStart == null)
			{
				gGameStart = FindObjectOfType<GameStart>();
			}
			return gGameStart;
		}
	}

	public string GetUserName()
	{
		return PhotonNetwork.player.name;
	}

	/// <summary>
	/// A new game's board: the game gets its own save file (where the autosave goes and the resume browser
	/// looks), the game's random is created from the seed and the master's lore shared, then the map is built.
	/// </summary>
	public void CreateGameBoard()
	{
		uiStartGame.Instance.m_ResumeFilename = uiStartGame.GetSavePathSlash() + System.DateTime.UtcNow.Ticks + ".run";
		GameFlow.Instance.m_Random = new FTKRandom(GameFlow.Instance.m_RandomSeed);
		GameLogic.Instance.ShareLocalUnlocks();
		if (!m_GenerateHexGrid) m_GenerateHexGrid = FindObjectOfType<GenerateHexGrid>();
		m_GenerateHexGrid.GenerateMap();
	}
}

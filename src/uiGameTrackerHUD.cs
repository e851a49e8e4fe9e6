using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top HUD: chaos and life-pool meters, the event conveyor belt, the story-quest goals,
/// where the current player is, and a flag alert line. Each shows its text in a UI Text.
/// </summary>
public class uiGameTrackerHUD : MonoBehaviour
{
	public enum GameTrackerMode
	{
		Overworld,
		Dungeon,
	}

	/// <summary>The belt of upcoming events; m_SquareDisplayCount rounds are visible.</summary>
	[System.Serializable]
	public class ConveyorBelt
	{
		public int m_SquareDisplayCount = 5;
	}

	[System.Serializable]
	public class FlagAlert
	{
		public Text m_Text;

		public void DisplayFlagAlert(string _text)
		{
			m_Text.text = _text;
		}
	}

	static uiGameTrackerHUD gHUD;

	public GameTrackerMode m_Mode = GameTrackerMode.Overworld;
	public ConveyorBelt m_ConveyorBelt = new ConveyorBelt();
	public FlagAlert m_FlagAlert = new FlagAlert();
	public Text m_ChaosText;
	public Text m_LifeText;
	public Text m_GoalsText;
	public Text m_LocationText;
	public Text m_SideQuestText;

	public static uiGameTrackerHUD Instance
	{
		get
		{
			if (gHUD == null)
			{
				gHUD = FindObjectOfType<uiGameTrackerHUD>();
			}
			return gHUD;
		}
	}

	public void SetChaosMeter()
	{
		m_ChaosText.text = GameFlow.Instance.m_Chaos + "/" + GameFlow.Instance.MaxChaos;
	}

	public void SetLifeMeter()
	{
		m_LifeText.text = GameFlow.Instance.m_LifePool + "/" + GameFlow.Instance.MaxLifePool;
	}

	/// <summary>The stage's name and the current story quest (a page index of -1 means the current one).</summary>
	public void SetStoryQuestGoals(GameStage _stage, int _pageIndex)
	{
		Quest quest = GameEventManager.Instance.m_CurrentQuest;
		m_GoalsText.text = _stage.name + (quest != null ? ": " + quest.m_Type + " " + quest.m_QuestID : string.Empty);
	}

	public void SetCurrentPlayerLocationDisplay(CharacterOverworld _cow)
	{
		m_LocationText.text = _cow.m_HexLand ? _cow.m_HexLand.m_HexInfo.m_Realm.ToString() : string.Empty;
	}

	public void ToggleGameTrackerMode(GameTrackerMode _mode)
	{
		m_Mode = _mode;
	}

	public void RefreshSideQuestDisplay()
	{
		m_SideQuestText.text = GameEventManager.Instance.m_SideQuestIDs.Count.ToString();
	}
}

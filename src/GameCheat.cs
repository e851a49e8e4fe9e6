/*
 * Holds debug flags and values set in the inspector, reached through a lazily found shared
 * instance. In development builds, F5 hides the main canvas, tooltips and cursor, and F6 restores
 * them; GetCheatStartStage maps the chosen start stage to a loaded GameStage.
 */
using UnityEngine;
using FullInspector;
using System.Collections.Generic;
using GridEditor;


public class GameCheat : BaseBehavior
{
	public bool m_IsGodMode;
	public int m_GodModeMinHealth = 5;

	public bool m_DemoMode;
	public bool m_BetaMode;
	public bool m_IsDungeonAtStart;
	public bool m_LootDropCountOn;
	public int m_LootDropCount;
	public bool m_IsNight;
	public bool m_AlwaysEffect;
	public bool m_EnemyNoDamage;
	public GameDefinition.KillVexorStage m_StartGameAt = GameDefinition.KillVexorStage.None;
	public FTK_proficiencyTable.ID m_CheatProficiency;
	
	public bool m_AceSkillRoll;
	public bool m_FailSkillRoll;
	public bool m_ShortDungeons;
	
	public bool m_DungeonCheatOn;
	public MiniHexDungeon.EncounterType m_DungeonEncounterType;
	public FTK_dungeonMiniEncounter.ID m_DungeonEncounterID;
	public int m_DungeonLevel;
	public List<string> m_DungeonEnemies = new List<string>(3);
	public FTK_miniEncounter.ID m_ForceMiniEncounter = FTK_miniEncounter.ID.None;
	public FTK_enemyCombat.ID m_ForceEnemyEncounter = FTK_enemyCombat.ID.None;
	public int m_AdvanceRoundCount = 1;
	
	static GameCheat gGameCheat;

	protected override void Awake()
	{
		base.Awake();
	}


	/// <summary>
	/// The first read searches the scene and caches the result; if none exists it returns null and
	/// searches again on the next read.
	/// </summary>
	public static GameCheat Instance
	{
		get
		{
			if(gGameCheat == null)
			{
				gGameCheat = GameObject.FindObjectOfType<GameCheat>();
			}
			return gGameCheat;
		}
	 }

	/// <summary>
	/// The keys are checked only when FTKVersion marks a development build; if both fire in one
	/// frame, F6's restore runs last.
	/// </summary>
	void Update()
	{
		if (FTKVersion.Instance.m_IsDevelopment) {
			if (Input.GetKeyDown (KeyCode.F5)) {
				FTKUI.Instance.m_MainCanvas.GetComponent<CanvasGroup> ().alpha = 0;
				uiToolTipManager.Instance.GetComponent<CanvasGroup> ().alpha = 0;
				MouseVisibility.Instance.enabled = false;
				Cursor.visible = false;

			}
			if (Input.GetKeyDown (KeyCode.F6)) {
				FTKUI.Instance.m_MainCanvas.GetComponent<CanvasGroup> ().alpha = 1;
				uiToolTipManager.Instance.GetComponent<CanvasGroup> ().alpha = 1;
				MouseVisibility.Instance.enabled = true;
				Cursor.visible = true;

			}
		}
	}

	public bool AttractorTimer()
	{
		return false;
	}
	public void AttractorOn(GameObject _screen)
	{

		return;
	}
	public void AttractorOff(GameObject _screen)
	{

		return;
	}

	public GameStage GetCheatStartStage()
	{
		// Compares each stage's name to the enum member's name, so None finds a stage only if one
		// is named "None"; otherwise null.
		foreach (GameStage gs in GameDefinition.Instance.m_Stages.Values) {
			if (gs.name == m_StartGameAt.ToString()) {
				return gs;
			}
		}
		return null;
	}
}

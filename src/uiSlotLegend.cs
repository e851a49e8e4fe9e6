using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The legend beside a skill-test slot row: one line per success count of the roll's FTK_slotOutput entry.
/// After the roll, the line for the number of successes is highlighted and turned into a SlotOutput.
/// </summary>
public class uiSlotLegend : MonoBehaviour
{
	/// <summary>
	/// One rolled outcome: what it means, how much, whether the roll counts as passed, and the XP it gives.
	/// </summary>
	[Serializable]
	public class SlotOutput
	{
		public bool m_Passed;
		public int m_Value;
		public FTK_slotOutputMeaning.ID m_Meaning = FTK_slotOutputMeaning.ID.None;
		public GameStage.GenericRewardTier m_XpReward = GameStage.GenericRewardTier.None;

		/// <summary>
		/// The HUD text of the outcome: its meaning, followed by the amount when there is one.
		/// </summary>
		public string GetDisplayName()
		{
			if (m_Value != 0)
			{
				return m_Meaning.ToString() + " " + m_Value;
			}
			return m_Meaning.ToString();
		}
	}

	static uiSlotLegend gInstance;

	public static uiSlotLegend Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiSlotLegend>();
			}
			return gInstance;
		}
	}

	public GameObject m_LegendRoot;
	public Text m_Title;
	public List<Text> m_Entries = new List<Text>();
	[NonSerialized]
	public bool m_LegendOn;
	[NonSerialized]
	public FTK_slotOutput.ID m_Output = FTK_slotOutput.ID.None;
	[NonSerialized]
	public int m_HighLighted = -1;

	void Awake()
	{
		gInstance = this;
	}

	/// <summary>
	/// Shows one line per legend row of the output (row i = i successes), titled with the tested skill.
	/// </summary>
	public void InitializeLegend(CharacterOverworld _cow, FTK_slotOutput.ID _output, FTK_weaponStats2.SkillType _skill)
	{
		m_Output = _output;
		m_LegendOn = true;
		m_HighLighted = -1;
		if (m_LegendRoot)
		{
			m_LegendRoot.SetActive(true);
		}
		if (m_Title)
		{
			m_Title.text = _skill.ToString();
		}
		FTK_slotOutput.LegendRow[] rows = FTK_slotOutputDB.GetDB().GetEntry(_output).m_Legend;
		for (int i = 0; i < m_Entries.Count; i++)
		{
			bool used = i < rows.Length;
			m_Entries[i].gameObject.SetActive(used);
			if (used)
			{
				m_Entries[i].text = i + ": " + rows[i].m_Meaning.ToString();
				m_Entries[i].color = Color.white;
			}
		}
	}

	public void DisengageSlotLegend()
	{
		m_LegendOn = false;
		m_HighLighted = -1;
		if (m_LegendRoot)
		{
			m_LegendRoot.SetActive(false);
		}
	}

	/// <summary>
	/// Marks the line for the given success count (the last line when there are more successes than lines).
	/// </summary>
	public void HighLightLegendEntry(int _success)
	{
		FTK_slotOutput.LegendRow[] rows = FTK_slotOutputDB.GetDB().GetEntry(m_Output).m_Legend;
		m_HighLighted = Mathf.Clamp(_success, 0, rows.Length - 1);
		for (int i = 0; i < m_Entries.Count; i++)
		{
			m_Entries[i].color = (i == m_HighLighted) ? VisualParams.Instance.m_ColorTints.m_Gold : Color.white;
		}
	}

	/// <summary>
	/// The outcome for a success count: the legend row of that count (the last row past the end). A row with a
	/// reward tier takes its amount from the game stage at the given progression tier; otherwise its fixed value.
	/// </summary>
	public SlotOutput GetSlotOutputResult(int _success, FTK_slotOutput.ID _output, FTK_progressionTier.ID _tier)
	{
		FTK_slotOutput.LegendRow[] rows = FTK_slotOutputDB.GetDB().GetEntry(_output).m_Legend;
		FTK_slotOutput.LegendRow row = rows[Mathf.Clamp(_success, 0, rows.Length - 1)];
		SlotOutput output = new SlotOutput();
		output.m_Passed = row.m_Passed;
		output.m_Meaning = row.m_Meaning;
		output.m_XpReward = row.m_XpReward;
		output.m_Value = row.m_Value;
		if (row.m_ValueTier != GameStage.GenericRewardTier.None)
		{
			GameStage stage = GameDefinition.Instance.GetGameStage();
			switch (row.m_Meaning)
			{
				case FTK_slotOutputMeaning.ID.GainGold:
				case FTK_slotOutputMeaning.ID.LoseGold:
					output.m_Value = stage.GetGoldReward(row.m_ValueTier, _tier);
					break;
				case FTK_slotOutputMeaning.ID.GainXP:
				case FTK_slotOutputMeaning.ID.LoseXP:
					output.m_Value = stage.GetXpReward(row.m_ValueTier, _tier);
					break;
				default:
					output.m_Value = stage.GetHealthAmount(row.m_ValueTier, _tier);
					break;
			}
		}
		return output;
	}
}

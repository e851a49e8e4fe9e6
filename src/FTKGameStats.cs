/*
 * Tracks how long one game has been played and sends game and session events to Unity Analytics.
 * Play time is banked by UpdateGameDuration, which adds the real time since m_GameStartTime and
 * then moves that mark to now, so repeated calls never count the same interval twice. Initialize
 * has to run first: until it does the mark is zero, and the first update would count all time
 * since the application started. Each Send method builds a string-keyed dictionary and hands it to
 * SendCustomStats, which does the actual send.
 */
using System;
using System.Collections.Generic;
using AK;
using GridEditor;
using UnityEngine;
using UnityEngine.Analytics;

public class FTKGameStats
{
	public void Initialize()
	{
		this.m_GameDuration = 0f;
		this.m_GameStartTime = Time.realtimeSinceStartup;
		GameLogic.gGamePlayed++;
	}

	/// <summary>
	/// Moves the mark without banking anything, so the time since the last mark is dropped.
	/// Example: mark at 100 s, reset at 130 s, update at 140 s banks only 10 s.
	/// </summary>
	public void ResetTime()
	{
		this.m_GameStartTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Example: duration 50, mark 100, now 130 gives duration 80 and mark 130. A second call at 130
	/// adds 0.
	/// </summary>
	public void UpdateGameDuration()
	{
		this.m_GameDuration += Time.realtimeSinceStartup - this.m_GameStartTime;
		this.m_GameStartTime = Time.realtimeSinceStartup;
	}

	public float GetGameDuration()
	{
		// Banks pending time first so the value returned is current. This also moves the mark, so
		// calling it is not free of side effects.
		this.UpdateGameDuration();
		return this.m_GameDuration;
	}

	/// <summary>
	/// Sums gold over every overworld character and keeps the highest party total seen so far.
	/// Example: 30 + 50 = 80 against a stored 60 stores 80; a later total of 70 leaves 80.
	/// </summary>
	public void UpdateGold()
	{
		int partyGold = 0;
		foreach (CharacterOverworld characterOverworld in FTKHub.Instance.m_CharacterOverworlds)
		{
			partyGold += characterOverworld.m_CharacterStats.m_Gold;
		}
		this.m_MaxGold = Mathf.Max(this.m_MaxGold, partyGold);
	}

	public void SendEndGame(bool _victory)
	{
		// Banks the time up to now before it is reported.
		this.UpdateGameDuration();
		string text;
		if (_victory)
		{
			text = "Victory";
		}
		else
		{
			text = "PartyWipe";
		}
		string statsName = text;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		// Adds GameLogic's m_Duration to the time banked in this object.
		dictionary.Add("TotalDuration", GameLogic.Instance.m_Duration + this.m_GameDuration);
		dictionary.Add("Round", GameFlow.Instance.m_RoundCount);
		dictionary.Add("ChaosCount", GameFlow.Instance.m_Chaos);
		dictionary.Add("LifePool", GameFlow.Instance.m_LifePool);
		dictionary.Add("Diff", GameFlow.Instance.GetGameDifficulty().m_ID);
		dictionary.Add("CharCount", FTKHub.Instance.m_CharacterOverworlds.Count);
		this.SendCustomStats(statsName, dictionary);
	}

	public void SendStartSession()
	{
		CloudRegionCode cloudRegionCode = PhotonHandler.BestRegionCodeInPreferences;
		if (GameLogic.Instance.m_GameMode != GameLogic.GameMode.Multiplayer)
		{
			cloudRegionCode = CloudRegionCode.none;
		}
		string statsName = "StartSession";
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("IsResume", uiStartGame.Instance.m_IsResuming);
		dictionary.Add("Mode", GameLogic.Instance.m_GameMode.ToString());
		dictionary.Add("Diff", GameFlow.Instance.GetGameDifficulty().m_ID);
		dictionary.Add("Region", cloudRegionCode.ToString());
		dictionary.Add("Lang", FTKHub.Instance.m_Language.ToString());
		dictionary.Add("GDef", GameDefinition.Instance.Name);
		dictionary.Add("CharCount", FTKHub.Instance.m_CharacterOverworlds.Count);
		this.SendCustomStats(statsName, dictionary);
	}

	public void SendEndSession()
	{
		// Banks the time first so Duration includes the current stretch.
		this.UpdateGameDuration();
		string statsName = "EndSession";
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("Duration", this.m_GameDuration);
		dictionary.Add("Controller", this.m_UseController);
		dictionary.Add("PhotonError", GameLogic.Instance.m_PhotonDisconnectCause);
		this.SendCustomStats(statsName, dictionary);
	}

	/// <summary>
	/// Sends three events for one disconnect: "Disc" with cause and region, "Disc" plus the region
	/// name with the cause, and "Disc" plus the cause with the region. Example: region eu and cause
	/// "X" give the events "Disc", "Disceu" and "DiscX".
	/// </summary>
	public void SendDisconnect(string _s)
	{
		CloudRegionCode cloudRegionCode = PhotonHandler.BestRegionCodeInPreferences;
		string statsName = "Disc";
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("Cause", _s);
		dictionary.Add("Region", cloudRegionCode.ToString());
		this.SendCustomStats(statsName, dictionary);
		string regionPrefix = "Disc";
		string region = cloudRegionCode.ToString();
		string regionStatsName = regionPrefix + region;
		// Each event needs its own parameter set, so a new dictionary is built for it.
		dictionary = new Dictionary<string, object>();
		dictionary.Add("Cause", _s);
		this.SendCustomStats(regionStatsName, dictionary);
		string causePrefix = "Disc";
		string cause = _s;
		string causeStatsName = causePrefix + cause;
		dictionary = new Dictionary<string, object>();
		dictionary.Add("Region", cloudRegionCode.ToString());
		this.SendCustomStats(causeStatsName, dictionary);
	}

	public void SendCustomStats(string _statsName, Dictionary<string, object> _dict)
	{
		// Returns early in the editor, so editor play sends no analytics.
		if (Application.isEditor)
		{
			return;
		}
		AnalyticsResult analyticsResult = Analytics.CustomEvent(_statsName, _dict);
		// A non-Ok result is only logged; it is not retried and nothing is thrown.
		if (analyticsResult != AnalyticsResult.Ok)
		{
			Debug.LogFormat("Send Stats failed {0} - {1}", new object[]
			{
				_statsName,
				analyticsResult
			});
		}
	}

	public static FTKGameStats Inst;

	/// <summary>
	/// Real-time mark, in seconds since startup. m_GameDuration already includes all time up to
	/// this point.
	/// </summary>
	public float m_GameStartTime;

	/// <summary>
	/// Banked play time in seconds, which grows only through UpdateGameDuration.
	/// </summary>
	public float m_GameDuration;

	public int m_CombatFocus;

	public int m_ActionFocus;

	public int m_EncounterFocus;

	public int m_Death;

	public int m_SideQuestTaken;

	public int m_SideQuestCompleted;

	public int m_QuestTaken;

	public int m_QuestCompleted;

	public bool m_Day1Completed;

	public int m_ResumeGame;

	public bool m_UseController;

	private int m_MaxGold;
}

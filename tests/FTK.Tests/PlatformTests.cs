using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GridEditor;
using Newtonsoft.Json;
using StatsAchievements;
using Steamworks;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class PlatformTests : IDisposable
{
	static readonly string StatsFile = Path.Combine(Application.persistentDataPath, "save", "stats.json");

	// Achievement rows a test links to other statistics, with their shipped links to restore afterwards.
	readonly List<Tuple<FTK_achievement, string, FTK_statistic.ID, int>> m_Changed = new List<Tuple<FTK_achievement, string, FTK_statistic.ID, int>>();

	FTK_achievement Row(FTK_achievement.ID _id)
	{
		FTK_achievement row = FTK_achievementDB.Get(_id);
		m_Changed.Add(Tuple.Create(row, row.m_LoreRevealOnTrigger, row.m_TriggerStatistic, row.m_TriggerStatisticValue));
		return row;
	}

	public void Dispose()
	{
		foreach (Tuple<FTK_achievement, string, FTK_statistic.ID, int> changed in m_Changed)
		{
			changed.Item1.m_LoreRevealOnTrigger = changed.Item2;
			changed.Item1.m_TriggerStatistic = changed.Item3;
			changed.Item1.m_TriggerStatisticValue = changed.Item4;
		}
		FTKStatsAndAchievements.m_PlatformId = FTKStatsAndAchievements.PlatformId.PC_STEAM;
		FTKStatsAndAchievements.Initialize();
	}

	static string Captured(Action _action)
	{
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { _action(); }
		finally { Console.SetOut(old); }
		return sw.ToString();
	}

	static Dictionary<string, int> StatsOnDisk()
	{
		return JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(StatsFile));
	}

	static Host StartLocal()
	{
		Host host = Host.Start();
		if (Directory.Exists(Path.GetDirectoryName(StatsFile)))
		{
			Directory.Delete(Path.GetDirectoryName(StatsFile), true);
		}
		FTKStatsAndAchievements.m_PlatformId = FTKStatsAndAchievements.PlatformId.PC_LOCAL;
		return host;
	}

	// J57: the local platform makes save/stats.json with zeros, rewrites it on each stored set, counts the
	// statistic the achievement's row links once, and reads the values back in the next run.
	[Fact]
	public void LocalStatsFileIsMadeRewrittenAndReadBack()
	{
		StartLocal();
		Row(FTK_achievement.ID.ACH_SHIPWRECK).m_LoreRevealOnTrigger = "STAT_LU_HELMETMOOSE_REVEAL";
		FTKStatsAndAchievements.Initialize();
		Dictionary<string, int> disk = StatsOnDisk();
		Assert.Equal(FTKStatsAndAchievements.m_AllStatistics.Count, disk.Count);
		Assert.All(disk.Values, v => Assert.Equal(0, v));

		FTKStatsAndAchievements.TryStatisticSetValue(FTK_statistic.ID.STAT_GOLD_WALLET, 250, true);
		Assert.Equal(250, StatsOnDisk()["STAT_GOLD_WALLET"]);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 1, true);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 1, true);
		Assert.Equal(2, StatsOnDisk()["STAT_TRAPS_DISARMED"]);

		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_SHIPWRECK, canOverwrite: true, thisClientOnly: true);
		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_SHIPWRECK, canOverwrite: true, thisClientOnly: true);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_SHIPWRECK).IsAchieved);
		Assert.Equal(1, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_LU_HELMETMOOSE_REVEAL).Value);
		FTKStatsAndAchievements.StoreAll();

		// Next run: the saved counts come back and go on counting from there.
		FTKStatsAndAchievements.Initialize();
		Assert.Equal(250, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_GOLD_WALLET).Value);
		Assert.Equal(1, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_LU_HELMETMOOSE_REVEAL).Value);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 1, true);
		Assert.Equal(3, StatsOnDisk()["STAT_TRAPS_DISARMED"]);
	}

	// J57: an achievement whose trigger statistic reaches its value unlocks, not before (the shipped first-wipe row too).
	[Fact]
	public void StatisticAddPastItsTriggerUnlocksTheAchievement()
	{
		StartLocal();
		FTK_achievement row = Row(FTK_achievement.ID.ACH_DIE_FROM_TRAP);
		row.m_TriggerStatistic = FTK_statistic.ID.STAT_TRAPS_DISARMED;
		row.m_TriggerStatisticValue = 3;
		FTKStatsAndAchievements.Initialize();
		Achievement achievement = FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_DIE_FROM_TRAP);

		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 2, true);
		Assert.False(achievement.IsAchieved);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_TRAPS_DISARMED, 2, true);
		Assert.True(achievement.IsAchieved);
		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_PARTY_WIPES, 1, true);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_FIRST_PARTY_WIPE).IsAchieved);
	}

	// J58: with Steam not running the values change in memory only; the Steam wrappers warn, answer false and
	// reach nothing in Steam.
	[Fact]
	public void SteamNotRunningKeepsValuesInMemoryOnly()
	{
		Host host = Host.Start();
		SteamStandIn.Running = false;
		string log = Captured(() =>
		{
			FTKStatsAndAchievements.Initialize();
			FTKStatsAndAchievements.TryStatisticSetValue(FTK_statistic.ID.STAT_CHARACTER_LEVEL, 4, true);
			FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FULL_PIPE, true, true);
			FTKStatsAndAchievements.StoreAll();
			host.Run(1);
		});

		Assert.Equal(4, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_CHARACTER_LEVEL).Value);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_FULL_PIPE).IsAchieved);
		Assert.False(SteamStatsAndAchievements.SetStat("STAT_CHARACTER_LEVEL", 5, true));
		Assert.False(SteamStatsAndAchievements.SetAchievement("ACH_FULL_PIPE"));
		Assert.Contains("[SteamStatsAndAchievements.Initialize] SteamManager is not initialized", log);
		Assert.Contains("[SteamStatsAndAchievements.SetAchievement] SteamManager is not initialized", log);
		Assert.Empty(SteamStandIn.Stats);
		Assert.Empty(SteamStandIn.Achievements);
		Assert.Equal(0, SteamStandIn.StoreCount);
		Assert.Equal(0, SteamStandIn.PendingCallbacks);
	}

	// J58: with Steam running, Initialize reads the user's values from Steam once its callback arrives, and sets
	// go to Steam and are stored.
	[Fact]
	public void SteamRunningReadsAndWritesTheUserStats()
	{
		Host host = Host.Start();
		SteamStandIn.Stats["STAT_PARTY_WIPES"] = 6;
		SteamStandIn.Achievements["ACH_FIRST_PARTY_WIPE"] = true;
		FTKStatsAndAchievements.Initialize();
		Assert.Equal(0, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_PARTY_WIPES).Value);
		host.Run(1);
		Assert.Equal(6, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_PARTY_WIPES).Value);
		Assert.True(FTKStatsAndAchievements.GetAchievement(FTK_achievement.ID.ACH_FIRST_PARTY_WIPE).IsAchieved);

		FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_PARTY_WIPES, 1, true);
		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FLY_BALLOON, canOverwrite: true, thisClientOnly: true);
		host.Run(1);
		Assert.Equal(7, SteamStandIn.Stats["STAT_PARTY_WIPES"]);
		Assert.True(SteamStandIn.Achievements["ACH_FLY_BALLOON"]);
		Assert.Equal(2, SteamStandIn.StoreCount);
	}

	// J58: on Steam an unlock counts its linked statistic once (not again when Steam reports it stored, nor on a
	// repeat), and the first stats sync leaves the links of locked achievements at 0.
	[Fact]
	public void SteamUnlockCountsTheLinkedStatisticOnce()
	{
		Host host = Host.Start();
		Row(FTK_achievement.ID.ACH_SHIPWRECK).m_LoreRevealOnTrigger = "STAT_LU_HELMETMOOSE_REVEAL";
		Row(FTK_achievement.ID.ACH_FLY_BALLOON).m_LoreRevealOnTrigger = "STAT_LU_HELMETKS_REVEAL";
		FTKStatsAndAchievements.Initialize();
		host.Run(1);
		Statistic reveal = FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_LU_HELMETMOOSE_REVEAL);
		Assert.Equal(0, reveal.Value);

		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_SHIPWRECK, true, true);
		host.Run(1);
		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_SHIPWRECK, true, true);
		host.Run(1);
		Assert.Equal(1, reveal.Value);
		Assert.Equal(0, FTKStatsAndAchievements.GetStatistic(FTK_statistic.ID.STAT_LU_HELMETKS_REVEAL).Value);
	}

	// J57: no achievement hands out lore the store sells: with every achievement earned, no lore item is unlocked.
	[Fact]
	public void AchievementsUnlockNoLore()
	{
		Host host = Host.StartNewGame();
		foreach (FTK_achievement row in FTK_achievementDB.GetDB().GetArray())
		{
			FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.GetEnum(row.m_ID), true, true, true, true);
		}
		host.Run(1);
		Assert.DoesNotContain(FTK_loreItemDB.GetDB().GetArray(), l => l.IsUnlock());
	}

	// J59: the auth ticket comes back as hex through the callback once Steam's callbacks run; the user's id; DLC
	// answers unpaid unless owned.
	[Fact]
	public void SteamHelperHandsBackTheTicketAndChecksDlc()
	{
		Host host = Host.Start();
		List<SteamHelper.AuthSessionTicketStringResponse> answers = new List<SteamHelper.AuthSessionTicketStringResponse>();
		SteamHelper.Instance.RequestSteamAuthSessionTicketString(answers.Add);
		Assert.Empty(answers);
		host.Run(1);
		Assert.Single(answers);
		Assert.Equal(EResult.k_EResultOK, answers[0].m_eResult);
		Assert.Equal(Convert.ToHexString(SteamStandIn.IssuedTickets.Values.Single()).ToLowerInvariant(), answers[0].m_ticket);

		Assert.Equal(SteamStandIn.UserSteamId, SteamHelper.Instance.GetSteam64().m_SteamID);
		Assert.False(SteamHelper.Instance.HasBackerDLC());
		Assert.False(SteamHelper.Instance.HasBackerPlusDLC());
		SteamStandIn.SetOwned(new AppId_t(807700), true);
		Assert.True(SteamHelper.Instance.HasBackerDLC());
		Assert.False(SteamHelper.Instance.HasBackerPlusDLC());
	}

	// J59: without Steam the request fails with code 100 and no DLC is owned.
	[Fact]
	public void SteamHelperWithoutSteamThrowsCode100()
	{
		Host.Start();
		SteamStandIn.SetOwned(new AppId_t(851990), true);
		SteamStandIn.Running = false;
		SteamHelper.SteamHelperException e = Assert.Throws<SteamHelper.SteamHelperException>(
			() => SteamHelper.Instance.RequestSteamAuthSessionTicketString(r => { }));
		Assert.Equal(100, e.m_code);
		Assert.False(SteamHelper.Instance.HasBackerPlusDLC());
	}

	// J59: a second request (a second bug report) is answered once, without a fault.
	[Fact]
	public void SecondTicketRequestIsAnsweredOnce()
	{
		Host host = Host.Start();
		int answers = 0;
		string log = Captured(() =>
		{
			SteamHelper.Instance.RequestSteamAuthSessionTicketString(r => answers++);
			host.Run(1);
			SteamHelper.Instance.RequestSteamAuthSessionTicketString(r => answers++);
			host.Run(1);
		});
		Assert.Equal(2, answers);
		Assert.DoesNotContain("Exception", log);
	}

	// J60: what a friend does in Discord reaches the controller's join / spectate / join-request listeners.
	[Fact]
	public void DiscordEventsReachTheirListeners()
	{
		Host host = Host.Start();
		DiscordController discord = host.BuildDiscord();
		List<string> joined = new List<string>();
		List<string> spectated = new List<string>();
		List<DiscordRpc.JoinRequest> asked = new List<DiscordRpc.JoinRequest>();
		discord.m_OnJoin.AddListener(joined.Add);
		discord.m_OnSpectate.AddListener(spectated.Add);
		discord.m_OnJoinRequest.AddListener(asked.Add);

		DiscordStandIn.Join("join-secret");
		DiscordStandIn.Spectate("watch-secret");
		DiscordStandIn.AskToJoin(new DiscordRpc.JoinRequest { userId = "42", username = "friend" });
		host.Run(1);

		Assert.True(discord.m_DiscordConnected);
		Assert.Equal(new[] { "join-secret" }, joined);
		Assert.Equal(new[] { "watch-secret" }, spectated);
		Assert.Equal("friend", asked.Single().username);
	}

	// J61: a session counts the game played and sends start, end-of-game, disconnect and end events.
	[Fact]
	public void SessionAnalyticsAreSent()
	{
		Host host = Host.Start();
		GameLogic.Instance.m_GameMode = GameLogic.GameMode.SinglePlayer;
		GameFlow.Instance.m_RoundCount = 7;
		int played = GameLogic.gGamePlayed;
		FTKGameStats stats = new FTKGameStats();
		stats.Initialize();
		Assert.Equal(played + 1, GameLogic.gGamePlayed);

		stats.SendStartSession();
		host.RunSeconds(1f);
		stats.UpdateGold();
		stats.SendEndGame(true);
		stats.SendEndGame(false);
		stats.SendDisconnect("Timeout");
		stats.SendEndSession();

		List<string> names = Analytics.SentEvents.Select(e => e.Key).ToList();
		string region = PhotonHandler.BestRegionCodeInPreferences.ToString();
		Assert.Equal(new[] { "StartSession", "Victory", "PartyWipe", "Disc", "Disc" + region, "DiscTimeout", "EndSession" }, names);
		Dictionary<string, object> start = Analytics.SentEvents[0].Value;
		Assert.Equal("SinglePlayer", start["Mode"]);
		Assert.Equal("none", start["Region"]);
		Assert.Equal(GameDefinition.Instance.Name, start["GDef"]);
		Assert.Equal(7, Analytics.SentEvents[1].Value["Round"]);
		Assert.Equal("Timeout", Analytics.SentEvents[3].Value["Cause"]);
		Assert.True((float)Analytics.SentEvents[6].Value["Duration"] > 0f);
	}

	// J61: a new game starts the session; a lost connection sends its cause, which the session's end carries.
	[Fact]
	public void GameSessionSendsItsAnalytics()
	{
		Host host = Host.StartNewGame();
		Assert.Contains(Analytics.SentEvents, e => e.Key == "StartSession");
		PhotonNetwork.SendMonoMessage("OnConnectionFail", DisconnectCause.DisconnectByServerTimeout);
		GameLogic.Instance.RestartGame();
		Assert.Contains(Analytics.SentEvents, e => e.Key == "DiscDisconnectByServerTimeout");
		Assert.Equal(DisconnectCause.DisconnectByServerTimeout, Analytics.SentEvents.Last().Value["PhotonError"]);
	}

	// J61 (issue 27): the won game's end (the quest check's "End Game" state) sends Victory, once.
	[Fact]
	public void WonGameSendsVictory()
	{
		Host host = Host.StartNewGame();
		GameFlow.Instance.RPCAllSelf("ShowEndGame");
		host.Run(1);
		Assert.Single(Analytics.SentEvents, e => e.Key == "Victory");
		Assert.DoesNotContain(Analytics.SentEvents, e => e.Key == "PartyWipe");
	}

	// J84: a network-instantiated TestPhoton logs, reads its instantiation data, and its owner writes 2 into it.
	[Fact]
	public void TestPhotonReadsItsInstantiationData()
	{
		Host host = Host.Start();
		Host.RegisterTestPhotonPrefab();
		GameObject go = null;
		string log = Captured(() => go = PhotonNetwork.Instantiate("TestPhoton", Vector3.zero, Quaternion.identity, 0, new object[] { 5 }));
		Assert.Contains("OnPhotonInstantiate", log);
		host.Run(1);
		Assert.Equal(5, go.GetComponent<TestPhoton>().m_Num);
		Assert.Equal(2, go.GetComponent<PhotonView>().instantiationData[0]);
	}

	// J84: TestHudText shows "hi" in front of the overworld camera each time its timer runs out; TestThing sends
	// the FSM its event.
	[Fact]
	public void TestHudTextAndTestThingDoTheirPart()
	{
		Host host = Host.Start();
		HudTextManager hud = HudTextManager.Instance ?? new GameObject("HudTextManager").AddComponent<HudTextManager>();
		hud.m_OverWorldCamera = host.m_MainCamera.GetComponent<Camera>();
		hud.m_Spawned.Clear();
		TestHudText test = new GameObject("TestHudText").AddComponent<TestHudText>();
		test.m_Timer = new FTKTimer { m_Duration = 0.45f };
		test.m_Xrange = 2f;
		test.m_Zdist = 10f;
		host.RunSeconds(1.6f);
		Assert.Equal(3, hud.m_Spawned.Count);
		Assert.All(hud.m_Spawned, h => Assert.Equal("hi", h.m_Text));
		Assert.Equal(HudTextManager.HudTextID.CritDamage, hud.m_Spawned[0].m_ID);
		Vector3 ahead = hud.m_OverWorldCamera.transform.position + hud.m_OverWorldCamera.transform.forward * 10f;
		Assert.True(Vector3.Distance(ahead, hud.m_Spawned[0].m_Position) <= 2f);

		PlayMakerFSM fsm = new GameObject("FSM").AddComponent<PlayMakerFSM>();
		new GameObject("TestThing").AddComponent<TestThing>().SendEvent(fsm, "Go");
		Assert.Equal(new[] { "Go" }, fsm.SentEvents);
	}
}

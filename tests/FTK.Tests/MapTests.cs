using GridEditor;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	static WeatherManager Weather { get { return GameLogic.Instance.m_WeatherManager; } }

	static TimeOfDayProperties Tod { get { return FTKHub.Instance.m_TimeOfDayProperties; } }

	static List<GameObject> Children(HexInfo _hex, string _prefix)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (Transform t in _hex.transform)
		{
			if (t.name.StartsWith(_prefix))
			{
				list.Add(t.gameObject);
			}
		}
		return list;
	}

	/// <summary>A land tile with no POI whose neighbours are all land with no POI.</summary>
	static HexLand FreeLandTile()
	{
		return GameLogic.Instance.m_AllLandHexes.First(h => h.m_Type == HexLand.Type.Land && h.m_POI == null && h.m_PlayersInHex.Count == 0
			&& h.m_Neighbors.All(n => n && n.m_Type == HexLand.Type.Land && n.m_POI == null && n.m_PlayersInHex.Count == 0));
	}

	// J08: the generated big hexes carry typed tiles, clouds linked to tiles, weather children and neighbours;
	// the reveal arrays a save writes are put back by CollectClouds; border hexes spawn; visible hexes draw their tiles
	// and weigh in the ambience mix.
	[Fact]
	public void BigHexesBuildTilesCloudsAndNeighbours()
	{
		Host host = Host.StartNewGame();
		List<HexInfo> hexes = GameFlowMC.Instance.m_HexInfos;
		foreach (HexInfo hex in hexes)
		{
			foreach (HexLand hl in hex.m_HexLands)
			{
				Assert.Same(hex, hl.m_HexInfo);
				Assert.True(hl == hex.m_TownHexLand || GameLogic.Instance.m_HexInRealm[hex.m_Realm].Contains(hl));
				Assert.Contains(hl, hl.m_Type == HexLand.Type.Sea ? GameLogic.Instance.m_AllWaterHexes : GameLogic.Instance.m_AllLandHexes);
				Assert.Contains(hl.m_Neighbors, n => n != null);
			}
			Assert.True(hex.m_NeighborCount > 0);
			Assert.Single(Children(hex, "RainFX"));
			Assert.False(Children(hex, "RainFX")[0].activeSelf);
			Assert.Single(Children(hex, "StormFX"));
			Assert.Same(GenerateHexGrid.Instance.transform, hex.transform.parent);
		}
		Assert.Contains(hexes, h => h.m_Realm == FTK_realm.ID.Ocean && h.m_HexLands.All(t => t.m_Type == HexLand.Type.Sea));
		// The start town's surroundings are revealed: their clouds are down and listed.
		HexInfo a = hexes.First(h => h.m_TownID == FTK_townStats.ID.None && h.m_Realm != FTK_realm.ID.Ocean && h.m_HexLands.All(t => !t.m_IsRevealed));
		HexInfo b = hexes.Last(h => h != a && h.m_TownID == FTK_townStats.ID.None && h.m_HexLands.All(t => !t.m_IsRevealed));
		Assert.Null(a.GetCloudRevealArray());
		a.m_HexLands[0].Reveal();
		Assert.NotEmpty(a.m_HexLands[0].m_Clouds);
		int[] clouds = a.GetCloudRevealArray();
		int[] tiles = a.GetHexLandRevealArray();
		Assert.Equal(2, tiles[0]);
		Assert.Contains(1, tiles);
		b.m_StartRevealClouds = clouds;
		b.m_StartRevealHL = tiles;
		b.m_StartDarkClouds = new int[] { 0 };
		b.CollectClouds();
		Assert.Equal(clouds.Where(i => i != 0), b.GetCloudRevealArray());
		Assert.Equal(new int[] { 0 }, b.GetDarkCloudArray());
		Assert.Equal(tiles, b.GetHexLandRevealArray());

		int borders = GameFlowMC.Instance.m_BorderHexInfos.Count;
		HexGenerator.Instance.SpawnAllBorderHex(new[] { new Vector3(500f, 0f, 0f), new Vector3(520f, 0f, 0f) }, new[] { 0f, 60f });
		Assert.Equal(borders + 2, GameFlowMC.Instance.m_BorderHexInfos.Count);

		// Drawn while a camera has seen the hex in the last second.
		Camera cam = OverworldCamera.Instance.m_Camera;
		cam.transform.position = a.transform.position + new Vector3(0f, 30f, -20f);
		cam.transform.rotation = Quaternion.LookRotation(a.transform.position - cam.transform.position);
		host.RenderOverworldSound();
		Assert.True(AudioManager.Instance.m_RealmRTPC[a.m_Realm] > 0f);
		int before = Graphics.DrawMeshCount;
		host.Run(1);
		Assert.True(Graphics.DrawMeshCount - before >= a.m_HexLands.Count(t => t.CanTravel() && !t.IsWater()));
	}

	// J09: rain is switched on over every hex, the light fades to the rain lighting over 5 s with the rain sound;
	// back to sun it fades out, the rain is put away and the sound stopped; a storm is toggled on every hex.
	[Fact]
	public void WeatherRainFadesInAndOutOnEveryHex()
	{
		Host host = Host.StartNewGame();
		uint play = AK.EVENTS.PLAY_AMB_EX_SPC_RAIN;
		uint stop = AK.EVENTS.STOP_AMB_EX_SPC_RAIN;
		Weather.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Rain, false);
		Assert.True(Weather.IsItRaining());
		Assert.All(GameFlowMC.Instance.m_HexInfos, h => Assert.True(Children(h, "RainFX")[0].activeSelf));
		Assert.Contains(AkSoundEngine.PostedEvents, e => e.EventId == play);
		host.RunSeconds(2.5f);
		Assert.InRange(Weather.m_TransitionAlpha, 0.3f, 0.7f);
		host.RunSeconds(3f);
		Assert.Equal(1f, Weather.m_TransitionAlpha);
		Assert.False(Weather.IsInTransition());
		Assert.Equal(Weather.m_DaytimeRainLighting.Intensity, Tod.m_Sun.intensity, 3);

		Weather.RPCAllSelf("StormToggle", true);
		Assert.True(Weather.m_SandStormActive);
		Assert.All(GameFlowMC.Instance.m_HexInfos, h => Assert.True(Children(h, "StormFX")[0].activeSelf));

		Weather.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Sun, false);
		Assert.False(Weather.m_SandStormActive);
		host.RunSeconds(5.5f);
		Assert.Equal(0f, Weather.m_TransitionAlpha);
		Assert.All(GameFlowMC.Instance.m_HexInfos, h => Assert.False(Children(h, "RainFX")[0].activeSelf));
		Assert.All(GameFlowMC.Instance.m_HexInfos, h => Assert.False(Children(h, "StormFX")[0].activeSelf));
		Assert.Contains(AkSoundEngine.PostedEvents, e => e.EventId == stop);
		Assert.False(Weather.m_IsRainSoundOn);
	}

	// J09/J10/J13 (issue 38): two heroes, full chaos lowered: the first hero's end turn starts the chaos's fade out, the
	// second's at once rolls a new round's rain, which takes over the fade: the end turn returns, the light settles on
	// the rain's, the chaos rain is put away and the rain sound plays.
	[Fact]
	public void RainComingWhileTheChaosFadesTakesOver()
	{
		Host host = Host.StartNewGame();
		host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		GameFlow.Instance.m_Chaos = GameFlow.Instance.MaxChaos;
		host.EndTurn();
		host.EndTurn();
		Assert.Equal(WeatherManager.GlobalWeatherType.Chaos, Weather.m_CurrentGlobalWeather);
		GameFlow.Instance.m_Chaos = 4;
		GameDefinition.Instance.m_ChanceOfRain = 1f;
		host.EndTurn();
		Assert.True(Weather.IsInTransition());
		host.EndTurn();
		Assert.True(Weather.IsItRaining());
		Assert.False(Weather.IsInTransition());
		Assert.Equal(1f, Weather.m_TransitionAlpha);
		Assert.Equal(Weather.m_DaytimeRainLighting.Intensity, Tod.m_Sun.intensity, 3);
		Assert.Equal(Weather.m_DaytimeRainLighting.m_TownLightIntensity, Tod.m_TownLightIntensity, 3);
		Assert.All(GameFlowMC.Instance.m_HexInfos, h => Assert.False(Children(h, "ChaosRainFX")[0].activeSelf));
		Assert.True(Weather.m_IsRainSoundOn);
	}

	// J09: while it rains, lightning holds the round and strikes 1-3 times near the heroes, then lets the round go on.
	[Fact]
	public void LightningStrikesNearThePlayersWhileItRains()
	{
		Host host = Host.StartNewGame();
		Weather.RPCAllSelf("SetNewGlobalWeather", WeatherManager.GlobalWeatherType.Rain, false);
		Weather.m_ChanceOfLightning = 1f;
		Weather.m_GlobalWeatherClock = 3;
		Weather.UpdateTurn(true);
		Assert.True(GameLogic.Instance.IsWaiting());
		int strikes = 0;
		LightningEffect last = null;
		Assert.True(host.RunUntil(() =>
		{
			LightningEffect bolt = Object.FindObjectOfType<LightningEffect>();
			if (bolt && bolt != last)
			{
				strikes++;
				last = bolt;
				Assert.True(Vector3.Distance(bolt.transform.position, host.m_Hero.transform.position) <= Weather.m_LightningDistanceToPlayer + 0.01f);
			}
			return !GameLogic.Instance.IsWaiting();
		}));
		Assert.InRange(strikes, 1, 3);
		Assert.Equal(2, Weather.m_GlobalWeatherClock);
	}

	// J09: the clock counts down; at 0 the rain roll decides rain (held m_HoldRainForTurns) or sun (held
	// m_HoldNoRainForTurns); full chaos forces the chaos weather and leaving it goes back to sun.
	[Fact]
	public void WeatherClockRollsAndHoldsTheWeather()
	{
		Host host = Host.StartNewGame();
		GameDefinition.Instance.m_ChanceOfStorm = 0f;
		GameDefinition.Instance.m_ChanceOfRain = 1f;
		Weather.m_GlobalWeatherClock = 2;
		Weather.UpdateTurn(true);
		Assert.False(Weather.IsItRaining());
		Weather.UpdateTurn(true);
		Assert.True(Weather.IsItRaining());
		Assert.Equal(GameDefinition.Instance.m_HoldRainForTurns, Weather.m_GlobalWeatherClock);
		GameDefinition.Instance.m_ChanceOfRain = 0f;
		Weather.m_GlobalWeatherClock = 1;
		Weather.UpdateTurn(true);
		Assert.Equal(WeatherManager.GlobalWeatherType.Sun, Weather.m_CurrentGlobalWeather);
		Assert.Equal(GameDefinition.Instance.m_HoldNoRainForTurns, Weather.m_GlobalWeatherClock);

		GameFlow.Instance.GetGameDifficulty().m_MaxChaos = 3;
		GameFlow.Instance.m_Chaos = 3;
		Weather.UpdateTurn(true);
		Assert.Equal(WeatherManager.GlobalWeatherType.Chaos, Weather.m_CurrentGlobalWeather);
		Assert.Equal(0, Weather.m_GlobalWeatherClock);
		GameFlow.Instance.m_Chaos = 0;
		Weather.UpdateTurn(true);
		Assert.Equal(WeatherManager.GlobalWeatherType.Sun, Weather.m_CurrentGlobalWeather);
	}

	// J09: a sandstorm starts only when it is dry and day, lasts its clock, and is switched off when the clock runs out.
	[Fact]
	public void SandstormOnlyInDryDaylight()
	{
		Host host = Host.StartNewGame();
		GameDefinition.Instance.m_ChanceOfStorm = 1f;
		GameDefinition.Instance.m_ChanceOfRain = 0f;
		Weather.m_GlobalWeatherClock = 10;
		Weather.RPCAllSelf("StormToggle", false);
		GameCheat.Instance.m_IsNight = true;
		Weather.UpdateTurn(true);
		Assert.False(Weather.m_SandStormActive);
		GameCheat.Instance.m_IsNight = false;
		Weather.UpdateTurn(true);
		Assert.True(Weather.m_SandStormActive);
		int turns = Weather.m_SandStormClock;
		Assert.InRange(turns, 1, 3);
		for (int i = 0; i < turns; i++)
		{
			Assert.True(Weather.IsItStormy());
			Weather.UpdateTurn(true);
		}
		Assert.False(Weather.m_SandStormActive);
		Assert.False(Weather.IsItStormy());
	}

	// J10: a night round is set at once (moon on, night sound); the next day's first round shows the new-day
	// alert and blends the lights, ambient and sound to that round's values.
	[Fact]
	public void TimeOfDayGoesFromNightToANewDay()
	{
		Host host = Host.StartNewGame();
		int night = Tod.GetFirstNightIndex();
		Assert.True(night > 0);
		GameFlow.Instance.m_RoundCount = night;
		Tod.HardSetTimeOfDay(night);
		Assert.True(Tod.IsItNight());
		Assert.True(Tod.m_MoonLight.enabled);
		Assert.Equal(Tod.m_LightingValuesEachRound[night].Intensity, Tod.m_Sun.intensity, 3);
		Assert.Equal(Tod.m_LightingValuesEachRound[night].DaySoundAmount, AkSoundEngine.RTPCValues["AMB_DAY_VOLUME"], 3);

		GameFlow.Instance.m_RoundCount = GameFlow.Instance.RoundsPerDay;
		FTKUI.Instance.m_MessageAlertTime = 10f;
		Tod.SetTimeOfDay();
		Assert.Equal(FTKHub.Localized<Google2u.TextMisc>("STR_newDayBegun"), FTKUI.Instance.m_MessageAlertQueue[0][0]);
		host.Run(2);
		float mid = Tod.m_Sun.intensity;
		host.RunSeconds(Tod.m_Transition + 0.5f);
		TimeOfDayProperties.LightingValues dawn = Tod.m_LightingValuesEachRound[0];
		Assert.Equal(TimeOfDayProperties.TimeOfDay.Dawn, Tod.m_CurrentTOD);
		Assert.False(Tod.IsItNight());
		Assert.Equal(dawn.Intensity, Tod.m_Sun.intensity, 3);
		Assert.InRange(mid, Tod.m_LightingValuesEachRound[night].Intensity, dawn.Intensity);
		Assert.Equal(dawn.AmbientIntensity, RenderSettings.ambientIntensity, 3);
		Assert.Equal(dawn.DaySoundAmount, AkSoundEngine.RTPCValues["AMB_DAY_VOLUME"], 3);
		Assert.Equal(100 - dawn.DaySoundAmount, AkSoundEngine.RTPCValues["AMB_EVENING_VOLUME"], 3);
	}

	// J10, J09, J13, J63, issues 31, 34: the program's own game, its day starting at dawn or (the table worked out again at
	// Start) in the morning: thirty end turns in a row (each runs a frame of the turn's change, waits for the next hero's
	// turn, while rain's lightning may hold the round, then lets the new round's lighting blend in) never jam; each new
	// round moves the time of day on at once, to night and back to day, the music at nightfall by night and the hero's
	// realm's by day (a move into another realm plays that realm's); the rain comes. The town lights are on at night and
	// off at midday, the sun brighter at midday than at night.
	[Theory]
	[InlineData(TimeOfDayProperties.TimeOfDay.Dawn)]
	[InlineData(TimeOfDayProperties.TimeOfDay.Morning)]
	public void ThirtyRoundsGoThroughNightAndRain(TimeOfDayProperties.TimeOfDay _start)
	{
		Host host = Host.StartNewGame("Hero", _h => { Tod.m_GameLevelStartTime = _start; Tod.SendMessage("Start"); });
		Assert.Equal(_start, Tod.m_TimeOfDayForRound[0]);
		GameDefinition.Instance.m_ChanceOfRain = 1f;
		Light townLight = FTKHub.Instance.m_StartTown.m_NightLight;
		Assert.Equal("explore_guardianforest", Music());
		host.EnterHex(host.m_Hero, GameLogic.Instance.m_BigHexInRealm[FTK_realm.ID.PoisonBog].SelectMany(h => h.m_HexLands).First(l => !l.m_POI && !l.IsWater()));
		Assert.Equal("explore_poisonbog", Music());
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		int firstNight = -1, dayAgain = -1;
		bool rained = false;
		List<float> middaySun = new List<float>(), nightSun = new List<float>();
		try
		{
			for (int i = 0; i < 30; i++)
			{
				host.EndTurn();
				Assert.True(host.m_Hero.m_CharacterStats.m_IsMyTurn);
				Assert.Equal(Tod.m_TimeOfDayForRound[GameFlow.Instance.TimeIndex], Tod.m_CurrentTOD);
				if ((firstNight < 0 && Tod.IsItNight()) || (firstNight >= 0 && dayAgain < 0 && !Tod.IsItNight()))
				{
					Assert.Equal(Weather.IsItChaosWeather() ? "explore_high_chaos" : Tod.IsItNight() ? "explore_nightfall" : "explore_poisonbog", Music());
				}
				if (Tod.IsItNight() || Tod.m_CurrentTOD == TimeOfDayProperties.TimeOfDay.MidDay)
				{
					Assert.Equal(Tod.IsItNight(), townLight.enabled);
					(Tod.IsItNight() ? nightSun : middaySun).Add(Tod.m_Sun.intensity);
				}
				firstNight = firstNight < 0 && Tod.IsItNight() ? GameFlow.Instance.TimeIndex : firstNight;
				dayAgain = firstNight >= 0 && dayAgain < 0 && !Tod.IsItNight() ? i : dayAgain;
				rained |= Weather.m_CurrentGlobalWeather == WeatherManager.GlobalWeatherType.Rain;
			}
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.DoesNotContain("[Exception]", log.ToString());
		Assert.Equal(30, GameFlow.Instance.m_RoundCount);
		Assert.Equal(Tod.GetFirstNightIndex(), firstNight);
		Assert.True(dayAgain > 0);
		Assert.True(rained);
		Assert.True(middaySun.Min() > nightSun.Max());
		Tod.HardSetTimeOfDay(firstNight);
		Assert.True(townLight.enabled);
		Tod.HardSetTimeOfDay(System.Array.IndexOf(Tod.m_TimeOfDayForRound, TimeOfDayProperties.TimeOfDay.MidDay));
		Assert.False(townLight.enabled);
	}

	static string Music()
	{
		return AkSoundEngine.StateCalls.Last(c => c.Key == "Music").Value;
	}

	// J04, J07, issue 21: the party's bought lore opens its points of interest at a new game: no pools until
	// AlluringPools is bought.
	[Fact]
	public void BoughtAlluringPoolsArePlaced()
	{
		Host.StartNewGame();
		Assert.Empty(Object.FindObjectsOfType<MiniHexAlluringPool>());
		Host.StartNewGame("Hero", _h => FTK_loreItemDB.Get(FTK_loreItem.ID.AlluringPools).Unlock());
		Assert.NotEmpty(Object.FindObjectsOfType<MiniHexAlluringPool>());
	}

	// J10: the day splits into the table's spans, night comes last; night is the Night rounds (or the cheat) only.
	[Fact]
	public void NightStartsAtTheFirstNightRound()
	{
		Host host = Host.StartNewGame();
		int night = Tod.GetFirstNightIndex();
		Assert.Equal(GameFlow.Instance.RoundsPerDay, Tod.m_TimeOfDayForRound.Length);
		Assert.Equal(TimeOfDayProperties.TimeOfDay.Dawn, Tod.m_TimeOfDayForRound[0]);
		Assert.Equal(TimeOfDayProperties.TimeOfDay.Dusk, Tod.m_TimeOfDayForRound[night - 1]);
		Assert.All(Tod.m_TimeOfDayForRound.Skip(night), t => Assert.Equal(TimeOfDayProperties.TimeOfDay.Night, t));
		Tod.HardSetTimeOfDay(night - 1);
		Assert.False(Tod.IsItNight());
		Assert.False(Tod.m_MoonLight.enabled);
		Assert.Equal(GameFlow.Instance.RoundsPerDay - night, 0 + Tod.m_TimeOfDayForRound.Count(t => t == TimeOfDayProperties.TimeOfDay.Night));
		Tod.HardSetTimeOfDay(GameFlow.Instance.RoundsPerDay + night);
		Assert.True(Tod.IsItNight());
		Tod.HardSetTimeOfDay(0);
		GameCheat.Instance.m_IsNight = true;
		Assert.True(Tod.IsItNight());
	}

	// J11, J69 (issue 31, 35): a volcano shakes the overworld camera (the strategy camera does not undo it); the end turn
	// meanwhile points it at the next hero, where it is once the shake ends. The volcano blocks its tile; every m_Eruption
	// new rounds it sets fire to free dry neighbours (about 60%); destroying all volcanoes decays them and frees the tile.
	[Fact]
	public void VolcanoEruptsFireAndDecays()
	{
		Host host = Host.StartNewGame();
		CharacterOverworld second = host.AddHero(FTK_playerGameStart.ID.minstrel, "Second");
		second.SnapTo(host.FreeLandNear(host.m_Hero.m_HexLand));
		GameLogic.Instance.m_VolcanoManager.m_EruptionMin = 2;
		GameLogic.Instance.m_VolcanoManager.m_EruptionMax = 3;
		HexLand tile = FreeLandTile();
		Camera cam = FTKHub.Instance.m_OverworldCamera;
		RtsCamera rts = OverworldCamera.Instance.m_RtsCamera;
		Vector3 camPos = cam.transform.position;
		GameObject go = PhotonNetwork.InstantiateSceneObject("MMvolcano", tile.transform.position, Quaternion.identity, 0, new object[] { false, tile.m_ParentIndex, tile.m_Index });
		MiniHexVolcano volcano = go.GetComponent<MiniHexVolcano>();
		host.Run(2);
		Assert.NotEqual(camPos, cam.transform.position);
		host.EndTurn();
		host.RunSeconds(3f);
		Assert.Equal(second.transform.position, rts.LookAt);
		Assert.Equal(rts.LookAt + new Vector3(0f, 0f, rts.m_TargetShift) - Quaternion.Euler(rts.m_Tilt, 0f, 0f) * Vector3.forward * rts.Distance, cam.transform.position);
		Assert.Same(volcano, tile.GetPOI());
		Assert.False(tile.CanTravel());

		GameLogic.Instance.m_VolcanoManager.UpdateTurn(false);
		GameLogic.Instance.m_VolcanoManager.UpdateTurn(true);
		Assert.Empty(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire));
		GameLogic.Instance.m_VolcanoManager.UpdateTurn(true);
		List<MiniHexInfo> fires = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire);
		Assert.InRange(fires.Count, 1, 6);
		Assert.All(fires, f => Assert.Contains(f.m_HexLand, tile.m_Neighbors));

		GameLogic.Instance.m_VolcanoManager.DestroyAllVolcanoes();
		Assert.True(volcano.m_Decaying);
		host.RunSeconds(30f);
		Assert.True(volcano == null);
		Assert.True(tile.CanTravel());
	}

	// J11, J48 (issue 27, 31): a fire an eruption sets in a turn carries a lifetime of 3 to 5 turns and goes out when it
	// ends, not a turn early.
	[Fact]
	public void VolcanoFireGoesOutAfterItsLifetime()
	{
		Host host = Host.StartNewGame();
		GameLogic.Instance.m_VolcanoManager.m_EruptionMin = 1;
		GameLogic.Instance.m_VolcanoManager.m_EruptionMax = 2;
		HexLand tile = FreeLandTile();
		PhotonNetwork.InstantiateSceneObject("MMvolcano", tile.transform.position, Quaternion.identity, 0, new object[] { false, tile.m_ParentIndex, tile.m_Index });
		List<MiniHexInfo> fires = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire);
		for (int i = 0; i < 5 && fires.Count == 0; i++)
		{
			host.EndTurn();
		}
		MiniHexInfo fire = fires[0];
		int life = fire.m_TimerLength;
		Assert.InRange(life, 3, 5);
		for (int i = 1; i < life; i++)
		{
			host.EndTurn();
		}
		Assert.False(fire.m_Decaying);
		host.EndTurn();
		Assert.True(fire.m_Decaying);
		host.RunSeconds(5f);
		Assert.True(fire == null);
	}

	// J11: fire never goes to water, a tile with a POI or a tile with a hero, nor past the edge; a volcano with a night-time rule
	// decays on a new round at night only.
	[Fact]
	public void EruptionSkipsTakenAndWetTilesAndNightRuleDecays()
	{
		Host host = Host.StartNewGame();
		GameLogic.Instance.m_VolcanoManager.m_EruptionMin = 1;
		GameLogic.Instance.m_VolcanoManager.m_EruptionMax = 2;
		HexLand tile = FreeLandTile();
		tile.m_Neighbors[0].m_Type = HexLand.Type.Sea;
		tile.m_Neighbors[1].m_PlayersInHex.Add(host.m_Hero);
		// A tile at the edge has fewer than 6 neighbours.
		tile.m_Neighbors[5] = null;
		GameObject go = PhotonNetwork.InstantiateSceneObject("MMvolcano", tile.transform.position, Quaternion.identity, 0, new object[] { false, tile.m_ParentIndex, tile.m_Index });
		MiniHexVolcano volcano = go.GetComponent<MiniHexVolcano>();
		volcano.m_Destroy = FTK_enemyCombat.DestroyHex.NightTime;
		for (int i = 0; i < 6; i++)
		{
			GameLogic.Instance.m_VolcanoManager.UpdateTurn(true);
		}
		List<MiniHexInfo> fires = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Fire);
		Assert.Equal(3, fires.Count);
		Assert.DoesNotContain(fires, f => f.m_HexLand == tile.m_Neighbors[0] || f.m_HexLand == tile.m_Neighbors[1]);
		Assert.False(volcano.m_Decaying);
		GameCheat.Instance.m_IsNight = true;
		GameLogic.Instance.m_VolcanoManager.UpdateTurn(false);
		Assert.False(volcano.m_Decaying);
		GameLogic.Instance.m_VolcanoManager.UpdateTurn(true);
		Assert.True(volcano.m_Decaying);
	}

	// J07: a realm whose caster claims no target (size 0) abandons the build without an exception and asks for the
	// board again.
	[Fact]
	public void RealmWithNoTargetAbandonsTheBuild()
	{
		Host host = Host.Start();
		host.SinglePlayer();
		host.StartOfflineGame();
		host.SelectCharacter();
		GameDefinition.Instance.GetRealmProperties(FTK_realm.ID.PoisonBog).m_RealmSize = 0;
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		try
		{
			GameStart.Instance.CreateGameBoard();
			host.Run(3);
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.Contains("Error BuildHexCoroutine", log.ToString());
		Assert.Contains("Trying to generate map again...", log.ToString());
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.False(GameFlowMC.Instance.m_IsMapReady);
	}

	// J07: a new game places the points of interest its realm properties ask for: the haunt, cult devices and fairy
	// fountains (never gated); the lore-gated ones only when their lore is bought: dark carnivals, night markets,
	// alluring pools and the stone table (bought), no gambling den (not bought). Another seed's map generates too.
	// A treasure map's chest finds its row.
	[Fact]
	public void NewGamePlacesLoreGatedEncountersWhenBought()
	{
		Host host = Host.StartNewGame("Hero", _host =>
		{
			foreach (FTK_loreItem.ID lore in new[] { FTK_loreItem.ID.DarkCarnival, FTK_loreItem.ID.NightMarket, FTK_loreItem.ID.AlluringPools, FTK_loreItem.ID.StoneTable })
			{
				GameLogic.Instance.m_SharedUnlocks[(int)lore] = 1;
			}
		});
		List<FTK_miniEncounter.ID> minis = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.MiniEncounter).Select(p => ((MiniEncounter)p).m_Type).ToList();
		Assert.Equal(Host.Realms.Length, minis.Count(t => t == FTK_miniEncounter.ID.DarkCarnival));
		Assert.Equal(Host.Realms.Length, minis.Count(t => t == FTK_miniEncounter.ID.cultDevice));
		Assert.Equal(Host.Realms.Length, minis.Count(t => t == FTK_miniEncounter.ID.fairyFountain));
		Assert.DoesNotContain(FTK_miniEncounter.ID.GamblingDen, minis);
		List<FTK_utility.ID> utilities = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Utility).Select(p => ((MiniHexUtility)p).m_ID).ToList();
		Assert.Equal(Host.Realms.Length, utilities.Count(u => u == FTK_utility.ID.NightMarket));
		Assert.Single(utilities, u => u == FTK_utility.ID.StoneTable);
		Assert.Equal(Host.Realms.Length, Object.FindObjectsOfType<MiniHexAlluringPool>().Length);
		Assert.Single(GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Haunt));
		HexLand tile = FreeLandTile();
		GameFlow.Instance.SpawnTreasureMapChest(tile.GetHexLandID());
		host.RunSeconds(2f);
		Assert.Equal(FTK_miniEncounter.ID.TreasureChest, ((MiniEncounter)tile.m_POI).m_Type);

		host = Host.Start();
		host.SinglePlayer();
		host.StartOfflineGame();
		host.SelectCharacter();
		host.NewGame("Hero", 99);
		Assert.True(GameFlowMC.Instance.m_IsMapReady);
	}

	// J07: the big hexes' tiles touch across big hexes, so coast land links to sea and each realm gets its port there.
	[Fact]
	public void CoastLandLinksToSeaAndGetsAPort()
	{
		Host.StartNewGame();
		List<MiniHexInfo> ports = GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Utility).FindAll(p => ((MiniHexUtility)p).m_ID == FTK_utility.ID.Port);
		Assert.Equal(Host.Realms.Length, ports.Count);
		Assert.All(ports, p => Assert.Contains(p.m_HexLand.m_Neighbors, n => n && n.IsWater()));
		Assert.Equal(Host.Realms.OrderBy(r => r), ports.Select(p => p.m_HexLand.GetRealm()).OrderBy(r => r));
		// Each port is named by its own dock row.
		Assert.Equal(ports.Count, ports.Select(p => ((MiniHexUtility)p).m_AlternativeDisplayName).Where(n => !string.IsNullOrEmpty(n)).Distinct().Count());
	}
}

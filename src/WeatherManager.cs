/*
 * Runs the global weather cycle of sun, rain and chaos, plus a separate sandstorm countdown, and
 * animates each change between weathers. UpdateTurn picks the weather and broadcasts it through
 * the SetNewGlobalWeather RPC. That RPC toggles rain or chaos rain on every hex and starts
 * TransitionRain, which fades m_TransitionAlpha and refreshes the lighting. Chaos takes priority
 * over everything, an active disciple forces rain, and otherwise a countdown rolls for rain or sun
 * when it runs out. Rain can also bring lightning, which holds the round until every strike is
 * gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AK;
using GridEditor;
using UnityEngine;
using UnityEngine.Serialization;

public class WeatherManager : GameLogicManagerBase
{
	public override void Initialize(bool _isLoadGame)
	{
		// First weather change comes after 4 to 7 turns; Random.Range with ints excludes the upper
		// bound. A loaded game keeps its saved clock and the fade its load started.
		if (!_isLoadGame)
		{
			this.m_GlobalWeatherClock = UnityEngine.Random.Range(4, 8);
			this.m_IsInTransition = false;
		}
		// Locally this changes nothing, because the weather passed equals m_CurrentGlobalWeather
		// and no force is set. Only an instance whose current weather differs reacts.
		this.RPCAllSelf("SetNewGlobalWeather", new object[]
		{
			this.m_CurrentGlobalWeather,
			false
		});
	}

	public override void StateDataDeserializeDone()
	{
		base.StateDataDeserializeDone();
		// Forcing treats the previous weather as Sun, so the saved weather's hex effects and
		// fade-in are reapplied even though m_CurrentGlobalWeather already holds that weather.
		this.RPCAllSelf("SetNewGlobalWeather", new object[]
		{
			this.m_CurrentGlobalWeather,
			true
		});
	}

	/// <summary>
	/// Fades m_TransitionAlpha over m_TransitionTimeTotal seconds, updating the lighting each
	/// frame. Fading out clears the previous weather's rain and stops the sound.
	/// A weather change that comes while a fade runs takes over from it: the older fade stops where it is.
	/// </summary>
	private IEnumerator TransitionRain(bool _toggle, WeatherManager.GlobalWeatherType _fromWeatherType)
	{
		// Example: a fade with id 3 is running when a new change starts the fade with id 4. On its
		// next frame the first fade sees 3 ≠ 4 and exits, skipping its end steps: no hex clearing,
		// no sound stop, and no reset of m_IsInTransition.
		int transition = ++this.m_TransitionCount;
		if (_toggle)
		{
			bool playRainSound = true;
			// The snow override suppresses the rain sound.
			if (GameDefinition.Instance.m_OverrideRainType && GameDefinition.Instance.m_RainType == WeatherManager.RainType.Snow)
			{
				playRainSound = false;
			}
			if (playRainSound)
			{
				AudioManager.Instance.AudioEvent(unchecked((int)AK.EVENTS.PLAY_AMB_EX_SPC_RAIN), null);
				this.m_IsRainSoundOn = true;
			}
			this.m_IsInTransition = true;
			this.m_TransitionTime = 0f;
			while (this.m_TransitionTime < this.m_TransitionTimeTotal)
			{
				this.m_TransitionTime += Time.deltaTime;
				// Example: with a total of 5 s, alpha is 0.4 after 2 s.
				this.m_TransitionAlpha = Mathf.Clamp01(this.m_TransitionTime / this.m_TransitionTimeTotal);
				FTKHub.Instance.m_TimeOfDayProperties.CheckUpdateLighting();
				yield return null;
				if (transition != this.m_TransitionCount)
				{
					yield break;
				}
			}
		}
		else
		{
			this.m_IsInTransition = true;
			// A fade-out starts from the full time, so alpha starts at 1 and falls toward 0. Time
			// can go below zero, and Clamp01 holds alpha at 0.
			this.m_TransitionTime = this.m_TransitionTimeTotal;
			while (this.m_TransitionTime > 0f)
			{
				this.m_TransitionTime -= Time.deltaTime;
				this.m_TransitionAlpha = Mathf.Clamp01(this.m_TransitionTime / this.m_TransitionTimeTotal);
				FTKHub.Instance.m_TimeOfDayProperties.CheckUpdateLighting();
				yield return null;
				if (transition != this.m_TransitionCount)
				{
					yield break;
				}
			}
			// The rain or chaos rain of the weather being left is cleared on the hexes only once
			// the fade has finished.
			if (_fromWeatherType == WeatherManager.GlobalWeatherType.Rain)
			{
				this.GlobalRainToggle(false);
			}
			else if (_fromWeatherType == WeatherManager.GlobalWeatherType.Chaos)
			{
				this.GlobalChaosRainToggle(false);
			}
			if (this.m_IsRainSoundOn)
			{
				this.m_IsRainSoundOn = false;
				AudioManager.Instance.AudioEvent(unchecked((int)AK.EVENTS.STOP_AMB_EX_SPC_RAIN), null);
			}
		}
		this.m_IsInTransition = false;
		// Recomputing after the loop lands alpha on exactly 0 or 1, even when time overshot the
		// total: 5.02 s out of 5 s clamps to 1.
		this.m_TransitionAlpha = Mathf.Clamp01(this.m_TransitionTime / this.m_TransitionTimeTotal);
		FTKHub.Instance.m_TimeOfDayProperties.CheckUpdateLighting();
		yield break;
	}

	public bool IsInTransition()
	{
		return this.m_IsInTransition;
	}

	[PunRPC]
	public void StormToggle(bool _toggle)
	{
		foreach (HexInfo hexInfo in GameFlowMC.Instance.m_HexInfos)
		{
			hexInfo.EnableStorm(_toggle);
		}
		if (!_toggle && PhotonNetwork.isMasterClient)
		{
			// Only the master client resets the clock; every receiver records the storm flag.
			this.m_SandStormClock = 0;
		}
		this.m_SandStormActive = _toggle;
	}

	public void GlobalChaosRainToggle(bool _toggle)
	{
		foreach (HexInfo hexInfo in GameFlowMC.Instance.m_HexInfos)
		{
			hexInfo.EnableChaosRain(_toggle);
		}
	}

	public void GlobalRainToggle(bool _toggle)
	{
		foreach (HexInfo hexInfo in GameFlowMC.Instance.m_HexInfos)
		{
			hexInfo.EnableRain(_toggle);
		}
	}

	[PunRPC]
	public void SetNewGlobalWeather(WeatherManager.GlobalWeatherType _weather, bool _forceUpdate)
	{
		// An unchanged weather is ignored unless forced. A forced update treats the previous
		// weather as Sun, so rain or chaos is applied from scratch with a fade-in.
		if (this.m_CurrentGlobalWeather != _weather || _forceUpdate)
		{
			WeatherManager.GlobalWeatherType currentGlobalWeather = this.m_CurrentGlobalWeather;
			if (_forceUpdate)
			{
				currentGlobalWeather = WeatherManager.GlobalWeatherType.Sun;
			}
			this.m_CurrentGlobalWeather = _weather;
			// Sun to Rain or Chaos fades in, and Rain or Chaos to Sun fades out. Rain and Chaos
			// switch the hex effect between each other and fade in. Every change away from Rain or
			// Chaos also ends the sandstorm.
			switch (currentGlobalWeather)
			{
			case WeatherManager.GlobalWeatherType.Sun:
				switch (this.m_CurrentGlobalWeather)
				{
				case WeatherManager.GlobalWeatherType.Sun:
					break;
				case WeatherManager.GlobalWeatherType.Rain:
					this.GlobalRainToggle(true);
					this.GlobalChaosRainToggle(false);
					base.StartCoroutine(this.TransitionRain(true, WeatherManager.GlobalWeatherType.Sun));
					break;
				case WeatherManager.GlobalWeatherType.Chaos:
					this.GlobalRainToggle(false);
					this.GlobalChaosRainToggle(true);
					base.StartCoroutine(this.TransitionRain(true, WeatherManager.GlobalWeatherType.Sun));
					break;
				}
				break;
			case WeatherManager.GlobalWeatherType.Rain:
				switch (this.m_CurrentGlobalWeather)
				{
				case WeatherManager.GlobalWeatherType.Sun:
					this.GlobalRainToggle(false);
					this.GlobalChaosRainToggle(false);
					base.StartCoroutine(this.TransitionRain(false, WeatherManager.GlobalWeatherType.Rain));
					break;
				case WeatherManager.GlobalWeatherType.Chaos:
					this.GlobalRainToggle(false);
					this.GlobalChaosRainToggle(true);
					base.StartCoroutine(this.TransitionRain(true, WeatherManager.GlobalWeatherType.Rain));
					break;
				}
				this.StormToggle(false);
				break;
			case WeatherManager.GlobalWeatherType.Chaos:
				switch (this.m_CurrentGlobalWeather)
				{
				case WeatherManager.GlobalWeatherType.Sun:
					this.GlobalRainToggle(false);
					this.GlobalChaosRainToggle(false);
					base.StartCoroutine(this.TransitionRain(false, WeatherManager.GlobalWeatherType.Chaos));
					break;
				case WeatherManager.GlobalWeatherType.Rain:
					this.GlobalRainToggle(true);
					this.GlobalChaosRainToggle(false);
					base.StartCoroutine(this.TransitionRain(true, WeatherManager.GlobalWeatherType.Chaos));
					break;
				case WeatherManager.GlobalWeatherType.Chaos:
					break;
				}
				this.StormToggle(false);
				break;
			}
		}
	}

	private void ApplyLightning()
	{
		if (FTKHub.Instance.m_OverworldCamera.gameObject.activeSelf)
		{
			// Runs only while the overworld camera is active. It holds the round, and
			// UnleashLightning releases it after the last strike.
			GameLogic.Instance.SetWaitRound();
			// Float Random.Range is truncated toward zero: a range of (1, 4) rolling 2.7 gives 2
			// strikes.
			int lightningCount = (int)UnityEngine.Random.Range(this.m_LightningCountRange.x, this.m_LightningCountRange.y);
			base.StartCoroutine(this.UnleashLightning(lightningCount));
		}
	}

	private IEnumerator UnleashLightning(int _count)
	{
		while (_count > 0)
		{
			// If no hex is found the strike is skipped, but the count still falls, so the loop
			// always ends and the round is released.
			HexLand hl = FTKHex.Instance.GetRandomHexNearPlayers(this.m_LightningDistanceToPlayer, 0f, true, true, false, true, false);
			if (hl)
			{
				GameObject le = PhotonNetwork.InstantiateSceneObject(this.m_LightningPrefab.name, hl.transform.position, Quaternion.identity, 0, null);
				// Waits until the spawned lightning object is destroyed before the next strike;
				// Unity compares destroyed objects equal to null.
				while (le != null)
				{
					yield return null;
				}
			}
			_count--;
			yield return null;
		}
		GameLogic.Instance.ResumeWaitRound();
		yield break;
	}

	private void CheckRain()
	{
		// Lightning needs rain to be current already. In UpdateTurn's rain roll this check runs
		// before the switch to rain, so a fresh spell of rain gives no lightning on its first
		// turn.
		if (this.m_CurrentGlobalWeather == WeatherManager.GlobalWeatherType.Rain && UnityEngine.Random.value < this.m_ChanceOfLightning)
		{
			this.ApplyLightning();
		}
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		if (this.IsItChaosWeather())
		{
			// Chaos zeroes the weather clock and returns before the sandstorm logic runs, so the
			// storm countdown pauses while chaos lasts.
			this.m_GlobalWeatherClock = 0;
			if (this.m_CurrentGlobalWeather != WeatherManager.GlobalWeatherType.Chaos)
			{
				this.RPCAllSelf("SetNewGlobalWeather", new object[]
				{
					WeatherManager.GlobalWeatherType.Chaos,
					false
				});
			}
			return;
		}
		if (this.m_CurrentGlobalWeather == WeatherManager.GlobalWeatherType.Chaos)
		{
			// When chaos ends the weather returns to Sun and this turn ends. The clock is 0, so on
			// the next turn it drops to -1 and the rain roll comes at once.
			this.RPCAllSelf("SetNewGlobalWeather", new object[]
			{
				WeatherManager.GlobalWeatherType.Sun,
				false
			});
			return;
		}
		if (HauntManager.IsDiscipleActive(false))
		{
			// An active disciple holds rain and zeroes the clock, so a new roll follows right
			// after the disciple ends.
			this.m_GlobalWeatherClock = 0;
			if (this.m_CurrentGlobalWeather != WeatherManager.GlobalWeatherType.Rain)
			{
				this.RPCAllSelf("SetNewGlobalWeather", new object[]
				{
					WeatherManager.GlobalWeatherType.Rain,
					false
				});
			}
			return;
		}
		this.m_GlobalWeatherClock--;
		// Example: clock 1 drops to 0 and triggers a roll. With a rain chance of 0.3, a value of
		// 0.2 brings rain for m_HoldRainForTurns turns.
		if (this.m_GlobalWeatherClock <= 0)
		{
			if (UnityEngine.Random.value < GameDefinition.Instance.m_ChanceOfRain)
			{
				this.CheckRain();
				this.m_GlobalWeatherClock = GameDefinition.Instance.m_HoldRainForTurns;
				this.RPCAllSelf("SetNewGlobalWeather", new object[]
				{
					WeatherManager.GlobalWeatherType.Rain,
					false
				});
			}
			else
			{
				this.m_GlobalWeatherClock = GameDefinition.Instance.m_HoldNoRainForTurns;
				this.RPCAllSelf("SetNewGlobalWeather", new object[]
				{
					WeatherManager.GlobalWeatherType.Sun,
					false
				});
			}
		}
		else
		{
			this.CheckRain();
		}
		if (this.m_SandStormClock < 1)
		{
			// A sandstorm needs a successful roll, no rain and daytime. It then lasts 1 to 3
			// turns, because int Random.Range excludes 4.
			if (UnityEngine.Random.value < GameDefinition.Instance.m_ChanceOfStorm && !this.IsItRaining() && !FTKHub.Instance.m_TimeOfDayProperties.IsItNight())
			{
				this.RPCAllSelf("StormToggle", new object[]
				{
					true
				});
				this.m_SandStormClock = UnityEngine.Random.Range(1, 4);
			}
		}
		else
		{
			this.m_SandStormClock--;
			// The storm ends when its clock reaches 0. A weather change away from rain or chaos
			// can also end it earlier through StormToggle.
			if (this.m_SandStormClock == 0)
			{
				this.RPCAllSelf("StormToggle", new object[]
				{
					false
				});
			}
		}
	}

	public bool IsItStormy()
	{
		return this.m_SandStormClock > 0;
	}

	public bool IsItChaosWeather()
	{
		// Chaos weather counts only once the game has started.
		return uiStartGame.Instance.m_GameStarted && GameFlow.Instance.FullChaos;
	}

	public bool IsItRaining()
	{
		return this.m_CurrentGlobalWeather == WeatherManager.GlobalWeatherType.Rain;
	}

	[FTKSerialize]
	public WeatherManager.GlobalWeatherType m_CurrentGlobalWeather;

	[FTKSerialize]
	public int m_GlobalWeatherClock;

	[FTKSerialize]
	public int m_SandStormClock;

	[FTKSerialize]
	public bool m_SandStormActive;

	public float m_ChanceOfLightning;

	public LightningEffect m_LightningPrefab;

	public Vector2 m_LightningCountRange;

	public float m_LightningDistanceToPlayer;

	public float m_TransitionAlpha;

	private float m_TransitionTime;

	/// <summary>
	/// Id of the newest fade; older fades compare against it and stop.
	/// </summary>
	private int m_TransitionCount;

	[NonSerialized]
	public bool m_IsInTransition;

	public TimeOfDayProperties.LightingValues m_DaytimeRainLighting;

	public TimeOfDayProperties.LightingValues m_NighttimeRainLighting;

	public TimeOfDayProperties.LightingValues m_ChaosRainLighting;

	/// <summary>
	/// Seconds per fade. Keep it above zero, since the alpha is divided by it.
	/// </summary>
	public float m_TransitionTimeTotal = 5f;

	[NonSerialized]
	public bool m_IsRainSoundOn;

	public enum EnviroDamageType
	{
		Cold
	}

	public enum GlobalWeatherType
	{
		Sun,
		Rain,
		Chaos
	}

	public enum RainType
	{
		None,
		Normal,
		Snow
	}

	public enum StormType
	{
		None,
		Sandstorm,
		Blizzard
	}
}

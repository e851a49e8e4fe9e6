using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	// J84 (networking base, issue 3): a first-commit manager's [FTKSerialize] state written by StateDataSerialize comes
	// back through the StateDataDeserialize RPC on its PhotonView, and StateDataDeserializeDone re-sends the weather:
	// the restored rain is switched on over every hex with the rain sound.
	[Fact]
	public void ManagerStateSurvivesSerializeAndDeserializeRpc()
	{
		Host host = Host.StartNewGame();
		WeatherManager weather = GameLogic.Instance.m_WeatherManager;
		weather.m_CurrentGlobalWeather = WeatherManager.GlobalWeatherType.Rain;
		weather.m_GlobalWeatherClock = 4;
		weather.m_SandStormClock = 2;
		weather.m_SandStormActive = true;
		string data = weather.StateDataSerialize(true);

		weather.m_CurrentGlobalWeather = WeatherManager.GlobalWeatherType.Sun;
		weather.m_GlobalWeatherClock = 0;
		weather.m_SandStormClock = 0;
		weather.m_SandStormActive = false;
		AkSoundEngine.PostedEvents.Clear();
		weather.RPCAllSelf("StateDataDeserialize", data, true);

		Assert.Equal(WeatherManager.GlobalWeatherType.Rain, weather.m_CurrentGlobalWeather);
		Assert.Equal(4, weather.m_GlobalWeatherClock);
		Assert.Equal(2, weather.m_SandStormClock);
		Assert.True(weather.m_SandStormActive);
		Assert.True(weather.IsInTransition());
		Assert.Contains(AkSoundEngine.PostedEvents, e => e.EventId == AK.EVENTS.PLAY_AMB_EX_SPC_RAIN);
	}

	// J84 (networking base, issue 3): an RPC sent to the others only is not run on this client; sent to all it is.
	[Fact]
	public void RpcToOthersIsNotRunHereButRpcToAllIs()
	{
		Host host = Host.StartNewGame();
		WeatherManager weather = GameLogic.Instance.m_WeatherManager;
		weather.m_SandStormActive = false;
		weather.RPCAllButSelf("StormToggle", true);
		Assert.False(weather.m_SandStormActive);
		weather.RPCAllSelf("StormToggle", true);
		Assert.True(weather.m_SandStormActive);
	}
}

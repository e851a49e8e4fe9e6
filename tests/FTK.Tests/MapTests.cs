using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void Probe()
	{
		Host host = Host.StartNewGame();
		Assert.True(GameFlowMC.Instance.m_IsMapReady);
		Assert.NotEmpty(GameFlowMC.Instance.m_HexInfos);
	}
}

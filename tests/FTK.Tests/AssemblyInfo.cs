using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in keeps one world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestRun
{
	// Each run keeps its PlayerPrefs, saves and stats in a fresh folder of its own.
	[ModuleInitializer]
	internal static void UseFreshDataFolder()
	{
		Environment.SetEnvironmentVariable("FTK_DATA_DIR", Path.Combine(Path.GetTempPath(), "ftk-tests-" + Guid.NewGuid().ToString("N")));
	}
}

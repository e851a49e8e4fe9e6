using UnityEngine;

/// <summary>The game's grouped debug log.</summary>
public static class FTKLog
{
	public enum LogGroup
	{
		Combat,
	}

	public static void Log(LogGroup _group, string _text)
	{
		Debug.Log("[" + _group + "] " + _text);
	}
}

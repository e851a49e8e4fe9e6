// Stand-in for the PlayerPrefsElite asset (static class PlayerPrefsElite): the int calls LorePersistence makes,
// kept in UnityEngine.PlayerPrefs (which persists to a file under Application.persistentDataPath).
using UnityEngine;

public static class PlayerPrefsElite
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}

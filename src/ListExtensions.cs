using System.Collections.Generic;

/// <summary>
/// List helpers used as extension methods.
/// </summary>
public static class ListExtensions
{
	/// <summary>
	/// Shuffles the list in place (Fisher-Yates on UnityEngine.Random).
	/// </summary>
	public static void Shuffle<T>(this List<T> _list)
	{
		for (int i = _list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T tmp = _list[i];
			_list[i] = _list[j];
			_list[j] = tmp;
		}
	}
}

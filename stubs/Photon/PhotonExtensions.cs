// Stand-in for the Photon PUN plug-in's global extension methods (no using needed by the callers): only
// Vector2.AlmostEquals, used by HexInfo to match a tile's XZ position against the layout's points.
using System;
using UnityEngine;

public static class PhotonExtensions
{
	/// <summary>True when the two points lie within the given precision of each other.</summary>
	public static bool AlmostEquals(this Vector2 target, Vector2 second, float precision)
	{
		float dx = target.x - second.x;
		float dy = target.y - second.y;
		return Math.Sqrt(dx * dx + dy * dy) < precision;
	}
}

using System;

namespace GridEditor
{
	/// <summary>
	/// How fast a POI appears or decays (MiniHexInfo.AppearHex / DecayHexRPC turn it into seconds).
	/// </summary>
	[Serializable]
	public class FTK_hexDecayTime : GEDataBase
	{
		public enum ID
		{
			None = -1,
			VeryFast,
			Fast,
			Average,
			Slow,
			VerySlow,
		}

		public static FTK_hexDecayTime.ID GetEnum(string _id)
		{
			// Case-insensitive; unknown names log a warning and return None (-1).
			try
			{
				return (FTK_hexDecayTime.ID)Enum.Parse(typeof(FTK_hexDecayTime.ID), _id, true);
			}
			catch (ArgumentException)
			{
				UnityEngine.Debug.LogWarning(_id + "- not found in FTK_hexDecayTime");
				return FTK_hexDecayTime.ID.None;
			}
		}
	}
}

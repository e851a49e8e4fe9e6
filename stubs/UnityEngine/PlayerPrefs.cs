// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in memory and saved to
// <Application.persistentDataPath>/playerprefs.json on every change; loaded lazily on first use.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JToken> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, JToken> Values
		{
			get
			{
				if (s_Values == null)
				{
					string path = FilePath;
					s_Values = File.Exists(path)
						? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path)) ?? new Dictionary<string, JToken>()
						: new Dictionary<string, JToken>();
				}
				return s_Values;
			}
		}

		internal static void ClearCache() { s_Values = null; }

		/// <summary>
		/// Every change is written to the file at once, while Unity keeps the values in memory and
		/// writes them on Save or when the application quits.
		/// </summary>
		static void Set(string key, JToken value) { Values[key] = value; Save(); }

		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented)); }

		public static void SetInt(string key, int value) { Set(key, new JValue(value)); }
		public static void SetFloat(string key, float value) { Set(key, new JValue(value)); }
		public static void SetString(string key, string value) { Set(key, new JValue(value)); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JToken v;
			return Values.TryGetValue(key, out v) && v.Type == JTokenType.Integer ? v.Value<int>() : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			JToken v;
			return Values.TryGetValue(key, out v) && v.Type == JTokenType.Float ? v.Value<float>() : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			JToken v;
			return Values.TryGetValue(key, out v) && v.Type == JTokenType.String ? v.Value<string>() : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }

		public static void DeleteAll() { Values.Clear(); Save(); }
	}
}

// Stand-in for UnityEngine.Application: always playing, not the editor; persistentDataPath is the folder named
// by the env var FTK_DATA_DIR (default ~/.ftk-data), created on first use.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("FTK_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ftk-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}
}

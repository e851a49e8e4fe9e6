// Stand-in for UnityEngine.SceneManagement: there are no scene files. LoadScene records the scene as the active one
// and raises sceneLoaded; building that scene's objects is the host's part (it can listen to sceneLoaded).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene s_Active;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return s_Active; }

		public static void LoadScene(string sceneName)
		{
			Scene scene = new Scene { name = sceneName };
			s_Active = scene;
			if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
		}

		internal static void Reset() { s_Active = new Scene(); }
	}
}

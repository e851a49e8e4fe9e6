// Stand-in for UnityEngine.Resources: prefabs are registered by name by project code and built on first Load
// (once, cached). While a builder runs, new GameObjects are assets: outside the scene, never woken, not found by
// FindObjectOfType; Object.Instantiate of them makes scene objects.
//   public static void Resources.RegisterPrefab(string name, System.Func<GameObject> build)
//   public static Object Resources.Load(string path)            // null when no prefab has that name
//   public static T Resources.Load<T>(string path) where T : Object   // the prefab, or its component of type T
//   public static Object Resources.Load(string path, System.Type systemTypeInstance)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Func<GameObject>> s_Builders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> s_Built = new Dictionary<string, GameObject>();
		internal static bool s_BuildingPrefab;

		public static void RegisterPrefab(string name, Func<GameObject> build)
		{
			s_Builders[name] = build;
			s_Built.Remove(name);
		}

		internal static void ClearBuilt() { s_Built.Clear(); }

		static GameObject Prefab(string path)
		{
			GameObject go;
			if (s_Built.TryGetValue(path, out go) && go) return go;
			Func<GameObject> build;
			if (!s_Builders.TryGetValue(path, out build)) return null;
			bool was = s_BuildingPrefab;
			s_BuildingPrefab = true;
			try { go = build(); }
			finally { s_BuildingPrefab = was; }
			if (go != null) go.name = path.Substring(path.LastIndexOf('/') + 1);
			s_Built[path] = go;
			return go;
		}

		public static Object Load(string path) { return Prefab(path); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject go = Prefab(path);
			if (go == null) return null;
			if (systemTypeInstance.IsInstanceOfType(go)) return go;
			if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
			return null;
		}
	}
}

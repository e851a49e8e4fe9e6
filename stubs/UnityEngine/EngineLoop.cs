// Stand-in for Unity's player loop, which the host (example/tests) drives:
//   public static class EngineLoop
//   {
//       public static void Step(float dt);   // one frame: Time, pending Start, Update, coroutines, LateUpdate,
//                                            // end-of-frame coroutines, then due Destroy calls
//       public static void Reset();          // destroy every scene object, clear coroutines and pending destroys,
//                                            // reset Time, drop built prefabs (registrations stay), reload PlayerPrefs
//       public static IList<GameObject> Scene { get; }   // live scene GameObjects in creation order (read-only)
//   }
// Also holds the lifecycle helpers (Awake/OnEnable/OnDisable/OnDestroy by reflection, any visibility).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();

		public static IList<GameObject> Scene { get { return new ReadOnlyCollection<GameObject>(s_Objects); } }

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static IEnumerable<GameObject> SceneGameObjects()
		{
			for (int i = 0; i < s_Objects.Count; i++)
				if (!s_Objects[i].m_Destroyed) yield return s_Objects[i];
		}

		// live objects of a type on active scene GameObjects (FindObjectOfType)
		internal static IEnumerable<Object> SceneObjects(Type type)
		{
			for (int i = 0; i < s_Objects.Count; i++)
			{
				GameObject go = s_Objects[i];
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { yield return go; continue; }
				for (int j = 0; j < go.m_Components.Count; j++)
				{
					Component c = go.m_Components[j];
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		static List<Behaviour> ActiveBehaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in SceneGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
					if (c is Behaviour b && b.m_Enabled && b.m_OnEnableCalled && !b.m_Destroyed) list.Add(b);
			}
			return list;
		}

		/// <summary>
		/// No FixedUpdate message is ever sent by this loop, whereas Unity's player loop calls
		/// FixedUpdate on its fixed timestep.
		/// </summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			foreach (Behaviour b in ActiveBehaviours())
				if (!b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed)
				{
					b.m_Started = true;
					Lifecycle.Call(b, "Start");
				}
			foreach (Behaviour b in ActiveBehaviours())
				if (b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed) Lifecycle.Call(b, "Update");
			CoroutineRunner.Tick(false);
			foreach (Behaviour b in ActiveBehaviours())
				if (b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed) Lifecycle.Call(b, "LateUpdate");
			CoroutineRunner.Tick(true);
			ProcessDestroys();
			EngineModules.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed) DestroyNow(go);
			s_Objects.Clear();
			s_PendingDestroy.Clear();
			CoroutineRunner.Clear();
			Time.ResetClock();
			Resources.ClearBuilt();
			PlayerPrefs.ClearCache();
			EngineModules.Reset();
		}

		internal static void QueueDestroy(Object obj, float when)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, when));
		}

		static void ProcessDestroys()
		{
			List<KeyValuePair<Object, float>> due = s_PendingDestroy.FindAll(p => p.Value <= Time.time);
			s_PendingDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (KeyValuePair<Object, float> p in due)
				if (p.Key) DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			// Destroying a Transform removes its whole GameObject here, whereas Unity refuses to
			// destroy a Transform and logs an error saying to destroy the GameObject instead.
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform t) DestroyGameObject(t.gameObject);
			else if (obj is Component c) DestroyComponent(c);
			else obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			bool scene = go.InScene;
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
					if (scene) Lifecycle.DestroyMessages(c);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components)
				{
					c.m_Destroyed = true;
					if (c is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
				}
				g.m_Destroyed = true;
				s_Objects.Remove(g);
			}
			go.transform.RemoveFromParent();
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray()) Collect(child.gameObject, all);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c.m_GameObject != null && c.m_GameObject.InScene) Lifecycle.DestroyMessages(c);
			c.m_Destroyed = true;
			if (c is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}
	}

	internal static class Lifecycle
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		// a method by name, walking base classes; prefers one with no parameters, else one with a single parameter
		static MethodInfo Find(Type type, string name, bool withArg)
		{
			Dictionary<string, MethodInfo> map;
			if (!s_Messages.TryGetValue(type, out map)) s_Messages[type] = map = new Dictionary<string, MethodInfo>();
			string key = withArg ? name + "/1" : name;
			MethodInfo mi;
			if (map.TryGetValue(key, out mi)) return mi;
			mi = null;
			for (Type t = type; t != null && mi == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0)) { mi = m; break; }
			map[key] = mi;
			return mi;
		}

		internal static bool HasMethod(Type type, string name) { return Find(type, name, false) != null || Find(type, name, true) != null; }

		internal static void Call(Behaviour b, string message)
		{
			MethodInfo mi = Find(b.GetType(), message, false);
			if (mi == null) return;
			object r = Invoke(b, mi, null);
			// Here every message whose method returns an IEnumerator is started as a coroutine,
			// Awake, OnEnable and Update included. Unity runs only Start and a few other messages
			// as coroutines, and it reports a script error for an Update or Awake that is one.
			if (r is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
		}

		// SendMessage / StartCoroutine(string): a one-argument method gets the value, else the parameterless one
		internal static object CallByName(Component target, string name, object value, bool rethrow)
		{
			MethodInfo mi = Find(target.GetType(), name, true);
			if (mi != null) return Invoke(target, mi, new object[] { value });
			mi = Find(target.GetType(), name, false);
			return mi != null ? Invoke(target, mi, null) : null;
		}

		static object Invoke(object target, MethodInfo mi, object[] args)
		{
			try { return mi.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		// AddComponent / activation: Awake once, then OnEnable if enabled
		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.m_Destroyed) return;
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake");
			}
			if (b.m_Enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy) Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			if (b.m_OnEnableCalled) return;
			b.m_OnEnableCalled = true;
			Call(b, "OnEnable");
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.m_OnEnableCalled) return;
			b.m_OnEnableCalled = false;
			Call(b, "OnDisable");
		}

		internal static void DestroyMessages(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.m_Destroyed) return;
			Disable(b);
			if (b.m_Awoken) Call(b, "OnDestroy");
		}

		internal static void HierarchyActiveChanged(GameObject go, bool active)
		{
			List<GameObject> list = new List<GameObject>();
			CollectActive(go, list);
			foreach (GameObject g in list)
				foreach (Component c in g.m_Components.ToArray())
				{
					if (active) Wake(c);
					else if (c is Behaviour b)
					{
						Disable(b);
						if (b is MonoBehaviour mb) CoroutineRunner.StopAll(mb);
					}
				}
		}

		// the object and the children whose own activeSelf lets the change reach them
		static void CollectActive(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf) CollectActive(child.gameObject, list);
		}
	}
}

// Stand-in for UnityEngine.GameObject: holds its components (first is always the Transform), active state,
// layer and tag; AddComponent/SetActive drive the Awake/OnEnable/OnDisable messages; SendMessage calls the named
// method on every MonoBehaviour of the object by reflection. Objects made while a prefab is built are assets:
// not in the scene, never woken.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		Transform m_Transform;

		/// <summary>
		/// Any int is taken as the layer here, whereas Unity logs an error for a layer outside 0 to
		/// 31.
		/// </summary>
		public int layer;
		/// <summary>
		/// Being a plain field, the tag takes any string here, whereas Unity throws when the tag
		/// being set is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_IsAsset = Resources.s_BuildingPrefab;
			bool rect = false;
			if (components != null)
				foreach (Type t in components) if (typeof(RectTransform).IsAssignableFrom(t)) rect = true;
			m_Transform = rect ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!m_IsAsset) EngineLoop.Register(this);
			if (components != null)
				foreach (Type t in components)
					if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		internal bool InScene { get { return !m_IsAsset && !m_Destroyed; } }

		/// <summary>
		/// Only a plain string comparison is made here, whereas Unity reports an error when the tag
		/// asked for is not defined.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now && InScene) Lifecycle.HierarchyActiveChanged(this, now);
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
				{
					RectTransform rt = new RectTransform();
					rt.CopyFrom(m_Transform);
					rt.m_GameObject = this;
					m_Components[0] = rt;
					m_Transform = rt;
				}
				return m_Transform;
			}
			// RequireComponent and DisallowMultipleComponent are not looked at here, so no
			// required component is added first and no duplicate is refused, unlike Unity.
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (InScene && activeInHierarchy) Lifecycle.Wake(c);
			return c;
		}

		// used by the cloner: add without waking
		internal Component AddComponentRaw(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType)) return AddComponent(componentType);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			return c;
		}

		internal int IndexOfComponent(Component c) { return m_Components.IndexOf(c); }
		internal Component GetComponentAtIndex(int i) { return m_Components[i]; }

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T t && !c.m_Destroyed) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (c is T t && !c.m_Destroyed) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
				if (c is T t && !c.m_Destroyed) list.Add(t);
			foreach (Transform child in go.m_Transform.m_Children)
				CollectInChildren(child.m_GameObject, includeInactive, list);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				T c = t.m_GameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T[] GetComponentsInParent<T>()
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
				if (t.m_GameObject.activeInHierarchy) list.AddRange(t.m_GameObject.GetComponents<T>());
			return list.ToArray();
		}

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_Destroyed && Lifecycle.HasMethod(mb.GetType(), methodName))
				{
					found = true;
					Lifecycle.CallByName(mb, methodName, value, false);
				}
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- find ----
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineLoop.SceneGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (name.Contains("/"))
				{
					string n = name.TrimStart('/');
					int i = n.IndexOf('/');
					if (go.transform.m_Parent == null && go.name == n.Substring(0, i))
					{
						Transform t = go.transform.Find(n.Substring(i + 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				}
				else if (go.name == name) return go;
			}
			return null;
		}
	}
}

// Stand-in for UnityEngine.Object: the base of every engine object (instance id, name, Unity's null rules),
// plus Instantiate / Destroy / FindObjectOfType over the scene kept by EngineLoop.
//
// Extra public hook for other stand-ins (e.g. Photon) that must set data on a clone before its Awake runs:
//   public static GameObject Object.InstantiateWith(GameObject original, Vector3 position, Quaternion rotation,
//                                                   System.Action<GameObject> beforeAwake)
// It clones like Instantiate(original, position, rotation), calls beforeAwake(clone) after every component of the
// cloned hierarchy is created and its fields copied, and only then runs Awake/OnEnable (if the clone is active).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_InstanceId = --s_NextId;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID() { return m_InstanceId; }

		internal void NewInstanceId() { m_InstanceId = --s_NextId; }

		internal bool IsAlive { get { return !m_Destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && m_Destroyed;
		}

		public override int GetHashCode() { return m_InstanceId; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- Instantiate ----
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
		{
			return (T)Clone(original, parent, instantiateInWorldSpace, null, null, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, null, true, position, rotation, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, parent, true, position, rotation, null);
		}
		public static Object Instantiate(Object original) { return Clone(original, null, false, null, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Clone(original, parent, instantiateInWorldSpace, null, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, null, true, position, rotation, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Clone(original, parent, true, position, rotation, null);
		}

		public static GameObject InstantiateWith(GameObject original, Vector3 position, Quaternion rotation, Action<GameObject> beforeAwake)
		{
			return (GameObject)Clone(original, null, true, position, rotation, beforeAwake);
		}

		static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation, Action<GameObject> beforeAwake)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcGo == null && srcComp == null) return Cloner.CloneAsset(original);
			if (srcGo == null) srcGo = srcComp.gameObject;
			GameObject clone = Cloner.CloneHierarchy(srcGo, parent, worldSpace, position, rotation, beforeAwake);
			if (srcComp != null) return clone.GetComponentAtIndex(srcGo.IndexOfComponent(srcComp));
			return clone;
		}

		// ---- Destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.QueueDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }

		/// <summary>
		/// This does nothing in the stub, while Unity moves the object into a scene of its own so
		/// that it survives scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Find ----
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.SceneObjects(type)) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EngineLoop.SceneObjects(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(EngineLoop.SceneObjects(type)).ToArray();
		}
	}
}

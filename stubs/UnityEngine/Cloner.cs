// Stand-in for Unity's Instantiate copy: clones a GameObject hierarchy (new GameObjects, a new component of the
// same type for each), copies serialized fields (public or [SerializeField], not static/readonly/[NonSerialized],
// walking base classes; UnityEngine.* stand-in types copy all their fields), deep-copies [Serializable] objects, lists,
// arrays and dictionaries, and remaps references into the cloned hierarchy to the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
		static readonly Type[] s_BaseTypes =
		{
			typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(GameObject), typeof(Transform)
		};

		internal static Object CloneAsset(Object original)
		{
			// MemberwiseClone copies every field, serialized or not, and the copy shares its
			// lists, arrays and other reference fields with the original; Unity's Instantiate of
			// an asset copies only serialized fields and gives the copy its own lists and arrays.
			Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			copy.NewInstanceId();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		internal static GameObject CloneHierarchy(GameObject src, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation, Action<GameObject> beforeAwake)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneObjects(src, map, pairs);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyFields(p.Key, p.Value, map, 0);
				if (p.Key is Behaviour sb) ((Behaviour)p.Value).m_Enabled = sb.m_Enabled;
			}

			Transform t = root.transform;
			Vector3 worldPos = src.transform.position;
			Quaternion worldRot = src.transform.rotation;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			if (position.HasValue)
			{
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			else if (parent == null || worldSpace)
			{
				t.position = worldPos;
				t.rotation = worldRot;
			}

			if (beforeAwake != null) beforeAwake(root);
			if (root.InScene && root.activeInHierarchy) Lifecycle.HierarchyActiveChanged(root, true);
			return root;
		}

		static GameObject CloneObjects(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed) continue;
				Component copy = go.AddComponentRaw(c.GetType());
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			Transform st = src.transform, ct = go.transform;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Transform child in st.m_Children)
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject cc = CloneObjects(child.m_GameObject, map, pairs);
				cc.transform.m_Parent = ct;
				ct.m_Children.Add(cc.transform);
			}
			return go;
		}

		// the engine's own components keep their whole state (Unity serializes them natively)
		static bool IsEngineType(Type t) { return t.Namespace != null && (t.Namespace == "UnityEngine" || t.Namespace.StartsWith("UnityEngine.")); }

		static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> list;
			if (s_Fields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (Array.IndexOf(s_BaseTypes, t) >= 0) continue;
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!engine && !Serializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			s_Fields[type] = list;
			return list;
		}

		// what Unity's serializer keeps (plus dictionaries, which FullInspector keeps)
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
				return Serializable(t.GetGenericArguments()[0]) && Serializable(t.GetGenericArguments()[1]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (v is Object uo)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			// A struct is returned as is, so Unity Object references inside it are not remapped to
			// the clones and its lists or arrays stay shared; Unity instead copies serialized
			// struct fields one by one.
			if (t.IsValueType || t == typeof(string) || depth > 10) return v;
			if (v is Delegate) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Type et = t.GetElementType();
				if (et.IsValueType || et == typeof(string)) return a.Clone();
				Array r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.GetGenericArguments()[0];
				if (et.IsValueType || et == typeof(string)) return Activator.CreateInstance(t, v);
				IList l = (IList)v, r = (IList)Activator.CreateInstance(t);
				foreach (object e in l) r.Add(CopyValue(e, map, depth + 1));
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary d = (IDictionary)v, r = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in d) r[CopyValue(e.Key, map, depth + 1)] = CopyValue(e.Value, map, depth + 1);
				return r;
			}
			if (!t.IsDefined(typeof(SerializableAttribute), false)) return v;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true)
				: RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}
	}
}

// Stand-in for UnityEngine's rendering surface (Material, Shader, MaterialPropertyBlock, Mesh, Graphics, Renderer and
// its kinds, Light, RenderSettings, DynamicGI, Camera): values are kept so the code and the host can read them back;
// nothing is drawn. Camera keeps a simple perspective model (its transform, fieldOfView and the Screen or target size)
// for the point conversions; Render() counts and sends OnWillRenderObject to the scripts of renderers in view.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum AmbientMode
	{
		Skybox = 0,
		Trilight = 1,
		Flat = 3,
		Custom = 4
	}
}

namespace UnityEngine
{
	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	public enum RenderingPath
	{
		UsePlayerSettings = -1,
		VertexLit = 0,
		Forward = 1,
		DeferredLighting = 2,
		DeferredShading = 3
	}

	public enum LightShadows
	{
		None = 0,
		Hard = 1,
		Soft = 2
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, Color> s_GlobalColors = new Dictionary<string, Color>();
		static readonly Dictionary<string, float> s_GlobalFloats = new Dictionary<string, float>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}

		public static void SetGlobalColor(string name, Color value) { s_GlobalColors[name] = value; }
		public static void SetGlobalFloat(string name, float value) { s_GlobalFloats[name] = value; }
		public static Color GetGlobalColor(string name) { Color c; s_GlobalColors.TryGetValue(name, out c); return c; }
		public static float GetGlobalFloat(string name) { float f; s_GlobalFloats.TryGetValue(name, out f); return f; }

		internal static void ResetGlobals() { s_GlobalColors.Clear(); s_GlobalFloats.Clear(); }
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		readonly HashSet<string> m_Keywords = new HashSet<string>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (KeyValuePair<string, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
			m_Keywords.UnionWith(source.m_Keywords);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string name, Color value) { m_Colors[name] = value; }
		public Color GetColor(string name) { Color c; return m_Colors.TryGetValue(name, out c) ? c : Color.white; }
		public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
	}

	public sealed class MaterialPropertyBlock
	{
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public void SetColor(string name, Color value) { m_Colors[name] = value; }
		public Color GetColor(string name) { Color c; m_Colors.TryGetValue(name, out c); return c; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { float f; m_Floats.TryGetValue(name, out f); return f; }
	}

	public sealed class Mesh : Object
	{
	}

	public static class Graphics
	{
		// How many DrawMesh calls were made since the last reset (the only trace a draw leaves).
		public static int DrawMeshCount { get; private set; }

		public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer, Camera camera, int submeshIndex, MaterialPropertyBlock properties)
		{
			DrawMeshCount++;
		}

		internal static void ResetCount() { DrawMeshCount = 0; }
	}

	public class Renderer : Component
	{
		public bool useLightProbes = true;
		// Shared materials as assigned; reading material/materials swaps in per-renderer copies once, as Unity does.
		[SerializeField] Material[] m_Materials = new Material[0];
		[NonSerialized] List<Material> m_Owned;

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		public Material material
		{
			get { return m_Materials.Length > 0 ? materials[0] : null; }
			set { sharedMaterial = value; Owned.Add(value); }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < m_Materials.Length; i++)
				{
					if (m_Materials[i] != null && !Owned.Contains(m_Materials[i]))
					{
						Material copy = new Material(m_Materials[i]);
						copy.name = m_Materials[i].name + " (Instance)";
						m_Materials[i] = copy;
						Owned.Add(copy);
					}
				}
				return (Material[])m_Materials.Clone();
			}
			set
			{
				sharedMaterials = value;
				foreach (Material m in m_Materials) Owned.Add(m);
			}
		}

		List<Material> Owned { get { return m_Owned ?? (m_Owned = new List<Material>()); } }

		// Realtime GI is not simulated; the emissive colours stay readable on the materials.
		public void UpdateGIMaterials() { }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
		public float bounceIntensity = 1f;
		public LightShadows shadows = LightShadows.None;
	}

	public static class RenderSettings
	{
		public static Rendering.AmbientMode ambientMode;
		public static Color ambientSkyColor;
		public static Color ambientGroundColor;
		public static Color ambientEquatorColor;
		public static float ambientIntensity;
		public static bool fog;
		public static FogMode fogMode;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static Color fogColor;

		static RenderSettings() { Reset(); }

		internal static void Reset()
		{
			ambientMode = Rendering.AmbientMode.Skybox;
			ambientSkyColor = new Color(0.212f, 0.227f, 0.259f, 1f);
			ambientGroundColor = new Color(0.047f, 0.043f, 0.035f, 1f);
			ambientEquatorColor = new Color(0.114f, 0.125f, 0.133f, 1f);
			ambientIntensity = 1f;
			fog = false;
			fogMode = FogMode.ExponentialSquared;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}

	public static class DynamicGI
	{
		// How many times the environment lighting was asked to update (nothing else happens).
		public static int UpdateEnvironmentCount { get; private set; }

		public static void UpdateEnvironment() { UpdateEnvironmentCount++; }

		internal static void ResetCount() { UpdateEnvironmentCount = 0; }
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		// How many times Render() was called on this camera.
		public int RenderCount { get; private set; }

		// The first enabled scene camera tagged "MainCamera", else the first enabled scene camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (!c.enabled) continue;
					if (c.CompareTag("MainCamera")) return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

		// Draws nothing: the objects whose renderer lies in the view (its position inside the frustum) get
		// OnWillRenderObject on their enabled scripts first, once per object, as Unity sends it before drawing.
		public void Render()
		{
			RenderCount++;
			HashSet<GameObject> seen = new HashSet<GameObject>();
			foreach (Renderer r in FindObjectsOfType<Renderer>())
			{
				Vector3 v = WorldToViewportPoint(r.transform.position);
				if (v.z < nearClipPlane || v.z > farClipPlane || v.x < 0f || v.x > 1f || v.y < 0f || v.y > 1f) continue;
				if (!seen.Add(r.gameObject)) continue;
				foreach (Behaviour b in r.GetComponents<Behaviour>())
					if (b.isActiveAndEnabled) Lifecycle.Call(b, "OnWillRenderObject");
			}
		}

		float TanHalfFov { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// x, y in 0..1 across the view, z = distance in front of the camera
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = TanHalfFov;
			float z = Math.Abs(local.z) > 1e-6f ? local.z : 1e-6f;
			return new Vector3(0.5f + local.x / (z * t * aspect) * 0.5f, 0.5f + local.y / (z * t) * 0.5f, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float t = TanHalfFov;
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * t * aspect * position.z, (position.y - 0.5f) * 2f * t * position.z, position.z);
			return transform.position + transform.rotation * local;
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			float t = TanHalfFov;
			Vector3 dir = transform.rotation * new Vector3((position.x - 0.5f) * 2f * t * aspect, (position.y - 0.5f) * 2f * t, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir.normalized);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(new Vector3(position.x / pixelWidth, position.y / pixelHeight, 0f));
		}
	}
}

// Stand-in for UnityEngine physics queries: LayerMask names (a fixed layer table), Ray, RaycastHit, Collider,
// SphereCollider and Physics.Raycast / SphereCastAll, which test the ray or swept sphere against every enabled
// SphereCollider on an active scene object whose layer is in the mask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_Names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Hex Target", "Clouds", "MMland", "DummyCapsule", "Overlay", "Encounter"
		};

		public int value;

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return Array.IndexOf(s_Names, layerName);
		}

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public struct Ray
	{
		Vector3 m_Direction;
		public Vector3 origin;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Direction = direction.normalized; }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		internal Vector3 GetPoint(float distance) { return origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		// every sphere made, so a query need not walk the whole scene
		internal static readonly List<SphereCollider> s_All = new List<SphereCollider>();

		public SphereCollider() { s_All.Add(this); }

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Math.Abs(s.x), Mathf.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public static class Physics
	{
		static List<SphereCollider> Colliders(int layerMask)
		{
			SphereCollider.s_All.RemoveAll(c => c.m_Destroyed);
			List<SphereCollider> found = new List<SphereCollider>();
			foreach (SphereCollider c in SphereCollider.s_All)
			{
				// the layer first: it is the cheapest test and rules out most spheres
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.enabled) continue;
				if (!c.gameObject.m_IsAsset && c.gameObject.activeInHierarchy) found.Add(c);
			}
			return found;
		}

		// distance along the unit direction at which a sphere of radius r from origin first touches the sphere (c, R)
		static bool Sweep(Vector3 origin, Vector3 dir, float r, Vector3 c, float R, float maxDistance, out float t)
		{
			Vector3 oc = origin - c;
			float rr = r + R;
			float b = Vector3.Dot(oc, dir);
			float cc = oc.sqrMagnitude - rr * rr;
			t = 0f;
			if (cc <= 0f) return true; // already overlapping
			float disc = b * b - cc;
			if (disc < 0f) return false;
			t = -b - (float)Math.Sqrt(disc);
			return t >= 0f && t <= maxDistance;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = float.MaxValue;
			foreach (SphereCollider c in Colliders(layerMask))
			{
				float t;
				if (Sweep(ray.origin, ray.direction, 0f, c.WorldCenter, c.WorldRadius, maxDistance, out t) && t < best)
				{
					best = t;
					found = true;
					hitInfo = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
				}
			}
			return found;
		}

		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			foreach (SphereCollider c in Colliders(layerMask))
			{
				float t;
				if (!Sweep(origin, dir, radius, c.WorldCenter, c.WorldRadius, maxDistance, out t)) continue;
				Vector3 centre = origin + dir * t;
				Vector3 toC = (c.WorldCenter - centre).normalized;
				hits.Add(new RaycastHit { collider = c, distance = t, point = t == 0f ? origin : centre + toC * radius });
			}
			return hits.ToArray();
		}
	}
}

// Stand-in for UnityEngine's animation surface (Animator, AnimatorStateInfo, RuntimeAnimatorController, AnimationClip,
// AnimationEvent, AnimationCurve, Keyframe). There is no state-machine graph: Play(state) sets the current state (its
// normalizedTime then runs 1 per second of game time, times speed), triggers and parameters are kept by name (a set
// trigger reads back true through GetBool until ResetTrigger), and AnimationCurve evaluates its keys the Unity way
// (Hermite between keys from their tangents, clamped outside).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		CullUpdateTransforms = 1,
		CullCompletely = 2
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_NormalizedTime;

		public float normalizedTime { get { return m_NormalizedTime; } }

		public bool IsName(string name)
		{
			return m_Name != null && (name == m_Name || name == "Base Layer." + m_Name);
		}
	}

	public class Animator : Behaviour
	{
		public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;

		[NonSerialized] Dictionary<string, object> m_Params;
		[NonSerialized] string m_State;
		[NonSerialized] float m_StateStart;

		Dictionary<string, object> Params { get { return m_Params ?? (m_Params = new Dictionary<string, object>()); } }

		public void Play(string stateName) { Play(stateName, -1, 0f); }

		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		/// <summary>
		/// The layer argument is ignored here, and the time is counted as if every state lasted one
		/// second, while Unity plays the state on the given layer and measures normalized time
		/// against the state's real length.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_State = stateName;
			m_StateStart = Time.time - normalizedTime / (speed != 0f ? speed : 1f);
		}

		/// <summary>
		/// The layer index is ignored in this stub, while Unity reports the state of the requested
		/// layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_Name = m_State;
			if (m_State != null) info.m_NormalizedTime = Math.Max(0f, (Time.time - m_StateStart) * speed);
			return info;
		}

		/// <summary>
		/// Any parameter name is accepted and created on first use, while Unity logs a warning for
		/// a name the controller does not define and lets a transition consume a set trigger.
		/// </summary>
		public void SetTrigger(string name) { Params[name] = true; }
		public void ResetTrigger(string name) { Params[name] = false; }
		public void SetBool(string name, bool value) { Params[name] = value; }
		public bool GetBool(string name) { object v; return Params.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { Params[name] = value; }
		public int GetInteger(string name) { object v; return Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { Params[name] = value; }
		public float GetFloat(string name) { object v; return Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public class AnimationClip : Object
	{
		public AnimationEvent[] events = new AnimationEvent[0];

		// Where the last SampleAnimation call put the pose (the object and the time); there are no curves to apply.
		public GameObject LastSampledObject { get; private set; }
		public float LastSampledTime { get; private set; }

		public void SampleAnimation(GameObject go, float time)
		{
			LastSampledObject = go;
			LastSampledTime = time;
		}
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve() { keys = new Keyframe[0]; }

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			int last = keys.Length - 1;
			if (time >= keys[last].time) return keys[last].value;
			int i = 0;
			while (time > keys[i + 1].time) i++;
			Keyframe k0 = keys[i], k1 = keys[i + 1];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
				+ (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}
}

// Stand-in for UnityEngine.ParticleSystem: no simulation; it keeps its playing state, emission switch, start colour and
// the particles the host gives it through SetParticles, and hands them back through particleCount/GetParticles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
		}

		public struct EmissionModule
		{
			readonly ParticleSystem m_System;

			internal EmissionModule(ParticleSystem system) { m_System = system; }

			public bool enabled
			{
				get { return m_System.m_EmissionEnabled; }
				set { m_System.m_EmissionEnabled = value; }
			}
		}

		[SerializeField] bool m_EmissionEnabled = true;
		[SerializeField] Color m_StartColor = Color.white;
		[NonSerialized] Particle[] m_Particles = new Particle[0];
		[NonSerialized] bool m_Playing;

		public EmissionModule emission { get { return new EmissionModule(this); } }

		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }

		public bool isPlaying { get { return m_Playing; } }
		/// <summary>
		/// Play only sets a flag and spawns or moves no particles, unlike Unity, which simulates
		/// them each frame; particles change only through SetParticles.
		/// </summary>
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }

		public int particleCount { get { return m_Particles != null ? m_Particles.Length : 0; } }

		public int GetParticles(Particle[] particles)
		{
			int n = Math.Min(particles.Length, particleCount);
			Array.Copy(m_Particles, particles, n);
			return n;
		}

		public void SetParticles(Particle[] particles, int size)
		{
			m_Particles = new Particle[size];
			Array.Copy(particles, m_Particles, size);
		}
	}
}

// Stand-in for UnityEngine.Time: advanced only by EngineLoop.Step (deltaTime = dt * timeScale, clamped to
// maximumDeltaTime; realtimeSinceStartup and unscaledDeltaTime follow the unscaled dt).
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float maximumDeltaTime = 0.3333333f;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = System.Math.Min(dt, maximumDeltaTime) * timeScale;
			time += deltaTime;
			frameCount++;
		}

		internal static void ResetClock()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
			maximumDeltaTime = 0.3333333f;
		}
	}
}

// Stand-in for UnityEngine.Time, driven by EngineHost.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = EngineHost.FrameTime;
		public static float fixedDeltaTime { get; set; } = EngineHost.FrameTime;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static bool inFixedTimeStep { get; internal set; }
	}
}

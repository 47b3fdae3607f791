// Stands in for Unity's UnityEngine.Time: not Unity. Game time advances one frame (1/60 s) per frame
// scaled by timeScale; realtimeSinceStartup counts the same frames unscaled, so runs are deterministic.
namespace UnityEngine
{
	public sealed class Time
	{
		static float s_Time, s_DeltaTime, s_Realtime, s_FrameDelta, s_TimeScale = 1f;
		static bool s_InFixedStep;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
		internal static float fixedDeltaTime { get { return Engine.FrameTime; } }

		internal static void BeginFrame(float frame) {
			s_FrameDelta = frame;
			s_DeltaTime = frame * s_TimeScale;
			s_Time += s_DeltaTime;
			s_Realtime += frame;
		}

		internal static void BeginFixedStep() { s_InFixedStep = true; }
		internal static void EndFixedStep() { s_InFixedStep = false; }

		internal static void Reset() {
			s_Time = s_DeltaTime = s_Realtime = s_FrameDelta = 0f;
			s_TimeScale = 1f;
			s_InFixedStep = false;
		}
	}
}

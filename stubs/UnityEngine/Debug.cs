// Stands in for Unity's UnityEngine.Debug: not Unity. Each log is one line on stdout; warnings and
// errors are marked at the start of their line.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("WARNING: " + Text(message)); }
		public static void LogError(object message) { Console.Out.WriteLine("ERROR: " + Text(message)); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}

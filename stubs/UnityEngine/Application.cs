// Stands in for Unity's UnityEngine.Application, Screen, SystemInfo, QualitySettings and JsonUtility:
// not Unity, only the members the game's scripts call. persistentDataPath is the folder named by the
// environment variable UNITY_PERSISTENT_DATA_PATH (else a folder in the user's local application data);
// the screen size is a setting of the start.
using System;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) {
			if (!Engine.HasScene(name)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.RequestScene(name);
		}

		public static void Quit() { Engine.quitRequested = true; }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public sealed class Screen
	{
		static int s_Width = 1280, s_Height = 720;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static Resolution currentResolution { get { return new Resolution { width = s_Width, height = s_Height }; } }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }

		/// <summary>The start's screen size setting.</summary>
		public static void SetSize(int width, int height) { s_Width = width; s_Height = height; }
	}

	public sealed class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}

	public sealed class QualitySettings
	{
		static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int s_Level = 5;

		public static string[] names { get { return (string[])s_Names.Clone(); } }
		public static int antiAliasing { get; set; }
		public static void SetQualityLevel(int index) { s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1); }

		internal static void Reset() { s_Level = 5; antiAliasing = 0; }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// With IncludeFields, System.Text.Json writes public fields and also public properties,
		/// while Unity's JsonUtility writes public and [SerializeField] fields but no properties,
		/// and private [SerializeField] fields are left out here.
		/// </summary>
		public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), s_Options); }

		public static T FromJson<T>(string json) {
			try {
				return JsonSerializer.Deserialize<T>(json, s_Options);
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}
	}
}

// Stand-in for the Unity engine: time, the application, the screen of the phone it plays, saved
// preferences and the console.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		// Scaled: 0 while time is stopped.
		public static float deltaTime => Engine.FrameTime * timeScale;
		public static float fixedTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum RuntimePlatform { Android }

	public enum SystemLanguage { Japanese }

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => SystemLanguage.Japanese;
		public static int targetFrameRate = -1;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => Engine.nextLevel = name;
	}

	// A portrait phone.
	public static class Screen {
		public static int width => 720;
		public static int height => 1280;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings {
		public static int vSyncCount = 1;
	}

	public static class Debug {
		public static void Log(object message) => Engine.Print(message?.ToString());
		public static void LogError(object message) => Engine.Print("error: " + message);
	}

	// Kept in a plain file, one "kind key value" a line, so progress survives a restart. A missing key reads 0.
	public static class PlayerPrefs {
		// The file; a setting of the host's.
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;
		static string loadedFrom;

		public static int GetInt(string key) => int.Parse(Get("int", key), CultureInfo.InvariantCulture);
		public static float GetFloat(string key) => float.Parse(Get("float", key), CultureInfo.InvariantCulture);
		public static void SetInt(string key, int value) => Set("int", key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set("float", key, value.ToString(CultureInfo.InvariantCulture));

		static Dictionary<string, string> Values {
			get {
				if (loadedFrom != path) {
					loadedFrom = path;
					values = File.Exists(path)
						? File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(w => w[0] + " " + w[1], w => w[2])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static string Get(string kind, string key) => Values.TryGetValue(kind + " " + key, out var v) ? v : "0";

		static void Set(string kind, string key, string value) {
			Values[kind + " " + key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + " " + p.Value));
		}
	}
}

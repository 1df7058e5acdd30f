// Stand-in for the rest of the Unity engine API that the scripts call (UnityEngine), not Unity
// itself: time and input as the host's frames set them, the app's platform and language, saved
// preferences in a file, value types, assets as named placeholders, and the attributes. Where Unity
// would play a sound or open a page, a line is printed to Host.Output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode {
		Escape = 27,
	}

	public enum RuntimePlatform {
		Android,
	}

	public enum SystemLanguage {
		English,
		Japanese,
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaLocalAreaNetwork,
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key) {
			return pressed == key;
		}
	}

	public static class Application {
		// The build's target.
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static SystemLanguage systemLanguage {
			get {
				var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}

		// Set by the host; online unless it says otherwise.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) {
			Host.Print("open URL " + url);
		}

		public static void Quit() {
			Host.Print("quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved preferences, kept in a file (PlayerPrefs.txt in the working directory unless the host
	/// names another), so they outlive the program.
	/// </summary>
	public static class PlayerPrefs {
		private static string file = "PlayerPrefs.txt";
		private static Dictionary<string, string> values;

		internal static void use(string path) {
			file = path;
			values = null;
		}

		private static Dictionary<string, string> load() {
			if (values == null) {
				values = new Dictionary<string, string>();
				if (File.Exists(file)) {
					foreach (var line in File.ReadAllLines(file)) {
						var tab = line.IndexOf('\t');
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue) {
			return load().TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) {
			load()[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue) {
			return load().TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			load()[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(file, load().Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// A rotation, kept as its Euler angles.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// A blank placeholder: only its name tells which picture it stands for.
	/// </summary>
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }

		public void Play() {
			Host.Print("sound " + clip.name);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class MultilineAttribute : Attribute {
		public MultilineAttribute(int lines) {
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}
}

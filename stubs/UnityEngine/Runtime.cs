// Stand-in for the Unity engine's runtime services (time, screen, input, application, scenes,
// preferences, resources, log): only the members the game's scripts call. Player feeds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum KeyCode { Escape, T }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>A finger; position in screen pixels, origin bottom left.</summary>
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly List<Touch> fingers = new List<Touch> ();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();
		internal static float horizontal, vertical;

		public static Touch[] touches { get { return fingers.ToArray (); } }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		/// <summary>True only in the frame the key went down.</summary>
		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}

		public static float GetAxis (string axisName) {
			return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		/// <summary>The build index of the scene in play; a switch lands at the end of a frame.</summary>
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android; } }

		/// <summary>Switches to the scene at the end of the current frame.</summary>
		public static void LoadLevel (int index) {
			Player.Request (index, 0);
		}

		/// <summary>Switches to the scene at the end of the next frame; the operation is done then.</summary>
		public static AsyncOperation LoadLevelAsync (int index) {
			return Player.Request (index, 1);
		}

		public static void Quit () {
			Player.Print ("quit");
			Player.quit = true;
		}

		public static void OpenURL (string url) {
			Player.Print ("open " + url);
		}
	}

	public class AsyncOperation {
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	/// <summary>Holds a coroutine for that many seconds of scaled time.</summary>
	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Player.Print (Convert.ToString (message, System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// Preferences kept in a plain file (one "key, type, value" line each, tab separated) so that they
	/// outlast the program. Ints and strings are kept apart, as the engine keeps them.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		/// <summary>Reads the preferences kept in path, which later changes are written to.</summary>
		public static void Open (string path) {
			file = path;
			values.Clear ();
			if (File.Exists (path)) {
				foreach (string[] f in File.ReadAllLines (path).Select (l => l.Split ('\t')).Where (f => f.Length == 3)) {
					values[f[0]] = f[1] == "int" ? int.Parse (f[2]) : f[2];
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
			Save ();
		}

		public static void SetString (string key, string value) {
			values[key] = value;
			Save ();
		}

		public static void Save () {
			if (file != null) {
				File.WriteAllLines (file, values.Select (kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
			}
		}
	}

	public static class Resources {
		/// <summary>A Texture2D or AudioClip named after a file in the Resources folder beside the program, else null.</summary>
		public static Object Load (string path, Type systemTypeInstance) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (folder) || !Directory.GetFiles (folder).Any (f => Path.GetFileNameWithoutExtension (f) == path)) {
				return null;
			}
			Object asset = (Object)Activator.CreateInstance (systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}
}

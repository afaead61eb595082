// Stand-in for the Unity engine's player loop: scenes by build index, the script lifecycle,
// Invoke and coroutines, the GUI pass and input. The program that plays the engine's part (the
// example, the tests) registers the scenes and drives the frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Player {
		/// <summary>The length of one frame before the time scale.</summary>
		public const float FrameTime = 1f / 30f;
		/// <summary>Where scene switches, opened addresses, quit, Debug.Log and script errors go.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> Drawn { get; private set; } = new List<string> ();
		public static bool Quit { get { return quit; } }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> kept = new List<GameObject> ();
		internal static bool quit;

		class Timer {
			public MonoBehaviour owner;
			public string method;
			public float left, repeat;
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float waited;
		}

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static List<string> drawing = new List<string> ();
		static bool building;
		static int pendingScene = -1, pendingFrames;
		static AsyncOperation pendingOp;
		static Vector2? click;

		/// <summary>A fresh start: no scenes or objects, engine settings at their defaults, preferences read from prefsPath.</summary>
		public static void Reset (string prefsPath) {
			objects.Clear ();
			kept.Clear ();
			scenes.Clear ();
			timers.Clear ();
			routines.Clear ();
			Drawn = new List<string> ();
			pendingScene = -1;
			click = null;
			quit = false;
			Input.fingers.Clear ();
			Input.held.Clear ();
			Input.pressed.Clear ();
			Input.horizontal = Input.vertical = 0;
			Input.acceleration = new Vector3 (0, 0, 0);
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			SetScreen (1280, 720);
			PlayerPrefs.Open (prefsPath);
		}

		/// <summary>Registers what the scene at this build index holds; build makes its objects.</summary>
		public static void Scene (int index, Action build) {
			scenes[index] = build;
		}

		/// <summary>Switches to the scene at once, as the engine does when play starts.</summary>
		public static void Load (int index) {
			AsyncOperation op = pendingOp;
			pendingScene = -1;
			pendingOp = null;
			foreach (GameObject o in objects.Where (o => !kept.Any (k => o.IsUnder (k))).ToList ()) {
				Object.Destroy (o);
			}
			Application.loadedLevel = index;
			building = true;
			if (scenes.TryGetValue (index, out Action build)) {
				build ();
			}
			building = false;
			Print ("scene " + index);
			WakeAll ();
			if (op != null) {
				op.progress = 1;
				op.isDone = true;
			}
		}

		/// <summary>One frame: Start where due, Update, Invokes, coroutines, OnGUI, then a scene switch that is due.</summary>
		public static void Frame () {
			Time.deltaTime = FrameTime * Time.timeScale;
			List<MonoBehaviour> live = objects.ToList ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				if (Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in live.Where (b => b.started)) {
				if (Runs (b)) {
					Call (b, "Update");
				}
			}
			timers.RemoveAll (t => t.owner.destroyed);
			routines.RemoveAll (r => r.owner.destroyed);
			foreach (Timer t in timers.ToList ()) {
				t.left -= Time.deltaTime;
				if (t.left <= 1e-4f) {
					t.left += t.repeat;
					if (t.repeat < 0) {
						timers.Remove (t);
					}
					Call (t.owner, t.method);
				}
			}
			foreach (Routine r in routines.ToList ()) {
				if (Ready (r)) {
					Step (r);
				}
			}
			// A click is an event pass of its own; the repaint pass after it draws what the frame shows.
			for (int pass = click.HasValue ? 2 : 1; pass > 0; pass--) {
				drawing = new List<string> ();
				foreach (MonoBehaviour b in live.Where (b => b.started)) {
					if (Runs (b)) {
						Call (b, "OnGUI");
					}
				}
				click = null;
			}
			Drawn = drawing;
			Input.pressed.Clear ();
			Input.fingers.RemoveAll (f => f.phase == TouchPhase.Ended || f.phase == TouchPhase.Canceled);
			for (int i = 0; i < Input.fingers.Count; i++) {
				Input.fingers[i] = new Touch { fingerId = Input.fingers[i].fingerId, position = Input.fingers[i].position, phase = TouchPhase.Stationary };
			}
			if (pendingScene >= 0 && pendingFrames-- == 0) {
				Load (pendingScene);
			}
		}

		/// <summary>Frames for that many seconds before the time scale; stops when the game quits.</summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0 && !quit; i--) {
				Frame ();
			}
		}

		public static void SetScreen (int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>A click at a GUI point (origin top left), seen by OnGUI in the next frame.</summary>
		public static void Click (float x, float y) {
			click = new Vector2 (x, y);
		}

		/// <summary>A finger in screen pixels (origin bottom left); Began and Moved turn Stationary after a frame.</summary>
		public static void Finger (int fingerId, TouchPhase phase, Vector2? position) {
			int i = Input.fingers.FindIndex (f => f.fingerId == fingerId);
			Vector2 at = position ?? (i >= 0 ? Input.fingers[i].position : new Vector2 (0, 0));
			Touch touch = new Touch { fingerId = fingerId, position = at, phase = phase };
			if (i < 0) {
				Input.fingers.Add (touch);
			} else {
				Input.fingers[i] = touch;
			}
		}

		/// <summary>A key held from now on (pressed in the next frame), or let go.</summary>
		public static void Key (KeyCode key, bool down) {
			if (down && Input.held.Add (key)) {
				Input.pressed.Add (key);
			} else if (!down) {
				Input.held.Remove (key);
			}
		}

		public static void Axes (float horizontal, float vertical) {
			Input.horizontal = horizontal;
			Input.vertical = vertical;
		}

		public static void Tilt (Vector3 acceleration) {
			Input.acceleration = acceleration;
		}

		public static void Android (bool on) {
			Application.platform = on ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		}

		/// <summary>A contact with an object tagged tag: OnCollisionEnter with one contact of that normal, and OnTriggerEnter.</summary>
		public static void Hit (GameObject target, string tag, float normalY) {
			GameObject other = new GameObject (tag) { tag = tag };
			Collider collider = other.AddComponent<Collider> ();
			Send (target, "OnCollisionEnter", new Collision { gameObject = other, collider = collider,
				contacts = new[] { new ContactPoint { normal = new Vector3 (0, normalY, 0) } } });
			Send (target, "OnTriggerEnter", collider);
			Object.Destroy (other);
		}

		/// <summary>A contact ends: OnCollisionExit.</summary>
		public static void Leave (GameObject target) {
			Send (target, "OnCollisionExit", new Collision { contacts = new ContactPoint[0] });
		}

		/// <summary>The live object of that name, or null.</summary>
		public static GameObject Find (string name) {
			return objects.FirstOrDefault (o => o.name == name);
		}

		internal static void Print (string line) {
			Output (line);
		}

		internal static AsyncOperation Request (int index, int frames) {
			pendingScene = index;
			pendingFrames = frames;
			return pendingOp = new AsyncOperation ();
		}

		internal static void Schedule (MonoBehaviour owner, string method, float time, float repeat) {
			if (Method (owner.GetType (), method, 0) == null) {
				Print ("Trying to Invoke method: " + owner.GetType ().Name + "." + method + " couldn't be called.");
				return;
			}
			timers.Add (new Timer { owner = owner, method = method, left = time, repeat = repeat });
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		internal static bool Button (Rect position, string text) {
			Draw ("Button", text, position);
			if (click.HasValue && position.Contains (click.Value)) {
				click = null;
				return true;
			}
			return false;
		}

		internal static void Draw (string kind, string what, Rect position) {
			drawing.Add (kind + " \"" + what + "\" " + position);
		}

		/// <summary>Awake, once, for every component of the active objects; held while a scene is being built.</summary>
		internal static void WakeAll () {
			if (building) {
				return;
			}
			foreach (GameObject o in objects.ToList ().Where (o => o.activeInHierarchy)) {
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ().Where (b => !b.awoken)) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
		}

		static bool Runs (MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static bool Ready (Routine r) {
			object wait = r.body.Current;
			if (wait is WaitForSeconds w) {
				r.waited += Time.deltaTime;
				return r.waited >= w.seconds - 1e-4f;
			}
			return !(wait is AsyncOperation op) || op.isDone;
		}

		static void Step (Routine r) {
			r.waited = 0;
			bool more = false;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Error (e, r.owner, "coroutine");
			}
			if (!more) {
				routines.Remove (r);
			}
		}

		static void Send (GameObject target, string message, object argument) {
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
				Call (b, message, argument);
			}
		}

		/// <summary>Calls a script method by name, public or not; an exception is logged and play goes on, as in the engine.</summary>
		static void Call (MonoBehaviour b, string name, params object[] args) {
			MethodInfo m = Method (b.GetType (), name, args.Length);
			try {
				m?.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Error (e.InnerException, b, name);
			}
		}

		static void Error (Exception e, MonoBehaviour b, string where) {
			Print (e.GetType ().Name + ": " + e.Message + " (" + b.GetType ().Name + "." + where + ")");
		}

		static MethodInfo Method (Type type, string name, int parameters) {
			if (!methods.TryGetValue ((type, name, parameters), out MethodInfo found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == parameters);
				}
				methods[(type, name, parameters)] = found;
			}
			return found;
		}
	}
}

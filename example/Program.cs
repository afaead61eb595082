using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes by build index, runs frames, takes typed commands on
/// standard input and prints what happens. Arguments: the first scene (0 unless given) and the
/// preferences file (playerprefs.txt in the working folder unless given).
/// </summary>
public static class Program {

	static string prefsFile;

	public static void Main (string[] args) {
		prefsFile = args.Length > 1 ? args[1] : "playerprefs.txt";
		Player.Reset (prefsFile);
		Scenes.Register ();
		Player.Load (args.Length > 0 ? int.Parse (args[0]) : 0);
		string line;
		// The loop ends at the end of input, or as soon as a script has made Player.Quit true.
		while (!Player.Quit && (line = Console.ReadLine ()) != null) {
			// A missing word, a bad number, an unknown object (from Find) or an object with no
			// matching component (from First) is reported and play goes on; any other exception
			// ends the program.
			try {
				// Text after a # is dropped and runs of spaces give no empty words, so "wait  2 #
				// pause" becomes ["wait", "2"].
				Run (line.Split ('#')[0].Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidOperationException || e is InvalidCastException) {
				Print ("cannot do that: " + line);
			}
		}
	}

	static void Run (string[] w) {
		if (w.Length == 0) {
			return;
		}
		switch (w[0]) {
		case "scene":
			Player.Load (int.Parse (w[1]));
			break;
		case "wait":
			Player.Run (Number (w[1]));
			Print ("waited " + w[1] + " s");
			break;
		case "frame":
			Player.Frame ();
			Print ("frame");
			break;
		case "size":
			Player.SetScreen (int.Parse (w[1]), int.Parse (w[2]));
			Print ("screen " + Screen.width + "x" + Screen.height);
			break;
		case "click":
			Player.Click (Number (w[1]), Number (w[2]));
			Print ("click at " + w[1] + " " + w[2]);
			break;
		case "touch":
			// Only down, move and up are accepted; any other word throws and is reported as
			// "cannot do that".
			TouchPhase phase = w[1] == "down" ? TouchPhase.Began : w[1] == "move" ? TouchPhase.Moved : w[1] == "up" ? TouchPhase.Ended : throw new FormatException ();
			// With fewer than two coordinates, Player.Finger keeps a known finger's last position,
			// or puts a new finger at (0, 0).
			Player.Finger (int.Parse (w[2]), phase, w.Length > 4 ? new Vector2 (Number (w[3]), Number (w[4])) : (Vector2?)null);
			Print ("finger " + w[2] + " " + phase);
			break;
		case "key":
			// The key name is parsed ignoring case; any word other than "down", such as "up", lets
			// the key go.
			Player.Key (Enum.Parse<KeyCode> (w[2], true), w[1] == "down");
			Print ("key " + w[2] + " " + w[1]);
			break;
		case "axis":
			Player.Axes (Number (w[1]), Number (w[2]));
			Print ("axes " + w[1] + " " + w[2]);
			break;
		case "android":
			// Any word other than "on" switches the platform back to LinuxPlayer.
			Player.Android (w[1] == "on");
			Print ("platform " + Application.platform);
			break;
		case "tilt":
			Player.Tilt (new Vector3 (Number (w[1]), Number (w[2]), Number (w[3])));
			Print ("acceleration " + Input.acceleration);
			break;
		case "call":
			// GetMethod with no binding flags finds only public methods, so the first component
			// with a public parameterless method of that name is chosen.
			Component owner = Find (w[1]).GetComponents<Component> ().First (c => c.GetType ().GetMethod (w[2], Type.EmptyTypes) != null);
			Print ("call " + owner.GetType ().Name + "." + w[2]);
			// An exception thrown inside the called method is printed instead of ending the loop.
			try {
				owner.GetType ().GetMethod (w[2], Type.EmptyTypes).Invoke (owner, null);
			} catch (TargetInvocationException e) {
				Print (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
			break;
		case "set":
			Component script = Find (w[1]).GetComponents<Component> ().First (c => c.GetType ().GetField (w[2]) != null);
			FieldInfo field = script.GetType ().GetField (w[2]);
			// All words after the field name are joined, so "set Menu title Big Game" stores "Big
			// Game".
			string text = string.Join (" ", w.Skip (3));
			// Enums are parsed by exact name; other types are converted with the invariant
			// culture, so 0.5 must be written with a dot.
			field.SetValue (script, field.FieldType.IsEnum ? Enum.Parse (field.FieldType, text) : Convert.ChangeType (text, field.FieldType, CultureInfo.InvariantCulture));
			Print (w[1] + "." + w[2] + " = " + Format (field.GetValue (script)));
			break;
		case "hit":
			Print ("hit " + w[1] + " by " + w[2]);
			// Without a fourth word the contact normal's y is 0.
			Player.Hit (Find (w[1]), w[2], w.Length > 3 ? Number (w[3]) : 0f);
			break;
		case "leave":
			Print ("contact with " + w[1] + " ends");
			Player.Leave (Find (w[1]));
			break;
		case "show":
			Show (Find (w[1]));
			break;
		case "gui":
			Print (Player.Drawn.Count == 0 ? "(nothing drawn)" : string.Join (Environment.NewLine, Player.Drawn));
			break;
		case "prefs":
			Print (File.Exists (prefsFile) ? File.ReadAllText (prefsFile).TrimEnd () : "(no preferences)");
			break;
		default:
			Print ("unknown command: " + w[0]);
			break;
		}
	}

	static void Print (string line) {
		Player.Output (line);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		return Player.Find (name) ?? throw new ArgumentException (name);
	}

	/// <summary>Active or not, position, rotation, then each component's fields and state.</summary>
	static void Show (GameObject o) {
		Print (o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", position " + o.transform.position + ", rotation " + o.transform.localEulerAngles);
		// The Transform is skipped because its position and rotation were already printed on the
		// first line.
		foreach (Component c in o.GetComponents<Component> ().Where (c => !(c is Transform))) {
			// Only fields and properties declared on the component's own class are listed, so
			// inherited members such as enabled are not.
			var values = c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where (f => !f.Name.StartsWith ("<")).Select (f => f.Name + "=" + Format (f.GetValue (c)))
				.Concat (c.GetType ().GetProperties (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
					.Where (p => p.GetIndexParameters ().Length == 0).Select (p => p.Name + "=" + Format (p.GetValue (c))));
			Print ("  " + c.GetType ().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": " + string.Join (", ", values));
		}
	}

	static string Format (object value) {
		switch (value) {
		case null:
			return "null";
		case float f:
			// For example, 2f gives "2" and 1.23456f gives "1.235".
			return f.ToString ("0.###", CultureInfo.InvariantCulture);
		case string s:
			return s;
		// A string is also IEnumerable, so its case has to come first; arrays are formatted
		// recursively, such as [Gun0, Gun1, Gun2].
		case IEnumerable items:
			return "[" + string.Join (", ", items.Cast<object> ().Select (Format)) + "]";
		default:
			return Convert.ToString (value, CultureInfo.InvariantCulture);
		}
	}
}

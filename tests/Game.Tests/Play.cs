using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test plays from a fresh start of the example's scene table, with its own preferences file.</summary>
public abstract class Play : IDisposable {

	protected readonly List<string> log = new List<string> ();
	readonly string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	protected Play () {
		Restart ();
	}

	public void Dispose () {
		Player.Output = Console.WriteLine;
		File.Delete (prefs);
	}

	/// <summary>The program starts again; the preferences file stays.</summary>
	protected void Restart () {
		Player.Reset (prefs);
		Player.Output = log.Add;
		Scenes.Register ();
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Start (int scene) {
		Player.Load (scene);
		Player.Frame ();
	}

	protected static void Wait (float seconds) {
		Player.Run (seconds);
	}

	protected static void Tap (float x, float y) {
		Player.Click (x, y);
		Player.Frame ();
	}

	protected static GameObject Find (string name) {
		return Player.Find (name);
	}

	protected static T Find<T> (string name) {
		return Player.Find (name).GetComponent<T> ();
	}

	protected static bool Active (string name) {
		return Player.Find (name).activeInHierarchy;
	}

	protected static bool Drawn (string text) {
		return Player.Drawn.Any (d => d.Contains ("\"" + text + "\""));
	}

	protected static T Private<T> (object owner, string field) {
		return (T)owner.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (owner);
	}
}

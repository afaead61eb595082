using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine's scene files would hold, by build index. Objects are named after the fields that
/// point to them; inspector values are set where a script needs one.
/// </summary>
public static class Scenes {

	public static void Register () {
		Player.Scene (0, () => new GameObject ("Menu").AddComponent<Menu> ());
		Player.Scene (1, RescueMenu);
		for (int level = 2; level <= 17; level++) {
			int index = level;
			Player.Scene (index, () => Level (index));
		}
		Player.Scene (18, () => new GameObject ("LoadingScreen").AddComponent<HeliLoadingScript> ());
		Player.Scene (19, () => {
			Helicopter ().gameObject.AddComponent<HeliLevel2> ();
			Movement2 walk = new GameObject ("Passenger").AddComponent<Movement2> ();
			walk.speed = 2;
			walk.rotationalspeed = 3;
			new GameObject ("Trigger").AddComponent<TriggerEnterLevel2> ();
		});
		Player.Scene (20, HuntingMenu);
	}

	/// <summary>The rescue game's menu; its GameManager is made on the first load and kept across loads.</summary>
	static void RescueMenu () {
		if (UnityEngine.Object.FindObjectOfType<GameManager> () != null) {
			return;
		}
		GameObject root = new GameObject ("GameManager");
		UnityEngine.Object.DontDestroyOnLoad (root);
		GameManager manager = Wire (root.AddComponent<GameManager> (), n => n == "mainMenu" || n == "soundbutton" || n.StartsWith ("Locklevl"));
		manager.timetxt = manager.timee.AddComponent<Text> ();
		manager.soundbutton.AddComponent<Image> ();
		manager.levlbuttons = Enumerable.Range (0, 12).Select (i => Child (root, "levlbuttons" + i, i == 0)).ToArray ();
	}

	/// <summary>Levels 2 to 17; the helicopter scenes 5, 6, 12 and 13 add the rig and its objectives.</summary>
	static void Level (int index) {
		new GameObject ("Car").AddComponent<RCCCarControllerV2> ();
		Wire (new GameObject ("Game_Manager").AddComponent<Game_Manager> (), n => false);
		Movement walk = new GameObject ("Passenger").AddComponent<Movement> ();
		walk.speed = 2;
		walk.rotationalspeed = 3;
		new GameObject ("Trigger").AddComponent<TriggerEnter> ();
		Translate ring = new GameObject ("Ring").AddComponent<Translate> ();
		ring.RotationSpeedY = 2;
		ring.TranslationSpeedZ = 0.1f;
		if (index == 5 || index == 6 || index == 12 || index == 13) {
			Helicopter ();
			Wire (new GameObject ("Helilanding").AddComponent<Helilanding> (), n => true);
		}
		if (index == 5 || index == 12) {
			Wire (new GameObject ("FireScript").AddComponent<FireScript> (), n => true);
		}
	}

	/// <summary>The helicopter resting on the ground (layer 12), with its calibrator.</summary>
	static HeliControls22 Helicopter () {
		new GameObject ("Ground") { layer = 12 };
		GameObject heli = new GameObject ("Helicopter");
		heli.transform.position = new Vector3 (0, 1, 0);
		HeliControls22 controls = Wire (heli.AddComponent<HeliControls22> (), n => false);
		heli.AddComponent<RadarSystem> ();
		heli.AddComponent<FlightOnHit> ();
		heli.AddComponent<DamageManager> ();
		heli.AddComponent<Animation> ().clip = new AnimationClip { name = "Rotor" };
		heli.AddComponent<Rigidbody> ();
		heli.AddComponent<AudioSource> ();
		controls.myBody = Child (heli, "myBody", true).transform;
		controls.heliAudio = Child (heli, "heliAudio", true).AddComponent<AudioSource> ();
		controls.waterP = Child (heli, "waterP", true).AddComponent<ParticleEmitter> ();
		controls.LowerY = 0.5f;
		controls.UpperY = 60f;
		new GameObject ("Calibrator").AddComponent<AccelerometerCalibrator> ();
		return controls;
	}

	/// <summary>The hunting game's front menu with three guns.</summary>
	static void HuntingMenu () {
		GameObject menu = new GameObject ("MainMenu");
		MainMenuScript script = Wire (menu.AddComponent<MainMenuScript> (), n => false);
		menu.AddComponent<LeaderboardAchievement> ();
		menu.AddComponent<AudioSource> ();
		script.guns = Enumerable.Range (0, 3).Select (i => new GameObject ("Gun" + i)).ToArray ();
	}

	/// <summary>
	/// Fills the script's empty public fields as the inspector would: a child object for each GameObject
	/// (active where active says so), a style for each GUIStyle, a named asset for each texture, sprite,
	/// clip or material.
	/// </summary>
	static T Wire<T> (T script, Func<string, bool> active) where T : Component {
		foreach (var field in typeof(T).GetFields ().Where (f => !f.IsStatic && f.GetValue (script) == null)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue (script, Child (script.gameObject, field.Name, active (field.Name)));
			} else if (field.FieldType == typeof(GUIStyle)) {
				field.SetValue (script, new GUIStyle ());
			} else if (typeof(UnityEngine.Object).IsAssignableFrom (field.FieldType) && !typeof(Component).IsAssignableFrom (field.FieldType)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (field.FieldType);
				asset.name = field.Name;
				field.SetValue (script, asset);
			}
		}
		return script;
	}

	static GameObject Child (GameObject parent, string name, bool active) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		child.SetActive (active);
		return child;
	}
}

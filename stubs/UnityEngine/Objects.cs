// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): only the members the game's scripts call. Player runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>The first component of type T on an object active in the hierarchy, or null.</summary>
		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject o in Player.objects.ToList ()) {
				if (o.activeInHierarchy) {
					T found = o.GetComponent<T> ();
					if (found != null) {
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>A GameObject goes with its children; a component leaves its GameObject.</summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				foreach (GameObject o in Player.objects.Where (o => o.IsUnder (go)).ToList ()) {
					o.destroyed = true;
					o.components.ForEach (c => c.destroyed = true);
					Player.objects.Remove (o);
				}
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			Player.kept.Add (target is Component c ? c.gameObject : (GameObject)target);
		}

		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Player.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool IsUnder (GameObject ancestor) {
			return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsUnder (ancestor));
		}

		/// <summary>An object that becomes active gets its Awake then, and its Start before its first Update.</summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) {
				Player.WakeAll ();
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			Player.WakeAll ();
			return c;
		}
	}

	public class Component : Object {
		GameObject owner;
		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; name = value.name; }
		}
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>Calls the named method of this class after time seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) {
			Player.Schedule (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Player.Schedule (this, methodName, time, repeatRate);
		}

		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Player.StartRoutine (this, routine);
		}
	}

	/// <summary>
	/// Position and rotation in one space: no hierarchy math beyond activation. Rotations are kept as a
	/// matrix; Euler angles apply z, then x, then y, as the engine's do.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
		double[] m = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

		public Vector3 localEulerAngles {
			get {
				double x = Math.Asin (Math.Clamp (-m[5], -1, 1)), y, z;
				if (Math.Abs (m[5]) < 0.99999) {
					y = Math.Atan2 (m[2], m[8]);
					z = Math.Atan2 (m[3], m[4]);
				} else {
					y = Math.Atan2 (-m[6], m[0]);
					z = 0;
				}
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
			set { m = Euler (value); }
		}

		public void Translate (Vector3 translation) {
			position += new Vector3 ((float)(m[0] * translation.x + m[1] * translation.y + m[2] * translation.z),
				(float)(m[3] * translation.x + m[4] * translation.y + m[5] * translation.z),
				(float)(m[6] * translation.x + m[7] * translation.y + m[8] * translation.z));
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			double[] r = Euler (new Vector3 (xAngle, yAngle, zAngle)), p = new double[9];
			for (int i = 0; i < 3; i++) {
				for (int j = 0; j < 3; j++) {
					p[i * 3 + j] = m[i * 3] * r[j] + m[i * 3 + 1] * r[3 + j] + m[i * 3 + 2] * r[6 + j];
				}
			}
			m = p;
		}

		static float Degrees (double radians) {
			double d = Math.Round (radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d) + 0f;
		}

		static double[] Euler (Vector3 e) {
			double x = e.x * Math.PI / 180, y = e.y * Math.PI / 180, z = e.z * Math.PI / 180;
			double cx = Math.Cos (x), sx = Math.Sin (x), cy = Math.Cos (y), sy = Math.Sin (y), cz = Math.Cos (z), sz = Math.Sin (z);
			return new[] {
				cy * cz + sy * sx * sz, -cy * sz + sy * sx * cz, sy * cx,
				cx * sz, cx * cz, -sx,
				-sy * cz + cy * sx * sz, sy * sz + cy * sx * cz, cy * cx };
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}

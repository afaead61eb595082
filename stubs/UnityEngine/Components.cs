// Stand-in for the Unity engine's GUI, audio, animation, physics and asset types: only the members
// the game's scripts call. Nothing is drawn or played and no physics runs: they hold their state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GUIStyle {
		public int fontSize;
	}

	/// <summary>Immediate-mode GUI: each call is recorded for the frame; a button is true when the frame's click lies in it.</summary>
	public static class GUI {
		public static bool Button (Rect position, string text) {
			return Player.Button (position, text);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Player.Button (position, text);
		}

		public static bool Button (Rect position, Texture image) {
			return Player.Button (position, image?.name);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Player.Draw ("Label", text, position);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Player.Draw ("Texture", image?.name, position);
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Color color;
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The one-shot clips played so far, the last one last.</summary>
		public readonly List<string> oneShots = new List<string> ();

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			oneShots.Add (clip?.name);
		}
	}

	public class AnimationClip : Object {
	}

	public class AnimationState {
		public float speed = 1;

		public override string ToString () {
			return "speed " + speed.ToString (System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool isPlaying { get; private set; }
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey (name)) {
					states[name] = new AnimationState ();
				}
				return states[name];
			}
		}

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	[System.Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class Collider : Component {
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public static class Physics {
		/// <summary>
		/// Only straight down is cast: true where an active object on a layer of the mask lies below the
		/// origin within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) {
			return Player.objects.Any (o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0
				&& o.transform.position.y <= origin.y && origin.y - o.transform.position.y <= maxDistance);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

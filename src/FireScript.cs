using UnityEngine;

/// <summary>
/// The fire of a fire-fighting helicopter level; GameManager hides its health bar when the level is
/// cleared.
/// </summary>
public class FireScript : MonoBehaviour {

	public static FireScript Instance;

	public GameObject healtyyy;

	void Awake () {
		Instance = this;
	}
}

using UnityEngine;

/// <summary>
/// The landing objective of a helicopter level; GameManager hides its text when the level is cleared.
/// </summary>
public class Helilanding : MonoBehaviour {

	public static Helilanding Instance;

	public GameObject objectiveText;

	void Awake () {
		Instance = this;
	}
}

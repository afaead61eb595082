using UnityEngine;

/// <summary>
/// The passengers' trigger in the levels: iswalk is set once something enters it, and Movement reads it.
/// </summary>
public class TriggerEnter : MonoBehaviour {

	public static TriggerEnter Instance;

	public bool iswalk;

	void Awake () {
		Instance = this;
	}

	void OnTriggerEnter (Collider other) {
		iswalk = true;
	}
}

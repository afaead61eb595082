using UnityEngine;

/// <summary>
/// The passengers' trigger in the helicopter's second level: iswalk is set once something enters it,
/// and Movement2 reads it.
/// </summary>
public class TriggerEnterLevel2 : MonoBehaviour {

	public static TriggerEnterLevel2 Instance;

	public bool iswalk;

	void Awake () {
		Instance = this;
	}

	void OnTriggerEnter (Collider other) {
		iswalk = true;
	}
}

using UnityEngine;

/// <summary>
/// Records the device's tilt when it wakes as the rest position; CalliberatedInput is the tilt
/// measured from there.
/// </summary>
public class AccelerometerCalibrator : MonoBehaviour {

	static Vector3 rest;

	public static Vector3 CalliberatedInput {
		get { return Input.acceleration - rest; }
	}

	void Awake () {
		rest = Input.acceleration;
	}
}

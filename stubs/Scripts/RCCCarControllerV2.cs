// Stand-in for the car-controller package's RCCCarControllerV2: only the steering flags that
// GameManager sets. No vehicle physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}

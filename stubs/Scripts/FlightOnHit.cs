// Stand-in for the flight kit's FlightOnHit: only the flag that HeliControls22 sets.
using UnityEngine;

public class FlightOnHit : MonoBehaviour {

	public bool terrainHitDestroy;
}

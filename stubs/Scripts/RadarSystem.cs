// Stand-in for the flight kit's RadarSystem: a behaviour that can be switched off. No radar is drawn.
using UnityEngine;

public class RadarSystem : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The following camera; show is cleared when a level is complete.
/// </summary>
public class SmoothFollowBB : MonoBehaviour {

	public static bool show;
}

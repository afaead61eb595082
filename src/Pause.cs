using UnityEngine;

/// <summary>
/// The game is paused while time stands still: GameManager's Pause and Stop set Time.timeScale to 0
/// and Resume sets it back.
/// </summary>
public static class Pause {

	public static bool p {
		get { return Time.timeScale == 0; }
	}
}

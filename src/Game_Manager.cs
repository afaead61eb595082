using UnityEngine;

/// <summary>
/// A level scene's own manager: it holds the level's gameplay HUD and reports a completed mission to
/// the session's GameManager.
/// </summary>
public class Game_Manager : MonoBehaviour {

	public static Game_Manager Instance;

	public GameObject gamePlay;

	void Awake () {
		Instance = this;
	}

	public void missionCompleted () {
		GameManager.Instance.LevelComplete ();
	}
}

using UnityEngine;

/// <summary>
/// The hunting menu's leaderboard and achievements; the menu tells it whether its main screen is shown.
/// </summary>
public class LeaderboardAchievement : MonoBehaviour {

	public bool mainScreen;
}

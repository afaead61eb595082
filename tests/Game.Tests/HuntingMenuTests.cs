/*
 * Taps the hunting menu in scene 20 at screen points and checks its labels, active objects, log
 * and stored preferences. Preferences are written before Start so the menu reads them when it
 * loads. Restart keeps the preferences file, so a test can check what survives a new run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The hunting game's front menu, scene 20, on the default 1280 x 720 screen.</summary>
public class HuntingMenuTests : Play {

	static bool MainScreen {
		get { return Find<LeaderboardAchievement> ("MainMenu").mainScreen; }
	}

	[Fact]
	public void MainScreen_MoreApps_SoundSavedAndRestored_EscapeQuits () {
		Start (20);
		Assert.True (MainScreen);
		Tap (900, 500);
		Assert.Contains ("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en", log);
		// This button mutes. After a restart the volume is still 0 and the label reads 0, and
		// unmuting stores TRUE under Sound.
		Tap (60, 680);
		Assert.Equal (0, AudioListener.volume);

		Restart ();
		Start (20);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Drawn ("0"));
		Tap (60, 680);
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("TRUE", PlayerPrefs.GetString ("Sound"));

		Tap (300, 500);
		Assert.False (MainScreen);
		Assert.True (Drawn ("1"));
		// Escape quits from the main screen only.
		Player.Key (KeyCode.Escape, true);
		Player.Frame ();
		Assert.False (Player.Quit);
		Player.Key (KeyCode.Escape, false);
		// The tap at (100, 540) steps back one screen.
		Tap (100, 540);
		Assert.True (MainScreen);
		Player.Key (KeyCode.Escape, true);
		Player.Frame ();
		Assert.True (Player.Quit);
	}

	[Fact]
	public void LevelGrid_OpensOnlyLevelsStoredAsTRUE_LevelSavesObjectiveAndOpensGunChooser () {
		// Only the exact string TRUE unlocks a level, so lowercase true leaves level 2 locked.
		PlayerPrefs.SetString ("UnlockedLevel2", "true");
		PlayerPrefs.SetString ("UnlockedLevel3", "TRUE");
		Start (20);
		Tap (300, 500);
		Assert.True (Drawn ("1"));
		Assert.False (Drawn ("2"));
		Assert.True (Drawn ("3"));
		Assert.Equal (8, Player.Drawn.Count (d => d.StartsWith ("Label \"n\"")));

		// Choosing a level stores its objective and opens the gun chooser on Gun0.
		Tap (600, 280);
		Assert.Equal ("HUNT DOWN THE BLACK BUCK", PlayerPrefs.GetString ("MissionObjective"));
		Assert.True (Drawn ("SELECT GUN"));
		Assert.True (Active ("Gun0"));
		Tap (100, 540);
		Assert.True (Drawn ("3"));
		Tap (100, 540);
		Assert.True (Drawn ("PLAY"));
		Assert.True (MainScreen);
	}

	[Fact]
	public void GunChooser_SelectSavesGunAndLoadsMenuIndexPlusOffset () {
		PlayerPrefs.SetString ("UnlockedLevel2", "TRUE");
		PlayerPrefs.SetString ("UnlockedLevel4", "TRUE");
		Start (20);
		// Loading the menu stores TRUE for guns 0 and 1 and nothing for gun 2.
		Assert.Equal ("TRUE", PlayerPrefs.GetString ("UnlockedGun0"));
		Assert.Equal ("TRUE", PlayerPrefs.GetString ("UnlockedGun1"));
		Assert.Equal ("", PlayerPrefs.GetString ("UnlockedGun2"));

		Tap (300, 500);
		Tap (450, 280);
		Tap (1200, 350);
		Assert.True (Active ("Gun1"));
		Assert.False (Active ("Gun0"));
		Tap (1000, 540);
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun"));
		// Selecting gun 1 stores it and loads scene 23.
		Assert.Equal (20 + 3, Application.loadedLevel);
	}

	[Fact]
	public void GunChooser_WrapsAtBothEnds_LockedGunHasNoSelect_StoredUnlockNeverOverwritten () {
		PlayerPrefs.SetString ("UnlockedLevel8", "TRUE");
		PlayerPrefs.SetString ("UnlockedGun2", "FALSE");
		Start (20);
		// A stored FALSE is kept when the menu loads.
		Assert.Equal ("FALSE", PlayerPrefs.GetString ("UnlockedGun2"));
		Tap (300, 500);
		Tap (300, 280);
		// Previous from Gun0 wraps to Gun2, and next from Gun2 wraps back to Gun0. A locked gun
		// shows n instead of SELECT, and the select spot loads nothing.
		Tap (30, 350);
		Assert.True (Active ("Gun2"));
		Assert.False (Drawn ("SELECT"));
		Assert.True (Drawn ("n"));
		Tap (1000, 540);
		Assert.Equal (20, Application.loadedLevel);
		Tap (1200, 350);
		Assert.True (Active ("Gun0"));
		Assert.False (Active ("Gun2"));
	}
}

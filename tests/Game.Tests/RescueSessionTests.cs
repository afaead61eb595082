/*
 * Drives the GameManager singleton from scene 1 through its public button methods and a few taps,
 * waiting scaled time to check scene loads, panels, the countdown, level clears and saved
 * preferences. Menu starts scene 1 and takes the instance. Level picks a level and waits 1.2
 * seconds, because a picked level switches scenes after one second. Countdown tests call Levl1
 * after picking level 1, whose countdown starts at 180 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>GameManager: scene 1's menu, kept across the levels 2 to 17, on the default 1280 x 720 screen.</summary>
public class RescueSessionTests : Play {

	GameManager gm;

	void Menu () {
		Start (1);
		gm = GameManager.Instance;
	}

	/// <summary>Starts a story or free level from the menu and waits until its scene is loaded.</summary>
	void Level (System.Action<GameManager> choose, int scene) {
		Menu ();
		choose (gm);
		Wait (1.2f);
		Assert.Equal (scene, Application.loadedLevel);
	}

	[Fact]
	public void MenuPanels_SwitchAsTheButtonsSay_NextAndPreviousStayWithin12 () {
		Menu ();
		gm.Play ();
		Assert.True (Active ("ModeSelection") && !Active ("mainMenu"));
		gm.Story ();
		Assert.True (Active ("storymode") && !Active ("ModeSelection"));
		gm.BackStoryMode ();
		Assert.True (Active ("ModeSelection") && !Active ("storymode"));
		gm.LevelS ();
		Assert.True (Active ("levelSelection") && !Active ("ModeSelection"));
		gm.BackLevel ();
		Assert.True (Active ("ModeSelection") && !Active ("levelSelection"));
		gm.BackMode ();
		Assert.True (Active ("mainMenu") && !Active ("ModeSelection"));
		gm.Exit ();
		Assert.True (Active ("quitDialoge") && !Active ("mainMenu"));
		gm.No ();
		Assert.True (Active ("mainMenu") && !Active ("quitDialoge"));

		// Thirteen presses pass both ends of the twelve panels, which stop at levlbuttons11 and
		// levlbuttons0.
		for (int i = 0; i < 13; i++) {
			gm.Next ();
		}
		Assert.True (Active ("levlbuttons11") && !Active ("levlbuttons10"));
		for (int i = 0; i < 13; i++) {
			gm.Previous ();
		}
		Assert.True (Active ("levlbuttons0") && !Active ("levlbuttons1"));
		gm.Yes ();
		Assert.True (Player.Quit);
	}

	[Fact]
	public void LevelLocks_StoredLockLevelHidesLocksUpToIt () {
		Menu ();
		Assert.True (Active ("Locklevl2"));
		// The lock level is read when the menu loads, so a Restart and a new Menu are needed. A
		// value of 4 hides locks 2 to 4 and keeps 5 onward.
		PlayerPrefs.SetInt ("LockLevel", 4);
		Restart ();
		Menu ();
		Assert.False (Active ("Locklevl2") || Active ("Locklevl3") || Active ("Locklevl4"));
		Assert.True (Active ("Locklevl5") && Active ("Locklevl12"));
	}

	[Fact]
	public void StoryLevel_SavesDest_LoadsSceneAfter1Second_ShowsGameplayAfterItsDelay () {
		Menu ();
		gm.Level2 ();
		// Level2 stores DEST 3, sets 480 seconds and shows Loading. The scene is still 1 after 0.9
		// seconds and is 4 after 1.1 seconds.
		Assert.Equal (3, PlayerPrefs.GetInt ("DEST"));
		Assert.Equal (480, gm.time);
		Assert.True (Active ("Loading") && !Active ("levelSelection"));
		Wait (0.9f);
		Assert.Equal (1, Application.loadedLevel);
		Wait (0.2f);
		Assert.Equal (4, Application.loadedLevel);
		// Gameplay appears between 23.5 and 24 seconds after the scene loads.
		Wait (23.5f);
		Assert.False (Active ("gamePlay"));
		Wait (0.5f);
		Assert.True (Active ("gamePlay"));
		Assert.True (gm.isgaming);
	}

	[Fact]
	public void FreeLevel_LoadsItsScene_GameplayAfter3Seconds_HoldsCountersAndHidesTimer () {
		Menu ();
		gm.Story ();
		gm.free2 ();
		Wait (1.2f);
		Assert.Equal (15, Application.loadedLevel);
		Assert.False (Active ("gamePlay"));
		Wait (2);
		Assert.True (Active ("gamePlay"));
		// In a free level the passenger count goes back to 1 each frame, and the timer stays
		// hidden.
		gm.numberOfPassengersPicked = 3;
		Player.Frame ();
		Assert.Equal (1, gm.numberOfPassengersPicked);
		Assert.False (Active ("timee"));
	}

	[Fact]
	public void ControlPicker_TiltSetsCarFlags_StartsTimerAndBusHud () {
		Level (g => g.Level1 (), 2);
		Wait (18);
		Assert.True (Drawn ("steer") && Drawn ("Tilt") && Drawn ("Arrow"));
		// (600, 400) is the Tilt choice: accelerometer steering on, wheel off, and gamePlaybus2
		// shown. A frame later the picker is gone and the timer shows.
		Tap (600, 400);
		RCCCarControllerV2 car = Find<RCCCarControllerV2> ("Car");
		Assert.True (car.useAccelerometerForSteer);
		Assert.False (car.steeringWheelControl);
		Assert.True (gm.isgaming && Active ("gamePlaybus2"));
		Player.Frame ();
		Assert.False (Drawn ("steer"));
		Assert.True (Active ("timee"));
	}

	[Fact]
	public void ControlPicker_SteeringWheelAndArrowsEachSetBothFlags () {
		Level (g => g.Level1 (), 2);
		RCCCarControllerV2 car = Find<RCCCarControllerV2> ("Car");
		// The accelerometer flag is preset so the test shows that both other choices clear it.
		// Levl2 reopens the picker before each tap.
		car.useAccelerometerForSteer = true;
		gm.Levl2 ();
		Tap (300, 400);
		Assert.True (car.steeringWheelControl && !car.useAccelerometerForSteer);
		gm.Levl2 ();
		Tap (850, 400);
		Assert.False (car.steeringWheelControl || car.useAccelerometerForSteer);
	}

	[Fact]
	public void Countdown_ShowsMinutesSecondsTenths_AtZeroGameOver () {
		Level (g => g.Level1 (), 2);
		gm.Levl1 ();
		gm.time = 65.45f;
		Player.Frame ();
		// The text has a leading space and two-digit fields: 65.45 seconds reads " 01:05:04" after
		// one frame.
		Assert.Equal (" 01:05:04", gm.timetxt.text);
		gm.time = 0.05f;
		// The countdown stops at 0. Game over then shows, the bus HUD hides and audio pauses.
		Wait (0.2f);
		Assert.Equal (0, gm.time);
		Assert.Equal (" 00:00:00", gm.timetxt.text);
		Assert.True (Active ("gameoverDailoge"));
		Assert.False (Active ("gamePlaybus"));
		Assert.True (AudioListener.pause);

		// Back on the menu no level is being played, so the run-out time shows no dialog.
		gm.Menu ();
		Wait (0.2f);
		Assert.True (Active ("mainMenu"));
		Assert.False (Active ("gameoverDailoge"));
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void Countdown_HeldWhileTimeStands () {
		Level (g => g.Level1 (), 2);
		gm.Levl1 ();
		// Stop sets timeScale to 0, so the countdown keeps its 180 seconds.
		gm.Stop ();
		Wait (2);
		Assert.Equal (180, gm.time);
	}

	[Fact]
	public void LevelClear_ThreePassengers_ShowsDialogSavesAndUnlocksNextLevel () {
		Level (g => g.Level1 (), 2);
		gm.Levl1 ();
		gm.numberOfPassengersPicked = 3;
		// Three passengers clear level 1 within five seconds. The dialog shows, play stops,
		// LevelClear 1 and LockLevel 2 are stored, and the level 2 lock is hidden.
		Wait (5);
		Assert.True (Active ("levelclearedDialoge"));
		Assert.False (gm.isgaming);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelClear"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LockLevel"));
		Assert.False (Active ("Locklevl2"));

		// The clear is written once: the polls that complete the level again leave the pref alone.
		PlayerPrefs.SetInt ("LevelClear", 0);
		Wait (2);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelClear"));

		// Level 2, reached with next, unlocks level 3 when cleared.
		gm.next ();
		// next from level 1 stores DEST 2, and clearing that level raises LockLevel to 3.
		Assert.Equal (2, PlayerPrefs.GetInt ("DEST"));
		Wait (2);
		gm.numberOfPassengersPicked = 3;
		Wait (2);
		Assert.Equal (3, PlayerPrefs.GetInt ("LockLevel"));
		Assert.False (Active ("Locklevl3"));

		// Clearing level 1 again keeps level 3 unlocked.
		gm.Menu ();
		Player.Frame ();
		gm.Level1 ();
		Wait (1.2f);
		gm.numberOfPassengersPicked = 3;
		Wait (2);
		Assert.True (Active ("levelclearedDialoge"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LockLevel"));
	}

	[Fact]
	public void LevelClear_TenRingsInHelicopterScene_SwitchesOffFlightAndObjectives () {
		Level (g => g.Level3 (), 5);
		// Ten rings clear the helicopter level and store LockLevel 5. The clear also disables the
		// flight and radar components and hides the objective and health objects.
		gm.numberofring = 10;
		Wait (5);
		Assert.True (Active ("levelclearedDialoge"));
		Assert.False (Find<HeliControls22> ("Helicopter").enabled || Find<RadarSystem> ("Helicopter").enabled);
		Assert.False (Active ("objectiveText") || Active ("healtyyy"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LockLevel"));
	}

	[Fact]
	public void LevelClear_NeedsExactCounts () {
		Level (g => g.Level1 (), 2);
		// Counts above the targets do not clear the level, so each count must match exactly.
		gm.numberOfPassengersPicked = 4;
		gm.numberofring = 11;
		Wait (6);
		Assert.False (Active ("levelclearedDialoge"));
	}

	[Fact]
	public void Gameover_ShowsDialogStopsTimerSaves () {
		Level (g => g.Level1 (), 2);
		gm.Levl1 ();
		// Game over shows within a second and stores GameOver 1, while the countdown stays at 180.
		gm.Gameover ();
		Wait (1);
		Assert.True (Active ("gameoverDailoge"));
		Assert.Equal (180, gm.time);
		Assert.Equal (1, PlayerPrefs.GetInt ("GameOver"));
	}

	[Fact]
	public void SoundButton_TogglesAudioAndIconAndSaves () {
		Menu ();
		Image icon = Find<Image> ("soundbutton");
		gm.SoundButton ();
		Assert.False (AudioListener.pause);
		Assert.Same (gm.soundOn, icon.sprite);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		gm.SoundButton ();
		Assert.True (AudioListener.pause);
		Assert.Same (gm.soundOff, icon.sprite);
		// The default of 5 tells a stored 0 apart from a missing key.
		Assert.Equal (0, PlayerPrefs.GetInt ("sound", 5));
	}

	[Fact]
	public void PauseResumeStop () {
		Level (g => g.Level3 (), 5);
		// Eighteen seconds brings up the helicopter HUD. Pause sets Pause.p and freezes the
		// countdown until Resume.
		Wait (18);
		Assert.True (Active ("gamePlayhelichoper"));
		gm.Pause ();
		Assert.True (Active ("pauseMenu") && !Active ("gamePlayhelichoper"));
		Assert.True (Pause.p);
		float left = gm.time;
		Wait (1);
		Assert.Equal (left, gm.time);

		gm.Resume ();
		Assert.True (!Active ("pauseMenu") && Active ("gamePlayhelichoper"));
		Wait (1);
		Assert.True (gm.time < left);

		// Level 1 brings back the bus its control picker showed.
		Level (g => g.Level1 (), 2);
		Wait (18);
		// (300, 400) picks the wheel, whose HUD is gamePlaybus2, and Resume brings that HUD back.
		Tap (300, 400);
		gm.Pause ();
		gm.Resume ();
		Assert.True (Active ("gamePlaybus2") && !Active ("gamePlaybus"));
		gm.Stop ();
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void RestartReplaysTheLevel_MenuReturnsToMainMenu () {
		Level (g => g.Level2 (), 4);
		Wait (24);
		Assert.True (Active ("gamePlay"));
		gm.time = 3;
		// Restart reloads scene 4 and resets the countdown to 480, less up to one frame, and the
		// gameplay delay runs again.
		gm.Restart ();
		Player.Frame ();
		Assert.Equal (4, Application.loadedLevel);
		Assert.InRange (gm.time, 479, 480);
		Wait (23.5f);
		Assert.False (Active ("gamePlay"));
		Wait (0.5f);
		Assert.True (Active ("gamePlay"));

		gm.Pause ();
		// Menu, called from the pause menu, loads scene 1, shows the main menu and sets timeScale
		// back to 1.
		gm.Menu ();
		Player.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Active ("mainMenu") && !Active ("pauseMenu"));
		Assert.Equal (1, Time.timeScale);

		// Level 6 (scene 7) restarts with its ambulance, not the control picker.
		Level (g => g.Level4 (), 7);
		gm.Restart ();
		Wait (17);
		Assert.True (Active ("gamePlayambulance"));
		Assert.False (Drawn ("steer"));
	}

	[Fact]
	public void Next_AfterLevels6And7_OpensTheFollowingLevelsHudOrPicker () {
		Level (g => g.Level4 (), 7);
		// next from level 6 sets 320 seconds and loads scene 8, where gameplay shows after its
		// delay. The next call sets 300, loads scene 9 and opens the control picker, and no logged
		// line says a method couldn't be called.
		gm.next ();
		Assert.Equal (320, gm.time);
		Wait (1.2f);
		Assert.Equal (8, Application.loadedLevel);
		Wait (13.5f);
		Assert.False (Active ("gamePlay"));
		Wait (0.5f);
		Assert.True (Active ("gamePlay"));

		gm.next ();
		Assert.Equal (300, gm.time);
		Wait (1.2f);
		Assert.Equal (9, Application.loadedLevel);
		Wait (14);
		Assert.True (Drawn ("steer"));
		Assert.DoesNotContain (log, line => line.Contains ("couldn't be called"));

		// Level 9, reached from level 8, opens the control picker too.
		Tap (300, 400);
		// After the wheel pick, next loads scene 10, where the picker shows again and gameplay
		// stays hidden.
		gm.next ();
		Wait (16);
		Assert.Equal (10, Application.loadedLevel);
		Assert.True (Drawn ("steer"));
		Assert.False (Active ("gamePlay"));
	}

	[Fact]
	public void MoreAppsAndShareAppsOpenTheirAddresses () {
		Menu ();
		// Application.OpenURL logs each address with the prefix "open", which is what the log
		// checks below match.
		gm.MoreApps ();
		gm.ShareApps ();
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Sample+Studio+Games", log);
		Assert.Contains ("open https://www.facebook.com/sharer/sharer.php?u=https%3A//play.google.com/store/apps/details?id=com.example.rescuegame", log);
	}
}

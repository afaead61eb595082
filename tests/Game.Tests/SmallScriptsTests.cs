/*
 * Tests three small behaviours through the Play harness: the control-scheme menu in scene 0, the
 * loading screen in scene 18, and ring and passenger motion in scenes 2 and 19. Each test starts a
 * scene, drives it with taps, waits or trigger hits, and then checks saved preferences, the loaded
 * level or positions.
 */
using System;
using UnityEngine;
using Xunit;

public class SmallScriptsTests : Play {

	[Fact]
	public void ControlSchemeMenu_TiltSaves1_JoystickSaves2_BothLoadScene1 () {
		Start (0);
		Tap (150, 50);
		Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
		Assert.Equal (1, Application.loadedLevel);

		Start (0);
		// The lower tap picks joystick and saves 2, but it still leads to scene 1.
		Tap (150, 350);
		Assert.Equal (2, PlayerPrefs.GetInt ("Controls"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingScreen_RestoresTimeScale_LoadsNextSceneOnceAfter3Seconds () {
		Time.timeScale = 0;
		Start (18);
		Assert.Equal (1, Time.timeScale);
		// After 2.8 seconds the 3-second delay has not yet run out, so scene 18 is still loaded.
		Wait (2.8f);
		Assert.Equal (18, Application.loadedLevel);
		Wait (3);
		Assert.Equal (19, Application.loadedLevel);
		Assert.Single (log, "scene 19");
	}

	[Fact]
	public void Motion_TranslateRotatesThenMoves_MovementMovesForward_TriggersSetIswalk () {
		Start (2);
		// One frame: turned 2 degrees, then moved 0.1 along the turned forward axis.
		Transform ring = Find ("Ring").transform;
		Assert.Equal (2, ring.localEulerAngles.y, 3);
		// For example, sin 2° ≈ 0.0349, so x ≈ 0.00349 and z ≈ 0.0999.
		Assert.Equal (0.1 * Math.Sin (2 * Math.PI / 180), ring.position.x, 5);
		Assert.Equal (0.1 * Math.Cos (2 * Math.PI / 180), ring.position.z, 5);

		// Passengers stand until something enters their trigger, then walk.
		float z = Find ("Passenger").transform.position.z;
		Wait (1);
		Assert.Equal (z, Find ("Passenger").transform.position.z);
		Assert.False (TriggerEnter.Instance.iswalk);
		Player.Hit (Find ("Trigger"), "Player", 0);
		Assert.True (TriggerEnter.Instance.iswalk);
		Wait (1);
		// The passenger has moved 6 units in the one second after walking starts.
		Assert.Equal (z + 6, Find ("Passenger").transform.position.z, 2);

		// Scene 19 repeats the passenger check using the level-2 trigger script.
		Start (19);
		z = Find ("Passenger").transform.position.z;
		Wait (1);
		Assert.Equal (z, Find ("Passenger").transform.position.z);
		Player.Hit (Find ("Trigger"), "Player", 0);
		Assert.True (TriggerEnterLevel2.Instance.iswalk);
		Wait (1);
		Assert.Equal (z + 6, Find ("Passenger").transform.position.z, 2);
	}
}

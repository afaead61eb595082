/*
 * Drives the scene-5 helicopter controller with simulated fingers, axes, tilt, keys and contacts,
 * and checks its transform, its components and private fields read by reflection. The helpers
 * build on each other: Load starts scene 5 and finds the controller, PowerUp taps the power button
 * and waits for full rotor speed, and Airborne adds a half-second climb and checks the height.
 * Calling a helper again inside a test loads scene 5 afresh, so one test can run two setups in a
 * row.
 */
using UnityEngine;
using Xunit;

/// <summary>HeliControls22 in scene 5, on the default 1280 x 720 screen; buttons are named by GUI points.</summary>
public class HelicopterTests : Play {

	/// <summary>
	/// These are GUI points, with y counted from the top; Finger flips them into touch coordinates.
	/// </summary>
	static readonly Vector2 Power = new Vector2 (1090, 600), Climb = new Vector2 (100, 600), Descend = new Vector2 (310, 600),
		Water = new Vector2 (1100, 600), Speed = new Vector2 (1090, 440), Elsewhere = new Vector2 (640, 100);

	HeliControls22 heli;

	Transform Body {
		get { return heli.transform; }
	}

	/// <summary>A finger at a GUI point (touches count from the bottom of the screen).</summary>
	static void Finger (int id, TouchPhase phase, Vector2 at) {
		// On the 720-pixel screen, the power button at y 600 becomes a touch at y 120.
		Player.Finger (id, phase, new Vector2 (at.x, Screen.height - at.y));
		Player.Frame ();
	}

	void Load () {
		Start (5);
		heli = Find<HeliControls22> ("Helicopter");
	}

	/// <summary>Power on, the rotor at full speed.</summary>
	void PowerUp () {
		Load ();
		Finger (1, TouchPhase.Began, Power);
		Finger (1, TouchPhase.Ended, Power);
		// The engine test finds that eight seconds brings rotor speed and engine pitch to 1.
		Wait (8);
	}

	void Airborne () {
		PowerUp ();
		Finger (2, TouchPhase.Began, Climb);
		Wait (0.5f);
		Finger (2, TouchPhase.Ended, Climb);
		Assert.True (Body.position.y > 3.5f);
	}

	[Fact]
	public void Engine_PowerSpinsRotorUpThenFlightIsPossible_OffStaysAtRest () {
		Load ();
		Body.position = new Vector3 (5, 9, 5);
		// With the engine off, one frame pulls the body back to height 1 and x 0, whatever
		// position was set.
		Player.Frame ();
		Assert.Equal (1, Body.position.y, 3);
		Assert.Equal (0, Body.position.x);
		Animation rotor = Find<Animation> ("Helicopter");
		AudioSource sound = Find<AudioSource> ("heliAudio");
		Assert.Equal (0, rotor["Rotor"].speed);

		Finger (1, TouchPhase.Began, Power);
		Player.Frame ();
		Assert.True (heli.start);
		Assert.True (sound.isPlaying);
		// The engine sound starts at a pitch between 0.2 and 0.3 and reaches 1 once the rotor is
		// at full speed.
		Assert.InRange (sound.pitch, 0.2f, 0.3f);
		Wait (8);
		Assert.Equal (1, rotor["Rotor"].speed);
		Assert.Equal (1, sound.pitch, 3);
		Finger (2, TouchPhase.Began, Climb);
		Wait (1);
		Assert.True (Body.position.y > 5);
	}

	[Fact]
	public void Beacon_BlinksTwicePerCycle_OnlyWithTheEngineOn () {
		Load ();
		Wait (4);
		Assert.False (Active ("halos"));
		PowerUp ();
		int blinks = 0;
		bool was = Active ("halos");
		// Counts the frames where the halos turn active after being inactive: four such edges over
		// 226 frames, with the light material's red at 0.706 on each.
		for (int frame = 0; frame < 226; frame++) {
			Player.Frame ();
			if (Active ("halos") && !was) {
				blinks++;
				Assert.Equal (0.706f, heli.lightMat.color.r);
			}
			was = Active ("halos");
		}
		Assert.Equal (4, blinks);
	}

	[Fact]
	public void ClimbAndDescend_WhileHeld_EaseBackWhenLetGo_HeightKeptInBand () {
		PowerUp ();
		Finger (2, TouchPhase.Began, Climb);
		Wait (1);
		float top = Body.position.y;
		Assert.True (top > 10);
		Finger (2, TouchPhase.Ended, Climb);
		Wait (4);
		// Letting go eases the vertical speed back toward zero rather than cutting it in one
		// frame.
		Assert.InRange (Private<float> (heli, "currentHeightSpd"), -0.5f, 0.5f);

		top = Body.position.y;
		Finger (3, TouchPhase.Began, Descend);
		Wait (1);
		Assert.True (Body.position.y < top);
		Finger (3, TouchPhase.Ended, Descend);
		Wait (4);

		// A height outside the band is clamped within one frame: 100 ends between 59 and 60, and
		// -4 ends between 0.5 and 1.
		Body.position = new Vector3 (0, 100, 0);
		Player.Frame ();
		Assert.InRange (Body.position.y, 59, 60);
		Body.position = new Vector3 (0, -4, 0);
		Player.Frame ();
		Assert.InRange (Body.position.y, 0.5f, 1);
	}

	[Fact]
	public void ClimbFinger_LetsGoWhenItLeavesTheButton_AndDescendTakesOverFromClimb () {
		PowerUp ();
		Finger (2, TouchPhase.Began, Climb);
		// forwardFID holds the id of the finger on the climb button, or -1 when there is none. A
		// finger that slides off releases it, and sliding back does not claim it again.
		Assert.Equal (2, Private<int> (heli, "forwardFID"));
		Finger (2, TouchPhase.Moved, Elsewhere);
		Assert.Equal (-1, Private<int> (heli, "forwardFID"));
		Finger (2, TouchPhase.Moved, Climb);
		Assert.Equal (-1, Private<int> (heli, "forwardFID"));

		// A descend finger takes over: backFID becomes 4 and forwardFID is cleared, though finger
		// 3 still rests on the climb button.
		Finger (3, TouchPhase.Began, Climb);
		Finger (4, TouchPhase.Began, Descend);
		Assert.Equal (-1, Private<int> (heli, "forwardFID"));
		Assert.Equal (4, Private<int> (heli, "backFID"));
	}

	[Fact]
	public void Flight_KeyboardAxesOnDesktop_CalibratedTiltOnAndroid () {
		Airborne ();
		Player.Axes (0, 1);
		Wait (2);
		Assert.True (Body.position.z > 3);
		Player.Axes (1, 0);
		Wait (1);
		Assert.True (Body.localEulerAngles.y > 20);

		// The tilt at load is the rest position: the same tilt on Android flies at full speed.
		Player.Axes (0, 0);
		Player.Tilt (new Vector3 (0, 0.875f, 0));
		Player.Android (true);
		Airborne ();
		heli.speedmax = 100;
		Wait (3);
		Assert.True (Private<float> (heli, "currentSpeed") >= 60);
		Assert.True (Find<FlightOnHit> ("Helicopter").terrainHitDestroy);
		Player.Tilt (new Vector3 (0, 1.75f, 0));
		Wait (3);
		Assert.False (Find<FlightOnHit> ("Helicopter").terrainHitDestroy);
	}

	[Fact]
	public void SpeedButton_CyclesOneToFour_TRaisesTopSpeed () {
		PowerUp ();
		// Starting from 1, each press advances the factor, and 4 wraps back to 1.
		int[] factors = { 2, 3, 4, 1 };
		foreach (int factor in factors) {
			Finger (5, TouchPhase.Began, Speed);
			Finger (5, TouchPhase.Ended, Speed);
			Assert.Equal (factor, Private<int> (heli, "factorToMultiply"));
		}
		Player.Key (KeyCode.T, true);
		Player.Frame ();
		Assert.Equal (24.5f, heli.speedmax);
	}

	[Fact]
	public void OnTheGround_FlightAndWaterAreBlocked () {
		PowerUp ();
		Player.Axes (0, 1);
		Finger (4, TouchPhase.Began, Water);
		Wait (2);
		// After PowerUp alone the helicopter has not climbed, so two seconds of forward axis leave
		// z at 0, and the held water button does not turn the pump on.
		Assert.Equal (0, Body.position.z);
		Assert.False (heli.waterP.emit);
	}

	[Fact]
	public void WaterPump_EmitsAndSoundsWhileHeldAirborne () {
		Airborne ();
		AudioSource pump = Find<AudioSource> ("Helicopter");
		Finger (4, TouchPhase.Began, Water);
		Wait (1);
		Assert.True (heli.waterP.emit);
		Assert.True (pump.isPlaying);
		Finger (4, TouchPhase.Ended, Water);
		Assert.False (heli.waterP.emit);
		Assert.False (pump.isPlaying);
	}

	[Fact]
	public void Collisions_GentleContactLands_HardOneDamagesWithCrashSound () {
		Airborne ();
		AudioSource sound = Find<AudioSource> ("Helicopter");
		// Right after a vertical climb, this contact switches the engine off, plays no sound and
		// holds the height for the next second.
		Player.Hit (heli.gameObject, "Untagged", 1);
		Assert.False (heli.start);
		Assert.Empty (sound.oneShots);
		float spot = Body.position.y;
		Wait (1);
		Assert.Equal (spot, Body.position.y);

		Airborne ();
		Player.Axes (0, 1);
		Wait (2);
		// The same contact after two seconds of forward flight takes HP down to 700 and plays
		// CarCrash, and the engine stays on.
		Player.Hit (heli.gameObject, "Untagged", 1);
		Assert.Equal (700, Find<DamageManager> ("Helicopter").HP);
		Assert.Equal (new[] { "CarCrash" }, Find<AudioSource> ("Helicopter").oneShots);
		Assert.True (heli.start);
	}

	[Fact]
	public void Fire_Damages200_OrDestroysAtBlastSpeed_BarrierShowsSignUntilContactEnds () {
		Load ();
		Player.Hit (heli.gameObject, "Fire", 0);
		Assert.Equal (800, Find<DamageManager> ("Helicopter").HP);
		// With blastSpeed at 0, any contact reaches it, so the second fire contact destroys the
		// helicopter.
		heli.blastSpeed = 0;
		Player.Hit (heli.gameObject, "Fire", 0);
		Assert.Null (Find ("Helicopter"));

		Load ();
		Player.Hit (heli.gameObject, "Barrier", 0);
		Player.Frame ();
		Assert.True (Drawn ("Blockage"));
		Assert.Empty (Find<AudioSource> ("Helicopter").oneShots);
		Player.Leave (heli.gameObject);
		Player.Frame ();
		Assert.False (Drawn ("Blockage"));
	}

	[Fact]
	public void Hud_ImagesFromResources_ClimbDescendHiddenWhilePaused () {
		Load ();
		Assert.True (Drawn ("speed@") && Drawn ("power,,@") && Drawn ("UP@") && Drawn ("DOWN@"));
		Assert.False (Drawn ("WATER PUMP@"));
		Finger (1, TouchPhase.Began, Power);
		Player.Frame ();
		Assert.True (Drawn ("WATER PUMP@"));
		Assert.False (Drawn ("power,,@"));
		// With time stopped, the climb and descend buttons are not drawn, but the speed button
		// still is.
		Time.timeScale = 0;
		Player.Frame ();
		Assert.False (Drawn ("UP@") || Drawn ("DOWN@"));
		Assert.True (Drawn ("speed@"));
	}
}

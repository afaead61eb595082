/*
 * Runs the game's flow from menus to gameplay, mainly by switching panel GameObjects on and off.
 * Level buttons record the level number in PlayerPrefs, start an asynchronous scene load by build
 * index, and use Invoke to schedule a Levl method by name, which shows a vehicle rig once the
 * scene has had time to load. While isgaming is set, Update counts down the shared time field and
 * ends play at zero. Two repeating checks started in Start report completion when the passenger or
 * ring counter reaches its target. LevelComplete, Pause, Resume, Restart, Menu and next all share
 * isgaming, time and the vehicle objects, and they hide every rig through GameplayExit before
 * showing the one the current scene index needs. Unlock progress is saved under the LockLevel key
 * and read back in Start to hide lock overlays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {
    
    /// <summary>
    /// Textures for the control picker drawn in OnGUI: steer, Tilt and Arrow are the faces of the
    /// three choice buttons, and Panel is the backdrop behind them.
    /// </summary>
    public Texture steer;
    public Texture Tilt;
    public Texture Panel;
    public Texture Arrow;

	/// <summary>
	/// Singleton
	/// </summary>
	private static GameManager instance;
	/// <summary>
	/// Set in Awake with no check for an existing instance, so it refers to the last GameManager to
	/// wake and is null before any has woken.
	/// </summary>
	public static GameManager Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// GameObjects of Various Scenes
	/// </summary>
	public GameObject mainMenu;
	public GameObject ModeSelection;
	public GameObject storymode;
	public GameObject levelSelection;
	/// <summary>
	/// The five vehicle rigs here are the only objects GameplayExit hides; the Levl methods and
	/// StartWithChosenControls show one of them, or the gamePlay object on Game_Manager.Instance,
	/// to begin play.
	/// </summary>
	public GameObject gamePlaybus;
	public GameObject gamePlaybus2;
	public GameObject gamePlayambulance;
	public GameObject gamePlayhelichoper;
	public GameObject gamePlayhelicopter2;
	public GameObject levelclearedDialoge;
	public GameObject gameoverDailoge;
	public GameObject quitDialoge;
	public GameObject pauseMenu;
	/// <summary>
	/// Update shows this countdown display only while isgaming is true and hides it in every other
	/// frame, so activating it elsewhere lasts at most until the next Update.
	/// </summary>
	public GameObject timee;
	/// <summary>
	/// Story pages stepped through by Next and Previous; one is expected to be visible, at index
	/// currentlevl, and the array needs at least 12 entries because Next can advance the index to
	/// 11.
	/// </summary>
	public GameObject[] levlbuttons;
	public int currentlevl = 0;
	public GameObject Loading;

	/// <summary>
	/// Locking Lavels
	/// </summary>
	public GameObject Locklevl2;
	/// <summary>
	/// Lock overlays for levels 2 to 12, counting Locklevl2 above. Start hides overlay N when the
	/// saved LockLevel value is at least N, and LevelComplete hides the next one after a clear.
	/// </summary>
	public GameObject Locklevl3;
	public GameObject Locklevl4;
	public GameObject Locklevl5;
	public GameObject Locklevl6;
	public GameObject Locklevl7;
	public GameObject Locklevl8;
	public GameObject Locklevl9;
	public GameObject Locklevl10;
	public GameObject Locklevl11;
	public GameObject Locklevl12;

	/// <summary>
	/// AD Settings
	/// </summary>
	public bool ispauseadd = true;
	public bool isgameoveradd = true;
	public bool isleveladd = true;
	/// <summary>
	/// Level being played, from 1 to 12. Each level-entry method sets it, next increments it, and
	/// LevelComplete uses it to decide which level to unlock.
	/// </summary>
	public int levelnum = 0;
	/// <summary>
	/// Seconds left in the level. Entry methods, Restart and next set it to the level's budget,
	/// Update subtracts Time.deltaTime while isgaming is true, and it is clamped to 0 when it runs
	/// out.
	/// </summary>
	public float time = 0f;
	public Text timetxt;
	/// <summary>
	/// Resume, Restart and next set this to true, and Pause, Gameover and LevelComplete clear it.
	/// Resume, Restart and next assign true right before testing it, so their scene-index branches
	/// always run.
	/// </summary>
	public bool isgameplay = false;
	/// <summary>
	/// Rings collected; LevelClearcondition2 reports the mission complete only when this is exactly
	/// 10. Awake, Menu, Restart and next reset it to 0, and free mode forces it to 1 every frame.
	/// </summary>
	public int numberofring = 0;
	/// <summary>
	/// True while the countdown runs; Update reads it each frame to decrease time, show the timer
	/// and test for time-out.
	/// </summary>
	public bool isgaming = false;
	/// <summary>
	/// While true, OnGUI draws the control picker on every GUI pass; Levl2 sets it, and any of the
	/// three buttons clears it.
	/// </summary>
	public bool isControls=false;
    
    /// <summary>
    /// SOUND
    /// </summary>
	public int sound = 0;
	/// <summary>
	/// Button whose Image sprite SoundButton swaps between soundOn and soundOff.
	/// </summary>
	public GameObject soundbutton;
	public Sprite soundOn;
	public Sprite soundOff;
	/// <summary>
	/// Free mode, set by Story and cleared by LevelS. While it is set, Update keeps the timer off
	/// and pins both objective counters at 1, so neither repeating clear check started in Start can
	/// fire.
	/// </summary>
	public bool isFree = false;
	/// <summary>
	/// Only next sets this to true; once it is set, LevelComplete also hides all vehicles through
	/// GameplayExit.
	/// </summary>
	public bool islevelcleared = false;
	public Game_Manager managrsript;
	/// <summary>
	/// Handle of the most recent asynchronous load; every loading coroutine overwrites it, so only
	/// the newest load is tracked.
	/// </summary>
	AsyncOperation ao;
	public Image fill;
	public Text tx;
	bool once = false;
	/// <summary>
	/// Steering mode chosen in the picker: 0 turns off both the steering-wheel and accelerometer
	/// flags, 1 is steering wheel and 2 is accelerometer. SwitchControls reads it.
	/// </summary>
	public int controlType=0;
	/// <summary>
	/// It must equal exactly 3 for LevelClearCondition to fire; a count that passes 3 never
	/// completes the level.
	/// </summary>
	public int numberOfPassengersPicked=0; // For level complete function
	/// <summary>
	/// Guards the LevelClear PlayerPrefs write in LevelComplete so it happens once per instance,
	/// even though LevelClearCondition calls LevelComplete again every second while the counter
	/// stays at 3.
	/// </summary>
	bool isLevelClearAd= false;

	/// <summary>
	/// On awake function
	/// </summary>
	public void Awake(){
		// Both counters are zeroed before the repeating checks in Start begin, so a fresh instance
		// never reports a clear on its first check.
		isLevelClearAd=false;
		instance = this;
		numberOfPassengersPicked=0;
		numberofring=0;
		}

	/// <summary>
	/// OnGUI function
	/// </summary>
	private void OnGUI()
	{
		// OnGUI can run more than once per frame, and nothing is drawn unless the picker is open.
		// The rects are fractions of the screen, so on a 1920x1080 screen the panel starts at x
		// 384, y 270 and measures about 1171 by 626 pixels.
		if(isControls)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.25f, Screen.width * 0.61f, Screen.height * 0.58f), Panel);
			
			// Each button is 18% of the screen in both directions, about 346 by 194 pixels on
			// 1920x1080, with the three placed at x 384, 797 and 1210.
			if(GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.48f, Screen.width * 0.18f, Screen.height * 0.18f), steer))
			{
				// controlType must be set before SwitchControls, because SwitchControls reads it.
				// Every choice ends in StartWithChosenControls, which starts the timer and shows
				// gamePlaybus2.
				controlType=1;
				SwitchControls();
				isControls=false;
				StartWithChosenControls();
			}
			if(GUI.Button(new Rect(Screen.width * 0.415f, Screen.height * 0.48f, Screen.width * 0.18f, Screen.height * 0.18f), Tilt))
			{
				controlType=2;
				SwitchControls();
				isControls=false;
				StartWithChosenControls();
			}
        

			// controlType 0 clears both steering flags on the car controller.
			if(GUI.Button(new Rect(Screen.width * 0.63f, Screen.height * 0.48f, Screen.width * 0.18f, Screen.height * 0.18f), Arrow)) // No Control Button
			{
				controlType=0;
				SwitchControls();
				isControls=false;
				StartWithChosenControls();
        	}
		}
    }

	/// <summary>
	/// Start function
	/// Initializing variables, locking levels and actions
	/// </summary>
	void Start ()
    {
		isLevelClearAd=false;
        isControls = false;
      
		// LockLevel defaults to 1 when nothing is saved, so a first run leaves every overlay from
		// 2 to 12 visible. For example, a saved 4 hides Locklevl2, 3 and 4 and keeps 5 to 12
		// shown. All eleven lock fields must be assigned, or these calls throw.
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 2) {
			Locklevl2.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 3) {
			Locklevl3.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 4) {
			Locklevl4.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 5) {
			Locklevl5.SetActive (false);
		}
	        
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 6) {
			Locklevl6.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 7) {
			Locklevl7.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 8) {
			Locklevl8.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 9) {
			Locklevl9.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 10) {
			Locklevl10.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 11) {
			Locklevl11.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 12) {
			Locklevl12.SetActive (false);
		}

		// The timer stays hidden until Update sees isgaming set.
		timee.SetActive (false);
		// Both clear checks start 5 s after Start and then run once a second whether or not a
		// level is being played. They run on scaled time, so they stall while Time.timeScale is 0.
		InvokeRepeating("LevelClearCondition", 5f, 1f);
		InvokeRepeating("LevelClearcondition2", 5f, 1f);
    }

	/// <summary>
	/// Function of Level Clear Conditions
	/// </summary>
	void LevelClearCondition()
	{
		// This is an exact match, so while the count stays at 3, LevelComplete runs again every
		// second until Menu, Restart or next resets the counter.
		if (numberOfPassengersPicked == 3) 
		{
			LevelComplete();
        }     
    }

	/// <summary>
	/// Function of Level Clear Conditions
	/// </summary>
	void LevelClearcondition2()
	{
		// Completion for ring levels is passed to Game_Manager.Instance, which must exist in the
		// loaded scene; this call also repeats every second while the count stays at 10.
		if (numberofring == 10) {
			Game_Manager.Instance.missionCompleted ();
        }
    }

	/// <summary>
	/// Update Function
	/// </summary>
	void Update ()
	{
		// This runs before the countdown so that in free mode isgaming is already false below, and
		// the timer neither decreases nor triggers game over.
		if (isFree) {
			islevelcleared = false;
			isgaming = false;
			timee.SetActive (false);
			numberofring = 1;
			numberOfPassengersPicked = 1;
		}

		if (isgaming) {
			// deltaTime is scaled, so Pause and Stop, which set Time.timeScale to 0, freeze the
			// countdown as well.
			time -= Time.deltaTime;
			timee.SetActive (true);
		} else {
			timee.SetActive (false);
		}

		//time for gameplay
        string minutes = time / 60 < 10 ? "0" + ((int)time / 60).ToString() : ((int)time / 60).ToString();
        // Example with time = 125.37: (int)time is 125, so minutes is 125/60 = 2, padded to "02",
        // and seconds is 125%60 = 5, padded to "05". The tenths part (1253.7 % 10 = 3.7) is always
        // under 10, so it always gets a leading zero and becomes "03", giving " 02:05:03".
        string seconds = time % 60 < 10 ? "0" + ((int)time % 60).ToString() : ((int)time % 60).ToString();
        string seconds100 = (time * 10) % 10 < 10 ? "0" + ((int)((time * 10) % 10)).ToString() : ((int)((time * 10) % 10)).ToString();

		timetxt.text = " " + minutes + ":" + seconds + ":" + seconds100;
        // Once the time hits 0 it is clamped there, so while a level is being played this branch
        // runs again every frame after that. The game-over dialog and gameplay objects are
        // reapplied each time, and audio stays paused until Menu ends the level.
        if (isgaming && time <= 0) 
		{
            time = 0;
            //Dialoge for gameover and gameplay exit
			gameoverDailoge.SetActive (true);
			GameplayExit ();
			AudioListener.pause = true;
		}  
    }

	/// <summary>
	/// Manage Gameover Dailoge
	/// </summary>
	public void Gameover ()
	{
		// Ends play without touching time, vehicles or audio; it only shows the dialog and saves
		// the GameOver flag as 1.
		isgaming = false;
		isgameplay = false;
		gameoverDailoge.SetActive (true);
		PlayerPrefs.SetInt ("GameOver", 1);
    }

	/// <summary>
	/// MoreApp Functionality 
	/// </summary>
	public void MoreApps()
	{
		// Hands a fixed address to the platform through Application.OpenURL; nothing is returned
		// or checked.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Games");
    }

	/// <summary>
	/// ShareApp Functionality
	/// </summary>
	public void ShareApps ()
	{
		// Opens a fixed share address through Application.OpenURL.
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=https%3A//play.google.com/store/apps/details?id=com.example.rescuegame");
	}
    
    /// <summary>
    /// MAIN MENU
    /// </summary>

	/// <summary>
	/// Sound Settings
	/// </summary>
    public void SoundButton()
		{
		// The toggle works on the in-memory sound field, which starts at 0, so on a fresh instance
		// the first press sets 1, unpauses audio and saves sound = 1.
		if (sound == 1) {
			sound = 0;
		} else {
			sound = 1;
		}
		// AudioListener.pause is global, so this also stops or resumes audio paused by Pause,
		// LevelComplete or the time-out in Update.
		if (sound == 1) {
			AudioListener.pause =false;
			soundbutton.GetComponent<Image> ().sprite = soundOn;
			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.Save ();
		} else {
			AudioListener.pause = true;
			soundbutton.GetComponent<Image> ().sprite = soundOff;
			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save ();

		}

	}
    
    
    /// <summary>
    /// EXIT()
    /// </summary>
	public void Exit()
	{
		// Swaps the main menu for the quit dialog; No reverses this and Yes calls
		// Application.Quit.
		mainMenu.SetActive (false);
		quitDialoge.SetActive (true);
	}

	/// <summary>
	/// Play / Start Button
	/// </summary>
	public void Play()
	{

		mainMenu.SetActive (false);
		ModeSelection.SetActive (true);

	}
    
    /// <summary>
    /// Mode Selection
    /// </summary>

	/// <summary>
	/// Back to Main Menu
	/// </summary>
	public void BackMode()
	{
		ModeSelection.SetActive (false);
		mainMenu.SetActive (true);
	}
    
	/// <summary>
	/// Back to Mode Selection
	/// </summary>
	public void BackLevel()
	{
		levelSelection.SetActive (false);
		ModeSelection.SetActive (true);
    }
    
    /// <summary>
    /// Back StoryMode
    /// </summary>
	public void BackStoryMode()
	{
		storymode.SetActive (false);
		ModeSelection.SetActive (true);
	}

	/// <summary>
	/// No / Cancel Button for QUIT
	/// </summary>
	public void No()
	{
		quitDialoge.SetActive (false);
		mainMenu.SetActive (true);
	}

	/// <summary>
	/// Yes / OK Button for QUIT
	/// </summary>

	public void Yes()
	{
		Application.Quit ();
	}

	
	/// <summary>
	/// Story Mode
	/// </summary>

	public void Story()
	{
		// Free mode is set before the story pages open, so Update keeps the countdown off for any
		// level launched from them.
		isFree = true;
		ModeSelection.SetActive (false);
		storymode.SetActive (true);
	}

	/// <summary>
	/// Next Button Functionality eg: for Storymode Levels
	/// </summary>
	public void Next()
	{

		// 11 is the last index of a 12-page set, and at 11 the call does nothing. For example,
		// from 10 it hides page 10 and shows page 11.
		if (currentlevl < 11) 
		{
			levlbuttons [currentlevl].SetActive (false);
			currentlevl++;
			levlbuttons [currentlevl].SetActive (true);
		}
	}

	/// <summary>
	/// Previous Button Functionality eg: for Storymode Levels
	/// </summary>
	public void Previous()
	{
		// At 0 the call does nothing, so the index never goes negative.
		if (currentlevl > 0) 
		{
			levlbuttons [currentlevl].SetActive (false);
			currentlevl--;
			levlbuttons [currentlevl].SetActive (true);
		}
	}

	/// <summary>
	/// Level Select Button Functionality
	/// </summary>
	public void LevelS()
	{
		// Clears free mode so that levels launched from this panel are timed.
		isFree = false;
		ModeSelection.SetActive (false);
		levelSelection.SetActive (true);
	}

	/// <summary>
	/// Load Scene freelevel1;
	/// </summary>
	IEnumerator Loadfree1()
	{

		// The one-second wait runs on scaled time. The scene at build index 14 then loads with
		// activation allowed as soon as it is ready, and the loop only logs progress each frame
		// until the load finishes.
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (14);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{

						Debug.Log(ao.progress);
						yield return null;


					}
	}

	/// <summary>
	/// Free level - 1
	/// </summary>
	public void free1()
	{
		// The coroutine's first second and the 3 s Invoke both run on scaled time, and Levl2 then
		// opens the control picker. The 180 s budget only counts down once a choice sets isgaming
		// and free mode is off.
		StartCoroutine (Loadfree1 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		Invoke ("Levl2", 3f);

	}

	/// <summary>
	/// Loading level 15
	/// </summary>
	IEnumerator Loadfree2()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (15);
		ao.allowSceneActivation = true;
		while (!ao.isDone) 
		{

			Debug.Log(ao.progress);
			yield return null;


		}
	}

	/// <summary>
	/// Free level - 2
	/// </summary>
	public void free2()
	{
		StartCoroutine (Loadfree2 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Schedules Levl3, which shows Game_Manager.Instance.gamePlay instead of the control
		// picker, so this level starts without a steering choice.
		Invoke ("Levl3", 3f);

	}

	
	/// <summary>
	/// Free Level - 3
	/// </summary>

	/// <summary>
	/// Loading level 16
	/// </summary>
	IEnumerator Loadfree3()
	{
		
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (16);
		ao.allowSceneActivation = true;
		while (!ao.isDone) 
		{
			
			Debug.Log(ao.progress);
			yield return null;
			
			
		}
	}

	/// <summary>
	/// Free Level - 3
	/// </summary>
	public void free3()
	{
		StartCoroutine (Loadfree3 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Levl10 shows gamePlayhelichoper directly, which also skips the picker.
		Invoke ("Levl10", 3f);
		
	}

	/// <summary>
	/// Free Level - 4
	/// </summary>

	/// <summary>
	/// Load level 17
	/// </summary>
	IEnumerator Loadfree4()
	{
		
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (17);
		ao.allowSceneActivation = true;
		while (!ao.isDone) 
		{
			
			Debug.Log(ao.progress);
			yield return null;
			
			
		}
	}

	/// <summary>
	/// Free Level - 4
	/// </summary>
	public void free4()
	{
		StartCoroutine (Loadfree4 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Like free1, this opens the control picker after 3 s.
		Invoke ("Levl2", 3f);
		
	}



	/// <summary>
	/// Level Select 
	/// </summary>

	/// <summary>
	/// Loading scene 2
	/// </summary>
	IEnumerator Loadlvl2()
	{

		// Loadlvl2 to Loadlvl13 each load the build index in their name in the same way; the ones
		// for index 5 and above do not log progress.
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (2);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						Debug.Log(ao.progress);
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 1
	/// </summary>
	public void Level1()
	{
		// Every level-entry method follows the same order: record levelnum and the DEST key, start
		// the scene load, set the time budget, hide both level panels, show Loading and schedule a
		// Levl method by name. The Invoke string must match a method name exactly, so renaming a
		// Levl method means updating every string here, in Restart and in next.
		levelnum = 1;
		PlayerPrefs.SetInt ("DEST", 1);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl2 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// The 18 s delay counts from this call, not from the end of loading, so it has to cover
		// the load; Levl2 then opens the control picker.
		Invoke ("Levl2", 18f);
	}

	/// <summary>
	/// Enable gameplay bus
	/// </summary>
	public void Levl1()
	{
		// Starts the countdown and shows gamePlaybus directly, without a control choice.
		isgaming = true;
		gamePlaybus.SetActive (true);
	}

	/// <summary>
	/// Loading level 3
	/// </summary>
	IEnumerator Loadlvl3()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (3);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						Debug.Log(ao.progress);
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 2
	/// </summary>
	public void Level11()
	{
		// The method name does not follow the level number: Level11 sets up level 2 on build index
		// 3 with a 200 s budget.
		levelnum = 2;
		PlayerPrefs.SetInt ("DEST", 2);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl3 ());
		time = 200f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		Invoke ("Levl2", 17f);
	}

	/// <summary>
	/// Calling controls functionality function
	/// </summary>
	public void Levl2()
	{
		// Only opens the control picker. The vehicle itself is shown later, in
		// StartWithChosenControls, after a choice is made.
		isControls=true;
	}

	/// <summary>
	/// Real controls functionality function
	/// </summary>
	void StartWithChosenControls()
	{
		// Runs only from the OnGUI picker after SwitchControls, so the car controller already has
		// its steering flags when the countdown starts and gamePlaybus2 appears.
		isgaming = true;
		gamePlaybus2.SetActive (true);
		
	}

	/// <summary>
	/// Loading level 4
	/// </summary>
	IEnumerator Loadlvl4()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (4);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						Debug.Log(ao.progress);
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 3
	/// </summary>
	public void Level2()
	{
		levelnum = 3;
		PlayerPrefs.SetInt ("DEST", 3);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl4 ());
		// Level 3 runs on build index 4 with 480 s (8:00 on the timer), the longest budget among
		// the entry methods.
		time = 480f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		Invoke ("Levl3", 25f);
	}

	/// <summary>
	/// Gameplay level 3
	/// </summary>
	public void Levl3()
	{
		isgaming = true;
		// Game_Manager.Instance must exist in the newly loaded scene by the time this Invoke
		// fires.
		Game_Manager.Instance.gamePlay.SetActive (true);
	}

	/// <summary>
	/// Loading level 5
	/// </summary>
	IEnumerator Loadlvl5()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (5);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 4
	/// </summary>
	public void Level3()
	{
		levelnum = 4;
		PlayerPrefs.SetInt ("DEST", 4);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl5 ());
		time = 300f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Levl4 shows gamePlayhelichoper. Build index 5 is one of the scenes where LevelComplete
		// disables the HeliControls22 and RadarSystem components.
		Invoke ("Levl4", 19f);
	}

	/// <summary>
	/// Gameplay level 4
	/// </summary>
	public void Levl4()
	{
		isgaming = true;
		gamePlayhelichoper.SetActive (true);
	}

	/// <summary>
	/// Loading level 6
	/// </summary>
	IEnumerator Loadlvl6()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (6);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 5
	/// </summary>
	public void Level32()
	{
		levelnum = 5;
		PlayerPrefs.SetInt ("DEST", 5);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl6 ());
		time = 300f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Levl5 shows gamePlayhelicopter2 on build index 6, which LevelComplete handles the same
		// way as 13.
		Invoke ("Levl5", 18f);
	}

	/// <summary>
	/// Gameplay level 5
	/// </summary>
	public void Levl5()
	{
		isgaming = true;
		gamePlayhelicopter2.SetActive (true);
	}

	/// <summary>
	/// Loading level 7
	/// </summary>
	IEnumerator Loadlvl7()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (7);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 6
	/// </summary>
	public void Level4()
	{
		levelnum = 6;
		PlayerPrefs.SetInt ("DEST", 6);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl7 ());
		time = 180f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Level 6 uses build index 7 and the ambulance rig through Levl6.
		Invoke ("Levl6", 19f);
	}

	/// <summary>
	/// Gameplay level 6
	/// </summary>
	public void Levl6()
	{
		isgaming = true;
		gamePlayambulance.SetActive (true);
	}
	
	/// <summary>
	/// Loading level 8
	/// </summary>
	IEnumerator Loadlvl8()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (8);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 7
	/// </summary>
	public void Level7()
	{
		levelnum = 7;
		PlayerPrefs.SetInt ("DEST", 7);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl8 ());
		time = 420f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Level 7 goes to build index 8 and schedules Levl9, which shows
		// Game_Manager.Instance.gamePlay after 12 s with a 420 s budget.
		Invoke ("Levl9", 12f);
	}

	/// <summary>
	/// Loading level 9
	/// </summary>
	IEnumerator Loadlvl9()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (9);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 8
	/// </summary>
	public void Level8()
	{
		levelnum = 8;
		PlayerPrefs.SetInt ("DEST", 8);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl9 ());
		time = 240f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Levels 8, 9 and 10 all open the control picker through Levl2, on build indices 9, 10 and
		// 11.
		Invoke ("Levl2", 10f);
	}

	/// <summary>
	/// Loading level 10
	/// </summary>
	IEnumerator Loadlvl10()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (10);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 9
	/// </summary>
	public void Level9()
	{
		levelnum = 9;
		PlayerPrefs.SetInt ("DEST", 9);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl10 ());
		time = 240f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		Invoke ("Levl2", 11f);

	}

	/// <summary>
	/// Gameplay level 9
	/// </summary>
	public void Levl9()
	{
		// Same as Levl3; next and Restart schedule it for build index 8.
		isgaming = true;
		Game_Manager.Instance.gamePlay.SetActive (true);
	}

	/// <summary>
	/// Loading level 11
	/// </summary>
	IEnumerator Loadlvl11()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (11);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 10
	/// </summary>
	public void Level10()
	{
		levelnum = 10;
		PlayerPrefs.SetInt ("DEST", 10);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl11 ());
		time = 240f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		Invoke ("Levl2", 11f);
	}

	/// <summary>
	/// Gameplay level 10
	/// </summary>
	public void Levl10()
	{
		isgaming = true;
		gamePlayhelichoper.SetActive (true);
	}

	/// <summary>
	/// Loading level 12
	/// </summary>
	IEnumerator Loadlvl12()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (12);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 11
	/// </summary>
	public void Level21()
	{
		levelnum = 11;
		PlayerPrefs.SetInt ("DEST", 11);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl12 ());
		time = 220f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Level 11 on build index 12 reuses Levl10, so it shows gamePlayhelichoper.
		Invoke ("Levl10", 11f);

	}

	/// <summary>
	/// Gameplay level 11
	/// </summary>
	public void Levl11()
	{
		isgaming = true;
		gamePlayhelicopter2.SetActive (true);
	}

	/// <summary>
	/// Loading level 13
	/// </summary>
	IEnumerator Loadlvl13()
	{

		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (13);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Level - 12
	/// </summary>
	public void Level12()
	{
		levelnum = 12;
		PlayerPrefs.SetInt ("DEST", 12);
		PlayerPrefs.Save ();
		StartCoroutine (Loadlvl13 ());
		time = 240f;
		levelSelection.SetActive (false);
		storymode.SetActive (false);
		Loading.SetActive (true);
		// Level 12 on build index 13 schedules Levl11, which shows gamePlayhelicopter2.
		Invoke ("Levl11", 18f);

	}

	/// <summary>
	/// Gameplay level 12
	/// </summary>
	public void Levl12()
	{
		// Shows the ambulance rig; next schedules this when advancing from build index 13.
		isgaming = true;
		gamePlayambulance.SetActive (true);
	}
	/// <summary>
	/// Called at level complete
	/// </summary>
	public void LevelComplete ()
    {
		// Audio is paused and isgaming cleared first, so the countdown stops as the dialog
		// appears. Everything below runs again on each repeated call from LevelClearCondition.
		AudioListener.pause = true;
        levelclearedDialoge.SetActive(true);
        isgaming = false;
        isgameplay = false;
		// Only the first call per instance writes LevelClear, because the repeating check can call
		// this method every second.
		if (!isLevelClearAd) {
			PlayerPrefs.SetInt ("LevelClear", 1);
			isLevelClearAd = true;
			
		} 

        // Static flag, so clearing it here affects every reader of SmoothFollowBB.show.
        SmoothFollowBB.show = false;

		// Build indices 5 and 12 are the scenes set up by Level3 and Level21. A HeliControls22
		// must be found there, and Helilanding.Instance and FireScript.Instance must be set, or
		// these lines throw.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 12) 
		{
			FindObjectOfType<HeliControls22> ().GetComponent<HeliControls22> ().enabled = false;
			FindObjectOfType<HeliControls22> ().GetComponent<RadarSystem> ().enabled = false;
			Helilanding.Instance.objectiveText.SetActive (false);
			FireScript.Instance.healtyyy.SetActive (false);
		}

		// Indices 6 and 13 get the same control shutdown without the FireScript line.
		if (Application.loadedLevel == 6 || Application.loadedLevel == 13) 
		{
			FindObjectOfType<HeliControls22> ().GetComponent<HeliControls22> ().enabled = false;
			FindObjectOfType<HeliControls22> ().GetComponent<RadarSystem> ().enabled = false;
			Helilanding.Instance.objectiveText.SetActive (false);
		}

        // Vehicles are hidden here only after next has set islevelcleared; otherwise they stay
        // active under the dialog.
        if (islevelcleared) 
		{
            GameplayExit();
        }

        //FOR LEVEL UNLOCKING
		// A replayed lower level must not lower the highest level already unlocked.
		int unlocked = PlayerPrefs.GetInt ("LockLevel");
		// Each cleared level N saves N + 1 and hides that overlay at once, matching what Start
		// does on the next launch. Level 12 has no branch, so clearing it saves nothing new.
		if (levelnum == 1) 
		{
			PlayerPrefs.SetInt ("LockLevel", 2);
			Locklevl2.SetActive (false);
		}

		if (levelnum == 2) 
		{
			PlayerPrefs.SetInt ("LockLevel",3);
			Locklevl3.SetActive (false);
		}

		if (levelnum == 3) 
		{
			PlayerPrefs.SetInt ("LockLevel", 4);
			Locklevl4.SetActive (false);
		}

		if (levelnum == 4) 
		{
			PlayerPrefs.SetInt ("LockLevel",5);
			Locklevl5.SetActive (false);
		}

		if (levelnum == 5) 
		{
			PlayerPrefs.SetInt ("LockLevel", 6);
			Locklevl6.SetActive (false);
		}

		if (levelnum == 6) 
		{
			PlayerPrefs.SetInt ("LockLevel",7);
			Locklevl7.SetActive (false);
		}

		if (levelnum == 7) 
		{
			PlayerPrefs.SetInt ("LockLevel", 8);
			Locklevl8.SetActive (false);
		}

		if (levelnum == 8) 
		{
			PlayerPrefs.SetInt ("LockLevel",9);
			Locklevl9.SetActive (false);
		}

		if (levelnum == 9) 
		{
			PlayerPrefs.SetInt ("LockLevel", 10);
			Locklevl10.SetActive (false);
		}

		if (levelnum == 10) 
		{
			PlayerPrefs.SetInt ("LockLevel",11);
			Locklevl11.SetActive (false);
		}

		if (levelnum == 11) 
		{
			PlayerPrefs.SetInt ("LockLevel", 12);
			Locklevl12.SetActive (false);
		}
		// Worked case: with 7 saved, clearing level 2 first writes 3, and this check restores 7.
		// If the key was missing, unlocked is GetInt's default of 0, so the value written above is
		// kept.
		if (PlayerPrefs.GetInt ("LockLevel") < unlocked) {
			PlayerPrefs.SetInt ("LockLevel", unlocked);
		}

		// Timingsss only logs, two scaled seconds later.
		Invoke ("Timingsss", 2f);
	}

	/// <summary>
	/// Time in level complete
	/// </summary>
	public void Timingsss()
	{
		Debug.Log ("Called again");
	}

	/// <summary>
	/// Disables all gameplay except UI, Like Disables all vehicles 
	/// </summary>
	public void GameplayExit()
	{
		// The activeInHierarchy checks only skip redundant calls. Game_Manager.Instance.gamePlay
		// is not one of these five objects, so this call leaves it as it is.
		if (gamePlaybus.activeInHierarchy) {
			gamePlaybus.SetActive (false);
		}
		if (gamePlaybus2.activeInHierarchy) {
			gamePlaybus2.SetActive (false);
		}
		if (gamePlayambulance.activeInHierarchy) {
			gamePlayambulance.SetActive (false);
		}
		if (gamePlayhelichoper.activeInHierarchy) {
			gamePlayhelichoper.SetActive (false);
		}
		if (gamePlayhelicopter2.activeInHierarchy) {
			gamePlayhelicopter2.SetActive (false);
		}
	}
    
    /// <summary>
    /// PAUSE
    /// </summary>

    /// <summary>
    /// Pause Function
    /// </summary>
	public void Pause()
    {
		// Saves both the Pause and GameOver flags as 1; Gameover sets the same GameOver flag.
		PlayerPrefs.SetInt("Pause", 1);
		PlayerPrefs.SetInt("GameOver", 1);

		if (pauseMenu != null) {
			pauseMenu.SetActive(true);
		}

		AudioListener.pause = true;
		isgameplay = false;
        isgaming = false;
		// The rigs are hidden as whole objects, so Resume has to show again the one that matches
		// the scene. Setting Time.timeScale to 0 then freezes the countdown, pending Invoke calls
		// and the repeating clear checks.
		GameplayExit();
		Time.timeScale = 0;

	}

	/// <summary>
	/// Called on pause menus Resume button
	/// </summary>
	public void Resume()
    {
		AudioListener.pause = false;
		isgaming = true;
        isgameplay = true;
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		// isgameplay was just set, so this test always passes. Build indices 2, 3, 9, 10 and 11
		// show gamePlaybus2; 4 and 8 show Game_Manager.Instance.gamePlay; 5 and 12 show
		// gamePlayhelichoper; 6 and 13 show gamePlayhelicopter2; 7 shows gamePlayambulance. Other
		// indices, such as the free levels 14 to 17, match no branch and no rig is shown again.
		if (isgameplay) {
			if (Application.loadedLevel == 2) {
				GameplayExit ();
				gamePlaybus2.SetActive (true);
			} else if (Application.loadedLevel == 3) {
				GameplayExit ();
				gamePlaybus2.SetActive (true);
			} else if (Application.loadedLevel == 4) {
				GameplayExit ();
				Game_Manager.Instance.gamePlay.SetActive (true);
			} else if (Application.loadedLevel == 5) {
				GameplayExit ();
				gamePlayhelichoper.SetActive (true);
			} else if (Application.loadedLevel == 6) {
				GameplayExit ();
				gamePlayhelicopter2.SetActive (true);
			} else if (Application.loadedLevel == 7) {
				GameplayExit ();
				gamePlayambulance.SetActive (true);
			}

			if (Application.loadedLevel == 8) {
				GameplayExit ();
				Game_Manager.Instance.gamePlay.SetActive (true);
			} else if (Application.loadedLevel == 9) {
				GameplayExit ();
				gamePlaybus2.SetActive (true);
			} else if (Application.loadedLevel == 10) {
				GameplayExit ();
				gamePlaybus2.SetActive (true);
			} else if (Application.loadedLevel == 11) {
				GameplayExit ();
				gamePlaybus2.SetActive (true);
			} else if (Application.loadedLevel == 12) {
				GameplayExit ();
				gamePlayhelichoper.SetActive (true);
			} else if (Application.loadedLevel == 13) {
				GameplayExit ();
				gamePlayhelicopter2.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Main Menu
	/// </summary>
    public void Menu()
    {
		// Audio, timeScale, counters, timer and dialogs are all reset before scene 1 is requested,
		// so no level state carries into the menu.
		AudioListener.pause = false;
		Time.timeScale = 1;
        numberOfPassengersPicked = 0;
        numberofring = 0;
        isgaming = false;
        timee.SetActive(false);
        gameoverDailoge.SetActive(false);
        GameplayExit();

        timee.SetActive(false);

		pauseMenu.SetActive (false);
		levelclearedDialoge.SetActive (false);

		Application.LoadLevel (1);
		mainMenu.SetActive (true);
    }


	/// <summary>
	/// Called on clicking restart button
	/// </summary>
	public void Restart ()
    {
		AudioListener.pause = false;
		Time.timeScale = 1;
        numberOfPassengersPicked = 0;
        numberofring = 0;
        isgameplay = true;
		// The branches below test Application.loadedLevel, which is the index of the scene being
		// restarted.
		Application.LoadLevel(Application.loadedLevel);

		pauseMenu.SetActive (false);
		levelclearedDialoge.SetActive (false);
		gameoverDailoge.SetActive (false);

		// Each restart reapplies that index's timing: the delay before the Levl method and the
		// time budget. For example, index 4 skips the picker, and Levl3 shows
		// Game_Manager.Instance.gamePlay after 24 s with 480 s on the clock.
		if (isgameplay) {
			if (Application.loadedLevel == 2) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 180f;
			} else if (Application.loadedLevel == 3) {
				GameplayExit ();
				Invoke ("Levl2", 16f);
				time = 200f;
			} else if (Application.loadedLevel == 4) {
				GameplayExit ();
				gamePlaybus2.SetActive (false);
				Invoke ("Levl3", 24f);
				time = 480f;
			} else if (Application.loadedLevel == 5) {
				GameplayExit ();
				Invoke ("Levl4", 18f);
				time = 320f;
			} else if (Application.loadedLevel == 6) {
				GameplayExit ();
				Invoke ("Levl5", 17f);
				time = 320f;
			} else if (Application.loadedLevel == 7) {
				GameplayExit ();
				Invoke ("Levl6", 16f);
				time = 200f;
			}

			if (Application.loadedLevel == 8) {
				GameplayExit ();
				gamePlaybus2.SetActive (false);
				Invoke ("Levl9", 15f);
				time = 300f;
			} else if (Application.loadedLevel == 9) {
				GameplayExit ();
				Invoke ("Levl2", 16f);
				time = 300f;
			} else if (Application.loadedLevel == 10) {
				GameplayExit ();
				Invoke ("Levl2", 16f);
				time = 500f;
			} else if (Application.loadedLevel == 11) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 12) {
				GameplayExit ();
				Invoke ("Levl10", 18f);
				time = 320f;
			} else if (Application.loadedLevel == 13) {
				GameplayExit ();
				Invoke ("Levl11", 17f);
				time = 320f;
			}
			// Free levels 14 to 17 restart with a 1 s delay, a 320 s budget and the same Levl
			// method as their free button.
			if (Application.loadedLevel == 14) {
				GameplayExit ();
				Invoke ("Levl2", 1f);
				time = 320f;
			} else if (Application.loadedLevel == 15) {
				GameplayExit ();
				Invoke ("Levl3", 1f);
				time = 320f;
			} else if (Application.loadedLevel == 16) {
				GameplayExit ();
				Invoke ("Levl10", 1f);
				time = 320f;
			} else if (Application.loadedLevel == 17) {
				GameplayExit ();
				Invoke ("Levl2", 1f);
				time = 320f;
			}
		}

	}

	/// <summary>
	/// Switching controls
	/// </summary>
	private void SwitchControls()
	{
		// Each case uses FindObjectOfType, so the first RCCCarControllerV2 found gets the flags,
		// and the call throws if none is present. Every case sets both flags, so a later choice
		// fully replaces an earlier one.
		switch (controlType) {

		case 0:
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			break;

		case 1:
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			break;
		case 2:
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			break;
		default:
			break;

		}
	}
    
    /// <summary>
    /// Loading scene level + 1
    /// </summary>
	IEnumerator nextlevl()
	{
		// Unpauses audio at once, then after a scaled second restores timeScale and loads the
		// build index after the current one. next depends on this, so build indices must follow
		// level order.
		AudioListener.pause = false;
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		ao = Application.LoadLevelAsync (Application.loadedLevel + 1);
		ao.allowSceneActivation = true;
					while (!ao.isDone) 
					{
						yield return null; 
					}
	}

	/// <summary>
	/// Called on next button in level complete
	/// </summary>
	public void next ()
    {
		// Moves to the following scene. It resets the counters, increments levelnum and DEST,
		// starts nextlevl, and uses the index being left to schedule the Levl method and budget
		// that the next scene needs.
		Time.timeScale = 1;
    
        Loading.SetActive(true);
        isgameplay = true;
        islevelcleared = true;
		levelclearedDialoge.SetActive (false);
        GameplayExit();
        numberofring = 0;
        numberOfPassengersPicked = 0;
		levelnum++;
		PlayerPrefs.SetInt ("DEST", levelnum);
		StartCoroutine (nextlevl());
		// Example: leaving index 3 (level 2) loads index 4 and schedules Levl3 after 19 s with 480
		// s, the same rig and budget Level2 gives index 4 from the menu.
		if (isgameplay) {
			timee.SetActive (true);
			if (Application.loadedLevel == 2) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 200f;
			} else if (Application.loadedLevel == 3) {
				GameplayExit ();
				Invoke ("Levl3", 19f);
				time = 480f;
			} else if (Application.loadedLevel == 4) {
				Time.timeScale = 1;
				GameplayExit ();
				Invoke ("Levl4", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 5) {
				GameplayExit ();
				Invoke ("Levl5", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 6) {
				GameplayExit ();
				Invoke ("Levl6", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 7) {
				GameplayExit ();
				Invoke ("Levl9", 15f);
				time = 320f;
			}
			if (Application.loadedLevel == 8) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 300f;
			}
			if (Application.loadedLevel == 9) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 300f;
			} else if (Application.loadedLevel == 10) {
				GameplayExit ();
				Invoke ("Levl2", 15f);
				time = 480f;
			} else if (Application.loadedLevel == 11) {
				GameplayExit ();
				Invoke ("Levl10", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 12) {
				GameplayExit ();
				Invoke ("Levl11", 15f);
				time = 320f;
			} else if (Application.loadedLevel == 13) {
				GameplayExit ();
				Invoke ("Levl12", 15f);
				time = 320f;
			}  else if (Application.loadedLevel == 14) {
				GameplayExit ();
				gamePlayambulance.SetActive (true);
				time = 320f;
			}
		}
}

	/// <summary>
	/// Stop Functionality
	/// </summary>
	public void Stop()
	{
		// Freezes scaled time only: Update's countdown, Invoke calls and WaitForSeconds stall,
		// while OnGUI and audio keep running.
		Time.timeScale = 0;
	}
}

/*
 * Runs a three-screen main menu drawn with immediate-mode GUI: a title screen, a level grid and a
 * gun picker, switched by the play and gunSelect flags. Start scales fonts to the screen width,
 * grants gun unlocks from level unlocks stored as "TRUE" strings in PlayerPrefs, shows only the
 * first gun model and restores the saved sound state. Picking an unlocked level stores its
 * objective text and a scene offset in loadLevel, then the gun screen cycles the gun models
 * through changeGun. Selecting an unlocked gun saves its index and loads the scene at the current
 * scene index plus that offset.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	/// <summary>
	/// Gun models shown on the picker, with exactly one active at a time. Its position is gunIndex,
	/// which also builds the PlayerPrefs key "UnlockedGun"+index. Start and every level button
	/// index guns[0], so the array must not be empty.
	/// </summary>
	public GameObject[] guns;
	
	public Texture2D screenBG;
	public GUIStyle playButton;
	public GUIStyle levelButton;
	public GUIStyle levelLocked;
	public GUIStyle soundStyle;
	public GUIStyle textStyle;
	public GUIStyle bigLock;
	public GUIStyle arrowButton;
	public GUIStyle arrowButton2;
	
	public AudioClip clickFX;
	public AudioClip backFX;
	
	/// <summary>
	/// play and gunSelect choose the screen: both false is the title, play is the level grid and
	/// gunSelect is the gun picker. The code never sets both true. sound mirrors whether
	/// AudioListener.volume is 1 or 0.
	/// </summary>
	bool play,sound,gunSelect;
	
	int gunIndex;
	/// <summary>
	/// Offset added to this menu's own scene index when loading. Levels use the odd offsets 1, 3, …
	/// 19, so level n loads the current scene index plus 2n-1. For example, level 4 from scene 0
	/// loads scene 7.
	/// </summary>
	int loadLevel;
	
	// Use this for initialization
	void Start () 
	{
		// The LeaderboardAchievement component must sit on this object or this line throws. Its
		// flag is cleared on PLAY and set again on BACK.
		gameObject.GetComponent<LeaderboardAchievement>().mainScreen=true;
		play=false;
		gunSelect = false;
		gunIndex = 0;
		
		loadLevel = 1;
		
		// Font sizes are thousandths of the screen width with integer division. For example, at
		// 1280 wide, playButton gets 1280*60/1000 = 76, with 76.8 truncated.
		playButton.fontSize = Screen.width*60/1000;
		soundStyle.fontSize = Screen.width*45/1000;
		levelButton.fontSize = Screen.width*75/1000;
		levelLocked.fontSize = Screen.width*75/1000;
		textStyle.fontSize = Screen.width*75/1000;
		bigLock.fontSize = Screen.width*200/1000;
		
		// GetString returns an empty string for an absent key, so a gun key is written only if it
		// was never set, and an existing value is left alone. Gun 1 unlocks once level 4 is
		// "TRUE", gun 2 once level 8 is, and gun 0 is unlocked on first run.
		if(PlayerPrefs.GetString("UnlockedLevel4") == "TRUE" && PlayerPrefs.GetString("UnlockedGun1") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun1", "TRUE");
		
		if(PlayerPrefs.GetString("UnlockedLevel8") == "TRUE" && PlayerPrefs.GetString("UnlockedGun2") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun2", "TRUE");

		if(PlayerPrefs.GetString("UnlockedGun0") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun0", "TRUE");
			
		// Hides every model and then shows the first, so the visible model matches gunIndex 0.
		for(int i = 0; i<guns.Length; i++)
		{
			guns[i].SetActive(false);
		}
		
		guns[0].SetActive(true);
		
		// Any stored value other than exactly "FALSE", including no value, turns sound on.
		if(PlayerPrefs.GetString("Sound") == "FALSE")
		{
			sound = false;
			AudioListener.volume = 0;
		}
		else
		{
			sound = true;	
			AudioListener.volume = 1;
		}
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Steps gunIndex by change with wraparound, hiding the old model first and showing the new one
	/// after. With 3 guns, +1 from 2 gives 3, which wraps to 0; -1 from 0 gives -1, which wraps to
	/// 2. A step larger than 1 would clamp to the first or last gun rather than wrap modulo.
	/// </summary>
	void changeGun(int change)
	{
		guns[gunIndex].SetActive(false);
		
		gunIndex += change;
		
		if(gunIndex >= guns.Length)
			gunIndex = 0;
		
		if(gunIndex<0)
				   gunIndex = guns.Length-1;
		
		guns[gunIndex].SetActive(true);
	}
	
	void OnGUI()
	{
		
		
		// The background is skipped on the gun picker so the 3D gun models behind the GUI stay
		// visible.
		if(!gunSelect)
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), screenBG);
		
		if(!play && !gunSelect)
		{
			// Escape quits only while the title screen is showing.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.65f,Screen.width*0.4f, Screen.height*0.1f), "PLAY" , playButton))
			{
				play = true;
				gameObject.GetComponent<LeaderboardAchievement>().mainScreen=false;
				GetComponent<AudioSource>().PlayOneShot(clickFX);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.65f,Screen.width*0.4f, Screen.height*0.1f), "MORE APPS" , playButton))
			{
				GetComponent<AudioSource>().PlayOneShot(clickFX);
				Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
			}
			
			if(sound)
			{
				// Muting writes "FALSE" and unmuting writes "TRUE", so Start restores the same
				// state on the next launch.
				if(GUI.Button(new Rect(Screen.width*0.025f, Screen.height*0.9f, Screen.width*0.05f, Screen.width*0.055f), "2" , soundStyle))
				{
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					AudioListener.volume = 0;
					sound = false;
					PlayerPrefs.SetString("Sound", "FALSE");
				}	
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width*0.025f, Screen.height*0.9f, Screen.width*0.05f, Screen.width*0.055f), "0" , soundStyle))
				{
					sound = true;
					PlayerPrefs.SetString("Sound", "TRUE");
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					AudioListener.volume = 1;
				}
			}
		}
			
		else if(play)
		{
			// Level 1 is always available. Each other level shows a locked label in its slot
			// unless its "UnlockedLevelN" key is "TRUE". Every level button stores its objective
			// text under "MissionObjective", resets the picker to gun 0 with only that model
			// shown, and moves to the gun screen.
			if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.3f,Screen.width*0.1f, Screen.width*0.1f), "1" , levelButton))
			{
				PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE NORDIC DEER");
				gunIndex = 0;
				GetComponent<AudioSource>().PlayOneShot(clickFX);
				gunSelect = true;
				play = false;
				
				for(int i = 0; i<guns.Length; i++)
				{
					guns[i].SetActive(false);
				}
				
				guns[0].SetActive(true);
				
				loadLevel = 1;
			}
			
			// Grid slots are square, sized by screen width. Columns start at 0.2 of the width and
			// step by 0.125. Levels 1–5 sit at 0.3 of the height and levels 6–10 at 0.5.
			if(PlayerPrefs.GetString("UnlockedLevel2") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.325f, Screen.height*0.3f, Screen.width*0.1f, Screen.width*0.1f), "2" , levelButton))
					{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE RARE BROWN DEER");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 3;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.3f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			if(PlayerPrefs.GetString("UnlockedLevel3") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.3f,Screen.width*0.1f, Screen.width*0.1f), "3" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE BLACK BUCK");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 5;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.45f, Screen.height*0.3f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			if(PlayerPrefs.GetString("UnlockedLevel4") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.575f,Screen.height*0.3f,Screen.width*0.1f, Screen.width*0.1f), "4" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN A DEER WITH A TORSO SHOT");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 7;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.575f, Screen.height*0.3f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			if(PlayerPrefs.GetString("UnlockedLevel5") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.3f,Screen.width*0.1f, Screen.width*0.1f), "5" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN 10 DEER WITHIN 90 SECONDS");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 9;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.7f, Screen.height*0.3f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			
			if(PlayerPrefs.GetString("UnlockedLevel6") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.1f, Screen.width*0.1f), "6" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN ANY TWO NORDIC DEER");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 11;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			if(PlayerPrefs.GetString("UnlockedLevel7") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.325f,Screen.height*0.5f,Screen.width*0.1f, Screen.width*0.1f), "7" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE TWO BLACK BUCKS");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 13;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.325f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			
			if(PlayerPrefs.GetString("UnlockedLevel8") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.5f,Screen.width*0.1f, Screen.width*0.1f), "8" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN TWO NORDIC DEER WITH TORSO SHOTS");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 15;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.45f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			
			if(PlayerPrefs.GetString("UnlockedLevel9") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.575f,Screen.height*0.5f,Screen.width*0.1f, Screen.width*0.1f),"9" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN TWO NORDIC DEER WITH SKULL SHOTS");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 17;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.575f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			
			if(PlayerPrefs.GetString("UnlockedLevel10") == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.5f,Screen.width*0.1f, Screen.width*0.1f), "10" , levelButton))
				{
					PlayerPrefs.SetString("MissionObjective", "HUNT DOWN 5 DEER WITH SKULL SHOTS WITHIN 150 SECONDS");
					gunIndex = 0;
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					gunSelect = true;
					play = false;
					
					for(int i = 0; i<guns.Length; i++)
					{
						guns[i].SetActive(false);
					}
					
					guns[0].SetActive(true);
					
					loadLevel = 19;
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.7f, Screen.height*0.5f, Screen.width*0.1f, Screen.width*0.1f), "n" , levelLocked);
			}
			
			// Returns to the title and sets the leaderboard flag back to true. The x position is
			// negative, so the button starts partly off the left edge.
			if(GUI.Button(new Rect(-Screen.width*0.05f,Screen.height*0.7f,Screen.width*0.4f, Screen.height*0.1f), "BACK" , playButton))
			{
				play = false;
				gameObject.GetComponent<LeaderboardAchievement>().mainScreen=true;
				GetComponent<AudioSource>().PlayOneShot(backFX);
			}
		}
		else if(gunSelect)
		{
			GUI.Label(new Rect(Screen.width*0.44f, Screen.height*0.05f, Screen.width*0.1f, Screen.width*0.1f), "SELECT GUN" , textStyle);
			
			// Because of else-if, only one arrow can act per GUI event.
			if(GUI.Button(new Rect(Screen.width*0.9f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.1f), "" , arrowButton))
			{
				changeGun(1);
				GetComponent<AudioSource>().PlayOneShot(clickFX);
			}
			
			else if(GUI.Button(new Rect(Screen.width*0.0f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.1f), "" , arrowButton2))
			{
				changeGun(-1);
				GetComponent<AudioSource>().PlayOneShot(clickFX);
			}
			
			// Returns to the level grid. gunIndex and the shown model stay as they are until
			// another level button resets them.
			if(GUI.Button(new Rect(-Screen.width*0.05f,Screen.height*0.7f,Screen.width*0.4f, Screen.height*0.1f), "BACK" , playButton))
			{
				GetComponent<AudioSource>().PlayOneShot(backFX);
				gunSelect = false;
				play = true;
			}
			
			// A locked gun shows a large lock label instead of SELECT, so only an unlocked gun can
			// be chosen.
			if(PlayerPrefs.GetString("UnlockedGun"+gunIndex) == "TRUE")
			{
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.7f,Screen.width*0.4f, Screen.height*0.1f), "SELECT" , playButton))
				{
					GetComponent<AudioSource>().PlayOneShot(clickFX);
					
					// The chosen gun index is saved as an int for the loaded scene to read.
					PlayerPrefs.SetInt("Gun", gunIndex);
					
					// The scene index is relative to this menu. For example, with the menu at
					// index 0 and level 3 chosen (loadLevel 5), scene 5 loads.
					Application.LoadLevel(Application.loadedLevel+loadLevel);
				}
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.2f, Screen.width*0.1f, Screen.width*0.1f), "n" , bigLock);
			}
			
		}
	}

	
}

using UnityEngine;

public class Menu : MonoBehaviour
{

	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Saves the control scheme (1 tilt, 2 joystick), then loads build index 1.
	/// </summary>
	void OnGUI()
	{
		if(GUI.Button(new Rect(100, 0, 100, 100),"Tilt"))
		{
			PlayerPrefs.SetInt("Controls",1);
			Application.LoadLevel(1);
		}
		
		if(GUI.Button(new Rect(100, 300, 100, 100),"Joystick"))
		{
			PlayerPrefs.SetInt("Controls",2);
			Application.LoadLevel(1);
		}
	}	
	
}

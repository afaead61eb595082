using UnityEngine;

public class HeliLoadingScript : MonoBehaviour {
	    
	float timer;
	bool loaded;
	
	// Use this for initialization
	void Start () {
	
		//time scale to 1
		Time.timeScale = 1;

		timer = 0f;
		loaded = false;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (!loaded) {
						timer += Time.deltaTime;
				}
		if (timer >= 3.0f && !loaded) {
			loaded = true;

			// The flag makes sure the next scene is requested only once.
			LoadNext();
	
		}
	}
	void LoadNext(){
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}

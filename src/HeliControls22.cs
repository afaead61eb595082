/*
 * Flies a helicopter from on-screen touch buttons drawn in OnGUI, plus tilt input on Android or
 * the keyboard axes elsewhere. Awake loads the textures and clips, and Start then assigns the
 * water clip to the AudioSource, so that order matters. Touching the start button sets start, and
 * Update spins the rotor animation up until it sets fly. While start is false, Update pins the
 * body to fixedPosition and spins the rotor down. Each button remembers the finger that pressed it
 * in forwardFID, backFID or waterFID, with -1 meaning none. OnCollisionEnter can clear start and
 * fly on a gentle landing, which returns Update to the grounded branch.
 */
using UnityEngine;

public class HeliControls22 : MonoBehaviour
{

	Vector3 rot;
	Vector3 input;


	/// <summary>
	/// Where the grounded branch of Update holds the body each frame; a landing in OnCollisionEnter
	/// moves it to the landing spot.
	/// </summary>
	Vector3 fixedPosition;
	/// <summary>
	/// Each button has a normal (N) and a pressed (P) rect; the unsuffixed rect holds whichever is
	/// current and is what both hit tests and drawing use.
	/// </summary>
	Rect RectForward;
	Rect RectForwardN;
	Rect RectForwardP;

	Rect RectBack;
	Rect RectBackN;
	Rect RectBackP;

	Rect RectStart;

	Rect RectWater;
	Rect RectWaterP;
	Rect RectWaterN;

	Rect RectSpeed;

	int forwardFID = -1;
	int backFID = -1;
	int waterFID = -1;

	public GameObject halos;

	public Transform myBody;

	public AudioSource heliAudio;
	public Material lightMat;
	AudioClip waterFX;

	Texture Forward;
	Texture SpeedT;
	Texture Back;
	Texture startT;

	Texture waterT;

	public Texture Blockage;

	public float speedmax = 30;
	public float heightSpeedMax = 20;
	public float reverseSpeedMax = -5;
	public float heightReverseSpdMax = -10;
	public float blastSpeed = 20f;

	public float UpperY;
	public float LowerY;

	public ParticleEmitter waterP;

	bool bound;

	bool fly;
	bool move;
	[HideInInspector]
	public bool start;
	Vector2 hitPoint;
	FlightOnHit terrainDestroy;

	float currentSpeed;
	float currentHeightSpd;

	float bodyRotationX;

	float haloTime;

	AudioClip collisionFX;

	/// <summary>
	/// Multiplies only the distance moved forward each frame, not currentSpeed itself, so the 60
	/// threshold in Update compares the unscaled speed.
	/// </summary>
	int factorToMultiply;

	// Use this for initialization
	void Start ()
	{
		factorToMultiply = 1;

		waterP.emit = false;
		halos.SetActive (false);
		lightMat.color = new Color (0.53f, 0.53f, 0.53f, 0.53f);

		fixedPosition = transform.position;

		// Rotor animation is frozen at speed 0 until the start button is touched.
		GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed = 0;
		start = false;
		fly = false;
		move = false;
		currentSpeed = 0;
		currentHeightSpd = 0;

		bodyRotationX = 0;

		haloTime = 0;
		rot = transform.localEulerAngles;


		controlstart ();



		GetComponent<AudioSource> ().clip = waterFX;
		// Overrides any Inspector value of speedmax.
		speedmax = 22.5f;


	}
	public void controlstart ()
	{

		// Sizes use Screen.height for both width and height so the buttons stay square, and the
		// values are read only when this runs. On 1920x1080, RectForwardN is at (48, 788.4) and
		// 243 square, while RectForwardP is at (24.96, 775.44) and 270 square, a larger rect
		// slightly up and left.
		RectForwardN = new Rect (Screen.width * 0.025f, (Screen.height * 0.73f), Screen.height * 0.225f, Screen.height * 0.225f);
		RectForwardP = new Rect (Screen.width * 0.013f, (Screen.height * 0.718f), Screen.height * 0.25f, Screen.height * 0.25f);
		RectForward = RectForwardN;
		RectBackN = new Rect (Screen.width * 0.19f, (Screen.height * 0.75f), Screen.height * 0.2f, Screen.height * 0.2f);
		RectBackP = new Rect (Screen.width * 0.178f, (Screen.height * 0.738f), Screen.height * 0.225f, Screen.height * 0.225f);
		RectBack = RectBackN;
		RectStart = new Rect (Screen.width * 0.8f, (Screen.height * 0.75f), Screen.height * 0.2f, Screen.height * 0.2f);
		RectWaterP = new Rect (Screen.width * 0.8f, (Screen.height * 0.738f), Screen.height * 0.225f, Screen.height * 0.225f);
		RectWaterN = new Rect (Screen.width * 0.812f, (Screen.height * 0.75f), Screen.height * 0.2f, Screen.height * 0.2f);

		RectSpeed = new Rect (Screen.width * 0.8f, (Screen.height * 0.52f), Screen.height * 0.2f, Screen.height * 0.2f);

		RectWater = RectWaterN;

	}
	/// <summary>
	/// Freezes and stops the rotor animation and silences the rotor sound without touching start or
	/// fly.
	/// </summary>
	public void StopAnimation ()
	{
		GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed = 0f;
		GetComponent<Animation> ().Stop ();
		heliAudio.Stop ();
	}
	void Awake ()
	{

		controls ();

	}
	public void controls ()
	{

		terrainDestroy = gameObject.GetComponent <FlightOnHit> ();
		Forward = Resources.Load ("UP@", typeof(Texture2D)) as Texture2D;
		Back = Resources.Load ("DOWN@", typeof(Texture2D)) as Texture2D;

		waterT = Resources.Load ("WATER PUMP@", typeof(Texture2D)) as Texture2D;
		startT = Resources.Load ("power,,@", typeof(Texture2D)) as Texture2D;
		SpeedT = Resources.Load ("speed@", typeof(Texture2D)) as Texture2D;

		collisionFX = Resources.Load ("CarCrash", typeof(AudioClip)) as AudioClip;

		waterFX = Resources.Load ("water sound pipe", typeof(AudioClip)) as AudioClip;



	}
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKey (KeyCode.T)) {
			// Adds 2 for every frame the key is held, with no upper limit.
			speedmax += 2f;
		}

		// Leans the body forward by up to 15 degrees in proportion to speed; at currentSpeed 11.25
		// with speedmax 22.5 the target pitch is -7.5.
		bodyRotationX = Mathf.Lerp (bodyRotationX, -currentSpeed / speedmax * 15, Time.deltaTime * 2);

		myBody.localEulerAngles = new Vector3 (bodyRotationX, myBody.localEulerAngles.y, myBody.localEulerAngles.z);


		// Keeps terrainHitDestroy true only while currentSpeed is at least 60, writing it only
		// when it needs to change.
		if (currentSpeed >= 60.0f) {
			if (!terrainDestroy.terrainHitDestroy) {
				terrainDestroy.terrainHitDestroy = true;

			}

		} else if (terrainDestroy.terrainHitDestroy) {
			terrainDestroy.terrainHitDestroy = false;
		}

		if (start) {
			// Velocity is zeroed every frame, so all motion comes from Translate calls, not from
			// physics.
			GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
			if (GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None) {
				GetComponent<Rigidbody>().useGravity = false;
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			
			}
			if (heliAudio.isPlaying == false) {
				heliAudio.pitch = 0.2f;
				heliAudio.Play ();
			}
			if (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed != 1.0f) {
				// The target is 1.2 rather than 1 so the lerp actually crosses 1 and the clamp
				// below can fire. The pitch then maps speed 0..1 onto 0.2..1.0.
				GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed = Mathf.Lerp (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed, 1.2f, Time.deltaTime * 0.3f);
			}
			heliAudio.pitch = 0.2f + GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed * 0.8f;

			if (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed >= 1.0f) {
				GetComponent<Animation>() [GetComponent<Animation>().clip.name].speed = 1.0f;
				fly = true;
			}
			// Produces two red flashes in each 3.75 second cycle: on at 3, off at 3.25, on at 3.5,
			// then off and reset at 3.75.
			haloTime += Time.deltaTime;
			if (haloTime >= 3 && haloTime < 3.2500f && !halos.activeInHierarchy) {
				halos.SetActive (true);
				lightMat.color = new Color (0.706f, 0f, 0f, 0.53f);
			}
			if (haloTime >= 3.2500 && haloTime < 3.5f && halos.activeInHierarchy) {
				halos.SetActive (false);
				lightMat.color = new Color (0.53f, 0.53f, 0.53f, 0.53f);
			}
			if (haloTime >= 3.5 && haloTime < 3.7500f && !halos.activeInHierarchy) {
				halos.SetActive (true);
				lightMat.color = new Color (0.706f, 0f, 0f, 0.53f);
			}
			if (haloTime >= 3.75 && halos.activeInHierarchy) {
				halos.SetActive (false);
				lightMat.color = new Color (0.53f, 0.53f, 0.53f, 0.53f);
				haloTime = 0f;
			}

		} else {

			if (halos.activeInHierarchy) {
				halos.SetActive (false);
				lightMat.color = new Color (0.53f, 0.53f, 0.53f, 0.53f);
			}

			// Pins the body and freezes all three position axes while not started.
			transform.position = fixedPosition;

			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			if (GetComponent<Rigidbody> ().constraints == RigidbodyConstraints.None) {
				GetComponent<Rigidbody>().constraints = (RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezePositionZ |RigidbodyConstraints.FreezePositionX);
			}
			if (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed != 0) {
				// Aims below zero so the speed reaches 0 and gets clamped, after which the rotor
				// sound stops.
				GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed = Mathf.Lerp (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed, -0.2f, Time.deltaTime * 0.5f);
			}
			heliAudio.pitch = 0.2f + GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed * 0.8f;

			if (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed <= 0) {
				GetComponent<Animation>() [GetComponent<Animation>().clip.name].speed = 0;
		
			}
			if (GetComponent<Animation> () [GetComponent<Animation> ().clip.name].speed == 0) { 
				if (heliAudio.isPlaying) {
					heliAudio.Stop ();
				}
			} else {
				if (heliAudio.isPlaying == false) {
					heliAudio.Play ();
				}
			}

		}
	
		// Keeps altitude inside LowerY..UpperY, placing the body 0.1 inside whichever limit it
		// touched.
		if (transform.position.y <= LowerY) {
			transform.position = new Vector3 (transform.position.x, LowerY + 0.1f, transform.position.z);
		}else if (transform.position.y >= UpperY) {
			transform.position = new Vector3 (transform.position.x, UpperY - 0.1f, transform.position.z);
		}


		foreach (Touch touch in Input.touches) {
			
			// Flips y because touch positions start at the bottom-left while GUI rects start at
			// the top-left.
			Vector2 Pos = new Vector2 (touch.position.x, Screen.height - touch.position.y);							
			if (touch.phase == TouchPhase.Began && !Pause.p) {
				// Up and down are exclusive: claiming one releases the other's finger. Both need
				// fly.
				if (RectForward.Contains (Pos) && forwardFID == -1 && fly) {
					forwardFID = touch.fingerId;
					RectForward = RectForwardP;
					backFID = -1;
					RectBack = RectBackN;
											
				} else if (RectBack.Contains (Pos) && backFID == -1 && fly) {
					backFID = touch.fingerId;
					RectBack = RectBackP;
					forwardFID = -1;
					RectForward = RectForwardN;
										
				}


				// Works only before starting; afterwards OnGUI draws the water button in its
				// place.
				if (RectStart.Contains (Pos) && start == false) {									
					start = true;
					GetComponent<Animation> ().Play ();
				}


				// Water needs move, so it cannot start while resting near the ground.
				if (RectWater.Contains (Pos) && waterFID == -1 && move) {
					waterFID = touch.fingerId;
					RectWater = RectWaterP;
					if (!GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Play();
					}
					if(!waterP.emit){
						waterP.emit = true;
					}
				}

				if(RectSpeed.Contains(Pos) && forwardFID == -1 && fly){

					// Cycles 1→2→3→4→1 on each tap, and only while up is not held.
					if(factorToMultiply <= 3){
						factorToMultiply++;
					}
					else {
						factorToMultiply = 1;
					}

				}

			}			
			if (touch.phase == TouchPhase.Stationary && !Pause.p) {
												
				// A held finger climbs while inside the button. Sliding out releases the button,
				// so the finger cannot reclaim it without a new touch. Climbing lerps three times
				// faster than descending.
				if (RectForward.Contains (Pos) && forwardFID == touch.fingerId) {

					 						
					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightSpeedMax, Time.deltaTime * 3f);
					transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);

					
				} else if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
							
				}
				if (RectBack.Contains (Pos) && backFID == touch.fingerId) {

					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightReverseSpdMax, Time.deltaTime);
					transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);

					
				}else if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
					
				}

				// Re-asserts emission and sound each frame the finger stays on water; leaving the
				// rect stops both.
				if (RectWater.Contains (Pos) && waterFID == touch.fingerId) {
					if(!waterP.emit){
						waterP.emit = true;
					} 
					if (!GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Play();
					}
				}else if (waterFID == touch.fingerId) {
					waterFID = -1;
					RectWater = RectWaterN;
					if (GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Stop();
					}
					
					if(waterP.emit){
						waterP.emit = false;					
					}
				}
			}
			// Same rules as the Stationary case, so holding still and dragging behave alike.
			if (touch.phase == TouchPhase.Moved && !Pause.p) {

				if (RectForward.Contains (Pos) && forwardFID == touch.fingerId) {

					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightSpeedMax, Time.deltaTime * 3f);
					transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);

	
				} else if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
									
				}
				if (RectBack.Contains (Pos) && backFID == touch.fingerId) {
					
					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightReverseSpdMax, Time.deltaTime);
					transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);
					
				}else if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
					
				}
				if (RectWater.Contains (Pos) && waterFID == touch.fingerId) {
					if(!waterP.emit){
						waterP.emit = true;
					}
					if (!GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Play();
					}
				}else if (waterFID == touch.fingerId) {
					waterFID = -1;
					RectWater = RectWaterN;
					if(waterP.emit){
						waterP.emit = false;					
					}
					if (GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Stop();
					}
				}
			}
			// Ended and Canceled release a finger wherever it lifts, paused or not.
			if (touch.phase == TouchPhase.Ended) {
				if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
				}
				if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
				}
				if (waterFID == touch.fingerId) {
					waterFID = -1;
					RectWater = RectWaterN;
					if(waterP.emit){
						waterP.emit = false;
					}
					if (GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Stop();
					}
				}
			}
			
			// Treated exactly like Ended.
			if (touch.phase == TouchPhase.Canceled) {
				if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
				}
				if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
				}
				if (waterFID == touch.fingerId) {
					waterFID = -1;
					RectWater = RectWaterN;
					if(waterP.emit){
						waterP.emit = false;
					}
					if (GetComponent<AudioSource>().isPlaying) {
						GetComponent<AudioSource>().Stop();
					}
				}
			}
		}
		// With neither button held, vertical speed decays toward 0 and snaps to 0 once it is
		// within ±0.1.
		if (forwardFID == -1 && backFID == -1) {
			if (currentHeightSpd >= -0.1 && currentHeightSpd <= 0.1f) {
				currentHeightSpd = 0;
			} else {
				currentHeightSpd = Mathf.Lerp (currentHeightSpd, 0, Time.deltaTime);
			}
			transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);

		}

		// Bit mask for layer 12. move turns false when that layer lies within 2.5 units below and
		// speed is inside (-1, 1), which also zeroes speed.
		int layer = 1 << 12;
		move = true;
		if (Physics.Raycast (transform.position, Vector3.down, 2.5f, layer) && currentSpeed < 1f && currentSpeed > -1f) {
			move = false;
			currentSpeed = 0f;
		}
	
		// Android reads AccelerometerCalibrator.CalliberatedInput; other platforms read the
		// Horizontal and Vertical axes.
		input = Application.platform == RuntimePlatform.Android ?
			AccelerometerCalibrator.CalliberatedInput : new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0f);
		if (fly && move) {


			// Rolls toward -35 degrees per unit of horizontal input.
			rot.z = Mathf.LerpAngle (rot.z, input.x * -35f, Time.deltaTime * 2f);
			if (Application.isMobilePlatform) {
				// Tilt magnitude splits at 0.875: below it, the forward target shrinks as tilt
				// grows (0 gives speedmax, 0.4375 gives half); at or above it, the reverse target
				// grows (0.9375 gives reverseSpeedMax × 0.5, i.e. -2.5 with the defaults).
				float Value = Mathf.Abs (input.y);
				if (Value >= 0.875f) {
					currentSpeed = Mathf.Lerp (currentSpeed, reverseSpeedMax * ((Value - 0.875f) / (1f - 0.875f)), Time.deltaTime);
					transform.Translate (Vector3.forward * Time.deltaTime * currentSpeed * factorToMultiply);
				} else if (Value < 0.875f && Value >= 0f) {
					currentSpeed = Mathf.Lerp (currentSpeed, speedmax * ((0.875f - Value) / 0.875f), Time.deltaTime);
					transform.Translate (Vector3.forward * Time.deltaTime * currentSpeed * factorToMultiply);
				}

			} else {
				// A positive vertical axis makes Value negative, picking -speedmax so the target
				// is forward; input.y = 1 targets 22.5 and input.y = -1 targets -5.
				float Value = -input.y;
				currentSpeed = Mathf.Lerp (currentSpeed, (Value < 0 ? -speedmax : reverseSpeedMax) * Value, Time.deltaTime);
				transform.Translate (Vector3.forward * Time.deltaTime * currentSpeed * factorToMultiply);
			}

			if (input.x != 0) {
				// The target is always 40×input.x ahead of the current angle, so this yaws at
				// about 80×input.x degrees per second rather than settling.
				rot.y = Mathf.LerpAngle (rot.y, input.x * 40f + rot.y, Time.deltaTime * 2f);
			}



		}
		// Applied every frame, so rot.x keeps the angle read in Start.
		transform.localEulerAngles = rot;





	}
	void OnCollisionEnter (Collision col)
	{
		bool sound = true;
		// Barrier contact shows the blockage image and plays no crash sound.
		if (col.gameObject.tag == "Barrier") {
			bound = true;
			sound = false;
		}
		if (col.collider.tag != "Fire" && col.collider.tag != "Barrier") { 
			foreach (ContactPoint contact in col.contacts) {
				// A contact normal pointing nearly straight up counts as resting on a surface and
				// silences the sound.
				if (contact.normal.y >= 0.9f) {
					sound = false;
				}
			}
			// A slow, gentle contact on such a surface lands the helicopter and moves
			// fixedPosition there. A slow contact with no upward normal, such as speed 2 against a
			// wall, neither lands nor damages and only plays the sound.
			if (currentHeightSpd >= -3f && currentSpeed < 3f && currentSpeed > -3 && sound == false) {
				start = false;
				currentSpeed = 0;
				currentHeightSpd = 0f;

				fly = false;
				fixedPosition = transform.position;
			} else if (currentSpeed > 3f || currentSpeed < -3 || currentHeightSpd < -3f) {
	
				gameObject.GetComponent<DamageManager> ().ApplyDamage (300, col.gameObject);
				sound = true;
			}
		} else if (col.gameObject.tag != "Barrier") {
			// Fire-tagged colliders always damage: 200 below blastSpeed, 1000 at or above it.
			if (currentSpeed < blastSpeed) {
				gameObject.GetComponent<DamageManager>().ApplyDamage(200, col.gameObject);
			}
			else {
				gameObject.GetComponent<DamageManager>().ApplyDamage(1000, col.gameObject);
			}
		}
		if (sound && GetComponent<AudioSource>().enabled) {
			GetComponent<AudioSource>().PlayOneShot(collisionFX);
		}

	}
	void OnCollisionExit (Collision other)
	{
		// Any collision ending clears bound, whichever object it was.
		bound = false;
	}
	void OnGUI ()
	{
		// The speed button is always drawn. Start shows until started and water after. Up, down
		// and the blockage image are drawn only while Pause.p is false.
		GUI.DrawTexture (RectSpeed, SpeedT);
		if (!start) {
			GUI.DrawTexture (RectStart, startT);
		} else {
			GUI.DrawTexture (RectWater, waterT);
		}
		if (!Pause.p) {
			GUI.DrawTexture (RectForward, Forward);
			GUI.DrawTexture (RectBack, Back);
			if (bound) {
				GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.375f, Screen.width * 0.3f, Screen.width * 0.3f), Blockage);
			}
		}
					

	}
}

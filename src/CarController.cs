/*
 * Drives a wheel-collider vehicle from on-screen pads and, on an object tagged "excavator", runs a
 * repeated scoop-and-dump cycle. Start pins the gas, brake and gear pads to offsets from the right
 * screen edge, reads steering and drive settings from PlayerPrefs and adds the engine audio
 * sources. While play is active, Update raycasts the mouse (editor) or every touch into the scene
 * and sets apply_gas or apply_brakes from the pad that was hit. It then turns those flags into
 * motor or brake torque on colliders 0–3 and spins the visual tyres by rpm. A joystick press flips
 * status, which FixedUpdate turns into a body swing, and the end of the swing starts
 * particledelay. That coroutine fills the truck and, once timetopick has counted down to zero,
 * starts gamefinish or levelcomplete or enables parking objects.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour{
	/// <summary>
	/// Spun with wheel 0's rpm, and newfrdisks steered like frdisks, only when isTractorTyres is
	/// set.
	/// </summary>
	public Transform[] tractorTyres;
	public Transform[] newfrdisks;
	public bool isTractorTyres;
	/// <summary>
	/// Needs at least four entries; GetCollider reads each one's WheelCollider, 0 and 1 are the
	/// steered front wheels and 2 and 3 are driven in every mode.
	/// </summary>
	public Transform[] wheels;
	public Transform[] frdisks; 
	/// <summary>
	/// Entries 0–3 follow their own collider's rpm; 4 and 5 are only touched when
	/// isGameHasMoreTires is set, and both follow wheel 0.
	/// </summary>
	public Transform[] tyre; 
	private GameObject car;
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Swapped in only on frames with brakes applied; Update puts Center_of_Mass back at the start
	/// of every active frame.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	public float enginePower;
	public float power;
	/// <summary>
	/// Per-wheel brake torque for the current frame; zeroed each active Update and set to 5% of the
	/// rigidbody mass while braking.
	/// </summary>
	public float brake;	
	/// <summary>
	/// Nothing in this class assigns steer; Update copies its current value to both front colliders
	/// every active frame.
	/// </summary>
	public float steer;
	public float maxSteer = 30.0f;
	/// <summary>
	/// Start overwrites this with 270 divided by the saved "steer" value: the default 15 gives 18,
	/// a saved 30 gives 9.
	/// </summary>
	public float divider = 30.0f;
	/// <summary>
	/// Per-tick yaw step in degrees: it grows by 0.005 each tick on the swing out and shrinks by
	/// the same amount on the swing back.
	/// </summary>
	private float yamount=0;

	public bool	isForwardGear = true;
	public bool	isjoystickup =true;
	private int keypressed;
	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	public GameObject joystick;
	public GameObject timeTextMesh;
    public GameObject SandInTRUCK;
    public GameObject excavatorinsand;
    public GameObject sandindumper;
    public GameObject paticlesofsnow;

	public Sprite gearForward;
	public Sprite gearReverse;
	
	public Sprite joyForward;
	public Sprite joyReverse;

	private bool front = false;
	private bool back = false;
	private bool apply_gas;
	private bool apply_brakes;	
	private bool isPaused;
	private bool animat = false;
    public GameObject excavatorbody;
	private string		gearstring = "Forward";
	CarController		carscript;
	private bool		isCollisionEnable = true;
	private bool 		EngineStart = true;
	public bool 		soundPlay = true;
	public bool 		soundStopFlag = true;
	public Camera 		hcamera;

	//Variables for the wheel directions
	Vector3		v3StartRot;
	Vector2		v2Axis;
	float		fStartAngle = 0f;
	bool 		flag = false;
	Vector2 	lastMousePosition;
	public float 	totalRotation = 0;
	bool		reachedMaxRotation = false;
	bool 		isMouseUp = false;
	RuntimePlatform	platform;
	//variabled for wheel directiosn
	RaycastHit 	hitt;
	public int 		i;
	RaycastHit 	hit;
	RaycastHit	hit2;
	Ray 		ray;
	bool 		isGameOver;
	private string 	previousCollider=string.Empty;
	WheelHit 	whit;

	//for player to select drive system
	public bool isFourWheelDrive;
	public bool isGameStart = false;

	// Sound EFFECTS
	public AudioClip	sound_carIdle;
	public AudioClip 	sound_raceUp;
	public AudioClip 	sound_raceDown;
	public AudioSource 	carIdle_audio;
	public AudioSource 	raceUp_audio;
	public AudioClip 	crashsound;
	/// <summary>
	/// Level time stamp; Update sets isCollisionEnable back to true once more than 0.5 s have
	/// passed since it.
	/// </summary>
	float 				timeToCollide = 0f;

	// FOR GOING BACK
	Texture2D 		handleTexture;
	RaycastHit 		hitinside;
	private bool 	StartTheCar=false;
 
	// for starting the car
	public AudioClip 	Carignition;
	public GameObject 	StartTheCarText;

	// for horn
	public GameObject hornButton;
	public AudioClip hornSound;
	public float Brake;
	private bool iscollided=false;
	private bool status=false;

	// for removing clouds in level
	private bool isGameFinished=false;
	public bool isGameHasMoreTires;
	public AnimationClip excAnimation;
	public GameObject icecube;
	public GameObject icecube2;
	public GameObject icecube3;

	Camera cam;
	/// <summary>
	/// Picks left: starts at 3, drops by one on each accepted joystick press, and at zero
	/// particledelay runs the end-of-task steps.
	/// </summary>
	int timetopick;
	public GameObject smoth;
	public bool park3;
	public int levelSelected;
	/// <summary>
	/// Shared by the icecube shrink in Update and the truck fill in particledelay, so each of those
	/// advances the other's scale.
	/// </summary>
	int loop=0;
	/// <summary>
	/// A float, unlike loop and loop2, so its divisions in the scale formulas keep fractions.
	/// </summary>
	private float loop1 = 4.5f;
	private int loop2 = 8;
	private bool touchDown;
	public float forceStrength=0;
	/// <summary>
	/// True while a pick is running; blocks new joystick presses until AnimationComplete sets it
	/// back to false.
	/// </summary>
	public bool isAnimationFinished = false;
	/// <summary>
	/// Set by Reset_timeToPick1; enables the icecube3 shrink and the levelcomplete path on levels 3
	/// and 6.
	/// </summary>
	public bool check_1 = false;
	bool follow3;
	private GameObject follow;
    public GameObject crushparticles;
   public GameObject  tractorsand;

	void Start () {
        cam = GameObject.FindWithTag("MainCamera").camera;
		// GetInt returns 0 when the key is missing.
		levelSelected = PlayerPrefs.GetInt("level");
		timetopick = 3;
        status = false;
		isAnimationFinished = false;
		isGameStart = true;
        yamount = 0;
        // Smooths how the body is drawn between physics steps.
        rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided=false;

		// set center off mass for next calculation
		rigidbody.centerOfMass = Center_of_Mass;
		// set gas and brake to false for start (nobody would press on button at start)
		isForwardGear = true;
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;

		// set the carscript to self for further calculations
		carscript = transform.GetComponent<CarController>();

		//Variables for the wheel directions
		flag = false;
		//Variables for the wheel directions
		Vector3 v3InPos = hcamera.WorldToScreenPoint(GasPad.transform.position);
		v3InPos.x =(Screen.width-Utils.getX(70));
		Vector3 v3OutPos = hcamera.ScreenToWorldPoint(v3InPos);
		GasPad.transform.position = v3OutPos;

		v3InPos = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		v3InPos.x =(Screen.width-Utils.getX(180));
		v3OutPos = hcamera.ScreenToWorldPoint(v3InPos);
		BreakPad.transform.position = v3OutPos;

		v3InPos = hcamera.WorldToScreenPoint(GearPad.transform.position);
		v3InPos.x =(Screen.width-Utils.getX(70));
		v3OutPos = hcamera.ScreenToWorldPoint(v3InPos);
		GearPad.transform.position = v3OutPos;

		// The float literal forces float division, so 270 / 20 gives 13.5 rather than 13.
		divider = 270.0f / PlayerPrefs.GetInt("steer",15);
		// A missing key reads as 0, so two-wheel drive is the default.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
		handleTexture = Resources.Load<Texture2D>("handle");


		// The idle loop starts 2 s after Start; Update later raises and lowers its pitch as the
		// engine rev cue.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Logarithmic;
        carIdle_audio.volume = 1;
		carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2f);

		raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0f;
	}

	public void SoundPlayOneTime(){
		soundPlay = false;
		soundStopFlag = true;

	}

	/// <summary>
	/// SoundPlayOneTime and SoundStop set soundPlay and soundStopFlag to opposite values; only
	/// SoundStop stops the idle sound.
	/// </summary>
	public void SoundStop(){
		carIdle_audio.Stop ();
		soundStopFlag = false;
		soundPlay = true;
	}

	public void isGameStarted(bool started){
		isGameStart = started;
	}
	/// <summary>
	/// Only the sprite is reset; isForwardGear keeps whatever value it has.
	/// </summary>
	public void Default(){
		GearPad.GetComponent<SpriteRenderer>().sprite =gearForward;

	}
	

	//FIXED UPDATE IS CALLED ONCE FOR PHYSICS UPDATE PER LOOP 
	void FixedUpdate(){
        if (transform.gameObject.tag == "excavator")
        {
            // Swing out: the check runs before the increment, so the last step can leave yamount
            // just above 0.7.
            if (status && yamount <= 0.7)
            {
                excavatorinsand.SetActive(true);
                yamount = yamount + 0.005f;
                // From 0 this needs about 141 ticks to pass 0.7; that tick ends the swing, so the
                // coroutine starts once a pick.
                if (yamount > 0.7)
                {
                    StartCoroutine("particledelay", 2);
                }

                excavatorbody.transform.Rotate(0, yamount, 0);
            }
            // Swing back: the step shrinks by 0.005 per tick and turns the body the other way
            // until yamount falls below 0; at level start, with yamount 0 and status false, this
            // runs once and leaves yamount at -0.005.
            if (transform.gameObject.tag == "excavator" && !status && yamount >= 0)
            {

                yamount = yamount - 0.005f;
                excavatorbody.transform.Rotate(0, -yamount, 0);
            }
        }
	}
	
	void Update(){

		if (Input.GetKeyDown(KeyCode.Escape)){

		}
		// With any of these conditions failing, nothing below runs, so the colliders keep the
		// torque last written to them.
		if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused)
		{

			// MOUSE CLICK , HIT PHYSCICS STATEMENT PART OF CODE
			//Some Variables for Mouse input
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Input.touchCount > 0){
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}

			// Per-frame reset to neutral: only the flags found below put power, brake, pad tilt
			// and the braking centre of mass back, while apply_gas and apply_brakes themselves
			// carry over between frames.
			rigidbody.centerOfMass = Center_of_Mass;
			GasPad.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			BreakPad.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			power = 0;
			brake = 0;

			// IF APPLY Accelerator IS PRESSED POWER WILL BE INCREASED

			int i =0; 
			Touch touch;	
		
			int c = Input.touchCount;
			if(c==0){
				// On Android and iPhone, lifting every finger drops gas and brake.
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer){
			
					power = 0;
					brake = 0;
					apply_brakes =false;
					apply_gas =false;
				}
			}
			touchDown = false;
			// In the editor input comes from the mouse; otherwise from touches.
			if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor){
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit))
				{
					
					// Gas follows a held button, while brake, joystick and gear react only on the
					// press frame; the horn here needs EngineStart false, whereas the touch path
					// checks StartTheCar.
					if(Input.GetMouseButton(0)){
						if(hit.collider.gameObject == hornButton && !EngineStart){
							audio.PlayOneShot(hornSound);
						}
						if(hit.collider.gameObject == GasPad){
							apply_gas = true;
							apply_brakes =false;
							touchDown = true;
						}
					}
					if(Input.GetMouseButtonDown(0))
					{
						if(hit.collider.gameObject == BreakPad){
							apply_brakes =true;
							apply_gas =false;
						}
						// Starts a pick: uses up one of timetopick, shrinks the ice blocks, flips
						// status so FixedUpdate swings the body, plays excAnimation with brakes
						// on, flips the joystick sprite and schedules AnimationComplete.
						if(hit.collider.gameObject == joystick && !isAnimationFinished)
						{
							timetopick = timetopick-1;
							isAnimationFinished = true;
							  if (!park3)
						{
							// loop is an int, so both divisions truncate toward zero: loop 0 gives
							// (2, 4, 1.5), loop 1 also (2, 4, 1.5), loop 2 gives (2, 3, 1.5).
							iTween.ScaleTo(icecube.gameObject, iTween.Hash("scale", new Vector3(2f + -loop / 6, 4f + -loop / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
							loop++;
						}
						if (park3)
						{
							Debug.Log(loop1);
							// With loop1 at 4.5 the target is (1.25, 1.75, 1.5); at 5.5 it is
							// about (1.08, 1.25, 1.5).
							iTween.ScaleTo(icecube2.gameObject, iTween.Hash("scale", new Vector3(2f + -loop1 / 6, 4f + -loop1 / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
							loop1++;
						}
						if (Application.loadedLevel == 3 || Application.loadedLevel == 6)
						{
                            
							if (check_1)
							{
								// With loop2 at 8 the integer divisions give -1 and -4, so the
								// target is (1, 0, 1.5); at 10 it is (1, -1, 1.5).
								iTween.ScaleTo(icecube3.gameObject, iTween.Hash("scale", new Vector3(2f + -loop2 / 6, 4f + -loop2 / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
								loop2++;
							}

                               
						}
							
							Debug.Log(hit.collider.gameObject.name);
                            status = !status;
							icecube.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
							animation.Stop();
                            GetComponent<Animation>().clip = excAnimation;
							animation.Play(excAnimation.name);
							apply_brakes = true;
							apply_gas = false;
								if (isjoystickup)
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
							else
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
							isjoystickup = !isjoystickup;
							// Waits for the clip length plus one second, e.g. 5 s for a 4 s clip.
							StartCoroutine(AnimationComplete(this.animation[excAnimation.name].length+1));

						}

						// The sprite is chosen from the old gear before the flip, so it ends up
						// matching the new gear.
						if(hit.collider.gameObject == GearPad){
								if (isForwardGear)
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
								else
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
								isForwardGear = !isForwardGear;
						}
						
					}  
					// Gas and brake are cleared only if the release lands on a pad; releasing
					// elsewhere leaves them set.
					if(Input.GetMouseButtonUp(0))
					{
						if(Physics.Raycast(ray,out hit)){
							if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad ){
					
								power = 0;
								brake = 0;
								apply_brakes =false;
								apply_gas =false;
							}	
						}					
					}		
				}
				

				// Pitch climbs 0.01 per frame and stops once above 1.4 (about 1.41 at most);
				// released, it falls 0.02 per frame while above 1.0, so both rates depend on frame
				// rate.
				if (touchDown)
				{
					
					if (carIdle_audio.pitch <= 1.4f){
						carIdle_audio.pitch +=0.01f;
					}
				}
				else if (!touchDown){
					if (carIdle_audio.pitch > 1.0f){
						carIdle_audio.pitch -= 0.02f;
					}
					else if (carIdle_audio.pitch < 0.0f){
						carIdle_audio.pitch = 0f;
					}
				}
			}
			else{

			
				bool touchedfound = false;
				// First pass handles each touch's Began and Ended phases on whatever it hits.
				while (i<c && isGameOver==false) {	
					touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);

					if(Physics.Raycast(ray,out hit))
					{
						if(touch.phase == TouchPhase.Began)
						{	
							if(hit.collider.gameObject == hornButton && StartTheCar){
								audio.PlayOneShot(hornSound);
							}
							if(hit.collider.gameObject == GasPad){
								  apply_gas = true;
								  apply_brakes =false;
								  touchDown = true;
							}
							if(hit.collider.gameObject == joystick && !isAnimationFinished)
						{
							timetopick = timetopick-1;
							isAnimationFinished = true;
                            if (!park3)
							{
								iTween.ScaleTo(icecube.gameObject, iTween.Hash("scale", new Vector3(2f + -loop / 6, 4f + -loop / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
								loop++;
							}
							if (park3)
							{
								Debug.Log(loop1);
								iTween.ScaleTo(icecube2.gameObject, iTween.Hash("scale", new Vector3(2f + -loop1 / 6, 4f + -loop1 / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
								loop1++;
							}
							if (Application.loadedLevel == 3 || Application.loadedLevel == 6)
							{
                                
								if (check_1)
								{
									iTween.ScaleTo(icecube3.gameObject, iTween.Hash("scale", new Vector3(2f + -loop2 / 6, 4f + -loop2 / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
									loop2++;
								}

								

							}
							
							Debug.Log(hit.collider.gameObject.name);
                            status = !status;
							icecube.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
							animation.Stop();
                            GetComponent<Animation>().clip = excAnimation;
							animation.Play(excAnimation.name);
							apply_brakes = true;
							apply_gas = false;
								if (isjoystickup)
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
							else
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
							isjoystickup = !isjoystickup;
							StartCoroutine(AnimationComplete(this.animation[excAnimation.name].length+1));

						}
							
							if(hit.collider.gameObject == BreakPad){
								apply_brakes =true;
								apply_gas =false;
							}
							if(hit.collider.gameObject == joystick && !isAnimationFinished)
							{
								if (isjoystickup){
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
								}
								else{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
								}
								isjoystickup = !isjoystickup;
							}
							
							if(hit.collider.gameObject == GearPad){
								if (isForwardGear){
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
								}
								else{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
								}
								isForwardGear = !isForwardGear;
							}

						}
						// A touch ending off the pads leaves gas and brake set until no touches
						// remain, when the Android/iPhone check above clears them.
						if(touch.phase == TouchPhase.Ended){	
							if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad ){
					
								power = 0;
								brake = 0;
								apply_brakes =false;
								apply_gas =false;
							}	
						}
				
					}
					i++;
				}
				touchDown = false;
				i = 0;
				// Second pass sets touchDown if any touch, in any phase, is over the gas pad; this
				// is what keeps gas on while it is held.
				while(i < c && isGameOver == false){
					touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit))
					{
						if(hit.collider.gameObject == GasPad){
							touchDown = true;

							break;
						}
					}
					i++;
				}
				// Both branches need the idle sound playing; gas is re-asserted only while pitch
				// is at most 1.4, and cleared on release only while pitch is at least 1.0.
				if (carIdle_audio.isPlaying && touchDown)
				{
					if (carIdle_audio.pitch <= 1.4f){
                        carIdle_audio.pitch += 0.01f;
                        apply_gas = true;
						apply_brakes = false;
					}
				}
				else if (carIdle_audio.isPlaying && !touchDown)
				{
					if (carIdle_audio.pitch >= 1.0f){
						carIdle_audio.pitch -= 0.02f;
                        power = 0;
                        brake = 0;
                        apply_gas = false;
                    }

                }
			}

			// Gas takes priority when both flags are set; the sign picks the gear.
			if (apply_gas)
			{
				
				
				GasPad.transform.localRotation = Quaternion.Euler(30f, 0f, 0f);
				if(isForwardGear)
					power = 0.6f;
				else
					power = -0.6f;
			}else if(apply_brakes)
			{
				// Example: a 1000 kg body gets 50 units of brake torque on each wheel.
				BreakPad.transform.localRotation = Quaternion.Euler(30f, 0f, 0f);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				brake = rigidbody.mass*0.05f;
			}

			// Example: 0.6 with enginePower 500 gives 300 motor torque, or -300 in reverse.
			power = power * enginePower;

			//FRONT OF TIRES-DISKS THAT HOLDS THE TYRE ARE GIVEN WITH STEER 
			GetCollider(0).steerAngle = steer;
			GetCollider(1).steerAngle = steer;
		

			// Braking and drive are exclusive: any brake zeroes motor torque on every wheel.
			if(brake>0)
			{

				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider(2).brakeTorque = brake;
				GetCollider(3).brakeTorque = brake;
				GetCollider(2).motorTorque = 0;// forward.. 4x4 u can keep ur torque on all wheels instead
				GetCollider(3).motorTorque = 0;
				GetCollider(0).motorTorque = 0;
				GetCollider(1).motorTorque = 0;
			}
			else{

				GetCollider(0).brakeTorque = 0;
				GetCollider(1).brakeTorque = 0;
				GetCollider(2).brakeTorque = 0;
				GetCollider(3).brakeTorque = 0;
				GetCollider(2).motorTorque = power;
				GetCollider(3).motorTorque = power;
				if(isFourWheelDrive){
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
			}
			// Visual only: with the "steering" setting at 0 the disks mirror the collider angle,
			// otherwise they follow tilt, e.g. acceleration.x 0.5 gives 10°, without changing
			// collider steering.
			if( PlayerPrefs.GetInt("steering") == 0){
				frdisks[0].localRotation = Quaternion.Euler(0f, GetCollider(0).steerAngle, 0f);
				frdisks[1].localRotation = Quaternion.Euler(0f, GetCollider(1).steerAngle, 0f);
			}
			else{
				frdisks[0].localRotation = Quaternion.Euler(0f,Input.acceleration.x*20, 0f);
				frdisks[1].localRotation = Quaternion.Euler(0f,Input.acceleration.x*20, 0f);
			}
			
			// TYRE WIL BE ROTATED WITH RPM
			if(isTractorTyres){
				// rpm × 6 is degrees per second (360/60); 60 rpm over a 0.02 s frame turns 7.2°.
				foreach (Transform t in tractorTyres) {
					t.Rotate(GetCollider(0).rpm*6 * Time.deltaTime, 0f, 0f);
				}
				if( PlayerPrefs.GetInt("steering") == 0){
					newfrdisks[0].localRotation = Quaternion.Euler(0f, GetCollider(0).steerAngle, 0f);
					newfrdisks[1].localRotation = Quaternion.Euler(0f, GetCollider(1).steerAngle, 0f);
				}
				else{
					newfrdisks[0].localRotation = Quaternion.Euler(0f,Input.acceleration.x*20, 0f);
					newfrdisks[1].localRotation = Quaternion.Euler(0f,Input.acceleration.x*20, 0f);
				}
			}
			tyre[0].Rotate(GetCollider(0).rpm*6 * Time.deltaTime, 0f, 0f);
			tyre[1].Rotate(GetCollider(1).rpm*6 * Time.deltaTime, 0f, 0f);
			tyre[2].Rotate(GetCollider(2).rpm*6 * Time.deltaTime, 0f, 0f);
			tyre[3].Rotate(GetCollider(3).rpm*6 * Time.deltaTime, 0f, 0f);

			// for some levels where extra tyres were added
			if(isGameHasMoreTires){
				tyre[4].Rotate(GetCollider(0).rpm*6 * Time.deltaTime, 0f, 0f);
				tyre[5].Rotate(GetCollider(0).rpm*6 * Time.deltaTime, 0f, 0f);
			}

			// Re-enables collision handling once half a second has passed since the last stamp.
			if( (Time.timeSinceLevelLoad-timeToCollide)>0.5f && !isCollisionEnable){
				isCollisionEnable = true;
			}
		}
	}

	public void stopAllSounds(){
		carIdle_audio.Stop();
	}

	/// <summary>
	/// After the wait it unblocks the joystick and forces the forward sprite; isjoystickup is
	/// flipped again, so a press followed by this leaves it where it started.
	/// </summary>
	IEnumerator AnimationComplete(float t)
	{
		yield return new WaitForSeconds(t);  
		isAnimationFinished = false;
		 
		joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
		isjoystickup = !isjoystickup;
	}
    /// <summary>
    /// Freezes excavatorinsand's clip by setting its speed to 0, shows the dumped sand and grows
    /// SandInTRUCK; after t seconds it resumes the clip and clears status, which starts the swing
    /// back in FixedUpdate.
    /// </summary>
    IEnumerator particledelay(float t)
    {
        this.animation[excAnimation.name].speed = 0;

		excavatorinsand.SetActive(false);

		paticlesofsnow.SetActive(true);
        SandInTRUCK.SetActive(true);
        if (Application.loadedLevel == 3 || Application.loadedLevel == 6)
        {
            if (check_1)
            {
                // On levels 3 and 6 with check_1 set this runs in addition to one of the park3
                // branches below, so loop advances by two in that call.
                iTween.ScaleTo(SandInTRUCK.gameObject, iTween.Hash("scale", new Vector3(2f + loop / 6, 4f + loop / 2, 3f), "time", 5f, "easeType", iTween.EaseType.easeOutSine));
                loop++;
                if (timetopick == 0)
                    StartCoroutine("levelcomplete", 5f);
            }

           
			
        }
		if (!park3)
		{
			// With loop 3 the target is (2, 5, 1.5), since 3/6 truncates to 0 and 3/2 to 1.
			iTween.ScaleTo(SandInTRUCK.gameObject, iTween.Hash("scale", new Vector3(2f + loop / 6, 4f + loop / 2, 1.5f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
			loop += 1;
		}
		if (park3)
		{
			Debug.Log(loop);

			iTween.ScaleTo(SandInTRUCK.gameObject, iTween.Hash("scale", new Vector3(2f + loop / 6, 4f + loop / 2, 3f), "time", 3f, "easeType", iTween.EaseType.easeOutSine));
			loop += 1;
		}
        yield return new WaitForSeconds(t);  
		status = false;
        this.animation[excAnimation.name].speed = 1;
        paticlesofsnow.SetActive(false);
        if (timetopick == 0)
        {
			if (!park3)
			{
				StartCoroutine("gamefinish", 3);
				GameObject.FindGameObjectWithTag("MainCamera").SendMessageUpwards("againchangeTarget");
			}
			if (park3)
			{
				GameObject.FindGameObjectWithTag("MainCamera").SendMessageUpwards("againchangeTarget");

				if (timetopick == 0)
				{
					joystick.SetActive(false);
					// && binds before ||, so level 3 always takes this branch while level 6 takes
					// it only while follow3 is false.
					if (Application.loadedLevel == 3 || Application.loadedLevel == 6 && !follow3)
					{
                        follow3 = true;
						
						GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().parking_level2.SetActive(true);
						GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().arrow_parkingL2.SetActive(true);

					}
					else if (Application.loadedLevel != 3 || Application.loadedLevel != 6)
					{
                        if (GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().final_arrow != null)
						{
							GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().final_arrow.SetActive(true);

						}
						GameObject.FindGameObjectWithTag("excavator2").GetComponent<detection3>().parking.SetActive(true);
						
					}
				}
       } 
		}
     }

	/// <summary>
	/// Restores three picks without touching check_1.
	/// </summary>
	public void Reset_timeToPick(){
		timetopick = 3;
	}

	/// <summary>
	/// The wait uses scaled time, so it runs before the time scale is set to 0 here, which freezes
	/// play behind the success dialog.
	/// </summary>
	IEnumerator levelcomplete(float t){
		joystick.SetActive(false);
		yield return new WaitForSeconds(t);

		

		cam.GetComponent<GameDialogs>().Dia_Success();
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().Controls.SetActive(false);
		Time.timeScale = 0f;

	}

	/// <summary>
	/// Acts on level 3 only, and also arms the check_1 path.
	/// </summary>
	public void Reset_timeToPick1(){
        if (Application.loadedLevel == 3)
        {
            timetopick = 3;
            check_1 = true;
        }
	}

	void DisableObjects(){
		GearPad.SetActive(false);
		BreakPad.SetActive(false);
		joystick.SetActive(false);
		GasPad.SetActive(false);
	}
	/// <summary>
	/// Levels 4 and 5 end with the success dialog; every other level instead shows the next parking
	/// spot and arrow through the Detection2 component found by tag.
	/// </summary>
	IEnumerator gamefinish(float t){
		joystick.SetActive(false);
        
		yield return new WaitForSeconds(t);

		if(Application.loadedLevel == 4 || Application.loadedLevel == 5){
			cam.GetComponent<GameDialogs>().Dia_Success();
			GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().Controls.SetActive(false);
			Time.timeScale = 0f;
		}
        else
        {
			Debug.Log("IN THE MAIN");
            GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().paking_spot2.SetActive(true);
            GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().Arrow.SetActive(false);
            GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().ARROW_NEXT2.SetActive(true);
        }
	}
	
	/*
	--------------------------------------------------------
	Get a specific WheelCollider for wheel 'n'
	--------------------------------------------------------
	*/
	WheelCollider GetCollider(int n)
	{
		// Looked up on every call; n must be inside wheels, and the wheel's object must have a
		// WheelCollider or the caller's field writes throw.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	/*
	--------------------------------------------------------
	Breaking
	--------------------------------------------------------
	*/
	public void ApplyBreaks()
	{
		// Only logs; braking torque is set in Update and Pause.
		Debug.Log(transform.name + " breaks");
	}

	/*
	--------------------------------------------------------
	Pausing
	--------------------------------------------------------
	*/

	public void Pause (bool val) {
		isGameFinished = val;
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes =false;
		apply_gas =false;
		// 0.9 × mass is 18 times the normal braking rate, e.g. 900 per wheel for a 1000 kg body;
		// this is set even when unpausing, and the next active Update overwrites it.
		GetCollider(0).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(2).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(3).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;		
	}

	/// <summary>
	/// Setting this stops all input handling in Update, including touch loops partway through a
	/// frame.
	/// </summary>
	private void SetGameOverWithCrash(bool val){
		isGameOver = val;	
	}
	private void OnCollisionEnter (Collision collision) 
	{
	}
	void OnCollisionStay( Collision collision )
	{
	}


	/// <summary>
	/// These three checks look only at the first touch.
	/// </summary>
	bool isTouchDown(){
		if (Input.touchCount > 0){
			if(Input.GetTouch(0).phase  == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	
	bool isTouchMoved(){
		if (Input.touchCount > 0){
			if(Input.GetTouch(0).phase  == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
	}

	bool isTouchEnded(){
		if (Input.touchCount > 0){
			if(Input.GetTouch(0).phase  == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
}

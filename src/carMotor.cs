/*
 * Drives a wheeled physics car from keyboard, device tilt or on-screen buttons, and tracks its
 * fuel, air time, flips, pickups and finish. Awake and Start find the HUD objects, lower the
 * centre of mass and count the drive wheels. FixedUpdate scores air time, applies roll torque and,
 * once the race has started, sets motor torque, braking and tyre friction per wheel, then shifts
 * gears from the average drive-wheel rpm. Update counts flips, places the wheel meshes and sets
 * inTheAir, which the next FixedUpdate reads. OnTriggerEnter reacts to tagged objects the car
 * drives through.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class carMotor : MonoBehaviour
{
    Transform tr;


    public RightBT rightvalue;
    public LeftBT leftvalue;
    public AccelBt accelvalue;
    public BrakeBt brakevalue;


    public bool forMobile;

    public int score;
	
	public bool nomoregas;
	
	/// <summary>
	/// Subtracted inside the friction formulas below, so raising it lowers sideways grip.
	/// </summary>
	public float WHEELstiffness = 0.027f;
 
	/// <summary>
	/// Each entry pairs a WheelCollider with its visible mesh and flags for drive, steer and rear
	/// roles.
	/// </summary>
	public Wheels[] wheels;
 
	public float maxWheelAngle = 25;
	private float currentWheelAngle;
     
	private float velocity;
     
	public float power = 600f;
	
	private float enginePower;
     
	public float maxPower = 1000;
	public float minPower = 600;
     
	public float breakPower = 1000;
     
	private float currentRPM;
     
	/// <summary>
	/// Gear ratios, indexed by currentGear; they scale both motor torque and the rpm used for
	/// shifting.
	/// </summary>
	public float[] gears;
	private int currentGear;
     
	/// <summary>
	/// Number of drive wheels, counted in Start and used to average their rpm.
	/// </summary>
	private int driveWheels;
     
	private Skidmarks skid;
     
	/// <summary>
	/// Starts at 1, so every (1 - slip) factor below is 0 and every (1 - slip/2) factor is 0.5.
	/// </summary>
	private float slip = 1f;
     
	private float BeforeAngle;
     
    public LevelManager levelmanager;
    public bool gameStarted;
    
    
    public float Etoile;
    
    /// <summary>
    /// Fuel level; pickups refill it and it is clamped at 100.
    /// </summary>
    public float gazoline = 100;
    
	public float carSpeed;
	
	public float consomation = 0.08f;
	
	public Type sprite1 = typeof(GameObject);
	public Type sprite2 = typeof(GameObject);
	public Type sprite3 = typeof(GameObject);
	public float alpha;
	
	
		
	public bool end;
	public GameObject endblack;
	
	//FOR MESSAGE
	public EasyFontTextMesh Message;
	
	public AudioSource EngineSound;
	public AudioSource CoinSound;
	
	public AudioSource EtoileSound;
	public AudioSource GazRefile;
	public AudioSource Music;
	public AudioSource checksound;
	/// <summary>
	/// Set while the body's x angle passes through 280–300; cleared when a flip is counted in
	/// Update.
	/// </summary>
	public bool flip;

	public int FlipCount;
	
	public int FlipCountTotal;
	
	public Rigidbody body;
	
	public bool inTheAir;
	public EasyFontTextMesh AirTimeGUI;
	public int CurrentAirTimeScore;
	public int GlobalAirTimeScore;
	/// <summary>
	/// Seconds spent in the air in the current jump; reset on landing.
	/// </summary>
	public float airTimeCounter;

	void Start()
	{
		// Starts the HUD at the first star texture; each star pickup advances it.
		skid = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
		tr = transform;
		GameObject hudetoile = GameObject.Find("Etoile1");
		
		Texture textureetoile = Resources.Load("stars_1") as Texture;
		hudetoile.guiTexture.texture = textureetoile;
		
		
		//FOR CENTER OF MASSE*** 
		Vector3 centerOfMass= rigidbody.centerOfMass;
		// A lower centre of mass makes the body less likely to tip over.
		centerOfMass.y = -0.8f;
		rigidbody.centerOfMass = centerOfMass;
		
		for (int i = 0; i < wheels.Length; i++)
			if (wheels[i].driveWheel)	driveWheels++;
		 
	}
     
     
    void Awake ()
    {
    	// Awake runs before Start, so the race is marked as not started before any physics step.
    	LevelManager.gameStarted = false;
    	Message = GameObject.Find("Message").GetComponent<EasyFontTextMesh>();
    	AirTimeGUI = GameObject.Find("AirTime").GetComponent<EasyFontTextMesh>();
    	AirTimeGUI.gameObject.SetActive(false);
    	}
     
     
    void FixedUpdate ()
    {
        
        // After 0.05 s in the air, time slows to 0.666 and the score rises by one each physics
        // step.
        if (inTheAir && !end)
        {
        	airTimeCounter += Time.deltaTime;
        	if (airTimeCounter > 0.050f)
	        {
	        	Time.timeScale = 0.666f;
	        	AirTimeGUI.gameObject.SetActive(true);
	      		CurrentAirTimeScore+=1;
	      		AirTimeGUI.Text = "Air Time: " +CurrentAirTimeScore + "\n Flip: " + FlipCount;
	      	}
        }
        else if (!inTheAir)
      	{	
      		// Landing banks the jump with flips as a multiplier: 40 air-time points with 2 flips
      		// add 40 × 3 = 120.
      		GlobalAirTimeScore+= CurrentAirTimeScore * (FlipCount+1);
        	airTimeCounter = 0;
        	Time.timeScale = 1;
        	AirTimeGUI.gameObject.SetActive(false);
      		CurrentAirTimeScore = 0;
      		FlipCount=  0;
      	}
      	
		// Roll torque is applied every step, before the gameStarted check, so it also acts before
		// the race starts and in the air.
		if(Application.platform == RuntimePlatform.Android)
        	this.GetComponent<Rigidbody>().AddTorque (0,0,Input.acceleration.x*100000);
		else
			this.GetComponent<Rigidbody>().AddTorque (0,0,Input.GetAxis("Horizontal")*100000);
		
		if(LevelManager.gameStarted)
		{
			float velocity = gameObject.rigidbody.velocity.magnitude;
			carSpeed = gameObject.rigidbody.velocity.magnitude;
			
			float InputVertical = Input.GetAxis("Vertical");
			float InputHorizontal = Input.GetAxis("Horizontal");
			
			if(forMobile)
			{
				// On mobile the accelerate and brake buttons override the axis; brake wins if both
				// are held.
				if(accelvalue.accel == 1)
					InputVertical = 1;
				
				if(brakevalue.brake == 1)
					InputVertical = -1;
			}
			
			//CONSUME PETROL
	        if(InputVertical == 1 || InputVertical == -1)
	       		gazoline-=consomation;
	       	
			// Runs once: nomoregas blocks repeats, and a finished level cannot run out of fuel.
			if(gazoline < 1 && !nomoregas && !levelmanager.levelFinished)
			{
				nomoregas = true;
				InputVertical = 0;
				LevelManager.gameStarted = false;
				levelmanager.showNoMoreGaz();
			}


			//RPM***
			currentRPM = 0;
		
			// Speed divided by 100; the handbrake formula subtracts a share of it from rear
			// sideways stiffness.
			float CalculSlip = velocity/100;
			
			for (int i = 0; i < wheels.Length; i++)
			 {
			     //POWER WHEEL
			     if (wheels[i].driveWheel) 
			     {
			         wheels[i].collider.motorTorque = power * gears[currentGear] * InputVertical;
			         currentRPM += wheels[i].collider.rpm;
			     }
			     if (wheels[i].steerWheel) wheels[i].collider.steerAngle = currentWheelAngle; 
			     
			     //BRAKE
			     if (InputVertical / Mathf.Abs(InputVertical) == - wheels[i].collider.rpm / Mathf.Abs(wheels[i].collider.rpm))
			         wheels[i].collider.brakeTorque = breakPower; 
			     else 
			         wheels[i].collider.brakeTorque = 0;
			     
			     //THE SHIFT 
			     if (Input.GetKey(KeyCode.Space))
			     {
			        if (wheels[i].rearWheel)	
			        {
						// Holding Space locks the rear wheels with a fixed brake torque and
						// weakens their grip.
						wheels[i].collider.brakeTorque = 2300;
								
						float stiffness = (WHEELstiffness - CalculSlip*0.15F) * (1 - slip) * Time.timeScale;
						WheelFrictionCurve sidefriction = wheels[i].collider.sidewaysFriction;
						sidefriction.stiffness = stiffness; 
						wheels[i].collider.sidewaysFriction = sidefriction;
						float stiffness2 =0.2f * (1 - slip/2) * Time.timeScale;
						WheelFrictionCurve Forward = wheels[i].collider.forwardFriction;
						Forward.stiffness =stiffness2;
      					wheels[i].collider.forwardFriction = Forward;
						
					}
					else
					{
						float stiffness = (0.027f - WHEELstiffness * 0.15F) * (1 - slip) * Time.timeScale;
						WheelFrictionCurve sidefriction = wheels[i].collider.sidewaysFriction;
						sidefriction.stiffness = stiffness;
      					wheels[i].collider.sidewaysFriction = sidefriction;
      					float stiffness2 =0.73f * (1 - slip/2) * Time.timeScale;
						WheelFrictionCurve Forward = wheels[i].collider.forwardFriction;
						Forward.stiffness =stiffness2;
      					wheels[i].collider.forwardFriction = Forward;
      					
					}
			     }
			     else //IF NO SPACE
			     {
					// Normal driving: at timeScale 1, forward stiffness is 20 × 0.5 = 10, and
					// sideways stiffness is 0 while slip is 1.
					float stiffness = (0.024f - WHEELstiffness * 0.05F) * (1 - slip) * Time.timeScale;
					WheelFrictionCurve sidefriction = wheels[i].collider.sidewaysFriction;
					sidefriction.stiffness = stiffness;
      				wheels[i].collider.sidewaysFriction = sidefriction;
      				float stiffness2 =20 * (1 - slip/2) * Time.timeScale;
						WheelFrictionCurve Forward = wheels[i].collider.forwardFriction;
						Forward.stiffness =stiffness2;
      					wheels[i].collider.forwardFriction = Forward;
      					
				}
      		}
			// SPEED & RPM ***
			currentRPM /= driveWheels;
			     
			// Shifts use the gear-scaled rpm, e.g. average rpm 500 in a 2.5 gear gives 1250, above
			// maxPower 1000, so the car shifts up one gear if a higher one exists.
			enginePower = Mathf.Abs(currentRPM * gears[currentGear]);

			if (enginePower > maxPower && currentGear < (gears.Length - 1)) currentGear++;
			if (enginePower < minPower && currentGear > 0) currentGear--;
			
			EngineSound.pitch = Mathf.Abs(currentRPM/150) * Time.timeScale;
			
			// With no throttle the engine sound plays at normal pitch; otherwise pitch follows rpm
			// and slow motion.
			if(InputVertical == 0)
				EngineSound.pitch = 1;
			else
				EngineSound.pitch = Mathf.Abs(currentRPM/150) * Time.timeScale;
		}
     }
     
    void Update()
    {
        // Counts a flip when the x angle, after entering the 280–300 window, rises past 320 or
        // wraps below 80.
        if(body.rotation.eulerAngles.x > 280)
        	if(body.rotation.eulerAngles.x < 300)
        		flip = true;
        
        if(body.rotation.eulerAngles.x > 320 && flip == true)
        {
        	flip = false;
        	Debug.Log("FLIP Back");
        	FlipCount++;
        	FlipCountTotal++;
        }
        
        if(body.rotation.eulerAngles.x < 80 && flip == true)
        {
        	flip = false;
        	FlipCount++;
        	FlipCountTotal++;
        }
     	
       	
     	// After the finish, music fades by 0.01 per frame and the other sounds are muted.
     	if(end)
       	{
       		if(Music.volume > 0)
       			Music.volume = Music.volume - 0.01f;
       			
       		EngineSound.volume = 0;
       		CoinSound.volume = 0;
       		GazRefile.volume = 0;
       	}

        
		// Sound pitch follows timeScale so the air-time slow motion also lowers these sounds.
		CoinSound.pitch = Time.timeScale;
		GazRefile.pitch = Time.timeScale;
		Music.pitch = Time.timeScale;
		 //WHEEL ROTATED ***
		// The car is in the air while none of its wheels touches the ground.
		inTheAir = true;
		for (int i = 0; i < wheels.Length; i++)
		 {
		     RaycastHit hit;
		     Transform wheelPref = wheels[i].wheelPref;

		     Vector3 position = wheels[i].collider.transform.TransformPoint (wheels[i].collider.center);
		     // The mesh sits at the ground hit plus one radius, or at full suspension extension
		     // when nothing is within suspension distance plus radius.
		     if (Physics.Raycast (position, -wheels[i].collider.transform.up, out hit, wheels[i].collider.suspensionDistance + wheels[i].collider.radius))
		         wheelPref.position = hit.point + wheels[i].collider.transform.up * wheels[i].collider.radius;
		     else
		         wheelPref.position = position - wheels[i].collider.transform.up * wheels[i].collider.suspensionDistance;
		     
		     wheelPref.rotation =  wheels[i].collider.transform.rotation * Quaternion.Euler(wheels[i].rotationValue, wheels[i].collider.steerAngle, 0);
		     // Rpm × 6 converts revolutions per minute into degrees per second for the mesh spin
		     // angle.
		     wheels[i].rotationValue += wheels[i].collider.rpm * 6 * Time.deltaTime;
		     
		     WheelHit wheelHit;
		     if (wheels[i].collider.GetGroundHit(out wheelHit)) inTheAir = false;
		 }
     }
     
     
    /// <summary>
    /// Runs as a coroutine so the spark handling below can wait between children.
    /// </summary>
    IEnumerator OnTriggerEnter (Collider other)
    {
    	if(other.tag == "Coin")
        {
        	// Coins add 10 to the shared static score and spawn sparks 5 units further along z.
        	LevelManager.score +=10;
        	levelmanager.updateScore();
			Destroy(other.gameObject);
			CoinSound.Play();
			CoinSound.volume = 0.85f;
			GameObject coinSparksPrefab = Resources.Load("CFX2_Sparks_Source") as GameObject;
			GameObject coinSparks = (GameObject)Instantiate(coinSparksPrefab);
			coinSparks.transform.position = other.transform.position;
			Vector3 sparksPosition = coinSparks.transform.position;
			sparksPosition.z += 5; coinSparks.transform.position = sparksPosition;
        }
        
        else if(other.tag == "Gazoline")
        {
        	Destroy(other.gameObject);
        	gazoline+= 100;
        	GazRefile.Play();
        	
        	// A refill adds 100 and is then clamped, so fuel never exceeds 100.
        	if(gazoline > 100)
        		gazoline = 100;
        	
        }
		
		else if(other.tag == "etoile")
        {
			GameObject pickupStarPrefab = Resources.Load("PickupStar") as GameObject;
			GameObject pickupStar = (GameObject)Instantiate(pickupStarPrefab);
			pickupStar.transform.position = other.transform.position;
			foreach(Transform child in pickupStar.transform)
			{
				child.position = other.transform.position;
				child.particleSystem.Clear();
				child.particleSystem.Play();
			}
			
			checksound.Play();
			
			pickupStar.particleSystem.Clear();
			pickupStar.particleSystem.Play();
			
			Destroy(other.gameObject);
        	Etoile+=1;
        	LevelManager.score +=100;
        	levelmanager.updateScore();
        	EtoileSound.Play();
        	GameObject hudetoile = GameObject.Find("Etoile1");
        	Texture textureetoile = null;
        	
        	// The star count picks the next HUD texture: 1 → stars_2, 2 → stars_3, 3 → stars_4;
        	// later stars leave it unchanged.
        	if(Etoile == 1)
        	{
        		textureetoile = Resources.Load("stars_2") as Texture;
				hudetoile.guiTexture.texture = textureetoile;
        	}
        	
			else if(Etoile == 2)
			{
        		textureetoile = Resources.Load("stars_3") as Texture;
				hudetoile.guiTexture.texture = textureetoile;
			}
				
			else if(Etoile == 3)
			{
        		textureetoile = Resources.Load("stars_4") as Texture;
				hudetoile.guiTexture.texture = textureetoile;
			}
			
		}
		
		else if(other.tag == "Particule")
        {
			
			
			GameObject sparksHit1Prefab = Resources.Load("SparksHit1") as GameObject;
			GameObject sparksHit2Prefab = Resources.Load("SparksHit2") as GameObject;
			GameObject sparksHit1 = (GameObject)Instantiate(sparksHit1Prefab);
			GameObject sparksHit2 = (GameObject)Instantiate(sparksHit2Prefab);
			sparksHit1.transform.position = other.transform.position;
			sparksHit2.transform.position = other.transform.position;
			
			// Only the first two children of the hit object position effects: the first moves
			// sparksHit1's particles, the second moves sparksHit2's.
			int childNumber = 0;
			
			foreach(Transform child1 in other.transform)
			{
				childNumber++;
				
				if(childNumber == 1)
				{
					foreach(Transform child2 in sparksHit1.transform)
					{
						child2.position = child1.transform.position;
						child2.particleSystem.Clear();
						child2.particleSystem.Play();
					}
				}
				else if(childNumber == 2)
				{
					foreach(Transform child3 in sparksHit2.transform)
					{
						child3.position = child1.transform.position;
						child3.particleSystem.Clear();
						child3.particleSystem.Play();
					}
				}
				// The integer Range overload excludes its maximum, so each wait is 0 or 1 second.
				yield return new WaitForSeconds(UnityEngine.Random.Range(0,2));
			}
			
			
		}
		
		else if(other.tag == "drapo")
        {
        	
        	GameManager.isPlaying=false;
        	EtoileSound.Play();
        	// The end flag makes ShowEndRace run once even if the flag trigger is entered again.
        	if(!end)
        	{
        		levelmanager.ShowEndRace();
        		end = true;
        	}
			cameraController CameraScript = GameObject.Find("Main Camera").GetComponent<cameraController>();
        	// Removing the camera controller stops the camera following the car after the finish.
        	Destroy(CameraScript);
        }
        
	}
}

/*
 * Drives a two-wheeled racer built on Unity WheelColliders and keeps its race progress, standings
 * and finish state. Start finds scene objects, builds one collider per wheel through
 * SetWheelParams and tunes their suspension and friction. Update reads touch, editor-axis or
 * accelerometer input for the object named "Player" and an eased throttle for every other
 * instance. While gmStart is set it calls fromFixed, which tracks checkpoints, scores and
 * standings, detects the finish, then runs gears, braking, axle suspension, motor RPM, torque,
 * steering and engine pitch. Static fields such as pozitie, listaCurenta, listaFinala, pozz and
 * the statistics counters are shared by every instance, so each car writes its score into pozitie
 * and the player instance builds the standings text from all of them.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MotorControl : MonoBehaviour {
	
	//settings for editor
	public bool showNormalGizmos;
	
	//settings for object
	[HideInInspector]
	public float steer2 = 0;
	
	//control variables
	public float steer;
	/// <summary>
	/// Eased toward 1 by the throttle button, toward -1 when reversing, and toward fvAI for
	/// non-player instances.
	/// </summary>
	public float accel;
	public bool brake;
	
	//wheel Transforms
	public Transform wheelFront;
	public Transform wheelBack;
	public Transform axleFront ;
	public Transform axlelBack;
	
	/// <summary>
	/// When assigned, fromFixed sets its local rotation each frame to -26.5 on X and to the front
	/// collider's steer angle on Y.
	/// </summary>
	public Transform bikeSteer; //uncheck to dissable
	
	//wheel WheelColliders
	private WheelData[] wheels;
	
	//motor values
	public float motorRPM;
	public float speed;
	public float wantedRPM;
	
	//set values
	private float curRotation;
	public Light[] brakeLights;
	public AudioClip brakeSound;
	public GameObject brakeParticle;
	public AudioSource switchGear;
	
	/// <summary>
	/// Eased braking level: targets 10, 5, 3, 1 or 0 depending on brake, throttle and speed, and a
	/// value above 3 counts as braking for the skid particles.
	/// </summary>
	private float brackF;
	
	public GameObject accelButt;
	public GameObject leftButt;
	public GameObject rightButt;
	public GameObject breakButt;
	public GameObject camButt;
	
	public GameObject checkForActive;
	
	private GameObject player;
	public float str;
	public bool odata = true;
	/// <summary>
	/// odata latches the camera button, so MotorCamera.c_char is set once per press and cleared
	/// when that touch ends.
	/// </summary>
	public bool apasa = true;
	public bool od = true;
	public bool prima = true;
	public bool adoua = true;
	
	public bool hitLeft = false;
	
	public bool hitRight = false;
	
	public float coef;
	
	public string dir="nimic";
	
	public float di =0;
	public float dc=0;
	
	/// <summary>
	/// Throttle target for non-player instances; Start sets 1.5 for the player and 0.7 otherwise,
	/// but only the non-player branch of Update reads it.
	/// </summary>
	public float fvAI = 0;
	
	public bool vdc = true;
	
	public bool ceva = true;
	public float sdc = 0;
	
	public uint cframe = 0;
	public float inc=0;
	
	/// <summary>
	/// Set to -1 on entering "gard", 1 on entering "gard1" and 0 on leaving either; non-player
	/// steering is intersecting * 0.65, so -0.65, 0 or 0.65.
	/// </summary>
	public int intersecting = 0;
	public int increment = 0;
	
	public bool spreReset = false;
	public float timpReset = 0;
	
	public GameObject masina;
	
	public float rotiX=0;
	
	private GameObject roata_FL;
	private GameObject roata_FR;
	private GameObject roata_RL;
	private GameObject roata_RR;
	private GameObject mas;
	
	public bool capat = false;
	
	public bool repeat = true;
	/// <summary>
	/// The four tire objects that carFix spins by rotiX each frame.
	/// </summary>
	public GameObject[] roti = new GameObject[4];
	
	public float deltaV=0;
	public float deltaV2=0;
	
	public RaycastHit hhhit;
	
	public Transform ttarget;
	
	public float ddistance;
	
	
	public GameObject obstacol;
	
	
	/// <summary>
	/// Obstacle positions that obstacle() picks from the number of the next checkpoint.
	/// </summary>
	public float[] xs=new float[6];
	public float[] zs=new float[6];
	public int nr=1;
	public float xObs;
	public float zObs;
	
	private float aloc = 5f;
	
	/// <summary>
	/// Allows one stall respawn for a non-player car; cleared when it respawns and set again once
	/// speed exceeds 30.
	/// </summary>
	public bool resetat = true;
	
	public int lap;
	/// <summary>
	/// Read from PlayerPrefs "laps" in Start; end() is true once lap reaches maxLap + 1.
	/// </summary>
	public static int maxLap;
	public int maxCp=13;
	public int incr=299;
	public GameObject[] traffic = new GameObject[4];
	
	public float oldPos=0;
	
	public float backDist = 0;
	
	public float currDist =0;
	
	public float formDist = 0;
	
	/// <summary>
	/// Seconds left after the player finishes before the "End" level is loaded.
	/// </summary>
	public float cn=4f;
	
	/// <summary>
	/// countTer accumulates while terCol is set and the throttle is open; after 5 s it sets mult,
	/// which refreshMoto turns into a move back to resetCheckP.
	/// </summary>
	public bool terCol = false;
	public bool mult = false;
	public float countTer = 0;
	
	public GameObject[] autobuz = new GameObject[10];
	public GameObject[] pickup = new GameObject[10];
	public GameObject[] sport = new GameObject[10];
	
	/// <summary>
	/// One emitter object per wheel, indexed in step with wheels and created on first ground
	/// contact.
	/// </summary>
	private GameObject[] Particle = new GameObject[4];
	
	//supension settings
	public float suspensionDistance = 0.2f;
	public float springs = 1000;
	public float dampers = 2;
	
	//Wheels
	public bool AutomaticWheelRadius = true;
	public float wheelRadius = 0.25f;
	
	//motor settings
	public float torque = 100;
	public float brakeTorque = 2000;
	public float wheelWeight = 3;
	/// <summary>
	/// Used as the rigidbody's center of mass; fromFixed overwrites z every frame from throttle and
	/// gear, so only the x and y set here persist.
	/// </summary>
	public Vector3 shiftCentre = new Vector3(0,-0.25f,0);
	public float maxSteerAngle = 30;
	public float maxTurn = 1; //max angle the Y is allowed to turn
	/// <summary>
	/// Together with idleRPM these set the engine pitch: at 2500 rpm the pitch is 1 + (2500 - 500)
	/// / (2500 - 500) = 2.
	/// </summary>
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2500;
	public float idleRPM = 500;
	public float stiffness = 0.1f;
	public float swyStiffness = 0.1f;
	
	public static List<string> listaFinala = new List<string>();
	
	/// <summary>
	/// currentGear indexes this array from 0 to 5; index 0 has a negative ratio, and motorRPM uses
	/// its absolute value while the torque keeps its sign, so gear 0 drives the wheels backward.
	/// </summary>
	public float[] gears = new float[]{-10, 9, 6, 4.5f, 3, 2.5f};
	// Reverse, Neutral, 1st, 2nd, etc...
	public bool automatic = true;
	
	//test to add gear effiency to motor
	private float[] efficiencyTable = new float[] {0.6f,0.65f,0.7f,0.75f,0.8f,0.85f,0.9f,1f,1f,0.95f,0.8f,0.7f,0.6f,0.5f,0.45f,0.4f,0.36f,0.33f,0.3f,0.2f,0.1f,0.05f};
	/// <summary>
	/// The table index is motorRPM / 250, so 1800 rpm gives index 7 and factor 1; anything at or
	/// above 5250 uses the last entry.
	/// </summary>
	private float efficiencyTableStep = 250;
	// at the current motorRPM the motor will produce: torque*gears[currentGear]*efficiencyTable[efficiencyIndex];
	
	private float shiftDelay;
	/// <summary>
	/// Starts at 1; ShiftUp stops at gears.Length - 1 and ShiftDown at 0.
	/// </summary>
	public int currentGear = 1;
	
	//audio
	private AudioSource audioSource;
	
	//wheel class
	private class WheelData {
		/// <summary>
		/// transform is the visible wheel, spun by rotation; axle is moved up and down for
		/// suspension, startPos is its starting local position and curY the highest local y it may
		/// reach.
		/// </summary>
		public Transform	transform;
		public GameObject	go;
		public WheelCollider	col;
		public Transform	axle;
		public Vector3		startPos;
		public float		rotation;
		public float		maxSteer;
		public bool			motor;
		public float curY;
	}
	
	//wheel setting method
	private WheelData SetWheelParams(Transform wheel, Transform axle, float maxSteer, bool motor, float curY) {
		
		//check if wheel is set
		if (!wheel)
			throw new System.Exception("wheel not connected to script!");
		
		// The collider sits on its own child object at the wheel's position with the body's
		// rotation, so the visible wheel can be rotated freely.
		WheelData data = new WheelData();
		GameObject g = new GameObject("WheelCollider");
		g.transform.parent = transform;
		g.transform.position = wheel.position;
		g.transform.eulerAngles = transform.eulerAngles;
		// The curY argument is replaced by the axle's current local height, which later caps how
		// high the suspension may raise the axle.
		curY= axle.localPosition.y;
		// A collider is added to the wheel mesh only to read the radius Unity sizes for it, and is
		// destroyed after its radius is copied.
		wheel.gameObject.AddComponent<WheelCollider>();
		WheelCollider col = g.AddComponent<WheelCollider>();
		col.transform.localScale = wheel.localScale;
		col.radius = wheel.GetComponent<WheelCollider>().radius;
		Destroy(wheel.GetComponent<WheelCollider>());
		col.motorTorque = 0;
		
		data.transform = wheel;
		data.axle = axle;
		data.curY = curY;
		data.go = g;
		data.col = col;
		data.startPos = axle.transform.localPosition;
		data.maxSteer = maxSteer;
		data.motor = motor;
		return data;
		
	}
	
	//setup
	void Start () {
		
		obstacol= GameObject.Find("obstacol");
		// Starting obstacle coordinates; obstacle() replaces them as checkpoints are passed.
		xObs=869.0472f;
		zObs=73.5466f;
		
		// Each lookup walks a fixed child path, so the model's hierarchy must contain these names.
		roata_FL=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_FL").gameObject;
		roata_FR=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_FR").gameObject;
		roata_RL=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_RL").gameObject;
		roata_RR=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_RR").gameObject;
		mas=transform.FindChild("Sport Coupe").FindChild("sportCoupe").gameObject;
		
		player = GameObject.Find("Player");
		
		accelButt = GameObject.Find("acceleration");
		leftButt = GameObject.Find("left");
		rightButt = GameObject.Find("right");
		breakButt = GameObject.Find("break");
		camButt = GameObject.Find("cameraGUI");
		// Checkpoints are found by the name "cp" followed by their number, starting at 1.
		currCheckP = GameObject.Find("cp1");
		lap = 1;
		GameObject.Find("wrong").guiTexture.enabled = false;
		if(isPl())
		{
			fvAI = 1.5f;
		}
		else
		{
			fvAI = 0.7f;
		}
		// Position is frozen on Z until the race starts; Update clears every constraint each frame
		// once gmStart is set.
		rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
		
		// With maxCp 13 the last checkpoint is "cp13"; cpPassed holds one flag per checkpoint,
		// checkpoint n at index n - 1.
		maxChp = "cp" + maxCp;
		cpPassed = new bool[maxCp];
		
		masina = transform.FindChild("Sport Coupe").gameObject;
		
		roti[0]=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_FL").gameObject;
		roti[1]=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_FR").gameObject;
		roti[2]=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_RL").gameObject;
		roti[3]=transform.FindChild("Sport Coupe").FindChild("sportCoupe").FindChild("SCTire_RR").gameObject;
		
		// motoName is static, so the ContainsKey check keeps a later Start from adding the same
		// keys twice; every other case, including each non-player instance, clears the shared
		// finish list.
		if (name=="Player" && !motoName.ContainsKey(name))
		{
			motoName.Add(name,"Suzukipi");
			motoName.Add("Jonel","Kavas");
			motoName.Add("Bryo","Yama");
			motoName.Add("Samwheel","Kiwiki");
			motoName.Add("Nawmee","Anddada");
			motoName.Add("Maryuce","Speeda");
		}
		else
			listaFinala.Clear();
		
		// With BtnAction.chd set, steering comes from the accelerometer, so the left and right
		// buttons are hidden.
		if (BtnAction.chd)
		{
			leftButt.guiTexture.enabled = false;
			rightButt.guiTexture.enabled = false;
		}
		
		maxLap = PlayerPrefs.GetInt("laps");
		
		if(isPl())
		{
			// A "map" value of 2 hides the map and 1 shows it; any other value leaves it as the
			// scene has it.
			if(PlayerPrefs.GetInt("map")==2)
			{
				Harta.active=false;
				GameObject.Find("harta").guiTexture.enabled=false;
				GameObject.Find("map-holder").guiTexture.enabled=false;
				
			}
			else if (PlayerPrefs.GetInt("map")==1)
			{
				Harta.active=true;
				GameObject.Find("harta").guiTexture.enabled=true;
				GameObject.Find("map-holder").guiTexture.enabled=true;			
			}
		}
		
		//create car
		wheels = new WheelData[2];
		// wheelDrive picks the motorized wheels; the front collider gets maxSteerAngle and the
		// back gets 0, so the back never steers.
		bool frontMotor = (wheelDrive==JWheelDrive.Front || wheelDrive==JWheelDrive.All);
		bool backMotor = (wheelDrive==JWheelDrive.Back || wheelDrive==JWheelDrive.All);
		wheels[0] = SetWheelParams(wheelFront, axleFront, maxSteerAngle, frontMotor, axleFront.localPosition.y);
		wheels[1] = SetWheelParams(wheelBack, axlelBack, 0, backMotor, axlelBack.localPosition.y);
		
		//settings
		foreach (WheelData wheel in wheels) {
			// JointSpring and WheelFrictionCurve are structs, so each is copied, changed and
			// assigned back for the change to reach the collider.
			WheelCollider c = wheel.col;
			c.suspensionDistance = suspensionDistance;
			JointSpring j = c.suspensionSpring;
			j.spring = springs;
			j.damper = dampers;
			c.suspensionSpring = j;
			
			// When AutomaticWheelRadius is set, the radius measured in SetWheelParams is kept.
			if (!AutomaticWheelRadius)
				c.radius = wheelRadius;
			c.mass = wheelWeight;
			
			WheelFrictionCurve fl = c.forwardFriction;
			fl.asymptoteValue = 5000;
			fl.extremumSlip = 2;
			fl.asymptoteSlip = 20;
			fl.stiffness = stiffness;
			c.forwardFriction = fl;
			
			fl = c.sidewaysFriction;
			fl.asymptoteValue = 7500;
			fl.asymptoteSlip = 2;
			fl.stiffness = swyStiffness;
			c.sidewaysFriction = fl;
		}
		
		
		//set up audio source
		audioSource = GetComponent<AudioSource>();
		
		//check if there is a audiosource, we can still drive the car without engine noise
		if (audioSource == null) {
			Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");
		}
		
		if(isPl())
		{
			// Only the player instance collects the tagged traffic vehicles.
			autobuz = GameObject.FindGameObjectsWithTag("bus");
			pickup = GameObject.FindGameObjectsWithTag("pickup");
			sport = GameObject.FindGameObjectsWithTag("coupe");
		}
		
	}
	
	void setMaxSpeed()
	{
		// Keeps the player's highest speed in km/h in the static maxSpeed.
		if(isPl() && speed> maxSpeed)
		{
			maxSpeed = speed;
		}
	}
	
	bool isPl()
	{
		// Instances tell the player apart from opponents only by the object's name.
		return name=="Player";
	}
	
	/// <summary>
	/// Race statistics for the player, shared across instances and scenes because they are static.
	/// </summary>
	public static int lightAccidents = 0;
	public static int opponentColide = 0;
	public static int badAccidents = 0;
	public static int perf = 0;
	public static float maxSpeed = 0;
	
	void performanceAverage()
	{
		if(isPl())
		{
			// The score range falls by 10 per place, with first and second sharing the top: place
			// 1 or 2 gives 90 to 100, place 4 gives 70 to 80.
			perf = Mathf.CeilToInt(Random.Range((11-Mathf.Max(pozz, 2)) * 10, (11 - Mathf.Max(pozz, 2)) * 10 + 10));
		}
	}
	
	public void ShiftUp () {
		//if automatic we have to check if a delay hasnt passed.
		float time = Time.timeSinceLevelLoad;
		// Shifts are ignored until shiftDelay passes: 1 s after an upshift and 0.1 s after a
		// downshift. switchGear must be assigned, since it is read on every accepted shift.
		if (time < shiftDelay) { return; }
		
		if (currentGear < gears.Length-1) 
		{
			
			
			if(!switchGear.isPlaying)
				switchGear.audio.Play();
			
			currentGear++;
			shiftDelay = time + 1;
		}
	}
	
	void render()
	{
		// Hides parts of non-player cars by XZ distance to the player: everything beyond 50, only
		// the front wheel and axle between 30 and 50, leaving the rest as it was; all parts are
		// shown while time is stopped.
		if (name!="Player")
		{
		GameObject rf=transform.FindChild("Steer").FindChild("AxleFront").FindChild("WheelFront").gameObject;
		GameObject lf=transform.FindChild("Steer").FindChild("AxleFront").gameObject;
		GameObject lb=transform.FindChild("AxleBack").FindChild("WheelBack").gameObject;
		GameObject bd=transform.FindChild("Body").gameObject;
		
		if(Time.timeScale!=0)
		{
			if(normalDist(player)>50)
			{
				rf.renderer.enabled=false;
				lf.renderer.enabled=false;
				lb.renderer.enabled=false;
				bd.renderer.enabled=false;
			}
			else if (normalDist(player)>30)
			{
				rf.renderer.enabled=false;
				lf.renderer.enabled=false;
			}
			else
			{
				rf.renderer.enabled=true;
				lf.renderer.enabled=true;
				lb.renderer.enabled=true;
				bd.renderer.enabled=true;
			}
		}
		else
		{
			rf.renderer.enabled=true;
			lf.renderer.enabled=true;
			lb.renderer.enabled=true;
			bd.renderer.enabled=true;
		}
	}
	}
	
	void carRender()
	{
		
		// Same distance rule on the tires and body; between 30 and 50 only the tires are hidden
		// and the body keeps its last state, and nothing changes while time is stopped.
		if (name!="Player" && Time.timeScale!=0)
		{
		if(normalDist(player)>50)
		{
			roata_FL.renderer.enabled=false;
			roata_FR.renderer.enabled=false;
			roata_RL.renderer.enabled=false;
			roata_RR.renderer.enabled=false;
			mas.renderer.enabled=false;
		}
		else if (normalDist(player)>30)
		{
			roata_FL.renderer.enabled=false;
			roata_FR.renderer.enabled=false;
			roata_RL.renderer.enabled=false;
			roata_RR.renderer.enabled=false;
		}
		else
		{
			roata_FL.renderer.enabled=true;
			roata_FR.renderer.enabled=true;
			roata_RL.renderer.enabled=true;
			roata_RR.renderer.enabled=true;
			mas.renderer.enabled=true;
		}			
		}
	}
	
	public void ShiftDown () {
		//if automatic we have to check if a delay hasnt passed.
		float time = Time.timeSinceLevelLoad;
		if (time < shiftDelay) { return; }
		
		if (currentGear > 0) 
		{
			
					if(!switchGear.isPlaying)
				switchGear.audio.Play();
			
			currentGear--;
			shiftDelay = time + 0.1f;
		}
	}
	
	// Each physics step..
	void FixedUpdate () 
	{
		// Outside the Windows editor, with BtnAction.chd set, the player's steer is the device
		// tilt on X; Update repeats this every frame.
		if(Application.platform!=RuntimePlatform.WindowsEditor && name=="Player" && BtnAction.chd)
		{
			str=Input.acceleration.x;
			steer=str;
		}
	}
	
	void OnDrawGizmos () {
		
		// Drawn only in the editor while not playing; the matrix already applies the scale, so
		// shiftCentre is divided by it to land at the same place as the center of mass.
		if (!showNormalGizmos || Application.isPlaying) { return; }
		
		Matrix4x4 m = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		Gizmos.matrix = m;
		Gizmos.color = new Color(1,0,0,0.5f);
		Gizmos.DrawCube(Vector3.zero, new Vector3(0.5f,1f,2.5f));
		Gizmos.DrawSphere(shiftCentre/transform.lossyScale.x, 0.2f);
		
	}
	
	
	void OnTriggerExit(Collider cl)
	{
		// Trigger events count only after the race has started.
		if (gmStart)
		{
			if(cl.name=="gard")
			{
				intersecting=0;
			}
			else if(cl.name=="gard1")
			{
				intersecting=0;
			}
			
			else if(cl.name=="Terrain")
			{
				spreReset=false;
				timpReset=0;
			}
		}
	}
	
	//checking for entering gard named objects
	void OnTriggerEnter(Collider cl)
	{
		if (gmStart)
		{
			
			// A lap counts only when entering the last checkpoint with its flag set, and findNext
			// sets that flag only if every earlier flag was set in order; all flags are then
			// cleared for the next lap.
			if(cl.name==maxChp && cpPassed[maxCp-1])
			{
				lap++;
				resetBools();
			}
			
			//statistici - impact gard
			if(isPl())
			{
				// Barrier contacts count as light accidents and contacts with anything tagged
				// "Motor" as opponent collisions, both for the player only.
				if(cl.name=="gard" || cl.name=="gard1")
				{
					lightAccidents++;
				}
			}
			
			//statistici - impact vehicul
			if(isPl() && cl.tag=="Motor")
			{
				opponentColide++;
				
			}
			
			//pozitie intersectie
			if(cl.name=="gard")
			{
				intersecting=-1;
			}
			else if(cl.name=="gard1")
			{
				intersecting=1;
			}
			
			//pozitie offroad
			else if(cl.name=="NewCircuit")
			{
				terCol=false;
			}
			
		}
	}
	
	public string maxChp;
	
	float calculeazaDistanta(GameObject cpp)
	{
		// Distance in the XZ plane only, ignoring height; dx 3 and dz 4 give 5.
		return Mathf.Sqrt(Mathf.Pow(Mathf.Abs(transform.position.x-cpp.transform.position.x),2)+Mathf.Pow(Mathf.Abs(transform.position.z-cpp.transform.position.z),2));
	}
	
	float normalDist(GameObject cpp)
	{
		return Mathf.Sqrt(Mathf.Pow(Mathf.Abs(transform.position.x-cpp.transform.position.x),2)+Mathf.Pow(Mathf.Abs(transform.position.z-cpp.transform.position.z),2));
	}
	
	void findNext()
	{
		// A checkpoint counts as reached within 20 units; its number is read from the name after
		// "cp", so "cp7" gives 7.
		if(currDist<20)
		{
			nr=int.Parse(currCheckP.name.Substring(2));
			
			// nr still advances when the flag is not set, so a skipped checkpoint breaks the chain
			// and the lap is not counted.
			if (hasPrevious())
			{
				cpPassed[nr-1]=true;
			}
			
			// Wraps after the last checkpoint, maxCp. After this, nr points at the next checkpoint
			// to reach.
			if(nr<maxCp)
				nr++;
			else
				nr=1;
			
			//obstacle
			if(isPl())
				obstacle();
			
			currCheckP=GameObject.Find("cp"+nr);
		}
	}
	
	bool hasPrevious()
	{
		// Checkpoint 1 always qualifies; checkpoint n needs the flag of n - 1, at index n - 2.
		if (nr !=1)
		{
			if(cpPassed[nr-2])
			{
				return true;
			}
		}
		else
		{
			return true;
		}
		
		return false;
	}
	
	void resetBools()
	{
		for (int i=0;i<cpPassed.Length;i++)
		{
			cpPassed[i]=false;
		}
		
		
	}
	
	public GameObject currCheckP;
	public GameObject resetCheckP;
	public bool[] cpPassed;
	
	public int accidentCount=0;
	
	void refreshMoto()
	{
		// resetCheckP is the checkpoint before the current target, wrapping to the last one when
		// the target is checkpoint 1.
		if (nr != 1)
			resetCheckP = GameObject.Find("cp" + (nr - 1));
		else
			resetCheckP = GameObject.Find(maxChp);
		
		// A non-player car slower than 5 km/h after the first 5 s accumulates inc; past 6 it is
		// moved to resetCheckP once, and inc keeps its total across separate slow spells until
		// that respawn resets it.
		if (name != "Player" && speed< 5 && Time.timeSinceLevelLoad> 5)
		{
			inc += Time.deltaTime;
			
			if(inc>6 && speed<5 && resetat && !end())
			{
				transform.position=resetCheckP.transform.position;
				resetat=false;
				inc=0;
			}
		}
		
		// After too long off the track, the car is moved back once its speed drops below 10, and
		// the player's serious-accident count rises.
		if (mult && speed< 10)
		{
			if(isPl())
				badAccidents++;
			
			transform.position=resetCheckP.transform.position;
			mult = false;
		}
	}
	
	bool end()
	{
		// With maxLap 3 this is true at lap 4.
		return lap == maxLap + 1;
	}
	
	void gamePause()
	{
		// Only stops time; nothing in this class sets timeScale back.
		if (isPause)
		{
			Time.timeScale = 0;
		}
	}
	
	void Update ()
	{	
		// Rendering, pause and lap display run every frame; driving and race bookkeeping run only
		// after gmStart.
		carRender();
		gamePause();
		showLaps();
		
		if(gmStart)
		{
			carFix();
			
			repeat = true;
			fromFixed();
			updateCollider();
			displayTime();
			setMaxSpeed();
			
			if(!end())
				timeRace+=Time.deltaTime; //permite timpul curse
			
			rigidbody.constraints=RigidbodyConstraints.None;
			
			// Velocity in m/s converted to km/h: 10 m/s gives 36.
			speed = rigidbody.velocity.magnitude * 3.6f;
			
			if(speed >30)
			{
				resetat=true;
			}
			
			if(name=="Player")
			{
				if(Application.platform!=RuntimePlatform.WindowsEditor && BtnAction.chd)
				{
					str=Input.acceleration.x;
					steer=str;
				}
				
				if(!end())
				{
					
					foreach (Touch touch in Input.touches)
					{
						// Each touch is tested against the buttons in order, and only the first
						// one it hits acts; the throttle closes about a tenth of the gap to 1 per
						// frame at 100 fps.
						if (accelButt.guiTexture.HitTest(touch.position)  )
						{
							accel = Mathf.Lerp( accel, 1, Time.deltaTime*10);
							if(speed>2)
								brake=false;
							
							if(touch.phase==TouchPhase.Ended)
							{
								accel=0;
								wantedRPM=0;
							}
							
						}
						
						else if (leftButt.guiTexture.HitTest(touch.position)  )
						{
							// Steering eases at a rate of deltaTime, so at 50 fps it closes 2% of
							// the gap to full lock each frame, and lifting the finger snaps it
							// back to 0.
							steer = Mathf.Lerp( steer, -1, Time.deltaTime);
							if(touch.phase==TouchPhase.Ended)
							{
								steer=0;
							}
						}
						else if (rightButt.guiTexture.HitTest(touch.position) )
						{
							steer = Mathf.Lerp( steer, 1, Time.deltaTime);
							
							if(touch.phase==TouchPhase.Ended)
							{
								steer=0;
							}
						}
						
						else if (breakButt.guiTexture.HitTest(touch.position)  )
						{
							brake=true;
							// At a standstill, the brake button backs the bike up by moving it
							// directly and turning it with the steering, by a step scaled from the
							// 0.02 s physics step to the frame's time.
							if(speed<1)
							{
								brake=false;
								
								accel = Mathf.Lerp( accel, -1, Time.deltaTime);
								
								currentGear=0;
								// This speed lasts only for the rest of the frame; Update
								// recomputes it from the velocity next frame.
								speed=30;
								
								transform.Translate(0,0,-0.06f*Time.deltaTime/Time.fixedDeltaTime);
								
								transform.Rotate(0,-steer*2*Time.deltaTime/Time.fixedDeltaTime,0);
								
							}
							
							if(touch.phase==TouchPhase.Ended)
							{
								brake=false;
							}
							
						}
						
						else if (camButt.guiTexture.HitTest(touch.position)  )
						{
							if(odata)
							{
								odata=false;
								MotorCamera.c_char=true;
							}
							if(touch.phase==TouchPhase.Ended)
							{
								
								MotorCamera.c_char=false;
								odata=true;
							}
						}
					}
					
					
					
					if(Application.platform==RuntimePlatform.WindowsEditor)
					{
						if(Input.GetAxis("Vertical")!=0 && isPl())
						{
							// With the axis held the throttle settles where a = 0.5 * (a + (10 -
							// a) * dt); at dt 0.02 that is about 0.196, since 0.5 * (0.196 + 9.804
							// * 0.02) = 0.196.
							accel = 0.5f *  Mathf.Lerp( accel, 10, Time.deltaTime);
						}
						else
						{
							accel = Mathf.Lerp( accel, 0, Time.deltaTime);
						}
						
						
					}
				}
			}
			else
			{
				// Opponents always ease toward fvAI, closing deltaTime of the gap each frame.
				accel = Mathf.Lerp(accel, fvAI ,  Time.deltaTime);
			}
			
			terrainTime();
		}
		
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			// In the editor the player's steer is assigned only while the axis is nonzero, so it
			// keeps its last value once the axis returns to 0; opponents steer from intersecting
			// on every platform.
			if(Input.GetAxis("Horizontal")!=0)
			{
				
				if(isPl() )
				{
					steer = Input.GetAxis("Horizontal");
				}
				else
					steer = intersecting * 0.65f;
			}
			
			else
				if(!isPl() )
			{
				steer = intersecting * 0.65f;
			}
		}
		//func steerare
		else if(!isPl() )
		{
			steer = intersecting * 0.65f;
		}
		
	}
	
	void terrainTime()
	{
		if(Time.timeSinceLevelLoad>5)
		{
			//if on offroad and driving
			if(terCol && accel>0)
			{
				
				// Offroad time must run without a break: any frame off terCol or without throttle
				// sets the count back to 0.
				countTer+=Time.deltaTime;
				
				//constrols how long you can cheat
				if(countTer>5)
				{
					mult = true;
					countTer = 0;
				}
				
				
			}
			//if parked or stopped reset the timing
			else
			{
				countTer=0;
			}
			
		}
	}
	
	void finishRace()
	{
		// Runs every frame once finished: the performance score is redrawn each time, the finish
		// list ignores repeats, and full braking with zero throttle stops the car.
		if(end())
		{
			performanceAverage();
			
			addToFinishList();
			
			if(name=="Player")
				changeViewEnd(); //look at the end of the race
			
			accel = 0; //stop when finisheed
			speed = 0;
			brake = true;//incetineste//
			
			
			
		}
	}
	
	void changeViewEnd()
	{
		GameObject mc = GameObject.Find("Main Camera");
		GameObject view = GameObject.Find("viewEnd");
		MotorCamera c = mc.GetComponent<MotorCamera>();
		// Points the main camera's MotorCamera at the "viewEnd" object.
		c.target = view.transform;
	}
	
	float formula(float d)
	{
		// Lower is better: each lap remaining weighs 1000000, each checkpoint step 5000, plus the
		// distance. With maxLap 3, lap 1, nr 5 and d 12 the score is 3000000 + 45000 + 12 =
		// 3045012.
		return 1000000*(maxLap+1-lap)+5000*(14-nr)+d;
	}
	
	int getIndexOfPlayer()
	{
		// Returns 1 when the player leads the current standings, otherwise 2.
		return listaCurenta[0]=="Player"?1:2;
	}
	
	/// <summary>
	/// This is the distance on the XZ plane to the last checkpoint, compared against the 20 units
	/// within which findNext takes it. It finds that checkpoint by name on every call.
	/// </summary>
	bool exceptie()
	{
		return Mathf.Sqrt(Mathf.Pow(Mathf.Abs(transform.position.x-GameObject.Find(maxChp).transform.position.x),2)+Mathf.Pow(Mathf.Abs(transform.position.z-GameObject.Find(maxChp).transform.position.z),2))>20;
	}
	
	void wrongWay()
	{
		
		// The score is sampled into oldPos once every 300 calls. incr starts at 299, so the first
		// sample is taken on the first call.
		if ((incr += 1) % 300 == 0)
		{
			oldPos = formDist;
		}
		
		// backDist above 3 means the score has grown since the last sample, so the player is
		// moving away from the next checkpoint.
		backDist = formDist - oldPos;
		if (backDist > 3)
		{
			if(exceptie()  && !frontWheel.runDontShow)
				GameObject.Find("wrong").guiTexture.enabled=true;
		}
		else
		{
			GameObject.Find("wrong").guiTexture.enabled=false;
		}
	}
	
	public static string[] listaCurenta= new string[11];
	
	void creazaListaDist(string nume)
	{
		// Adds one line per racer to the shared distance text, "---" for the player.
		distantaCurr+=nume=="Player"? "---\n" :  getDistByName(nume)+"\n";
	}
	
	float getDistByName(string nume)
	{
		// The player's score minus this racer's, rounded up; positive when this racer has the
		// lower score and so is ahead.
		float ds = Mathf.CeilToInt( -GameObject.Find(nume).GetComponent<MotorControl>().formDist+ player.GetComponent<MotorControl>().formDist);
		
		// The bounds widen with the size of the gap, behind or ahead. For ds = 300 they are ±221,
		// giving 221, and for ds = -300 they are ±221 too, giving -221.
		ds = Mathf.Clamp(ds, (-200 - Mathf.Abs(ds)*0.07f), (200 + Mathf.Abs(ds)*0.07f));
		
		return ds;
	}
	
	void addToFinishList()
	{
		
		afisareListaFinala();
		
		// The player is recorded under the name saved in PlayerPrefs "name", and Contains keeps
		// each racer from being added twice.
		if(!listaFinala.Contains(name=="Player"? PlayerPrefs.GetString("name") : name))
		{
			if(name!="Player")
				listaFinala.Add(name);
			else
			{
				listaFinala.Add(PlayerPrefs.GetString("name"));
				
				// When the player finishes in the first two places, setOther2 adds the next
				// standings entries straight away.
				if(pozz<3)
					setOther2(getIndexOfPlayer());
			}
		}
	}
	
	void afisareListaFinala()
	{
		// Prints the finish list once it has more than five entries; arata is static, so this
		// happens at most once until it is set back to true.
		if(listaFinala.Count>5 && arata)
		{
			for (int x = 0; x < listaFinala.Count; x++)
			{
				print(listaFinala.ElementAt(x));
			}
			
			arata = false;
		}
	}
	
	void setOther2(int index)
	{
		
		// From index 2 only the entry at standings position 3 is added; from index 1, positions 2
		// and 3.
		if(index==2)
		{
			listaFinala.Add(listaCurenta[2]);
		}
		else if(index==1)
		{
			listaFinala.Add(listaCurenta[1]);
			listaFinala.Add(listaCurenta[2]);
		}
		
		capat=true;
	}
	
	/// <summary>
	/// The player's place in the standings, updated in fromFixed until the player finishes.
	/// </summary>
	public static int pozz=0;
	
	public static string distantaCurr = string.Empty;
	
	public static string lista = string.Empty;
	public static bool arata = true;
	public static bool fnl=false;
	
	
	
	public static bool isPause = false;
	public static bool gmStart = false;
	
	/// <summary>
	/// Score per object name from formula, written by every instance each frame and sorted
	/// ascending for the standings.
	/// </summary>
	public static Dictionary<string, float> pozitie = new Dictionary<string, float>();
	public static Dictionary<string, string> motoName = new Dictionary<string, string>();
	
	
	
	
	void fromFixed()
	{
		// Distance to the current target is measured before findNext may advance it.
		currDist = calculeazaDistanta(currCheckP);
		
		findNext();
		
		formDist = formula(currDist);
		
		if (pozitie.ContainsKey(name))
		{
			pozitie[name] = formDist;
		}
		else
		{
			pozitie.Add(name, formDist);
		}
		
		// Standings are rebuilt only when the bike is more than 20 units from the last checkpoint.
		// Within them findNext has already wrapped nr to 1 before the lap counts, and the score jumps.
		if(exceptie())
		{
			//facem ordonare si sortare in ordine crescatoare
			//ascending
			IOrderedEnumerable<KeyValuePair<string, float>> list = pozitie.OrderBy(pair => pair.Value);
			
			//pozitionarea corecta in clasament
			if(name=="Player")
			{
				// i is the 1-based place, and listaCurenta stores the name at index i - 1.
				int i = 0 ;
				
				lista = string.Empty;
				distantaCurr = string.Empty;
				
				foreach (KeyValuePair<string, float> kvp in list)
				{
					i ++;
					
					if (kvp.Key == "Player")
					{
						if(!end())
						{
							pozz=i;
							lista = lista + i + "      "+ PlayerPrefs.GetString("name") +"\n";
						}
					}
					else
					{
						lista = lista + i + "      "+ kvp.Key+ "\n";
					}
					
					//distances
					listaCurenta[i-1]=kvp.Key;
					creazaListaDist(kvp.Key);
					
				}
			}
		}
		
		if(name=="Player" && end())
		{
			// Defaults to 4 s, after which the "End" level loads and the static race and pause
			// flags are cleared.
			cn-=Time.deltaTime; //asteapta pana incarca scena de final
			
			if(cn<0)
			{
				Application.LoadLevel("End");
				gmStart=false;
				isPause=false;
			}
		}
		
		finishRace();//function to finish race
		
		//checking for wrong way
		if(name=="Player")
			wrongWay();
		
		rigidbody.centerOfMass = shiftCentre;
	
	
		
		steer2 = Mathf.LerpAngle(steer2, steer * maxSteerAngle, Time.deltaTime*10.0f);
		
		if(bikeSteer)
			bikeSteer.localEulerAngles = new Vector3(-26.5f, wheels[0].col.steerAngle, 0);
		
		Vector3 ea = transform.eulerAngles;
		// The body leans with steering, scaled by speed up to 100 km/h: steer2 20, maxTurn 1 and
		// speed 50 give a target of -10 degrees, closing 10% of the gap per frame.
		ea.z = Mathf.LerpAngle(ea.z, -steer2 * maxTurn * Mathf.Clamp(speed / 100,0,1), 0.1f);
		transform.eulerAngles = ea;
		
		// Gear 1 drops to 0 when reversing below 1 km/h, gear 0 returns to 1 on throttle below 5
		// km/h; otherwise it shifts up above shiftUpRPM under throttle without the brake, and down
		// below shiftDownRPM above gear 1.
		if (automatic) {
			if (currentGear == 1 && accel < 0) {
				if (speed < 1) { ShiftDown(); }
				} else if (currentGear == 0 && accel > 0) {
					if (speed < 5) { ShiftUp(); }
				} else if (motorRPM > shiftUpRPM && accel > 0 && !brake) {	//shift gear based on RPM
					ShiftUp();
			} else if (motorRPM < shiftDownRPM && currentGear > 1) {
				ShiftDown();
			}
		}
		
		// In gear 2 at full throttle z becomes -(1 / 2) / 3, about -0.167; in gear 0 at accel -1
		// it is 0.2.
		if(currentGear == 0){ shiftCentre.z = -accel/5f; }else{ shiftCentre.z = -(accel/currentGear)/3; }
		
		if (isPl())
		{
			if (accel != 0)
			{
				// The player's target grows by 2000 per frame while the throttle is nonzero, until
				// a brake or a released throttle button sets it to 0; opponents follow w = 88 +
				// 0.9w, which settles at 880.
				wantedRPM = 2000 + wantedRPM;
			}
		}
		else
		{
			wantedRPM = 88 + wantedRPM * 0.9f;
		}
		
		float wheelRPM = 0;
		
		int motorizedWheels=0;
		bool grounded = false;
		
		int iter = 0;
		
		foreach (WheelData d in wheels) {
			
			WheelCollider col = d.col;
			WheelHit wheelHit;
			
			if (d.motor) {
				
				// Braking in gear 1, the driven wheel counts as accel * idleRPM, so full throttle
				// gives 500, and the center of mass swings between -0.5 and 0.5 on z.
				if (brake && currentGear == 1) {
					
					wheelRPM += accel * idleRPM;
					
					if (wheelRPM > 1) {
						shiftCentre.z = Mathf.PingPong(Time.time * (accel*10), 1) - 0.5f;
					}
					else
					{
						shiftCentre.z = 0;
					}
				} else  {
					wheelRPM +=col.rpm;
				}
				
				motorizedWheels++;
			}
			
			//Control braking
			if (brake || accel < 0) {
				
				// Reverse throttle brakes both wheels, the brake button only the back one;
				// wantedRPM 0 also makes the torque loop cut motor torque.
				if (accel < 0 || (brake  && d == wheels[1])) {
					
						if (brake && accel > 0)
					{
						brackF = Mathf.Lerp(brackF, 10, accel * Time.deltaTime);
					}
						else
				{
						brackF = Mathf.Lerp(brackF, 5 , 0.2f * Time.deltaTime);
				}
						
					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					d.rotation = curRotation;
					
				}
			} else {
				
				// With no throttle a 200 brake torque slows the coasting wheel; with throttle it
				// is 1.
				col.brakeTorque = accel == 0? 200 : 1;
				
				// brackF drifts toward 1 above 20 km/h, 3 between 1 and 20, and 0 below 1.
				if(speed>1)
				{
					if(speed>20)
					{
						brackF = Mathf.Lerp(brackF, 1 , 0.01f);
					}
					else
						brackF = Mathf.Lerp(brackF, 3 , 0.01f);
				}
				else
				{
					brackF = Mathf.Lerp(brackF, 0, 0.01f);
				}
				
				curRotation = d.rotation ;
			}
			
			// rpm * 360 / 60 is degrees per second. For example, 600 rpm gives 3600°/s, which is
			// 72° over a 0.02 s frame.
			d.rotation = Mathf.Repeat(d.rotation + Time.deltaTime * col.rpm * 360.0f / 60.0f, 360.0f);
			d.transform.localRotation = Quaternion.Euler(d.rotation, 0, 0);
			Vector3 axlePos = d.axle.localPosition;
			
			if (col.GetGroundHit(out wheelHit))
			{
				
				if (brakeParticle)
				{
					// Emitters are created on first ground contact, parented to the car and given
					// the brake sound.
					if ( Particle[iter] == null)
					{
						Particle[iter] = Instantiate(brakeParticle, d.transform.position, Quaternion.identity) as GameObject;
						Particle[iter].name = "WheelParticle";
						Particle[iter].transform.parent = transform;
						Particle[iter].AddComponent<AudioSource>().clip = brakeSound;
					}
					
					
					ParticleEmitter emitter = Particle[iter].GetComponent<ParticleEmitter>();
					
					// Skids show above 10 km/h in gears above 0: on the back wheel when braking or
					// brackF exceeds 3, on both when accel is negative. Volume is speed / 25, so
					// 12.5 km/h gives 0.5.
					if(brake || brackF>3 || accel<0)
					{
						if (speed > 10 && currentGear>0)
						{
							
							
							if(accel<0 || ((brake || brackF>3)  && d==wheels[1]) )
							{
								if (!Particle[iter].audio.isPlaying)
								{
									Particle[iter].audio.Play();
								}
								
								emitter.emit = true;
								Particle[iter].audio.volume = Mathf.Clamp(speed / 25, 0, 1);
							}
						}
						else
						{
							emitter.emit = false;
							Particle[iter].audio.volume = Mathf.Lerp(Particle[iter].audio.volume, 0, 0.1f);
						}
					}
					else
					{
						emitter.emit = false;
						Particle[iter].audio.volume = Mathf.Lerp(Particle[iter].audio.volume, 0, 0.1f);
					}
				}
				
				// The axle is moved by the gap between the wheel's bottom and the contact point,
				// then clamped so it never rises above its starting height.
				axlePos.y -= Vector3.Dot(d.transform.position - wheelHit.point,Vector3.up / transform.lossyScale.x) - col.radius ;
				axlePos.y = Mathf.Clamp(axlePos.y, -10, d.curY);
				
				grounded = grounded || d.motor;
				
				// Angular drag and groundHit follow each wheel in turn, so after the loop they
				// reflect the back wheel.
				rigidbody.angularDrag=10;
				
				groundHit = true;
			}
			else
			{
				groundHit = false;
				
				rigidbody.angularDrag=0;
				
				if(Particle[iter]!=null)
				{
					ParticleEmitter emitter = Particle[iter].GetComponent<ParticleEmitter>();
					emitter.emit = false;
				}
				
				// In the air the axle hangs at its start height minus the suspension travel.
				axlePos.y = d.startPos.y - suspensionDistance;
			}
			iter++;
			d.axle.localPosition = axlePos;
			
		}
		
		if (motorizedWheels > 1) {
			wheelRPM = wheelRPM / motorizedWheels;
		}
		
		if(!isPl()){
			// Opponents settle at |wheelRPM * ratio|; the player's smaller weight settles at 0.05
			// / 0.065, about 77% of it. Wheel 300 rpm in gear 2 (ratio 6) gives 1800 and about
			// 1385. Above 5500 it drops to 5200.
			motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(wheelRPM * gears[currentGear]);
			if(motorRPM > 5500){ motorRPM = 5200; }
		}else{
			motorRPM = 0.935f * motorRPM + 0.05f * Mathf.Abs(wheelRPM * gears[currentGear]);
			if(motorRPM > 5500){ motorRPM = 5200; }
		}
		
		//calculate gear efficiency statistic effect
		int tableIndex = (int)(motorRPM / efficiencyTableStep);
		if(tableIndex >= efficiencyTable.Length){ tableIndex = efficiencyTable.Length-1; }
		if(tableIndex < 0){ tableIndex = 0; }
		float tqTab = torque * gears[currentGear] * efficiencyTable[tableIndex];
		
		
		// apply torque to motor
		foreach (WheelData d in wheels) {
			WheelCollider col = d.col;
			
			if (d.motor) {
				
				// Torque is cut once the wheel spins faster than the target; otherwise it moves
				// 10% per frame toward tqTab, and while braking it stays as it was.
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM)) {
					col.motorTorque = 0;
				} else {
					
					if (!brake) { col.motorTorque = col.motorTorque *0.9f + tqTab * 0.1f; }
					
				}
			}
			
			if(brake){
				// While braking, the angle eases toward full lock; the back wheel's maxSteer of 0
				// keeps it straight.
				col.steerAngle = Mathf.Lerp(col.steerAngle, steer * d.maxSteer, 0.1f);
				
			}
			else
			{
				// Steering narrows with speed: 90 km/h at scale 1 with maxSteerAngle 30 gives s =
				// 3, so the front wheel turns at most 10 degrees.
				float s = Mathf.Clamp(speed / transform.lossyScale.x / maxSteerAngle, 1, maxSteerAngle);
				col.steerAngle = (steer * (d.maxSteer/s));
			}
			
		}
		
		
		
		//update sound
		if(audioSource!=null)
		{
			audioSource.pitch = Mathf.Clamp(1 + (motorRPM - idleRPM) / (shiftUpRPM - idleRPM), 1, 10);
			// Volume rises by 0.02 per frame up to 1.
			audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1, 0.02f);
		}
	}
	
	void obstacle()
	{
		// Acts only for odd checkpoint numbers from 5 up; nr 5 uses index 1 and nr 13 index 5.
		if(nr/2>1 &&  nr%2==1)
		{
			xObs=xs[((nr-1)/2)-1];
			zObs=zs[((nr-1)/2)-1];
			
			Vector3 vn = new Vector3(xObs, 0.3f, zObs);
			
			print(string.Empty+nr);
			
			obstacol.transform.position=vn;
		}
		
	}
	
	//tilts the body with the steering and spins the wheels
	void carFix()
	{
		// The body model yaws by -3 * steer and rolls by -2 * steer minus the root's roll; the
		// tires spin by speed * 0.15 degrees per frame, 15 at 100 km/h.
		float horizFix = -steer*3;
		
		float vertFix = -steer*2 - transform.localEulerAngles.z;
		rotiX+=speed*0.15f;//esantionul pentru efectul de rotatie a rotilor
		Vector3 rota = new Vector3(rotiX,0, 0);
		
		Vector3 masinaRotatio= new Vector3(0, horizFix, vertFix);
		
		masina.transform.localEulerAngles= masinaRotatio;
		
		for (int i =0 ;i<roti.Length ;i++)
		{
			roti[i].transform.localEulerAngles= rota;
		}
		
	}
	
	//function to display current time
	void displayTime()
	{
		if (name=="Player")
		{
			
			// The time is rounded to the thousandth, then the whole seconds are rounded down, and
			// the fraction shown is the time past the whole second. For example, 65.25 s becomes
			// minute 1, second 5, fraction "250", which displays as "1:05.250", and 7.99999 s
			// displays as "0:08.000".
			float t = Mathf.Round(timeRace*1000)/1000;
			int mins = Mathf.FloorToInt(t) / 60;
			int secs = Mathf.FloorToInt(t) - mins*60;
			
			float fl = -t + secs;
			
			string fls = fl.ToString("F4");
			
			fls= fls.Substring(fls.IndexOf(".")+1,3);
			
			string timeDisp;
			if (secs<10)
				timeDisp = string.Empty+mins + ":" + "0"+secs;
			else
				timeDisp = string.Empty+mins + ":" + secs;
			
			timeDisp = timeDisp +"." + fls ;
			
			// The formatted time goes into the "myTime" text object.
			GameObject.Find("myTime").guiText.text=timeDisp;
		}
	}
	
	void showLaps()
	{
		if (name=="Player")
		{
			
			// Shows the current lap and the lap count on screen for the player.
			GameObject.Find("currLap").guiText.text=string.Empty+lap;
			GameObject.Find("maxLap").guiText.text=string.Empty+maxLap;
		}
	}
	
	void updateCollider()
	{
		// The box's depth is 78 on nine calls out of ten and 0 on every tenth, counted by
		// increment.
		BoxCollider box= collider as BoxCollider;
		
		Vector3 vec= box.size;
		
		increment ++;
		
		if (increment ==10)
		{
			vec.z=0;
			increment=0;
		}
		else
			vec.z=78;
		if (box != null)
		{
			box.size=vec;	
		}
	}
	
	/// <summary>
	/// Race time in seconds, advanced in Update until the race ends and shown by displayTime.
	/// </summary>
	public float timeRace = 0;
	
	/// <summary>
	/// Selects which wheels are driven when Start builds the wheels.
	/// </summary>
	public JWheelDrive wheelDrive;
	
	[HideInInspector]
	public bool groundHit = false;
	
}

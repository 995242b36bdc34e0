/*
 * Drives a wheel-collider car from input flags held in statics on other scripts, and runs its
 * level flow. Each physics step FixedUpdate reads the multitouch and steerworking statics and
 * derives engine rpm from the front wheels. It then lets shiftgears pick a gear, sets motor torque
 * for accelerate, reverse or brake, and steers the front wheels. It also publishes the driver
 * position, the car rotation and the level number in statics. OnCollisionEnter sets the fail or
 * complete state that loads a scene, and a held mouse button can pause the game.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : MonoBehaviour {
	
	public WheelCollider frontleft;
	public WheelCollider frontright;
	public WheelCollider rearleft;
	public WheelCollider rearright;
	public float  steerstrength=30.0f;
	float engtorque= 250.0f;
	public float speed;
	/// <summary>
	/// Indexed by currentgear in every torque formula, so it must hold at least one non-zero ratio
	/// and currentgear must stay a valid index.
	/// </summary>
	public float[] gearratio;
	public int currentgear;
	float engrpm;
	public float maxengrpm=3000;
	public float minengrpm=1000;
	float mass=1000.0f;
	public Transform com;
	bool isaccelarate = false;
	bool isbrake;
	float steeringangle=0.0f;
	bool isreverse;
	bool levelfail=false;
	bool levelcomplete=false;
	GameObject driver;
	string Gearvalue;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	 [HideInInspector]
		public static float timeseconds;
	public static int currentlevel;
	string levelname;
	Vector3 pausePos=new Vector3(0.21f,0.3f,1.0f);

	GUITexture pausebg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	public static int camview = 1;
	GUITexture pausesymbol;
	public Texture2D camsymbol;
	public static GameObject HelpPop;




	void Awake()
	{
		pausesymbol=GameObject.Find("pause").guiTexture;
		pausesymbol.pixelInset=new Rect(0f,0f, Screen.width/12,Screen.width/12);
		pausebg=GameObject.Find("pausescreen").guiTexture;
		pausebg.pixelInset=new Rect(0f,0f, Screen.width/1.9f,Screen.height/2.0f);
		pausebg.gameObject.SetActive(false);
		HelpPop=GameObject.Find("HelpPop");

	}

    void Start()
    {
		rigidbody.centerOfMass=rigidbody.centerOfMass+new Vector3(0,-1.5f,0);
   }

	void FixedUpdate () {

		slipForwardFriction=0.05f;
		slipSidewayFriction=0.022f;
		myForwardFriction =  frontleft.forwardFriction.stiffness;
		mySidewayFriction = frontleft.sidewaysFriction.stiffness;
		isaccelarate=multitouch.accelG;
		isbrake=multitouch.deAccelG;
		steeringangle=steerworking.wheelAngle;
		isreverse=multitouch.gearG;
				print("isaccc"+isaccelarate);
				print("isbrake"+isbrake);
				// Adds a force of ten times gravity every step; with the default force mode its
				// effect on acceleration shrinks as the body's mass grows.
				rigidbody.AddForce(Physics.gravity *10);
	// Average front wheel rpm times the gear ratio, e.g. 500 and 700 rpm in a gear of ratio 4
	// gives 600 * 4 = 2400.
	engrpm=(frontleft.rpm+frontright.rpm)/2*gearratio[currentgear];
		shiftgears();
		
		
	
		if(isaccelarate)
			
		{
			  if(isreverse)
				{
					// Reverse torque is negative and halved on the rear axle, e.g. ratio 2 gives
					// 250 / 2 * -0.1 = -12.5 per front wheel and -6.25 per rear wheel.
					accel=-0.1f;
					frontleft.motorTorque=engtorque/gearratio[currentgear]*accel;
					frontright.motorTorque=engtorque/gearratio[currentgear]*accel;   
				rearleft.motorTorque=engtorque/gearratio[currentgear]*accel/2;
				rearright.motorTorque=engtorque/gearratio[currentgear]*accel/2;   
				}
			else
			{
				// Forward drive gives the front wheels only the raw 0.25 as torque, while each
				// rear wheel gets 250 / ratio * 0.25 / 2, e.g. 15.625 at ratio 2.
				accel =0.25f;
				frontleft.motorTorque=accel;
				frontright.motorTorque=accel;   
				rearleft.motorTorque=engtorque/gearratio[currentgear]*accel/2;
				rearright.motorTorque=engtorque/gearratio[currentgear]*accel/2;   


			}
		

			
		
		
		}
		else if(isbrake&&accel>=0)
		{
			// Braking only while accel is not negative: each step removes a tenth of it, e.g. 0.25
			// becomes 0.225, and the wheels' torque follows it down.
			accel=accel-accel/10;
			frontleft.motorTorque=accel;
			frontright.motorTorque=accel;
			rearleft.motorTorque=engtorque/gearratio[currentgear]*accel/2;
			rearright.motorTorque=engtorque/gearratio[currentgear]*accel/2;

		
		}
		else
		
		{	if(!isbrake&&!isaccelarate)
			rigidbody.velocity=Vector3.zero;
		}
		
		// The touch wheel at its full 400 degrees (negative clockwise) steers as far as an arrow.
		frontleft.steerAngle=steerstrength*(Input.GetAxis("Horizontal")-steeringangle/400);
		frontright.steerAngle=steerstrength*(Input.GetAxis("Horizontal")-steeringangle/400);		
				driver=GameObject.Find("Driverpositionnew");
		 		drivepos=	driver.transform.position;
		driverrotation=transform.rotation;
				
		
				
				levelname=Application.loadedLevelName;
				print("levelname"+levelname);
				// Everything after the first five characters of the scene name must be an integer,
				// e.g. a scene named level7 gives 7; a shorter name or a non-numeric rest throws.
				string levelid=levelname.Substring(5);
				currentlevel=int.Parse(levelid);
				print("level :: "+currentlevel);
				  

		// levelcomplete is only set in OnCollisionEnter, so the complete scene loads on the
		// physics step after reaching the destination, and only if no obstacle was hit first.
		if(levelfail ==false&& levelcomplete == true )
		{

				Application.LoadLevel("levelcomplete");
		}

		
		if (Input.GetMouseButton(0))
		{
			MovementControl( Input.mousePosition );
		}


	}
	 
	 
	 
	 
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "obstacle")
		{
			
			
			print("Level fail");
			levelfail=true;
			Application.LoadLevel("levelfail");
			
			print("collie"+col.gameObject);
			
		}
		if(col.gameObject.name =="Destination" )
		{
          levelcomplete=true;
			print("Level clear");
		}
	}
	
	
	
	void MovementControl(Vector2 position)
	{
		// Pausing sets timeScale to 0, which also halts physics steps and with them FixedUpdate.
		if(pausesymbol.GetScreenRect().Contains( position))
		{
			pausebg.gameObject.SetActive(true);
			Time.timeScale=0;
		
		}
		// Wheel rpm turned into a speed figure, e.g. radius 0.5 and 100 rpm give 6 * 0.5 * 100 *
		// 60 / 1000 = 18; negative rpm gives a negative value that ReverseSlip treats as
		// reversing.
		currentspeed=6f*frontleft.radius*frontleft.rpm*60/1000;
		
		ReverseSlip();
		
		
	}


	void OnGUI()
	{
		GUIStyle buttonStyle= new GUIStyle();
		buttonStyle.padding=new RectOffset(0,0,0,0);
	
	if(GUI.Button(new Rect(Screen.width/16,Screen.height/16,Screen.width/8,Screen.height/8),camsymbol,buttonStyle))
			{
				if(camview<3)
				camview++;
				else
				{
					camview=1;
				}
			}

		GUI.Label(new Rect(Screen.width/3,Screen.height/32,Screen.width/4,Screen.height/4), string.Empty+camview);
				}

	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}
	/// <summary>
	/// Upshift takes the lowest-index ratio keeping front-left rpm times ratio below maxengrpm;
	/// downshift takes the highest-index ratio giving more than minengrpm; if none qualifies the
	/// gear stays. E.g. rpm 500, ratios {4, 3, 2}: downshift tries 2 (1000, not above 1000), then 3
	/// (1500), giving gear 1.
	/// </summary>
	void shiftgears()
	{
		if(engrpm >=maxengrpm )
		{
			int gearup=currentgear;
			for(int i=0;i<gearratio.Length;i++)
			{
				if(frontleft.rpm*gearratio[i]<maxengrpm)
				{
					gearup=i;
					break;
				}
		}
			currentgear=gearup;
		}
		if(engrpm <=minengrpm)
		{
			appropriategear=currentgear;
			for(int i= gearratio.Length-1; i>=0;i--)
			{
				if(frontleft.rpm* gearratio[i]>minengrpm)
				{appropriategear=i;
					break;
				}
			}
			currentgear=appropriategear;
		}
	}
	
	private int appropriategear;
	float currentspeed;
	float accel;
	
	private float slipForwardFriction;
	private float slipSidewayFriction;
	private float myForwardFriction;
	private float mySidewayFriction;
	/// <summary>
	/// Picks the low slip friction while currentspeed is negative, otherwise the stiffness sampled
	/// from the front-left wheel in FixedUpdate; currentspeed changes only in MovementControl.
	/// </summary>
	private void ReverseSlip()
	{	
		
		if(currentspeed <0)
		{
			SetFrontSlip(slipForwardFriction,slipSidewayFriction);
		}
		else
		{
			SetFrontSlip( myForwardFriction, mySidewayFriction);
		}
	}
	private void SetRearSlip(float currentForwardFriction,float currentSidewayFriction)
	{	
		
		float rearLeftForwardStiffness= rearleft.forwardFriction.stiffness;	
		float rearRightForwardStiffness= rearright.forwardFriction.stiffness;
		//Sidway stiffn
		float rearLeftSidewaysStiffness= rearleft.sidewaysFriction.stiffness;	
		float rearRightSidewaysStiffness= rearright.sidewaysFriction.stiffness;
		
		
		// Only local copies are assigned; WheelFrictionCurve is a struct, so the wheel colliders
		// themselves are not changed.
		rearLeftForwardStiffness=currentForwardFriction;	
		rearRightForwardStiffness=currentForwardFriction;
		
		rearLeftSidewaysStiffness=currentSidewayFriction;
		rearRightSidewaysStiffness=currentSidewayFriction;
		
	}
	private void SetFrontSlip(float currentForwardFriction,float currentSidewayFriction)
	{	
		
		
		
		float frontLeftForwardStiffness= frontleft.forwardFriction.stiffness;	
		float frontRightForwardStiffness= frontright.forwardFriction.stiffness;
		//Sidway stiffn
		float frontLeftSidewaysStiffness= frontleft.sidewaysFriction.stiffness;	
		float frontRightSidewaysStiffness= frontright.sidewaysFriction.stiffness;
		
		//forward stiffn
		
		frontLeftForwardStiffness=currentForwardFriction;	
		frontRightForwardStiffness=currentForwardFriction;
		
		
		frontRightSidewaysStiffness=currentSidewayFriction;
		frontLeftSidewaysStiffness=currentSidewayFriction;
		
		
	}
	
}

using System.Collections;
using System;
using UnityEngine;

// This camera smoothes out rotation around the y-axis and height.
// Horizontal Distance to the target is always fixed.

// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.

public class newsmoothfollow : MonoBehaviour
{
	/// <summary>
	/// Only Start and FixedUpdate in this class touch the camera; the timer fields further down
	/// drive the on-screen elapsed-time label.
	/// </summary>
	public static int totalLoadCount;
	//The target we are following
	public Transform Player1;
	// The distance in the x-z plane to the target
	
	float distance =21.0f;
	// the height we want the camera to be above the target
	float height = 18.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public Vector3 relCameraPos ;
	float relCameraPosMag ;
	Vector3 newPos;
	public float smooth1=6f;
	int camviewvalue;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;
	GUITexture drivertex;
	
	
	GameObject truck;
	string selectedtruck;
	GameObject playerpos;
	
    public String[] loads;

 public static bool isnotReset = true;
	void Start()
	{
		    camviewvalue = 1;
		// Lowers smooth1 for the first 3 seconds so the camera eases in slowly after the truck
		// spawns.
		StartCoroutine(wait(3.0f));
		ResetTimer();
		drivertex=GameObject.Find("driver").guiTexture;
			drivertex.pixelInset = new Rect(0,0,Screen.width,Screen.height);
			drivertex.gameObject.SetActive(false);
			
		playerpos=GameObject.Find("Playerpos");
		 selectedtruck=selectedBikeData.selectedbike;
		// Falls back to "truck2" when no truck has been chosen.
		if(selectedtruck==null)
			selectedtruck="truck2";
		truck=Instantiate(Resources.Load(selectedtruck))as GameObject;
		truck.transform.position=playerpos.transform.position;
		truck.transform.rotation=playerpos.transform.rotation;
		
		Player1 = GameObject.Find("truck").transform;
		myFont = Resources.Load("ALLSTAR4_2")as Font;
	}
	
	/// <summary>
	/// After sec seconds it restores smooth1 to 6 and, if a help popup exists, fades it in (0.2 s
	/// delay plus 1 s fade) and later fades it out.
	/// </summary>
	IEnumerator wait(float sec){
		smooth1 = 1.2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6f;
		
		if(JControlledCar.HelpPop){
			
			iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha",1,"time", 1,"delay", 0.2,"easetype", "easeincubic"));
	   		StartCoroutine(waitToRemoveHelp());
		}
	}
	
	IEnumerator waitToRemoveHelp(){
		yield return new WaitForSeconds(5f); 
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha",0,"time", 1,"delay", 0.2,"easetype", "easeincubic"));
	}
	
	/// <summary>
	/// The view mode is read from JControlledCar every step: 1 is the eased chase offset, 2 is the
	/// driver seat with its full-screen overlay, and any other value is the Cam() follow.
	/// </summary>
	void FixedUpdate()
	{
		camviewvalue=JControlledCar.camview;
		driverposition=JControlledCar.drivepos;
		driverot=JControlledCar.driverrotation;
		if(camviewvalue == 1)
		{
			camview1 = new Vector3(2.5f, 12.5f, 24f);
			// Moves the offset a fraction of the way toward camview1 each step; with deltaTime
			// 0.02 that is 1% of the remaining gap.
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f* Time.deltaTime);
			// newPos is set after this branch, so this uses the previous step's value; on the very
			// first step it is Vector3.zero.
			transform.position = Vector3.Lerp(transform.position,newPos,smooth1*Time.deltaTime);
			SmoothLookAt();	
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView=60f;
		}
		else if(camviewvalue == 2)
		{
			// Cam() runs for its LookAt rotation; its position is replaced by the driver seat on
			// the next line.
			Cam();
			drivertex.gameObject.SetActive(true);
			camview1 = driverposition;
			transform.position = driverposition;
			camera.fieldOfView=70f;
		}
		else{
		Cam();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView=60f;
		}
		
		Vector3 Near1 = Player1.position + relCameraPos;
		Vector3 Far2 = Player1.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = Near1;
		checkPoints[1] = Vector3.Lerp(Near1, Far2, 0.25f);
		checkPoints[2] = Vector3.Lerp(Near1, Far2, 0.50f);
		checkPoints[3] = Vector3.Lerp(Near1, Far2, 0.75f);
		checkPoints[4] = Far2;
		
		// cycle through our sample points
		for (int i = 0; i < checkPoints.Length; i++)
		{
		    // The first point ViewingPosCheck accepts becomes newPos; with the check below, that
		    // is always Near1.
		    if (ViewingPosCheck(checkPoints[i]))
		        break;
		}
	}

	bool ViewingPosCheck(Vector3 checkPos)
	{
	
	    newPos = checkPos;
        return true;
	}
	
	
	void SmoothLookAt()
	{
		
		Vector3 relPlayerPosition = Player1.position - transform.position;
	
	    Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);

	    transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}
	
	
	
	
	
 public static float startTime = 0.0f;
 public static float restSeconds;
 public static int roundedRestSeconds;
 int displaySeconds;
 int displayMinutes;
	
		int countDownSeconds;
		string text;
		
		GUIStyle myStyle = new GUIStyle();
		
Font myFont;		
	
	/// <summary>
	/// countDownSeconds is never assigned here, so it stays 0 and restSeconds is minus the elapsed
	/// time; the Abs calls turn that back into a positive count. For example, t = 75.3 gives
	/// CeilToInt -75, then -75 % 60 = -15 and -75 / 60 = -1, which shows "01:15".
	/// </summary>
	void OnGUI(){
		
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize=20;
	
 float t = Time.time - startTime;

  restSeconds = countDownSeconds - t;
   if(restSeconds == 60)
	{
		print("One Minute Left");
	}
	
 roundedRestSeconds = Mathf.CeilToInt(restSeconds);
	       displaySeconds = Math.Abs(roundedRestSeconds % 60);
	       displayMinutes =  Math.Abs(roundedRestSeconds / 60);
		
 text = String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	
	GUI.Label(new Rect(Screen.width/2, Screen.height/20, Screen.width/3, Screen.height/3),text, myStyle);
 }
 /// <summary>
 /// Start calls this, so the clock counts from scene start.
 /// </summary>
 public static void ResetTimer() {
  startTime = Time.time;
 }
	
	
		/// <summary>
		/// The target yaw is the truck's yaw minus 180. Subtracting forward*distance therefore puts
		/// the camera 21 units along the truck's own +z axis, looking back at it. Yaw and height
		/// are damped separately.
		/// </summary>
		void Cam(){
	    if (!Player1)
	        return; 
	 
	    // Calculate the current rotation angles
	    float wantedRotationAngle = Player1.eulerAngles.y-180;
	    float wantedHeight = Player1.position.y + height;
	    
	    float currentRotationAngle = transform.eulerAngles.y;
	    float currentHeight = transform.position.y;
	    
	    // Damp the rotation around the y-axis
	    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
	    // Damp the height
	    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	 
	    // Convert the angle into a rotation
	    Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	    
	    // Set the position of the camera on the x-z plane to:
	    // distance meters behind the target
	    transform.position = Player1.position;
	    transform.position -= currentRotation * Vector3.forward * distance;
	 
	    // Set the height of the camera
	    transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
	    
	    // Always look at the target
	    transform.LookAt (Player1);
	}

}

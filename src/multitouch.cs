/*
 * Turns the drive and brake buttons into public static flags. Every frame both flags are cleared,
 * then set again if any touch, a held mouse button, or the up or down arrow key presses them.
 * Touches and the mouse count only while the NewPlayareabtns object is active, which Start hides,
 * so the on-screen pedals do nothing until something shows that object again. The arrow keys work
 * either way.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	
	public static bool accelG;
	public static bool deAccelG;
	public  GUITexture Gbrake;
	public static bool gearG;
	public  GUITexture GDrivee;
	
	
	private GameObject gearsetup;
	
	public  bool DriveBackwards;
	public  bool Drive;
	
	
	private int BTouchCount = 0;
	
	private bool Released;
	public static GameObject controls;
	
	private void MovementControl(Vector2 position){
		
		if(controls.activeInHierarchy){
			
			if(GDrivee.GetScreenRect().Contains(position)){
				
				accelG =true;			
				
			}
			if(Gbrake.GetScreenRect().Contains(position)){
				
				deAccelG = true;
				
			}
			
		}
		
			
	}
	
	void Start () {
		
		
		gearG = false;
		GDrivee.pixelInset = new Rect(0,0,Screen.width/8,Screen.height/5);		
		Gbrake.pixelInset = new Rect(0,0,Screen.width/12,Screen.height/6);
		
		
		controls = GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
		
	}
	
	void Update () {
		
		accelG = false;
		deAccelG = false;
		
		Input.multiTouchEnabled = true;
		
		for (int i = 0; i < Input.touchCount; i++) {
			
				MovementControl(Input.touches[i].position);
			
		}
		
		if(Input.GetMouseButton(0)){
			
			MovementControl(Input.mousePosition);	
		}

		if (Input.GetKey(KeyCode.UpArrow))
		{
		 	accelG =true;	
		}

		if (Input.GetKey(KeyCode.DownArrow))
		{
		 	deAccelG =true;	
		}
		
			
			
	}	
	
	void OnMouseDrag () {
		
	}
}

using UnityEngine;
using System;
/// <summary>
/// Rotated Image by Touch Input
/// 
/// http://answers.unity3d.com/questions/11866/rotating-an-object-with-multitouch.html
/// </summary>

public class multitouch1 : MonoBehaviour 
{
	/// <summary>
	/// Set only while a touch, click or arrow key is held this frame; Update clears it first, so
	/// readers in the same frame see the live state.
	/// </summary>
	public static bool accelG=false;
	public static bool deAccelG;
	public static bool gearG=false;
	public GUITexture texture;
	public GUITexture Gbrake;
	public GUITexture GDrivee; 
	public GUITexture	Ggear;
	public bool DriveBackwards;
	public bool Drive;
	int BTouchCount;
	bool Released=true;
	/// <summary>
	/// The Image Size
	/// </summary>
	public Vector2 size = new Vector2(128,128);
	
	private Vector2 pos = new Vector2(0,0);
	public static float angle = 0;
	
	private Rect rect;
	private Vector2 pivot;
	private bool rotating;
	private float initialMouseAngle;

	bool steertouch;
	
	void MovementControl(Vector2 position)
	{
	
		if(GDrivee.GetScreenRect().Contains(position))
		{
		
			accelG=true;
			print("accelaration");
		}
		
		if(Gbrake.GetScreenRect().Contains(position))
		{

			deAccelG=true;
			print("deaccelaration");
			
		}
		// Toggles once per press: only the first touch of the gear button since it was last
		// released flips the gear; holding it, or a touch and the mouse together, do not.
		if(Ggear.GetScreenRect().Contains(position) && BTouchCount++ == 0 && Released)
		{
		
			if(gearG ==false)
			{
				gearG = true;
			}
			else if(gearG==true)
			{
				gearG = false;
			}
			
		}
		// steertouch is never cleared once set, so the rotation setup in OnGUI keeps running after
		// the first touch on the wheel area.
		if(rect.Contains(position))
		{
			
			steertouch=true;
			
			print("steer touch"+steertouch);
		}
		
		
	}

	void Start()
	{
gearG =false;
		
		UpdateSettings();
		// All three pedal buttons are square, one twelfth of the screen width, so they scale with
		// device resolution.
		GDrivee.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width/12);
	 Gbrake.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width/12);
		Ggear.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width/12);
	
	
		
	}
	
	void UpdateSettings()
	{
		//Set image basics
		pos = new Vector2(Screen.width/8, Screen.height/2);	
		// The wheel's hit area is a size-sized box centred at one eighth of the width and mid
		// height; with the default 128 and an 800x480 screen that is x 36..164, y 176..304.
		rect = new Rect(pos.x - size.x*0.5f,pos.y - size.y*0.5f,size.x,size.y);
		pivot = new Vector2(rect.xMin + rect.width*0.5f, rect.yMin + rect.height*0.5f);
	}
	
	void OnGUI()
	{
		if(Application.isEditor) {
		
			UpdateSettings();
	}
	if(steertouch)
	{
		//Call the API Function before any Drawing
		Matrix4x4 matrixBackup = GUI.matrix; 
		// The rotation is applied and then undone with nothing drawn in between, so it has no
		// visible effect.
		GUIUtility.RotateAroundPivot(angle, pivot);

		//Finally, restore the matrix
		GUI.matrix = matrixBackup; 
	}
	}

	void Update()
	{
		print("value of gear"+gearG);
		// Cleared before input is read so a released button stops driving the next frame; the gear
		// flag is not cleared and stays latched.
		accelG=false;
		deAccelG=false;
		BTouchCount=0;
		Input.multiTouchEnabled=true;
		for(int i=0;i<Input.touchCount;i++)
		{
			// Each active touch is tested against every button, so accelerate and brake can be
			// held together with two fingers.
			MovementControl(Input.touches[i].position);
		}
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG=true;
			print("SpaceGotPressed");
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG=true;
			print("SpaceGotPressed");
		}
		Released = BTouchCount == 0;
	}

}

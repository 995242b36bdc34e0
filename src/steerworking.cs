/*
 * Draws a touch steering wheel and keeps its angle in the static wheelAngle, which GetAngle
 * returns. Update follows the finger that grabbed the wheel, or else watches for a new grab and
 * turns the angle back toward zero; OnGUI draws the texture rotated by it.
 */
using UnityEngine;

public class steerworking : MonoBehaviour {
	
	private Texture2D wheelTexture;
	public float wheelSize = 128.0f;
	
	public static float wheelAngle;
	public Vector2 deltaPivot = Vector2.zero;
	private float maximumAngle = 400.0f;
	
	private bool wheelBeingHeld;
	private Rect wheelPosition; 
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private Vector2 touchPosition;
	private float wheelFreeSpeed = 220.0f; // Degrees per second
	private int touchId = -1;
	
	// Use this for initialization
	void Start () 
	{
		wheelTexture =Resources.Load("Hondawheel")as Texture2D;
		
		wheelBeingHeld = false;
		wheelPosition =new Rect(Screen.width/16, Screen.height/2, Screen.width/4.5f, Screen.width/4.5f);
		// wheelPosition is in GUI space with y down, but touches use y up, so the centre is
		// flipped; on 1280x720 it is about (222, 218).
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		wheelAngle = 0;
	}
	
	// return the steering angle
	public float GetAngle()
	{
		return wheelAngle;
	}
	
	void Update()
	{
		Input.multiTouchEnabled = true;
		
		if(wheelBeingHeld)
		{
			foreach (var touch1 in Input.touches)
			{
				if (touch1.fingerId == touchId)
				{
					touchPosition = touch1.position;
					if ((touch1.phase == TouchPhase.Ended) || (touch1.phase == TouchPhase.Canceled))
					{
						wheelBeingHeld = false;
					}
				}
			}
			//adjust the wheel angle
			float currentAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			// Vector2.Angle is unsigned, 0 to 180, so the side of the centre sets the sign of the
			// change; within 20 pixels of the centre changes are ignored.
			if (Vector2.Distance(touchPosition, wheelCenter) > 20.0f)
			{
				if (touchPosition.x > wheelCenter.x)
		
				{
					
					wheelAngle -= (currentAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle += (currentAngle - wheelTempAngle);
				}
			}
			// Clamped to 400 degrees either way, a little over one full turn.
			if (wheelAngle > maximumAngle)
			{
				wheelAngle = maximumAngle;
			}
			else if (wheelAngle < -maximumAngle)
			{
				wheelAngle = -maximumAngle;
			}
			wheelTempAngle = currentAngle;
		}
		else
		{
			foreach (var touch1 in Input.touches)
			{
				if (touch1.phase == TouchPhase.Began)
				{
					if (wheelPosition.Contains(new Vector2(touch1.position.x, Screen.height - touch1.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, touch1.position - wheelCenter);
						touchId = touch1.fingerId;
					}
				}
			}
			if (!Mathf.Approximately(0, wheelAngle))
			{
				float deltaAngle = wheelFreeSpeed * Time.deltaTime;
				// At 220 degrees per second and 60 frames a step is about 3.7, so an angle of 2
				// snaps to 0 instead of overshooting.
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
				}
				else if (wheelAngle > 0)
				{
					wheelAngle -= deltaAngle;
				}
				else
				{
					wheelAngle += deltaAngle;
				}
			}
		}
	
	}
	void OnGUI()
	{
		if(multitouch.controls.activeInHierarchy)
		{
			Matrix4x4 matrixBackup = GUI.matrix;
			GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center + deltaPivot);
			
			GUI.DrawTexture(wheelPosition, wheelTexture);
			GUI.matrix = matrixBackup;
		}
	}
	
}

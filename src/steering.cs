using UnityEngine;
using System;
/// <summary>
/// Rotated Image by Touch Input
/// 
/// http://answers.unity3d.com/questions/11866/rotating-an-object-with-multitouch.html
/// </summary>

public class steering : MonoBehaviour 
{
		
	/// <summary>
	/// The Image to Rotate
	/// </summary>
	public Texture2D texture;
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
	private bool  nowLerp =false;
	// Use this for initialization
	void Start () 
	{
		
		
		UpdateSettings();
		
	}
	
	void UpdateSettings()
	{
		//Set image basics
		pos = new Vector2(transform.localPosition.x,transform.localPosition.y);	//Set rotation around the middle of image
		rect = new Rect(pos.x - size.x*0.5f,pos.y - size.y*0.5f,size.x,size.y);
		pivot = new Vector2(rect.xMin + rect.width*0.5f, rect.yMin + rect.height*0.5f);
	}
	
	void OnGUI()
	{
		//Update GUI values in Editor, so that changes can be viewed without starting app
		if(Application.isEditor) {
		
			UpdateSettings();
		
			}
		
		
		//Grab current touch position, make necesary adjustments so that our comparisons will work with the texture
		//This will not work in some instances
		Vector2 currTouch = Input.mousePosition;
		// Mouse y counts up from the bottom but GUI y counts down from the top, so it is flipped
		// before hit testing.
		currTouch.y = Screen.height-currTouch.y;
		

		if(Input.GetMouseButtonDown(0) && rect.Contains(currTouch) )
		{
			
			Vector2 offset = currTouch - pivot;
			// Stores the touch angle minus the current wheel angle so dragging continues from the
			// present rotation rather than jumping.
			initialMouseAngle = Mathf.Atan2(offset.y, offset.x) - angle * Mathf.Deg2Rad;
			rotating = true;
		}
		else if(Input.GetMouseButton(0) && rotating )
		{
			//Record End Degree of Current Angle.  Add to Original Angle
			Vector2 offset = currTouch - pivot;
			// Result is in degrees and can exceed 180 or fall below -180, since Atan2 differences
			// are not wrapped.
			angle = (Mathf.Atan2(offset.y, offset.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print("value of angle" +angle);
		}
		else if(Input.GetMouseButtonUp(0)){
			// Releasing snaps the wheel back to almost straight, 0.1 degrees.
			angle = 0.1f;
			
			rotating = false;
		}
		
		
		//Call the API Function before any Drawing
		Matrix4x4 matrixBackup = GUI.matrix; 
		// Rotation wraps only the wheel draw; restoring the matrix keeps other GUI unrotated.
		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(rect,texture);
		
		//Finally, restore the matrix
		GUI.matrix = matrixBackup; 
		
	}

	void Update()
	{
		
	
		
	}
	
	
}

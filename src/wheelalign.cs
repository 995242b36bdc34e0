/*
 * Keeps a visual wheel positioned and spinning to match its WheelCollider each frame, finding
 * suspension height by raycast.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {

	public WheelCollider corresponding;
	private float rotationvalue;
	
	void Start () 
	
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaycastHit hit;
		Vector3 wheelCenter = corresponding.transform.TransformPoint(corresponding.center);
		// A hit within suspension travel plus radius puts the wheel one radius above ground;
		// otherwise it hangs at full extension.
		if (Physics.Raycast(wheelCenter, -corresponding.transform.up, out hit, (corresponding.suspensionDistance + corresponding.radius)))
		{
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius); 
		} else 
		{
			transform.position = wheelCenter - (corresponding.transform.up * corresponding.suspensionDistance);
		}
		// rpm times 6 gives degrees per second (360/60).
		rotationvalue += corresponding.rpm * 6f * Time.deltaTime;
		transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject)
		{
			col.transform.parent = transform; 
		}

	}
}

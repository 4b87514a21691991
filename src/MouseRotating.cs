/*
 * Orbits this object around target while exactly one touch moves: horizontal mouse-axis motion
 * turns yaw x, vertical motion turns pitch y, which stays within yMinLimit..yMaxLimit. Start seeds
 * both angles from the current rotation.
 */
using UnityEngine;

public class MouseRotating : MonoBehaviour {
	public Transform target;
	private float x = 0.0f;
	private float y = 0.0f;
	public float distance = 10;
	public float xSpeed = 250;
	public float ySpeed = 120;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public bool canDrag = true;
	
	void Start () {
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}

	void Update () {        
		//FOR MOBILE
		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				Rotate();
			}
		}
	}

	void Rotate(){
		x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
		y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
		
		y = ClampAngle (y, yMinLimit, yMaxLimit);
		Quaternion rotation = Quaternion.Euler (y, x, 0);
		// Places the object distance units behind target along the rotated forward axis; with both
		// angles at zero and distance 10 it sits 10 units down -Z from target.
		Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
		transform.rotation = rotation;
		transform.position = position;
	}
	
	static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;

		return Mathf.Clamp (angle, min, max);
	}
}

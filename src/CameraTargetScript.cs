using UnityEngine;

public class CameraTargetScript : MonoBehaviour {

	public Transform target;
	public float speed = 2f;
	// How far short of the target the camera stops.
	public float distance = 3f;

	void Update () {
		Vector3 direction = (target.position - transform.position).normalized;
		transform.position = Vector3.MoveTowards (transform.position, target.position - direction * distance, speed * Time.deltaTime);
		transform.rotation = Quaternion.LookRotation (direction);
	}
}

/*
 * Moves this object at Speed units per second toward child index of Points, and on arriving within
 * 0.1 units picks the next child and turns to face it.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {
	
	public Transform Points;
	private int index;
	private int direction = 1;
	public float Speed = 0.5f;
	
	void GetNextPoint(){
		// Ping-pongs: with four children, index runs 0,1,2,3,2,1,0,1 and so on.
		if (index <= 0) {
			direction = 1;
		} else if (index >= Points.childCount - 1) {
			direction = -1;
		}
		index = index + direction;
		
		LookToNextPoint (Points.GetChild (index).position);
	}
	
	void LookToNextPoint(Vector3 targetpoint){
		
		Vector3 direction = (targetpoint - this.transform.position).normalized;
		
		this.transform.rotation = Quaternion.LookRotation (direction);
		
	}
	
	void Update(){
		transform.position = Vector3.MoveTowards (transform.position, Points.GetChild (index).position, Speed * Time.deltaTime);
		
		if (Vector3.Distance(transform.position,Points.GetChild(index).position) <= 0.1f) {
			GetNextPoint();
		}
	}
	
}

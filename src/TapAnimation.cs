using UnityEngine;

public class TapAnimation : MonoBehaviour {
	RaycastHit hit;
	Ray myray;
	
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			myray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Casts up to 500 units and stores the result in the hit field.
			if(Physics.Raycast(myray,out hit,500))
			{
			}
		}
	}
	
}

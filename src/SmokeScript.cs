/*
 * Starts this object's AudioSource and both particle systems when a click or tap raycast hits a
 * collider whose GameObject has this object's name. Update calls stopAudio every frame. It stops
 * the particles and clears tapped only while the source is not playing, so the effect lasts as
 * long as the clip.
 */
using UnityEngine;

public class SmokeScript : MonoBehaviour {
	
	public ParticleSystem particles1, particles2;
	private bool tapped;
	
	// Use this for initialization
	void Start () {
		particles1.Stop ();
		particles2.Stop ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider != null)
				{
					// Matching is by name only, so any same-named object's collider also triggers
					// this.
					if(gameObject.name.Equals (hit.collider.gameObject.name))
					{
						if(!tapped){
							tapped = true;
							playAudio();
							Debug.Log ("####################################################");
						}
						
						Debug.Log ("****************************************************");
					}
				}
			}
		}
		stopAudio ();
	}
	
	void playAudio()
	{
		if( GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
			particles1.Play ();
			particles2.Play ();
		}
	}
	
	void stopAudio()
	{
		if( GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Stop();
			particles1.Stop ();
			particles2.Stop ();
			tapped = false;
		}
	}
}

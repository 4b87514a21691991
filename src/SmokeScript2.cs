/*
 * Starts this object's AudioSource and particles1 when a click or tap raycast hits a collider
 * whose GameObject shares this object's name, unless the clip is already playing. stopAudio runs
 * every frame and acts only once the source is not playing, stopping the particles and clearing
 * tapped so the next tap can start them again.
 */
using UnityEngine;

public class SmokeScript2 : MonoBehaviour {
	
	public ParticleSystem particles1;
	private bool tapped;
	
	// Use this for initialization
	void Start () {
		particles1.Stop ();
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
		}
	}
	
	void stopAudio()
	{
		if( GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Stop();
			particles1.Stop ();
			tapped = false;
		}
	}
}

/*
 * Plays this object's AudioSource when a click or tap raycast hits a collider on a GameObject with
 * this object's name; playAudio skips the call while the clip is still playing, so taps during
 * playback don't restart it.
 */
using UnityEngine;

public class SoundOnObjectTap : MonoBehaviour {
	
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
						playAudio();
						Debug.Log ("SoundSoundSoundSoundSoundSoundSoundSoundSoundSoundSoundSound");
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
		}
	}
	
	void stopAudio()
	{
		if( GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Stop();
		}
	}
}

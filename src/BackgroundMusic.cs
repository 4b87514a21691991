using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

	// 0 plays on the boat tour, 1 at an animal stop.
	public AudioClip[] clips;

	public void ChangeBGSound (int no) {
		GetComponent<AudioSource> ().clip = clips [no];
		GetComponent<AudioSource> ().Play ();
	}
}

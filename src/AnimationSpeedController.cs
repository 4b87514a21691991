/*
 * Sets the BoatTrackAnim clip's playback speed on start and starts rotation on a chosen rainbow
 * Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationSpeedController : MonoBehaviour {

	public Animator[] Rainbows;
	public float speed = 0.5f;	

	void Start () {


		GetComponent<Animation> ()["BoatTrackAnim"].speed = speed;
	}
	void RainbowAnimStart(int no){
		// The index must fall within Rainbows, or the array access throws.
		Rainbows [no].SetBool ("rainbowrotate", true);
	}
}

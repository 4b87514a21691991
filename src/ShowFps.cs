/*
 * Every updateInterval seconds of real time, writes the average frame time and frame rate since
 * the last write into guitxt.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFps : MonoBehaviour {
	public Text guitxt;
	private double lastInterval;
	private float frames = 0;
	private float updateInterval = 1;
	
	void Start(){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void Update() {
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval) {
			var fps = frames/(timeNow-(float)lastInterval);
			// E.g. 60 frames over 1.0 s gives 16.7ms 60.00FPS.
			var ms = 1000f/Mathf.Max(fps,0.00001f);
			guitxt.text=ms.ToString("f1")+"ms "+fps.ToString("f2")+"FPS";
			frames = 0;
			lastInterval = timeNow;
		}
	}
}

// Stand-in for the analytics service: nothing is sent; each event is written to the log.
using UnityEngine;

public class FlurryAnalytics {
	static FlurryAnalytics instance = new FlurryAnalytics ();

	public static FlurryAnalytics Instance () {
		return instance;
	}

	public void LogEvent (string eventName) {
		Debug.Log ("Analytics event: " + eventName);
	}
}

/*
 * Locks landscape orientation, keeps the screen awake and sizes the UI camera by screen height. It
 * then hides the curtain after a short delay.
 */
using UnityEngine;
using System.Collections;

public class UICamSwitch : MonoBehaviour {

	public Camera cam;

	void OnEnable () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.autorotateToPortrait = false;
	}

	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// For example, a height of 640 gives 0.90, and a height of 768 gives 1.33.
		cam.orthographicSize = (Screen.height <= 640) ? 0.90f : 1.33f;
		// Stays at -3 until Start sets it to 10 one frame later.
		cam.farClipPlane = -3f;
	}

	IEnumerator Start () {
		yield return null;
		cam.farClipPlane = 10f;
		// The curtain lifts 1.5 seconds after the far plane is restored.
		yield return new WaitForSeconds(1.5f);
		VirtualTourManager.instance.HideCurtain();
	}

}

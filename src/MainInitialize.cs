/*
 * On wake, marks camera access as granted and stops the screen from sleeping. One frame after
 * start, it reorients and runs SysMgr's inits.
 */
using UnityEngine;
using System.Collections;

public class MainInitialize : MonoBehaviour {

	void Awake(){
        PlayerPrefs.SetInt("CameraAccessGranted", 1);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	IEnumerator Start(){
		yield return null;
		SysMgr.instance.Reorient();
		SysMgr.instance.ActivateInits();
	}	
		
}

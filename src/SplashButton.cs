/*
 * Decides at Awake whether to keep the instruction splash: a positive SysMgr.instructions count
 * removes obj at once and turns the scanner on, otherwise instructionPanel and modeVirtual are set
 * and the splash stays. A click clears both flags, plays the apply sound and removes obj half a
 * second later.
 */
using UnityEngine;

/* =====================================
 * Script: SplashButton.cs
 * 
 * Controls the behavior of showing and
 * hiding the splash screen via a button.
 *
 * ===================================*/

public class SplashButton : MonoBehaviour {
	public GameObject obj;
	public GameObject scanner;

	public GameObject ARcam;

	void Awake () {
		if (SysMgr.instructions > 0) {
			SysMgr.instructionPanel = false;
			FromStart();
		}
		else {
			SysMgr.instructionPanel = true;
			SysMgr.modeVirtual = true;
		}
	}
	
	void OnClick () {
		SysMgr.instructionPanel = false;
		SysMgr.modeVirtual = false;
		SysMgr.instance.SoundApply();
		// The delay lets the sound start before obj is destroyed.
		Invoke("DestroyParent", 0.5f);
	}
	
	void FromStart () {
		SysMgr.modeVirtual = false;
		if(scanner.activeSelf == false)
			scanner.SetActive(true);
		Destroy(obj);
		System.GC.Collect();
	}
	
	void DestroyParent () {
		if(scanner.activeSelf == false)
			scanner.SetActive(true);
		Destroy(obj);
		System.GC.Collect();
	}
}

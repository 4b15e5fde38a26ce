/*
 * On click, plays the button sound, resets the camera, swaps the camera group for the home group,
 * then calls ResetAll.
 */
using UnityEngine;

public class CameraExitButton : MonoBehaviour {
	
	void OnClick(){
		SysMgr.instance.ButtonSound();
		SysMgr.instance.ResetCam();
		SysMgr.instance.HideCamGroup();
		SysMgr.instance.ShowHomeGroup();
		SysMgr.instance.ResetAll();
	}
	
}

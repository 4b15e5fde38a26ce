/*
 * On Up, sends Cam to camIcon, then asks SysMgr for a screenshot.
 */
using UnityEngine;

public class CameraButton : MonoBehaviour {
	
	public GameObject camIcon;
	
	void Up(){
		camIcon.SendMessage("Cam");
		SysMgr.instance.Screenshot();
	}
	
}

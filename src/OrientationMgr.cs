/*
 * Once the counter passes 10, every 11th frame, forces the screen to the device's physical
 * orientation and then returns it to autorotation.
 */
using UnityEngine;

public class OrientationMgr : MonoBehaviour {
	
	private int counter;
	private int maxCount = 10;
	
	void Update(){
		counter++;
		if(counter > maxCount){
			Reorient();
		}
	}
	
	void Reorient(){
		
		print("### ORIENTATION MGR");
		
		DeviceOrientation ori = Input.deviceOrientation;
		if(ori == DeviceOrientation.LandscapeLeft){
			 Screen.orientation = ScreenOrientation.LandscapeLeft;
		}else if(ori == DeviceOrientation.LandscapeRight){
			 Screen.orientation = ScreenOrientation.LandscapeRight;
		}else if(ori == DeviceOrientation.Portrait){
			 Screen.orientation = ScreenOrientation.Portrait;
		}else if(ori == DeviceOrientation.PortraitUpsideDown){
			 // Upside-down portrait maps to plain Portrait.
			 Screen.orientation = ScreenOrientation.Portrait;
		}
		
		// AutoRotation is set straight after the forced value. Face-up, face-down or unknown
		// readings skip directly to this step.
		Screen.orientation = ScreenOrientation.AutoRotation;
		counter = 0;
		
	}
	
		
}

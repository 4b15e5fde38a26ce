/*
 * Waits one frame plus two half-second delays, about a second in all, then loads level 0
 * asynchronously. CheckOrientation picks landscape or portrait from the screen's width and height.
 */
using UnityEngine;
using System.Collections;

public class SegwayToMainScene : MonoBehaviour {
	
	void Awake(){
	}
	
	IEnumerator Start(){
		
		yield return null;
		
		yield return new WaitForSeconds(0.5f);

		yield return new WaitForSeconds(0.5f);
				
		AsyncOperation async = Application.LoadLevelAsync(0);
		yield return async;
		
	}
	
	
	void CheckOrientation(){
		if(Screen.width > Screen.height){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}else{
			Screen.orientation = ScreenOrientation.Portrait;
		}	
	}
		
}

/*
 * Each frame, turns a mouse or touch press into a Run message and a release into an Up message.
 * Each message goes to the collider under the pointer on the masked layers. When adjustSize is
 * set, it also keeps SysMgr.portraitMode matched to the screen orientation.
 */
using UnityEngine;
using System.Collections;

public class ClickObjMain : MonoBehaviour {
	
	public Camera cam;
	public LayerMask mask;
		
	private GameObject tempObj;
	private float rayDist = 10000f; 
	private int feedLayer = 8; //FEED Layer
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			StartCoroutine(TapDown());	
		}
		
		if(Input.GetMouseButtonUp(0)){
			StartCoroutine(TapUp());	
		}
		
		if(adjustSize) AdjustSize(); 
	}
	
	IEnumerator TapDown(){
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, rayDist, mask)) {
			// Run goes out one frame after the raycast and uses the hit found at press time, while
			// TapUp sends Up at once.
			yield return null;
			hit.collider.gameObject.SendMessage("Run", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	IEnumerator TapUp(){
		
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit, rayDist, mask)) {
			hit.collider.gameObject.SendMessage("Up", SendMessageOptions.DontRequireReceiver);
		}	
		yield return null;	
	}
	
	
	public bool adjustSize; 
	/// <summary>
	/// Flips the flag only when it disagrees with the current orientation; any other orientation
	/// value leaves it unchanged.
	/// </summary>
	void AdjustSize(){
		if(Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight){
			if(SysMgr.portraitMode){
					SysMgr.portraitMode = false;
			}
		}

		if(Screen.orientation == ScreenOrientation.Portrait|| Screen.orientation == ScreenOrientation.PortraitUpsideDown){
			if(!SysMgr.portraitMode){
					SysMgr.portraitMode = true;	
			}
		}
			
	}	

}

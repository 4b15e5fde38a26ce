/*
 * Singleton that reacts to the Android web view being cancelled. It shows the loading background,
 * then steps through SysMgr in half-second stages: clear the title and turn off the AR camera,
 * reorient, then clear the webview flag and hide the loading background.
 */
using UnityEngine;
using System.Collections;

public class EtcListener : MonoBehaviour {
	
	public static EtcListener instance;
	
    void Awake(){
        // Whichever instance wakes last becomes the one stored in instance.
        instance = this;
    } 
	
	void OnEnable() {
		Prime31.EtceteraAndroidManager.webViewCancelledEvent += webViewCancelledEvent;
	}
	
	void OnDisable() {
		Prime31.EtceteraAndroidManager.webViewCancelledEvent -= webViewCancelledEvent;
	}	

	
	void webViewCancelledEvent() {
		CancelEvent();
	}
	
	void dismissingViewControllerEvent() {
		CancelEvent();
	}
	
	public void CancelEvent(){
		SysMgr.instance.ActivateLoadingBG();	
		StartCoroutine(FallbackRoutine());
	}
	
	/// <summary>
	/// Three 0.5 s waits, so the loading background stays up for about 1.5 s before
	/// ResetWebviewState hides it.
	/// </summary>
	IEnumerator FallbackRoutine(){
		float delay = 0.5f;
		yield return new WaitForSeconds(delay);
		SysMgr.instance.ClearTitle();
		SysMgr.instance.DeactivateARcam();
		yield return new WaitForSeconds(delay);
		Reorient();
		yield return new WaitForSeconds(delay);
		ResetWebviewState();
	}
	
	
	
	void Reorient(){ 
		SysMgr.instance.Reorient();
	}
	
	void ResetWebviewState(){
		if(SysMgr.isWebviewOn)
			SysMgr.isWebviewOn = false;
		
		SysMgr.instance.DeactivateLoadingBG();
	}
		
}

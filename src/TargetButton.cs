using UnityEngine;
using System.Collections;

/* =====================================
 * Script: TargetButton.cs
 * 
 * Handles the behavior of the button
 * switching between showing either the
 * target alert or the tour ribbon.
 *
 * ===================================*/

public class TargetButton : MonoBehaviour {
	public UIButton uiButton;
	
	public GameObject test;
	
	private bool canClick = true;
	
	void OnClick() {
		if(canClick == true) {
			StartCoroutine(Run());
		}
	}
	
	/// <summary>
	/// The title resets first; a frame later clicks are blocked, Target is sent to test, and clicks
	/// reopen after half a second.
	/// </summary>
	IEnumerator Run () {
		SysMgr.instance.ResetTitle();
		yield return null;
		canClick = false;
		test.SendMessage("Target");
		yield return new WaitForSeconds(0.5f);
		ResetClick();
	}
	
	void DisableButton() {
		uiButton.isEnabled = false;
	}
	
	void EnableButton() {
		uiButton.isEnabled = true;
	}
	
	void ResetClick () {
		canClick = true;
	}
}

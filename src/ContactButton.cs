/*
 * On click, sends Contact to test and blocks further clicks for half a second. EnableButton and
 * DisableButton messages toggle the UIButton.
 */
using UnityEngine;
using System.Collections;

public class ContactButton : MonoBehaviour {
	
	public UIButton uiButton;
	public GameObject test;
	
	private bool canClick = true;
	
	void OnClick(){
		if(canClick)
			StartCoroutine(Run());
	}
	
	IEnumerator Run(){
		yield return null;
		// Cleared only after the one-frame yield, so two clicks in the same frame both start Run.
		canClick = false;
		test.SendMessage("Contact");
		yield return new WaitForSeconds(0.5f);
		ResetClick();
	}
	
	
	void DisableButton(){
		uiButton.isEnabled = false;
	}

	void EnableButton(){
		uiButton.isEnabled = true;
	}
	
	void ResetClick(){
		canClick = true;
	}

	
	
}

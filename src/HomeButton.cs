/*
 * Fan-out home menu. At start, every button in btn is collapsed onto this object's height and
 * turned -180° about Z, and its open height is taken from the matching btnIcons entry. Clicking
 * toggles open, copies it into SysMgr.menuOpen, and tweens the active buttons out or back while
 * enabling or disabling them. OpenAR and CloseAR show or hide btn[1] and btn[4] instantly,
 * positioned to match the menu state.
 */
using UnityEngine;
using System.Collections;

public class HomeButton : MonoBehaviour {
	
	public GameObject homeParent;
	public GameObject anchor;
	
	public GameObject [] btn;
	public Transform [] btnIcons;
	
	public float [] btnY; 

	public bool open;
	
	private float myYpos;
	private float rotVal = -180;
	
	void Start(){
		
		SysMgr.menuOpen = open;
		
		// Overwrites any Inspector values, so btnIcons needs at least as many entries as btn.
		btnY = new float[btn.Length];
		myYpos =  transform.position.y;
		
		for (int i = 0; i < btn.Length; i++){
			btnY[i] = btnIcons[i].position.y;
			// A 0.01 s tween snaps each button into the collapsed pose almost immediately.
			LeanTween.moveY(btn[i], myYpos, 0.01f);
			LeanTween.rotateZ(btn[i], rotVal, 0.01f);
		}

	}
	
	void OnClick(){
		
		open = !open;
		SysMgr.menuOpen = open;
		
		SysMgr.instance.ButtonSound();
		
		if(open){
			Open();
		}else{
			Close();
		}

	}
	
	void Open(){
		
		myYpos = transform.position.y;
		
		for(int i = 0; i < btn.Length; i++){
			
			// Inactive buttons are skipped, so they neither move nor receive EnableButton.
			if(btn[i].activeSelf){
			
				LeanTween.moveY(btn[i], btnY[i], 0.5f).setEase(LeanTweenType.easeOutBack);
				LeanTween.rotateZ(btn[i], 0, 0.5f).setEase(LeanTweenType.easeOutQuad);
				btn[i].SendMessage("EnableButton");
				
			}
		}
		
		SysMgr.menuOpen = open = true;
	}
	
	void Close(){
		
		myYpos = transform.position.y;
		
		for(int i = 0; i < btn.Length; i++){
			
			if(btn[i].activeSelf){
			
				LeanTween.moveY(btn[i], myYpos, 0.5f).setEase(LeanTweenType.easeInBack);
				LeanTween.rotateZ(btn[i], rotVal, 0.5f).setEase(LeanTweenType.easeInBack);
				btn[i].SendMessage("DisableButton");
			
			}
		}
		
		SysMgr.menuOpen = open = false;
	}
	
	
	IEnumerator OpenAR(){
		
		myYpos = transform.position.y;
		
		// Indices 4 and 1 are fixed, so btn must have at least five entries.
		Vector3 temp = btn[4].transform.position;
		Vector3 temp1 = btn[1].transform.position;
		
		float rot = 0.0f;
		
		btn[4].SetActive(true);
		btn[4].SendMessage("EnableButton");
		
		btn[1].SetActive(true);
		btn[1].SendMessage("EnableButton");
		
		// With the menu open, the buttons sit at their open height unrotated; with it closed, they
		// stack on this button rotated -180°.
		if(SysMgr.menuOpen){
			temp.y = btnY[4];
			temp1.y = btnY[1];
			rot = 0.0f;
		}else{
			temp.y = temp1.y = myYpos;
			rot = rotVal;
		}
		
		btn[4].transform.position = temp;
		btn[1].transform.position = temp1;
		
		LeanTween.rotateZ(btn[4], rot, 0.01f);
		LeanTween.rotateZ(btn[1], rot, 0.01f);
		
		yield return null;
		
	}
	
	IEnumerator CloseAR(){
		
		if(btn[4].activeSelf){
			Vector3 temp = btn[4].transform.position;
			// Uses the height stored by the last Start, Open, Close or OpenAR, not the current
			// position.
			temp.y = myYpos;
			btn[4].transform.position = temp;
			btn[4].SendMessage("DisableButton");
			btn[4].SetActive(false);
		}
		
		if(btn[1].activeSelf){
			Vector3 temp = btn[1].transform.position;
			temp.y = myYpos;
			btn[1].transform.position = temp;
			btn[1].SendMessage("DisableButton");
			btn[1].SetActive(false);
		}
		
		yield return null;
	}
	
	
	void ShowHome(){
		LeanTween.moveX(anchor, homeParent.transform.position.x, 0.01f);
	}
	
	void HideHome(){
		// Moving the anchor 2 units right of homeParent slides the home group aside; ShowHome puts
		// it back in line.
		LeanTween.moveX(anchor, homeParent.transform.position.x + 2f, 0.01f);
	}
		
}

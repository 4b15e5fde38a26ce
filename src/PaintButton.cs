/*
 * Fans a set of buttons out from this object and folds them back, tracking the state in open and
 * SysMgr.paintOpen. Awake stores each button's height, then collapses them onto this object's
 * height turned -180 degrees; Open tweens active buttons back to their stored heights and this
 * object's x, and Close returns them to this object's height.
 */
using UnityEngine;

public class PaintButton : MonoBehaviour {
	public GameObject[]				btn;
	public float[]					btnY;
	private float					myYpos;
	private float					rotVal = 180.0f;
	
	public bool open = false;

	void Awake () {
		// Replaces any inspector values and is sized from btn, so the two arrays stay
		// index-aligned.
		btnY = new float[btn.Length];
		myYpos = transform.position.y;
		
		for(int i = 0; i < btn.Length; i++) {
			btnY[i] = btn[i].transform.position.y;
			LeanTween.moveY(btn[i], myYpos, 0.01f);
			LeanTween.rotateZ(btn[i], -rotVal, 0.01f);
		}
	}
	
	void OnClick () {
		SysMgr.instance.ButtonSound();
		open = !open;
		if(open) {
			Open();
		}
		else {
			Close();
		}
	}
	
	void Open () {
		SysMgr.paintOpen = true;
		for(int i = 0; i < btn.Length; i++) {
			// Inactive buttons are skipped and keep their current position.
			if(btn[i].activeSelf) {				
				//Move
				LeanTween.moveY(btn[i], btnY[i], 0.5f).setEase(LeanTweenType.easeOutBack);
				LeanTween.moveX(btn[i], transform.position.x, 0.5f).setEase(LeanTweenType.easeOutBack);
				LeanTween.rotateZ(btn[i], 0.0f, 0.5f).setEase(LeanTweenType.easeOutQuad);
				
				btn[i].SendMessage("EnableButton");
			}
		}
	}
	
	void Close () {
		SysMgr.paintOpen = false;
		for(int i = 0; i < btn.Length; i++) {
			if(btn[i].activeSelf) {
				// Only y and rotation are tweened back; x stays where Open put it.
				LeanTween.moveY(btn[i], myYpos, 0.5f).setEase(LeanTweenType.easeInBack);
				LeanTween.rotateZ(btn[i], -rotVal, 0.5f).setEase(LeanTweenType.easeInBack);
				btn[i].SendMessage("DisableButton");
			}
		}
	}
}

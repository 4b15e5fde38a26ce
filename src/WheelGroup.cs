using UnityEngine;
using System.Collections;

public class WheelGroup : MonoBehaviour {

	public Camera cam;

	public GameObject wheel;
	public GameObject icons;
	public GameObject logo;

	public Transform[] border;

	public float xPos = 5f;
	
	void Awake () {
		// Border placement starts one second after Awake.
		StartCoroutine(MoveToCorner());
	}
	
	public void Show () {
		// Slides in to x 1.65729. Hide sends it back out to xPos, which is 5 unless set. A clear
		// still pending from an earlier Hide is dropped, so it can't end a new part's blink early.
		CancelInvoke("RemoveHighlight");
		LeanTween.moveX(gameObject, 1.65729f, 0.4f).setEase( LeanTweenType.easeOutQuad );
	}
	
	public void Hide () {
		LeanTween.moveX(gameObject, xPos, 0.5f).setEase( LeanTweenType.easeInQuad );
		// Highlighting is cleared only once the 0.5 second slide-out has finished.
		Invoke("RemoveHighlight", 0.5f);
	}
	
	void QuickHide () {
		LeanTween.moveX (gameObject, xPos, 0.0001f).setEase( LeanTweenType.easeOutQuad );
	}
	
	void RemoveHighlight () {
		SysMgr.isHighlighting = false;
	}
	
	IEnumerator MoveToCorner () {
	
		yield return new WaitForSeconds(1);
	
		// The depth to the top border is reused for all four projections. The border array must
		// hold at least four entries, in the order top, bottom, left, right.
		float dist = (border[0].position - cam.transform.position).z;
	
		//Border top
		float topBorder = cam.ViewportToWorldPoint( new Vector3(0.0f , 1.0f , dist) ).y;
		border[0].position = new Vector3(border[0].position.x, topBorder, border[0].position.z);
	
		//Border down
		float bottomBorder = cam.ViewportToWorldPoint( new Vector3(0.0f , 0.0f , dist) ).y;
		border[1].position = new Vector3(border[1].position.x, bottomBorder, border[1].position.z);
		
		//Border left
		float leftBorder = cam.ViewportToWorldPoint( new Vector3(0.0f , 0.0f , dist) ).x;
		border[2].position = new Vector3(leftBorder, border[2].position.y, border[2].position.z);
		
		//Border right
		float rightBorder = cam.ViewportToWorldPoint( new Vector3(1.0f , 0.0f , dist) ).x;
		border[3].position = new Vector3(rightBorder, border[3].position.y, border[3].position.z);
		
		// The measured screen edges are stored in SysMgr.
		SysMgr.topPos = border[0].position.y;
		SysMgr.bottomPos = border[1].position.y;
		SysMgr.leftPos = border[2].position.x;
		SysMgr.rightPos = border[3].position.x;
		
		Vector3 tempPos = icons.transform.position;
		
		//align icons to the left
		tempPos.x = border[2].position.x;
		// Icons go to the top-left corner, and the logo goes to the top-right.
		tempPos.y = border[0].position.y;
		icons.transform.position = tempPos;
		
		//align logo to the right
		Vector3 tempLogoPos = logo.transform.position;
	
		tempLogoPos.x = border[3].position.x;
		tempLogoPos.y = border[0].position.y;
		logo.transform.position = tempLogoPos;
	
		// The wheel goes to the bottom-right corner and is then moved off to xPos by QuickHide.
		tempPos = wheel.transform.position;
		tempPos.x = border[3].position.x;
		tempPos.y = border[1].position.y;
		wheel.transform.position = tempPos;
	
		QuickHide();
	}
}

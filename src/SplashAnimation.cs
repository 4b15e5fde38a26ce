/*
 * Splash intro. On wake, it stores each element's layout position and moves the logo to y 2 and
 * the other three elements to y -2. Start then tweens each back to its stored height after a 0.5 s
 * pause.
 */
using UnityEngine;
using System.Collections;

public class SplashAnimation : MonoBehaviour {
	
	public GameObject logo;
	public GameObject iphone;
	public GameObject instructions;
	public GameObject tap;
	
	private Vector3 logoPos;
	private Vector3 iphonePos;
	private Vector3 insPos;
	private Vector3 tapPos;
	
	private float down = -2f;
	/// <summary>
	/// A duration in seconds rather than a rate, so raising it slows every tween.
	/// </summary>
	private float speed = 0.75f; 
	
	void Awake(){
		
		logoPos = logo.transform.position;
		Vector3 temp = logo.transform.position;
		// An absolute y, not an offset: -down places the logo at +2 whatever its layout height, so
		// it drops in from above while the others rise from below.
		temp.y = -down;
		logo.transform.position = temp;
		
		iphonePos = iphone.transform.position;
		temp = iphone.transform.position;
		temp.y = down;
		iphone.transform.position = temp;
		
		insPos = instructions.transform.position;
		temp = instructions.transform.position;
		temp.y = down;
		instructions.transform.position = temp;
		
		tapPos = tap.transform.position;
		temp = tap.transform.position;
		temp.y = down;
		tap.transform.position = temp;
		
	}
	
	/// <summary>
	/// Staggered by 0.25 s: logo over 1.5 s, then the phone image and the instructions over 0.75 s
	/// each, then tap over 0.75 s.
	/// </summary>
	IEnumerator Start(){
		yield return new WaitForSeconds(0.5f);
		LeanTween.moveY(logo, logoPos.y, speed*2).setEase(LeanTweenType.easeOutBack);
		yield return new WaitForSeconds(0.25f);
		LeanTween.moveY(iphone, iphonePos.y, speed).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(0.25f);
		LeanTween.moveY(instructions, insPos.y, speed).setEase(LeanTweenType.easeOutQuad);
		yield return new WaitForSeconds(0.25f);
		LeanTween.moveY(tap, tapPos.y, speed).setEase(LeanTweenType.easeOutQuad);
	}
	
	
	
}

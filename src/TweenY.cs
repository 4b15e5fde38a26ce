/*
 * On start, eases this object's y to targetPos over seconds with an ease-out-quad curve.
 */
using UnityEngine;
	
public class TweenY : MonoBehaviour {

	public float targetPos;
	public float seconds;
	
	void Start () {
		LeanTween.moveY(gameObject, targetPos, seconds).setEase( LeanTweenType.easeOutQuad ); //Translation animation
	}
}

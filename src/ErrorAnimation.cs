/*
 * On start, tweens this object's y to val over seconds with a punch ease.
 */
using UnityEngine;
	
public class ErrorAnimation : MonoBehaviour {

	public float val;
	public float seconds;

	void Start () {
		 LeanTween.moveY (gameObject , val, seconds).setEase( LeanTweenType.punch ); //Translation animation
	}
}

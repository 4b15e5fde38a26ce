/*
 * Waits one frame plus delay seconds, then tweens this object's x to targetX over seconds,
 * overshooting slightly before settling.
 */
using UnityEngine;
using System.Collections;

public class AnimateButtons : MonoBehaviour {

	public float targetX;
	public float seconds;
	public float delay;

	IEnumerator Start () {

		yield return null;

		yield return new WaitForSeconds (delay);
		
		LeanTween.moveX (gameObject, targetX, seconds).setEase(LeanTweenType.easeOutBack);

		yield return null;
	}
}

/*
 * After delay seconds, moves this object's y to targetY over seconds with a bouncing ease-out.
 */
using UnityEngine;
using System.Collections;

public class AnimatePriviriaTitle : MonoBehaviour {

public float targetY;
public float seconds;
public float delay;

	IEnumerator Start () {

		yield return new WaitForSeconds (delay);

		LeanTween.moveY(gameObject, targetY, seconds).setEase(LeanTweenType.easeOutBounce);
	}
}

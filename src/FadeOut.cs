/*
 * Waits half a second after start, then fades this object's alpha to zero over half a second.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

	IEnumerator Start () {
		yield return new WaitForSeconds(0.5f);
		TweenAlpha.Begin(this.gameObject, 0.5f, 0f);	
	}
}

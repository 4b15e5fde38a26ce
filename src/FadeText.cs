/*
 * Pulses this widget's colour forever: Hide fades alpha to 0.25 and calls Show one second later,
 * and Show fades back to full alpha and calls Hide 1.5 seconds later.
 */
using UnityEngine;

public class FadeText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Hide();
	}
	
	void Show () {
		TweenColor.Begin(gameObject, 1, new Color(0.913f, 0.317f, 0.0f, 1.0f));
		Invoke("Hide", 1.5f);
	}
	
	void Hide () {
		TweenColor.Begin(gameObject, 1, new Color(0.913f, 0.317f, 0.0f, 0.25f));
		Invoke("Show", 1.0f);
	}
}

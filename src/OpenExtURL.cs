/*
 * Opens link a quarter second after a click and plays the attached AudioSource at once; clicked
 * ignores repeat clicks until Reset clears it at half a second.
 */
using UnityEngine;

public class OpenExtURL : MonoBehaviour {
	public string link;
	private bool clicked;
	
	void OnClick () {
		if(!clicked) {
			clicked = true;
			GetComponent<AudioSource>().Play();
			Invoke("Launch", 0.25f);
			Invoke("Reset", 0.5f);
		}
	}
	
	void Launch () {
		Application.OpenURL(link);
		
	}
	
	void Reset () {
		clicked = false;
	}
}

/*
 * Clears every saved PlayerPrefs key when this object starts.
 */
using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour {

	void Start () {
		PlayerPrefs.DeleteAll ();
	}
}

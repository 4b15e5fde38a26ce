/*
 * Button that, on its first click, plays its sound and shows the loading object, then after 0.75 s
 * stores scene in PlayerPrefs under the key target and loads VirtualTour.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {

	public GameObject loading;
	public string scene;
	private bool clicked = false;

	void OnClick () {
		if (!clicked) {
			StartCoroutine(LoadPlayset(scene));
		}
    }

	IEnumerator LoadPlayset (string playset) {
		GetComponent<AudioSource>().Play();
		// clicked blocks repeat clicks during the wait.
		clicked = true;
		loading.SetActive(true);
		yield return new WaitForSeconds(0.75f);
		print ("Loading Playset: " + playset);
		PlayerPrefs.SetString("target", playset);
		Application.LoadLevel("VirtualTour");
		clicked = false;
	}
}

/*
 * On click, plays the click sound, moves group to y 1000, shows loadingText, and loads sceneName
 * 0.75 seconds later, which leaves the sound time to play.
 */
using UnityEngine;
using System.Collections;

public class ButtonLoadScene : MonoBehaviour {

public string sceneName;
public GameObject group;
public GameObject loadingText;

public AudioClip click;

	void OnClick ()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		group.transform.position = new Vector3 (0f, 1000f, 0f);
		
		loadingText.SetActive (true);

		StartCoroutine (PlayScene ());
	}
	
	IEnumerator PlayScene ()
	{
		yield return new WaitForSeconds (0.75f);
		Application.LoadLevel (sceneName);
	}

}

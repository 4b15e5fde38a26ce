/*
 * On each mouse release, casts a ray from cam up to 1500 units. On a hit, it shows loading, waits
 * one frame, then sends the hit object an optional Up message. Awake requests 60 fps.
 */
using UnityEngine;
using System.Collections;

public class ClickBasic : MonoBehaviour {

	public Camera cam;
	public LayerMask mask;
	public GameObject loading;

	float rayDist = 1500f;

	void Awake ()
	{
		Application.targetFrameRate = 60;
	}

	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			StartCoroutine (Up ());
		}
	}
	
	IEnumerator Up ()
	{
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit ();
				
		if (Physics.Raycast (ray, out hit, rayDist)) 
		{
			loading.SetActive (true);
			
			// The one-frame wait lets loading be drawn before the receiver's Up handler runs.
			yield return null;

			hit.collider.gameObject.SendMessage ("Up", SendMessageOptions.DontRequireReceiver);
		}
		
		
		yield return null;
	}
}

/*
 * Loads the scene named in scene one frame after Start.
 */
using UnityEngine;
using System.Collections;

public class ForceOrientation : MonoBehaviour {
    public string scene;
	// Use this for initialization
	IEnumerator  Start () 
	{
	    yield return null;
	    Application.LoadLevel(scene);
	}
	
}

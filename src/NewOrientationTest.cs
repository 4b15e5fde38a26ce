/*
 * Waits one frame and then locks the screen to landscape-left with portrait autorotation turned
 * off. Three seconds later it loads the scene named in scene.
 */
using UnityEngine;
using System.Collections;

public class NewOrientationTest : MonoBehaviour {
    public string scene;
	// Use this for initialization
	IEnumerator  Start () 
	{
	    yield return null;
	    
	    Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToPortrait = false;
        
        yield return new WaitForSeconds(3.0f);
	    
	    Application.LoadLevel(scene);
	}
	
}

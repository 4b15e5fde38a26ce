/*
 * Every OnGUI call writes a live readout to this object's GUIText: device orientation, screen
 * orientation, screen size and two autorotation flags. Start must have fetched the GUIText before
 * the first OnGUI.
 */
using UnityEngine;

public class OrientationOutput : MonoBehaviour {
    private GUIText gui;
    private string deviceOrient;
    private string screenOrient;

	// Use this for initialization
	void Start () 
	{
	    gui = GetComponent<GUIText>();
	}
	
	void OnGUI () 
	{
	    DeviceOrientation device = Input.deviceOrientation;
	    // Only the two landscape values count as landscape. Portrait, upside-down, face-up,
	    // face-down and unknown all read as "Portrait".
	    deviceOrient = (device == DeviceOrientation.LandscapeLeft || device == DeviceOrientation.LandscapeRight) ? "Landscape" : "Portrait";
	    screenOrient = (Screen.orientation == ScreenOrientation.LandscapeRight || Screen.orientation == ScreenOrientation.LandscapeLeft) ? "Landscape" : "Portrait";
	    gui.text = "Device: " + deviceOrient + "\nScreen: " + screenOrient + "\nW: " + Screen.width + " H: " + Screen.height + "\nRot Portrait: " + Screen.autorotateToPortrait + "\nRot Landscape Left: " + Screen.autorotateToLandscapeLeft;
	}
}

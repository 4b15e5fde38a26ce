using UnityEngine;

public class DebugText : MonoBehaviour {
	private GUIText gui;
	
	// Use this for initialization
	void Start () {
		gui = GetComponent<GUIText>();
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame from SysMgr's static tracking fields.
		gui.text = "Count: " + SysMgr.trackCount + "\n" + "Name: " + SysMgr.trackingName;
	}
}

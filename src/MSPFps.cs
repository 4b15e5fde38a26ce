using UnityEngine;

/// <summary>
/// Shows the last frame's time in milliseconds and the frames per second on this object's GUIText.
/// </summary>
public class MSPFps : MonoBehaviour {
	private GUIText gui;
	
	void Start () {
		gui = GetComponent<GUIText>();
	}
	
	void Update () {
		float msec = Time.deltaTime * 1000.0f;
		float fps = 1.0f / Time.deltaTime;
		gui.text = msec.ToString("F1") + " ms (" + fps.ToString("F0") + " fps)";
	}
}

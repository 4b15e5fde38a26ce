/*
 * Keeps the screen orientation in step with how the device is held. It is reached through the
 * static instance. Start disables the component, so Update runs only after another script
 * re-enables it. While canOrient and allow are both true, Orient runs after every six Update
 * calls. Activate orients at once and sets allow, and Deactivate clears allow to pause it.
 */
using UnityEngine;

public class ReOrient : MonoBehaviour {
    public bool canOrient = true;
    
    private bool allow = true;
    private GUIText gui;
    private string orient1;
    private string orient2;
    private string orient3;
    private DeviceOrientation orientation;
    private int counter;
    
    public static ReOrient instance;

    private string or = string.Empty;
	// Use this for initialization
	void Awake () {
     instance = this;   
	}
    
    void Start()
    {
        // The component stays disabled until something else enables it, so there is no polling by
        // default.
        this.enabled = false;
    }
    
    void OnEnable()
    {
    }
    
	void Update () {
	    if(!canOrient) return;
	    if(!allow) return;
	    counter++;
	    // counter rises once per frame, and Orient resets it to 0, so with a steady frame rate the
	    // device is checked every sixth frame.
	    if(counter > 5) {
	        Orient();
        }
	}
    
    void Orient()
    {
        counter = 0;
    
	    DeviceOrientation device = Input.deviceOrientation;
	    
        // Both landscape poses map to LandscapeLeft and both portrait poses to Portrait. An
        // Unknown orientation matches no case and leaves the screen unchanged.
        switch(device)
        {
        case DeviceOrientation.LandscapeLeft: 
        case DeviceOrientation.LandscapeRight: 
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            break;
        case DeviceOrientation.PortraitUpsideDown: 
        case DeviceOrientation.Portrait: 
            Screen.orientation = ScreenOrientation.Portrait;
            break;
        // Lying flat gives no direction, so the current family is kept but normalized, and
        // LandscapeRight becomes LandscapeLeft.
        case DeviceOrientation.FaceUp: 
        case DeviceOrientation.FaceDown: 
            if(Screen.orientation == ScreenOrientation.LandscapeRight || Screen.orientation == ScreenOrientation.LandscapeLeft) {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            else if(Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
                Screen.orientation = ScreenOrientation.Portrait;
            }
            break;
        }
    }
    
    public void Activate()
    {
        // Orient checks neither flag, so the screen snaps to the device at once, even before allow
        // is set.
        Orient();
        allow = true;
        print ("### ReOrient Activated");
    }
    
    public void Deactivate()
    {
	    allow = false;
	    print ("### ReOrient Deactivated");
    }
    
    
}

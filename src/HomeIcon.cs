/*
 * Places, sizes and handles a Home or Help icon. Start waits five end-of-frame points, sizes the
 * sprite to an eighth of the screen height, and moves it from the camera's top-left world point by
 * offsets chosen by menu. OnClick does nothing while help is on; otherwise it plays a sound. Home
 * then clears the SysMgr interaction flags, shows the curtain and leaves for scene 0 through
 * Leave2. Help turns help mode on and moves the nav or picker object to the origin.
 */
using UnityEngine;
using System.Collections;

public enum VirtualMenu {Home, Help}

public class HomeIcon : MonoBehaviour {

    public VirtualMenu menu;
    public MSPFps mspfps;
    public bool home, help;

    
    public GameObject nav, picker;
    public Camera cam;

    IEnumerator Start() {
	
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

        float _height = Screen.height;
        // Integer sizes: on a 1080-pixel-high screen iconSize is 135 and halfIcon is 67.
        int iconSize = (int)_height / 8;
        int halfIcon = iconSize / 2;

        // Resize the menu icons
        UISprite _sprite = this.gameObject.GetComponent<UISprite>();
        _sprite.width = iconSize;
        _sprite.height = iconSize;

        // The world position is first set to the screen's top-left corner, so the local offsets
        // below are measured from there.
        Vector3 topLeft = cam.ScreenToWorldPoint(new Vector3(0, _height,0));

        print("Var: " + topLeft);
        
        // Correct locations
        transform.position = topLeft;
        Vector3 _local = transform.localPosition;
        if (menu == VirtualMenu.Home)
        {
            // Home icon
            _local.x += iconSize / 2 + halfIcon / 2;
            _local.y -= (iconSize / 2 + halfIcon / 2);
            transform.localPosition = _local;
        }
        else if (menu == VirtualMenu.Help)
        {
            // Help icon
            _local.x += (iconSize * 2) - (halfIcon / 2);
            _local.x += iconSize / 12;
            _local.y -= (iconSize / 2 + halfIcon / 2);
            transform.localPosition = _local;
        }
    }

    void OnClick()
    {
        if (SysMgr.helpIsOn)
            return;

        SoundManager.instance.PlayApply();
        
        if (menu == VirtualMenu.Home) {
            Home();
        } else if (menu == VirtualMenu.Help && SysMgr.levelLoaded) {
            Help();
        }
    }

    /// <summary>
    /// Clears the same flags as Home but loads scene 0 at once, without curtain or orientation
    /// handling.
    /// </summary>
    void HomeWeb ()
    {
        // Unloading
        SysMgr.canInteract = false;
        SysMgr.canTap = false;
        SysMgr.swatchIsActive = false;
        SysMgr.isTouchingUI = false;
        SysMgr.tappedUI = false;
        SysMgr.helpIsOn = false;
        SysMgr.levelLoaded = false;
        Application.LoadLevel(0);
    }

    void Home () {

        // Unloading
        SysMgr.canInteract = false;
        SysMgr.canTap = false;
        SysMgr.swatchIsActive = false;
        SysMgr.isTouchingUI = false;
        SysMgr.tappedUI = false;
        SysMgr.helpIsOn = false;
        SysMgr.levelLoaded = false;

		VirtualTourManager.instance.ShowCurtain();
		// mspfps is switched off before leaving; Leave2 does the scene load.
		mspfps.enabled = false;

        StartCoroutine(Leave2());
        
    }

    void Help () {
        // Load help sound
        SysMgr.helpIsOn = true;

        // Disable current tap and movement
        SysMgr.canInteract = false;
        SysMgr.canTap = false;
        SysMgr.isTouchingUI = false;
        SysMgr.tappedUI = false;

        // When the swatch wheel is open the picker is moved to the origin, otherwise the
        // navigation object.
        if (!SysMgr.swatchIsActive)
            nav.transform.position = new Vector3(0, 0, 0);
        else
            picker.transform.position = new Vector3(0, 0, 0);

    }

    /// <summary>
    /// Sets SysMgr.instructions to 1 and loads scene 0 directly, with no orientation handling.
    /// </summary>
    void Leave ()
    {
        SysMgr.instructions = 1;
        Application.LoadLevel(0);
        this.enabled = false;
    }

    /// <summary>
    /// The device orientation is read before autorotation is unlocked, then after half a second the
    /// landscape or portrait orientation it was held in is locked, either way up. Face-up or
    /// face-down keeps the current screen orientation.
    /// </summary>
    IEnumerator Leave2()
    {
        // Waits one frame after the curtain is shown before reading the device.
        yield return null;
        DeviceOrientation orientation = Input.deviceOrientation;

        Screen.autorotateToPortrait = true;
        // Autorotation lets the screen follow the device during the half-second wait.
        Screen.orientation = ScreenOrientation.AutoRotation;
        yield return new WaitForSeconds(0.5f);

        // A reading not listed here, such as Unknown, sets nothing and leaves autorotation on.
        switch (orientation)
        {
            case DeviceOrientation.LandscapeLeft:
            case DeviceOrientation.LandscapeRight:
                Screen.orientation = orientation == DeviceOrientation.LandscapeRight ? ScreenOrientation.LandscapeRight : ScreenOrientation.LandscapeLeft;
                print("### Group 1 called");
                break;
            case DeviceOrientation.Portrait:
            case DeviceOrientation.PortraitUpsideDown:
                Screen.orientation = orientation == DeviceOrientation.PortraitUpsideDown ? ScreenOrientation.PortraitUpsideDown : ScreenOrientation.Portrait;
                print("### Group 2 called");
                break;
            case DeviceOrientation.FaceUp:
            case DeviceOrientation.FaceDown:
                if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
                {
                    Screen.orientation = Screen.orientation == ScreenOrientation.LandscapeRight ? ScreenOrientation.LandscapeRight : ScreenOrientation.LandscapeLeft;
                }
                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    Screen.orientation = Screen.orientation == ScreenOrientation.PortraitUpsideDown ? ScreenOrientation.PortraitUpsideDown : ScreenOrientation.Portrait;
                }
                print("### Group 3 called");
                break;
        }

        // Whichever branch ran, scene 0 loads with instructions set to 1 and this component
        // disabled.
        SysMgr.instructions = 1;
        Application.LoadLevel(0);
        this.enabled = false;
    }
}

/*
 * Handles a Home or Help icon that receives Up, chosen by the home and help flags. Home clears the
 * SysMgr interaction flags, shows blackScreen if it is hidden, disables mspfps and runs Leave2,
 * which settles the screen orientation before loading scene 0. Help turns help mode on, blocks
 * tapping and movement, and moves either the nav or picker object to the origin depending on
 * whether the swatch wheel is open.
 */
using UnityEngine;
using System.Collections;

public class HomeIcon_bkup : MonoBehaviour
{
    public MSPFps mspfps;
    public GameObject blackScreen;
    public GameObject matMgr;
    public bool home, help;

    public GameObject nav, picker;

    void Up()
    {
        if (SysMgr.helpIsOn)
            return;

        // The select sound plays only when help is off; Help also needs a loaded level.
        matMgr.SendMessage("PlaySelectSound");
        if (home)
        {
            Home();
        }
        else if (help && SysMgr.levelLoaded)
        {
            Help();
        }
    }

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

        // blackScreen is optional and is only activated when assigned and not already active.
        if (blackScreen && !blackScreen.activeSelf)
            blackScreen.SetActive(true);
        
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

        if (!SysMgr.swatchIsActive)
            nav.transform.position = new Vector3(0, 0, 0);
        else
            picker.transform.position = new Vector3(0, 0, 0);

    }

    void Leave ()
    {
        SysMgr.instructions = 1;
        Application.LoadLevel(0);
        this.enabled = false;
    }

    /// <summary>
    /// Reads the device orientation one frame after Home, unlocks autorotation, and after 0.5 s
    /// locks the landscape or portrait orientation the device was held in, keeping its side;
    /// face-up or face-down keeps the screen's current landscape or portrait value.
    /// </summary>
    IEnumerator Leave2()
    {
        yield return null;
        DeviceOrientation orientation = Input.deviceOrientation;

        Screen.autorotateToPortrait = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        yield return new WaitForSeconds(0.5f);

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
            // Face-up or face-down gives no direction, so the screen's own orientation is kept.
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

        // Scene 0 loads whichever branch ran, including a reading not listed above.
        SysMgr.instructions = 1;
        Application.LoadLevel(0);
        this.enabled = false;
    }
}

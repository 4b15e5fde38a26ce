/*
 * Handles a Home or Help icon that receives Up. Home clears SysMgr's interaction flags and, half a
 * second later, loads the MenuSales scene. Help turns help mode on and moves the nav or picker
 * object to the origin.
 */
using UnityEngine;

public class HomeIconSales : MonoBehaviour
{
    public GameObject blackScreen;
    public GameObject matMgr;
    public bool home, help;

    public GameObject nav, picker;

    void Up()
    {
        if (SysMgr.helpIsOn)
            return;

        matMgr.SendMessage("PlaySelectSound");
        // home is checked first, so an icon with both flags set acts as Home; Help also needs a
        // loaded level.
        if (home)
        {
            Home();
        }
        else if (help && SysMgr.levelLoaded)
        {
            Help();
        }
    }

    /// <summary>
    /// Loads scene 0 at once after the same flag reset, whereas Home goes to MenuSales.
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

    void Home()
    {
        // Unloading
        SysMgr.canInteract = false;
        SysMgr.canTap = false;
        SysMgr.swatchIsActive = false;
        SysMgr.isTouchingUI = false;
        SysMgr.tappedUI = false;
        SysMgr.helpIsOn = false;
        SysMgr.levelLoaded = false;
        // The half-second delay lets the select sound start before the scene changes.
        Invoke("Leave", 0.5f);
    }

    void Help()
    {
        // Load help sound
        SysMgr.helpIsOn = true;

        // Disable current tap and movement
        SysMgr.canInteract = false;
        SysMgr.canTap = false;
        SysMgr.isTouchingUI = false;
        SysMgr.tappedUI = false;

        // The picker is moved when the swatch wheel is open, otherwise the navigation object.
        if (!SysMgr.swatchIsActive)
            nav.transform.position = new Vector3(0, 0, 0);
        else
            picker.transform.position = new Vector3(0, 0, 0);

    }

    void Leave()
    {
        SysMgr.instructions = 1;
        Application.LoadLevel("MenuSales");
        this.enabled = false;
    }
}

/*
 * Shows the paint and display objects when a target is found and hides them when it is lost,
 * keeping SysMgr's AR flag and title in step. Found shows them only when no camera, preview or
 * virtual mode is on.
 */
using UnityEngine;

public class ARactivatorP288 : MonoBehaviour {
	
    public GameObject homeButton;
    public GameObject paint;
    public GameObject displayGroup;
    public GameObject btn;
	public GameObject paintBtn;
	
	/// <summary>
	/// Hides both objects so they appear only after Found.
	/// </summary>
	void Start () {
		paint.SetActive(false);
		displayGroup.SetActive(false);
	}

    void Found()
    {
        SysMgr.lastPageAR = true;
        Analytics.instance.ColorCombo();

        if (!SysMgr.modeCam && !SysMgr.modePreview && !SysMgr.modeVirtual)
        {
            SysMgr.instance.SetTitle("CHOOSE COLOR PALETTE");
            homeButton.SendMessage("OpenAR");

            if (paint.activeSelf == false) paint.SetActive(true);
            if (displayGroup.activeSelf == false) displayGroup.SetActive(true);

            btn.SendMessage("UpdateDisplay");

            // The short delay lets the display update first; an open paint panel is not clicked
            // again.
            if (!SysMgr.paintOpen) Invoke("ShowPaintColors", 0.1f);
        }
    }

    void Lost()
    {
        SysMgr.lastPageAR = false;
        SysMgr.instance.ResetTitle();

        if (paint.activeSelf == true) paint.SetActive(false);
        if (displayGroup.activeSelf == true) displayGroup.SetActive(false);

        homeButton.SendMessage("CloseAR");
    }
	
	void ShowPaintColors()
	{
		paintBtn.SendMessage("OnClick");
	}
    
}

/*
 * Reacts to an Up message on an apply, close or reset button. The first true flag picks the
 * action, and nothing runs if all three are false. Each tap sets SysMgr.tappedUI, plays matMgr's
 * sound and clears the flag half a second later. Apply and reset do nothing while
 * SysMgr.isHighlighting is set, but close always reverts the material. Any action that proceeds
 * clears swatchIsActive and hides the wheel when one is assigned.
 */
using UnityEngine;

public class ApplyCancel_Btn : MonoBehaviour {

	public GameObject matMgr;
	public GameObject wheel;

	public bool isApply;
	public bool isClose;
	public bool isReset;

	void Up ()
	{
		SysMgr.tappedUI = true;
		matMgr.SendMessage ("PlaySfx");

		if (isApply) {
			ApplyBtn();
		}
		else if (isClose) {
					CancelBtn();
			 }
		else if (isReset) {
					ResetBtn();
			 }

		Invoke ("ResetTap", 0.5f);
	}

	void ApplyBtn ()
	{
		if (SysMgr.isHighlighting) 
		{
			return;
		}
		matMgr.SendMessage ("HideHighlight");
		
		SysMgr.isTouchingUI = true;

		SysMgr.swatchIsActive = false;
        if (wheel)
        {
            wheel.SendMessage("Hide");
        }
	}

	void CancelBtn ()
	{
		matMgr.SendMessage ("RevertMaterial");
		matMgr.SendMessage ("HideHighlight");

		SysMgr.swatchIsActive = false;
        if (wheel)
        {
            wheel.SendMessage("Hide");
        }
	}

	void ResetBtn ()
	{
		if (SysMgr.isHighlighting) 
		{
			return;
		}

		matMgr.SendMessage ("ResetMaterial");

		SysMgr.swatchIsActive = false;
        if (wheel)
        {
            wheel.SendMessage("Hide");
        }
	}

	void ResetTap ()
	{
		SysMgr.tappedUI = false;
	}
}

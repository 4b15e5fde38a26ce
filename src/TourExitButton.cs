/*
 * On click plays the button sound, hides the preview and resets everything through SysMgr, in that
 * order.
 */
using UnityEngine;

public class TourExitButton : MonoBehaviour {

	void OnClick () {
		SysMgr.instance.ButtonSound();
		SysMgr.instance.HidePreview();
		SysMgr.instance.ResetAll();
	}
}

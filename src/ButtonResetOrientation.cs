/*
 * OnClick reorients the screen through SysMgr.instance, and an Activate message enables its AR
 * camera.
 */
using UnityEngine;

public class ButtonResetOrientation : MonoBehaviour {


	void OnClick ()
	{
        SysMgr.instance.Reorient();
	}

	void Activate ()
	{
		SysMgr.instance.ActivateARcam ();
	}
}

/*
 * Forwards a click on this object to the shared SysMgr screenshot routine.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour {

	void OnClick () {
		SysMgr.instance.Screenshot();
	}
}

/*
 * On click, shows the curtain, plays the apply sound, sets SysMgr.instructions to 1 and loads the
 * scene at build index 0.
 */
using UnityEngine;
	
public class CloseToMainNGUI : MonoBehaviour {
	
	void OnClick () {
		VirtualTourManager.instance.ShowCurtain();
		SoundManager.instance.PlayApply();
		SysMgr.instructions = 1;
		Application.LoadLevel(0);

	}
}

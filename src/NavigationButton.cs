/*
 * Once a level is loaded, any left-button press moves mParent to yPos, re-enables tapping and
 * interaction, and ends help mode.
 */
using UnityEngine;

public class NavigationButton : MonoBehaviour {

    public GameObject mParent;
    public float yPos;
	public GameObject cam;
	public AudioClip sfx;
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Run();
		}
	}

	void Run () {
        if (SysMgr.levelLoaded) {   
			System.GC.Collect();
			if (SysMgr.helpIsOn) {
				// The sound plays only when leaving help mode.
				GetComponent<AudioSource>().PlayOneShot(sfx);
			}
			// The 0.0001 s duration makes the move effectively immediate.
			LeanTween.moveY(mParent, yPos, 0.0001f).setEase(LeanTweenType.easeOutQuad);

			
            SysMgr.canTap = true;
            SysMgr.canInteract = true;
            SysMgr.helpIsOn = false;
        }
	}
}

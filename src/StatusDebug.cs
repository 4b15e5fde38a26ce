/*
 * Writes a snapshot of SysMgr flags and movement values to a GUIText every frame for on-screen
 * debugging.
 */
using UnityEngine;

public class StatusDebug : MonoBehaviour {

	public GUIText status;

	void Update () {
		
		// The string is rebuilt on every frame, with the movement values shown to two decimals.
		status.text = "isTouchingUI: " + SysMgr.isTouchingUI + "\nisSwatch: " + SysMgr.swatchIsActive + 
			"\nisTap: " + SysMgr.tappedUI + "\n\nMoveX: " + SysMgr.moveX.ToString("f2") + 
			"\nMoveY: " + SysMgr.moveY.ToString("f2") + "\nWalking: " + SysMgr.isWalking + 
			"\nCrouching: " + SysMgr.isCrouching + "\nCrawling: " + SysMgr.isCrawling + 
			"\nSliding: " + SysMgr.isSliding + "\nClimbing: " + SysMgr.isClimbing + 
			"\nGravity: " + SysMgr.disableGravity + "\nLevel Loaded: " + SysMgr.levelLoaded + 
			"\nHelp: " + SysMgr.helpIsOn + "\n\nCan Interact: " + SysMgr.canInteract + 
			"\nDisable Movement: " + SysMgr.disableMovement + "\nDisable Rotate: " + SysMgr.disableCamRotate + "\n";
		
	}
}

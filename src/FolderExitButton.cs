/*
 * Same exit sequence as CameraExitButton, plus sending Folder to folderIcon right after the click
 * sound.
 */
using UnityEngine;

public class FolderExitButton : MonoBehaviour {
	
	public GameObject folderIcon;
	
	public void OnClick(){
		SysMgr.instance.ButtonSound();
		folderIcon.SendMessage("Folder");
		SysMgr.instance.ResetCam();
		SysMgr.instance.HideCamGroup();
		SysMgr.instance.ShowHomeGroup();
		SysMgr.instance.ResetAll();
	}
	
}

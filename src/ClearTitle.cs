/*
 * Found clears the title unless instructions show; Lost restores it when no camera, preview or
 * virtual mode is on.
 */
using UnityEngine;

public class ClearTitle : MonoBehaviour
{
	
	 void Found(){
		if(SysMgr.instructionPanel)return;
		SysMgr.instance.ClearTitle();
	 }
	 
	 void Lost(){
	   if(!SysMgr.modeCam && !SysMgr.modePreview && !SysMgr.modeVirtual){	
		SysMgr.instance.ResetTitle();
	   }
	 }
}

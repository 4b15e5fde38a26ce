/*
 * On click, activates combo num through SysMgr, or resets combos when reset is set.
 */
using UnityEngine;

public class ComboButton : MonoBehaviour {

	public int num; 
	public bool reset;
	
	void OnClick(){
		if(!reset){
			SysMgr.instance.ActivateCombo(num);
		}else{
			SysMgr.instance.ResetCombo();
		}
	}
	
}

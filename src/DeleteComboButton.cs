/*
 * On click, stores num in SysMgr.deleteNum and opens the delete panel, ignoring clicks for one
 * second.
 */
using UnityEngine;

public class DeleteComboButton : MonoBehaviour {
	
	public int num;
	private bool click;
	
	void OnClick(){
		
		if(!click){
			click = true;
			SysMgr.instance.ButtonSound();
			SysMgr.deleteNum = num;
			SysMgr.instance.ShowDeletePanel();
			Invoke("Reset", 1f);
		}
		
	}
	
	void Reset(){
		click = false;
	}
		
}

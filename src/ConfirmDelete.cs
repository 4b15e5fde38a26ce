/*
 * Yes or No button of the delete prompt. Yes runs SysMgr's delete-and-rebuild, both hide parent,
 * and repeat clicks are ignored for one second.
 */
using UnityEngine;

public class ConfirmDelete : MonoBehaviour {
	
	public bool yes;
	public GameObject parent;
	private bool clicked;
	
	void OnClick(){
		
		if(!clicked){
			clicked = true;
			
			if(yes){
				Yes();
			}else{
				No();
			}
			
			SysMgr.instance.SoundApply();
			Invoke("Reset", 1f);
		}
		
	}
	
	void Yes(){
		SysMgr.instance.DeleteRebuildScrollView();
		if(parent.activeSelf) parent.SetActive(false);
	}

	void No(){
		if(parent.activeSelf) parent.SetActive(false);
	}
	
	void Reset(){
		clicked = false;
	}
	
}

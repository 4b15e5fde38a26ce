/*
 * Outside the editor, slides this object to targetPos on y over seconds. In the editor it is
 * destroyed at start instead, and SysMgr.canTap and canInteract are set to true.
 */
using UnityEngine;
	
public class Navigation : MonoBehaviour {

	public float targetPos;
	public float seconds;
	
	void Start () {
		// The two checks exclude each other, so exactly one branch runs.
		if(Application.isEditor){
			Delete();
		}
		if(!Application.isEditor){
			LeanTween.moveY(gameObject, targetPos, seconds).setEase( LeanTweenType.easeOutQuad ); //Translation animation
		}
	}
	
	void Delete () {
		Destroy(gameObject);
		System.GC.Collect();
		SysMgr.canTap = true;
		SysMgr.canInteract = true;
	}
}

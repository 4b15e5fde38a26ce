/*
 * When Up runs, moves the parent to y -2.3 almost at once. After 0.25 seconds it destroys the
 * parent and sets SysMgr.canTap and SysMgr.canInteract back to true.
 */
using UnityEngine;
	
public class CloseWindow : MonoBehaviour {

	public GameObject parent;

	void Up () {
		LeanTween.moveY(parent, -2.3f, 0.0001f).setEase( LeanTweenType.easeOutQuad );
		Invoke("Delete", 0.25f);
	}
	
	void Delete () {
		Destroy(parent);
		System.GC.Collect();
		SysMgr.canTap = true;
		SysMgr.canInteract = true;
	}
}

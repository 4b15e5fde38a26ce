/*
 * A banner that waits at y 0.35. When Show runs, it writes the current combo number, slides to y 0
 * over half a second, waits 1.5 s, then slides back.
 */
using UnityEngine;
using System.Collections;

public class CombinationSaved : MonoBehaviour {
	
	public UILabel msg;
	private float exitPos = 0.35f;
	
	void Awake(){
		transform.position = new Vector3(0f, exitPos, 0f);
	}
	
    IEnumerator Show()
    {
		msg.text = "Combo "+SysMgr.comboNum+" Saved";
		LeanTween.moveY(gameObject, 0.0f, 0.5f).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(1.5f); 
		Hide();
    }
    
    void Hide()
    {
		LeanTween.moveY(gameObject, exitPos, 0.5f).setEase(LeanTweenType.easeInBack);
    }		
	
}

/*
 * Drives this object's x scale from SysMgr.progressAmount every frame, starting from zero, and
 * pins it to full width once SysMgr.downloadDone is set.
 */
using UnityEngine;
	
public class ProgressBar : MonoBehaviour {

	public float xAmount;
	public float dlSpeed;

	void Awake () {
		Vector3 pos = transform.localScale;
		pos.x = 0;
		transform.localScale = pos;
	}

	void Update () {

		Vector3 pos = transform.localScale;
		pos.x = SysMgr.progressAmount;

		if(!SysMgr.downloadDone){
			// A progress value above 1 is skipped, and the previous scale stays.
			if(pos.x <= 1f){
				// Lerp clamps its t to 0..1, so once Time.time passes one second this sets the
				// scale straight to pos.
				transform.localScale = Vector3.Lerp( transform.localScale, pos, Time.time);
			}
		}else{
			pos.x = 1;
			transform.localScale = pos;
		}

		xAmount = SysMgr.progressAmount;
	} 
}

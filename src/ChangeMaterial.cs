/*
 * Combo n picks mat[n-1]; combo 0 also falls back to mat[0].
 */
using UnityEngine;

public class ChangeMaterial : MonoBehaviour {

	public Material[] mat;
	
	void Change () {
		if(SysMgr.comboNum !=0){
		GetComponent<Renderer>().material = mat[SysMgr.comboNum-1];
		}
		else GetComponent<Renderer>().material = mat[0];
	}
}

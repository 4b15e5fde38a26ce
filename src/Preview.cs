/*
 * Stores three Vector3 values that share 18.19399 for y and z but differ in x.
 */
using UnityEngine;

public class Preview : MonoBehaviour {
	
	private Vector3 iPad = new Vector3(24.36204f, 18.19399f, 18.19399f);
	private Vector3 iPhone5 = new Vector3(32.29434f, 18.19399f, 18.19399f);
	private Vector3 iPhone4 = new Vector3(27.45019f, 18.19399f, 18.19399f);
	
	void Awake(){
	}
	
}

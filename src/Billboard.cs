using UnityEngine;

public class Billboard : MonoBehaviour {
	public Transform target;
	private Transform trans;
	
	public float damping = 6.0f;

	void Awake() {
	trans = transform;  //slight performance gain for accessing through transform...
	// Needs an object named "ARCamera" when Awake runs; otherwise .transform on the null result
	// throws.
	target = GameObject.Find("ARCamera").transform;
	}

	void LateUpdate() {
		if(target) {
			Quaternion rotation = Quaternion.LookRotation(target.position - trans.position);	//look at target 
				Quaternion newRotation = trans.rotation;
				newRotation = Quaternion.Euler(newRotation.eulerAngles.x, rotation.eulerAngles.y, newRotation.eulerAngles.z);	//rotate only on the y axis...
				trans.rotation = newRotation;	//force rotation...
		}
	}
}

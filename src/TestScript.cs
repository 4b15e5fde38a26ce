/*
 * Empty component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
	}
}

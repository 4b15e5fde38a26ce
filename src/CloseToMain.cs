/*
 * When Up runs, sets SysMgr.instructions to 1 and loads the scene at build index 0.
 */
using UnityEngine;
	
public class CloseToMain : MonoBehaviour {

	void Up () {
		SysMgr.instructions = 1;
		Application.LoadLevel(0);
	}
}

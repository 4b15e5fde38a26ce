/*
 * When clicked, loads the scene at build index 0, restarting from it.
 */
using UnityEngine;

public class ButtonRestartToMain : MonoBehaviour {


	void OnClick ()
	{
		Application.LoadLevel (0);
	}

}

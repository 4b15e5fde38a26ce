/*
 * Immediate-mode menu of ten buttons in two rows of five. Each button stores a playset name under
 * the PlayerPrefs key target and loads a scene, mostly through LoadPlayset.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public GameObject loading;
	int spacer, btnSize;

	void Start () {
		// Forces a garbage collection when the menu opens.
		System.GC.Collect();
	}

	void OnGUI () {
		
		// Layout is recomputed on each OnGUI call: on a 1080-pixel-high screen buttons are 180
		// square with a 45 gap, so column n starts at 45n + 180(n - 1).
		btnSize = Screen.height / 6;
		spacer = btnSize / 4;
		
		if (GUI.Button(new Rect(spacer, spacer, btnSize, btnSize), "350-1401")) {
			LoadPlayset("350-1401");
		}
		
		if (GUI.Button(new Rect(spacer*2+(btnSize*1), spacer, btnSize, btnSize), "350-1402")) {
			LoadPlayset("350-1402");
		}
		
		if (GUI.Button(new Rect(spacer*3+(btnSize*2), spacer, btnSize, btnSize), "350-1403")) {
			LoadPlayset("350-1403");
		}
		
		if (GUI.Button(new Rect(spacer*4+(btnSize*3), spacer, btnSize, btnSize), "350-1404")) {
			LoadPlayset("350-1404");
		}

		// This button loads Test4C directly instead of going through LoadPlayset.
		if (GUI.Button(new Rect(spacer*5+(btnSize*4), spacer, btnSize, btnSize), "350-1405")) {
			loading.SetActive(true);
			print ("Loading Playset: 350-1405");
			PlayerPrefs.SetString("target", "350-1405");
			Application.LoadLevel("Test4C");
		}

		if (GUI.Button(new Rect(spacer, spacer*2+btnSize, btnSize, btnSize), "350-1406")) {
			LoadPlayset("350-1406");
		}

		if (GUI.Button(new Rect(spacer*2+(btnSize*1), spacer*2+btnSize, btnSize, btnSize), "PE-1405")) {
			LoadPlayset("350-1405");
		}

		if (GUI.Button(new Rect(spacer*3+(btnSize*2), spacer*2+btnSize, btnSize, btnSize), "PE-1410")) {
			LoadPlayset("PE-1410");
		}

		if (GUI.Button(new Rect(spacer*4+(btnSize*3), spacer*2+btnSize, btnSize, btnSize), "PE-1415")) {
			LoadPlayset("PE-1415");
		}
		
		// Sandbox loads without setting a target.
		if (GUI.Button(new Rect(spacer*5+(btnSize*4), spacer*2+btnSize, btnSize, btnSize), "Sandbox")) {
			loading.SetActive(true);
			Application.LoadLevel("Sandbox");
		}
		
	}

	/// <summary>
	/// Shared path for most buttons: it shows the loading object, saves the name and loads
	/// AssetBundleTest.
	/// </summary>
	void LoadPlayset (string playset) {
		loading.SetActive(true);
		print ("Loading Playset: " + playset);
		PlayerPrefs.SetString("target", playset);
		Application.LoadLevel("AssetBundleTest");
	}
}

/*
 * Rebuilds a row of colour buttons under parent from the digit string in SysMgr.comboString, shows
 * noColors when that string is empty, and has the UIGrid lay them out a frame later. Start records
 * the starting position and, one frame later, rebuilds only if PlayerPrefs holds a comboString
 * key.
 */
using UnityEngine;
using System.Collections;

public class ScrollViewTest : MonoBehaviour {
	public GameObject					scroll;
	public GameObject[]					btn;
	public GameObject					resetBtn;
	public GameObject					prefab;
	public GameObject					parent;
	public GameObject					noColors;
	
	public UIGrid						grid;

	public string[]						num;
	
	private Vector3						startPos;
	
	// Use this for initialization
	IEnumerator Start () {
		startPos = transform.position;
		yield return null;
		if(PlayerPrefs.HasKey("comboString")) {
			StartCoroutine(Rebuild());
		}
	}
	
	IEnumerator Rebuild () {
		// Rebuild returns to the position recorded in Start; DeleteRebuild leaves the position
		// alone and waits a frame before clearing.
		transform.position = startPos;
		// Destroy removes the children at the end of the frame, so the grid is repositioned only
		// after a yield.
		foreach(Transform child in transform) {
			Destroy(child.gameObject);
		}

		if(SysMgr.comboString == string.Empty) {
			if(noColors.activeSelf == false) {
				noColors.SetActive(true);
			}
			yield return null;
			grid.Reposition();
		}else {
			if(noColors.activeSelf == true) {
				noColors.SetActive(false);
			}
			string temp = SysMgr.comboString;
			for(int i = 0; i < temp.Length; i++) {
				char tempChar = temp[i];
				// Each character is a one-based index into btn: '1' adds btn[0] and '3' adds
				// btn[2], so every character must be a digit from 1 to btn.Length.
				NGUITools.AddChild(parent, btn[int.Parse(tempChar.ToString())-1]);
			}
		}
		yield return null;
		grid.Reposition();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Same rebuild as Rebuild, but it yields one frame first and keeps the current position.
	/// </summary>
	IEnumerator DeleteRebuild () {
		yield return null;
		foreach(Transform child in transform) {
			Destroy(child.gameObject);
		}
		
		if(SysMgr.comboString == string.Empty) {
			if(noColors.activeSelf == false) {
				noColors.SetActive(true);
			}
			yield return null;
			grid.Reposition();
		}else {
			if(noColors.activeSelf == true) {
				noColors.SetActive(false);
			}
			
			string temp = SysMgr.comboString;
			for(int i = 0; i < temp.Length; i++) {
				char tempChar = temp[i];
				NGUITools.AddChild(parent, btn[int.Parse(tempChar.ToString())-1]);
			}
			yield return null;
			grid.Reposition();
			System.GC.Collect();
		}
	}
}

/*
 * When CheckSwatch runs, it uses the noBronze texture and sends Deactivate to every swatch if
 * SysMgr.selObjName contains "canvas". Otherwise it uses the all texture and sends Activate. The
 * match is case-sensitive.
 */
using UnityEngine;

public class SwitchCanopy : MonoBehaviour {

	public Texture all;
	public Texture noBronze;
	public Transform[] swatches;

	void CheckSwatch () {

		if (SysMgr.selObjName.Contains ("canvas")) {
			GetComponent<Renderer>().material.mainTexture = noBronze;

			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Deactivate");
			}

		} else {
			GetComponent<Renderer>().material.mainTexture = all;

			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Activate");
			}

		}
		print("This was called");
	}
}

/*
 * When CheckSwatch runs, it uses the noCherry texture and sends Deactivate to every swatch if
 * SysMgr.selObjName contains "bars". Otherwise it uses allMetal and sends Activate. The match is
 * case-sensitive.
 */
using UnityEngine;

public class SwitchMetal : MonoBehaviour {

	public Texture allMetal;
	public Texture noCherry;
	public Transform[] swatches;

	void CheckSwatch () {

		if (SysMgr.selObjName.Contains ("bars")) {
			GetComponent<Renderer>().material.mainTexture = noCherry;

			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Deactivate");
			}

		} else {
			GetComponent<Renderer>().material.mainTexture = allMetal;

			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Activate");
			}

		}
	}
}

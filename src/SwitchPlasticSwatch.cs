/*
 * When CheckSwatch runs, a SysMgr.prefix of "ps" selects the sheet texture and deactivates every
 * swatch. A prefix of "pr" selects roto and activates them. Any other prefix leaves both
 * unchanged.
 */
using UnityEngine;

public class SwitchPlasticSwatch : MonoBehaviour {

	public Texture roto;
	public Texture sheet;
	public Transform[] swatches;

	void CheckSwatch () {

		if (SysMgr.prefix == "ps") {
			GetComponent<Renderer>().material.mainTexture = sheet;

			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Deactivate");
			}

		} else if (SysMgr.prefix == "pr") {
			GetComponent<Renderer>().material.mainTexture = roto;
			
			foreach (Transform sw in swatches) {
				sw.gameObject.SendMessage("Activate");
			}
		}
	}
}

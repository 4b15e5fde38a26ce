/*
 * Holds the tour's UI panels and exposes itself through a static instance set in Awake, so callers
 * rely on that Awake having run. Panels are toggled by BundleConnect value, the progress bar is
 * set through x scale, and the curtain fades with TweenAlpha.
 */
using UnityEngine;

public enum BundleConnect {Loader, Error}

public class VirtualTourManager : MonoBehaviour {

	public static VirtualTourManager instance;

	public GameObject panelAssetLoader;
	public Transform progressBar;
	public GameObject panelErrorConnection;
	public GameObject panelCurtain;

	void Awake () {
		instance = this;
	}

	public void Fade (GameObject obj, float speed, float amount) {
		TweenAlpha.Begin(obj, speed, amount);
	}

	public void ActivatePanel (BundleConnect bc) {

		GameObject obj = GetPanel(bc);
		obj.SetActive(true);

	}

	public void DeactivatePanel (BundleConnect bc) {

		GameObject obj = GetPanel(bc);
		obj.SetActive(false);

	}

	/// <summary>
	/// Both enum values are mapped, but any other value would return null, and the SetActive
	/// callers would then fail.
	/// </summary>
	GameObject GetPanel (BundleConnect bc) {

		GameObject obj = null;

		switch(bc){

		case BundleConnect.Loader:
			obj = panelAssetLoader;
			break;
		case BundleConnect.Error:
			obj = panelErrorConnection;
			break;
		}

		return obj;

	}

	public void ProgressBar (float p) {

		// Y and z are always reset to 1. For example, p = 0.5 gives a scale of (0.5, 1, 1).
		Vector3 pos = Vector3.one;
		pos.x = p;
		progressBar.localScale = pos;
	}

	public	void ShowCurtain () {
		// A 0.001-second duration makes the curtain opaque almost at once, while HideCurtain fades
		// it out over one second.
		Fade(panelCurtain, 0.001f, 1f);
	}

	public	void HideCurtain () {
		Fade(panelCurtain, 1f, 0f);
	}

}

/*
 * Loads the image at SysMgr.filePath into the preview widget and later releases it. Awake
 * publishes the component through the static instance so other code can call Reset.
 */
using UnityEngine;
using System.Collections;

public class CreateMeshCam : MonoBehaviour {
	public UILabel					status;
	public UITexture				preview;
	public Material					mat;
	public static CreateMeshCam	instance;
	
	private Camera				cam;
	private GameObject			go;
	private Mesh				go_Mesh;
	private Renderer			go_Renderer;
	private Texture				screenshotTexture;
	private string 				orientationText = string.Empty;
	
	private float				divisor = 1.5f;
	
	void Awake () {
		instance = this;
	}

	IEnumerator Click2() {
		WWW w = new WWW("file://" + SysMgr.filePath);
		yield return w;
		
		screenshotTexture = w.texture;
		preview.mainTexture = screenshotTexture;
		
		Resources.UnloadUnusedAssets();
		
		preview.gameObject.SetActive(true);

		yield return null;
	}
	
	public void Reset () {
		preview.mainTexture = null;
		if(go) {
			Destroy(go);
		}
		// The preview reference is cleared before the texture it showed is destroyed.
		DestroyImmediate(screenshotTexture, true);
		System.GC.Collect();
	}
}

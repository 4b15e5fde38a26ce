using UnityEngine;
using System.Collections;
using Prime31;

/// <summary>
/// Capture saves the image at filePath to the Android gallery and disables the save button for half
/// a second, ignoring repeat taps. LoadTexture shows preview, reads the same file as a texture, and
/// puts it on the preview's material.
/// </summary>
public class Screenshot : MonoBehaviour {
	
	public UIButton saveUIbutton;
	public GameObject preview;
	private Texture screenshotTexture;
	private string filePath;
	private bool processingSaveImage;
	
	void Start () {
		
	}
	
	void Capture(){
		
		if(!processingSaveImage){
			
			processingSaveImage = true;
			saveUIbutton.isEnabled = false;
			
			EtceteraAndroid.saveImageToGallery(filePath, "Screenshot");
			Invoke("ResetSaveImage", 0.5f);
		}
		
	}
	
	
	
	IEnumerator LoadTexture(){
		
		preview.SetActive(true);
		
		WWW w = new WWW ("file://"+ filePath);
		yield return w;
		
		screenshotTexture = w.texture;
		preview.GetComponent<Renderer>().material.mainTexture = screenshotTexture;
		
		Resources.UnloadUnusedAssets();
		
	}
	
	void ResetSaveImage(){
		processingSaveImage = false;
		saveUIbutton.isEnabled = true;
	}
	
	
}

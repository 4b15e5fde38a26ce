/*
 * When its target is found outside the instruction panel, waits SysMgr.delay. If at most one
 * target is then tracked, it shows the loading overlay, stops the scanner and sets the title. Half
 * a second later it logs the visit, stores scene in PlayerPrefs under target, and loads the
 * AssetBundle level.
 */
using UnityEngine;
using System.Collections;

using AnalyticCategory = Analytics.Categories;

public class InteractiveLoader : MonoBehaviour {
	
	public string title;
	public string scene;
	public AnalyticCategory analyticCategory;
	
	void Found(){	
		
		//Disable function trigger when in menu state
		if(SysMgr.instructionPanel) return;
		
		StartCoroutine(TrackCheck());
		
	}
	
	void LoadPlayset(){
		
		Analytics.instance.VirtualTour(analyticCategory.ToString(), title+" "+scene);
		
		print("Loading Playset: "+scene);
		PlayerPrefs.SetString("target", scene);
		Application.LoadLevel("AssetBundle");
		
	}
	
	IEnumerator TrackCheck(){ 
		
		yield return new WaitForSeconds(SysMgr.delay); 
		if(SysMgr.trackCount <= 1){
			print("Found: "+scene);

			SysMgr.instance.ShowLoadingPlayset(); //Load Overlay
			SysMgr.instance.DisableScanner();
			SysMgr.instance.SetTitle("Loading Playground");	
			Invoke("LoadPlayset", 0.5f);
	
		}
		
	}
	
		
}

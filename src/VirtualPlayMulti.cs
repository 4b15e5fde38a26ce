/*
 * Tap version of InteractiveLoader's load path. An Up outside the instruction panel shows the
 * loading overlay and stops the scanner. After 0.5 s it logs the tour, saves scene as target, and
 * loads AssetBundle, with no delay or track-count check.
 */
using UnityEngine;

using AnalyticCategory = Analytics.Categories;

public class VirtualPlayMulti : MonoBehaviour {

	public string title;
	public string scene;
	public AnalyticCategory analyticCategory;
	
	void Up(){
		
		//Disable function trigger when in menu state
		if(SysMgr.instructionPanel) 
			return;
		
		print("Found: "+scene);

		SysMgr.instance.ShowLoadingPlayset(); //Load Overlay
		SysMgr.instance.DisableScanner();
		SysMgr.instance.SetTitle("Loading Playground");	
		Invoke("LoadPlayset", 0.5f);
	}
	
	void LoadPlayset(){
		
		Analytics.instance.VirtualTour(analyticCategory.ToString(), title+" "+scene);
		
		print("Loading Playset: "+scene);
		PlayerPrefs.SetString("target", scene);
		Application.LoadLevel("AssetBundle");
		
	}
			
		
}

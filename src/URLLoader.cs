/*
 * On Found, outside the camera, preview, virtual and instruction-panel states, waits SysMgr.delay.
 * If at most one target is tracked and nothing is open yet, it builds a URL, logs it, and has
 * SysMgr show it in the web view. Lost re-arms the loader.
 */
using UnityEngine;
using System.Collections;

using AnalyticCategory = Analytics.Categories;

public enum Webview {youtube, page, external}

public class URLLoader : MonoBehaviour {
	
	public string title;
	public string link;
	public Webview view;
	public AnalyticCategory analyticCategory;
	
	private string URL;
	private bool opened;
	
	void Start(){
	}
	
	void Found(){
		
		//Disable function trigger when in menu state
		if(SysMgr.modeCam||SysMgr.modePreview||SysMgr.modeVirtual||SysMgr.instructionPanel) 
			return;
		
		StartCoroutine(TrackCheck());
	}
	
	void Lost(){
		opened = false;
		if(!SysMgr.modeCam && !SysMgr.modePreview && !SysMgr.modeVirtual)
			SysMgr.instance.ResetTitle();
	}
	
	
	IEnumerator TrackCheck(){ 
		
		yield return new WaitForSeconds(SysMgr.delay); 
		// opened stays true until Lost, so one sighting opens the page only once.
		if(SysMgr.trackCount <= 1 && !opened ){
			opened = true;
		
			string temp = title+" "+link;
			switch (view){
				case Webview.youtube: 
						// youtube and page route through the domain's query.php with link as id;
						// for example, link "abc" gives query.php?id=abc&type=youtube. external
						// uses link as given.
						URL = SysMgr.GetDomain() + "query.php?id="+link+"&type=youtube";
						Analytics.instance.Youtube(analyticCategory.ToString(), temp);
						break;
				case Webview.page: 
						URL = SysMgr.GetDomain() + "query.php?id="+link+"&type=page";
						Analytics.instance.OpenWebpage(title, link);
						break;
				case Webview.external: 
						URL = link;
						Analytics.instance.Redirect(analyticCategory.ToString(), temp);
					break;
			}
			 
			SysMgr.instance.ShowWebview(URL);
		}
		
	}
	
}

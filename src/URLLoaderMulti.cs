/*
 * Tap version of URLLoader. Outside the camera, preview and virtual states, an Up opens the URL
 * once without waiting or checking the track count, and the instruction panel does not block it.
 * Found does nothing; Lost resets the title outside those states and re-arms the next Up.
 */
using UnityEngine;

using AnalyticCategory = Analytics.Categories;

public class URLLoaderMulti : MonoBehaviour {

	public string title;
	public string link;
	public Webview view;
	public AnalyticCategory analyticCategory;
	
	private string URL;
	private bool opened;
	
	void Start(){
	}
	
	void Up(){
		
		//Disable function trigger when in menu state
		if(SysMgr.modeCam||SysMgr.modePreview||SysMgr.modeVirtual) 
			return;
	
		// A second Up before Lost is ignored.
		if(!opened ){
			opened = true;

			string temp = title+" "+link;
			switch (view){
				case Webview.youtube: 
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
			print("URL: "+URL);
		}
		
	}
	
	void Found(){
	}
	
	void Lost(){
		if(!SysMgr.modeCam && !SysMgr.modePreview && !SysMgr.modeVirtual)
			SysMgr.instance.ResetTitle();
		
		opened = false;
	}
	
}

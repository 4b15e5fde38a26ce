/*
 * Loads a playset prefab by one of three routes, then removes itself. With neither isLocal nor
 * isWeb set, Start fetches a base64 list of name#value pairs, stores them in PlayerPrefs and
 * builds a bundle URL from the value saved for the target; DownloadAndCache instantiates the asset
 * from that bundle. isLocal picks a prefab from playset by name; isWeb only marks the level
 * loaded. Update reports progress and destroys this object once SysMgr.canInteract is set.
 */
using UnityEngine; 
using System.Collections; 
using System; 
using System.Text; 
using System.Collections.Generic; 

public class LoadBundle_Bkup : MonoBehaviour 
{     
	
	
	public GameObject[] windowObj;
	public string bundleName;
	public GameObject[] playset;
	
	
	public bool isLocal,isWeb;
	
	

	int version; 
	string BundleURL; 
	string assetName;	
	string bundleString;
	string checkURL;
	/// <summary>
	/// Shared by Start and DownloadAndCache; Update reads its progress until a bundle arrives.
	/// </summary>
	WWW w;
	GameObject downloadDialog;
	AssetBundle bundle;
	
	int bytesDownloaded;
	
	
	void Awake()
	{
		Screen.orientation = ScreenOrientation.Landscape;
		Screen.autorotateToPortrait = false;
	}
	
	IEnumerator Start () 
	{ 
		checkURL = (SysMgr.os == "ios") ? SysMgr.iosURL : SysMgr.androidURL;
		
		if (!isLocal && !isWeb) {
			
			

			bundleName = PlayerPrefs.GetString("target"); 			
			w = new WWW (checkURL);
			yield return w;
			
			// A response of 300 characters or fewer counts as a failed fetch and shows the error
			// window windowObj[1].
			if (w.text != null && w.text.Length > 300) {
				bundleString = w.text; 
				
				var decodedBytes = Convert.FromBase64String(bundleString);
				var newString = Encoding.UTF8.GetString(decodedBytes);
				

				string[] newStr = newString.Split(','); 				
				
				// Only the first SysMgr.bundleCount entries are stored; each is split on '#' into
				// a key and value.
				for (int i = 0; i < SysMgr.bundleCount; i++) {					
					string[] tempBundle = newStr[i].Split('#'); 				
					for (int j = 0; j < 2; j++) {						
						PlayerPrefs.SetString(tempBundle[0], tempBundle[1]);
					}					
				}
				
				print ("Loading: " + bundleName + " Value: " + PlayerPrefs.GetString(bundleName));
				BundleURL = SysMgr.GetDomain() + PlayerPrefs.GetString(bundleName) + ".unity3D"; 
				assetName = bundleName;
				StartCoroutine(DownloadAndCache());
				
			}
			else {
				
				print ("Error:" + w.error);
				
				Instantiate(windowObj[1], new Vector3(0,0,0), Quaternion.identity) ;
				
				
				if (downloadDialog) {
					Destroy(downloadDialog);
				}
			}
		
		
		}
		else {	
			
			if (isLocal) {
				
				 
				
				string pName = PlayerPrefs.GetString("target");
				StartCoroutine(LoadLocalPrefabs(pName));	
				SysMgr.canTap = true;
				SysMgr.canInteract = true;				
				System.GC.Collect();
				
			}
			else if (isWeb) {
				
				
				SysMgr.canTap = true;
				SysMgr.canInteract = true;
				
				windowObj[0].transform.position = new Vector3(0,0,0);
				SysMgr.helpIsOn = true;
				SysMgr.levelLoaded = true;			
				StartCoroutine(ResetText());
				System.GC.Collect();
			}
		}
	} 
	
	IEnumerator DownloadAndCache () { 
		// LoadFromCacheOrDownload needs the cache system ready, so this waits a frame at a time.
		while (!Caching.ready) 
			yield return null; 
		
		
		
		
		downloadDialog = Instantiate(windowObj[2],new Vector3(0,-0.1081214f,0), Quaternion.identity) as GameObject;
		
		
		
		// version is never assigned, so it stays 0 and a bundle already cached for this URL is
		// reused.
		using (w = WWW.LoadFromCacheOrDownload (BundleURL, version)) { 
			
			
			yield return w; 
			
			
			if (w.error != null) {
				
				StartCoroutine(ResetText());
				
				
				Instantiate(windowObj[1], new Vector3(0,0,0), Quaternion.identity) ;
				
				
				print ("Exception: " + w.error);
				
			}
			else {
				
				SysMgr.downloadDone = true;
				
				
				print ("Total Bytes downloaded: " + w.bytesDownloaded); 
				
				
				
				
				bundle = w.assetBundle; 
				
				
				
				
				
				
				
				// assetName was set to bundleName, so the asset is looked up by the value stored
				// under that name; the main asset is used only for an empty name.
				if (assetName == string.Empty) { 
					
					
					
					
					Instantiate (bundle.mainAsset); 
					
					
				} 
				else {		
					
					
					Instantiate (bundle.LoadAsset (PlayerPrefs.GetString(bundleName))); 
					
					
				} 
				
				
				// Unload(false) frees the bundle but keeps the instantiated objects alive.
				bundle.Unload (false); 
				
				
				
				windowObj[0].transform.position = new Vector3(0,0,0);
				SysMgr.helpIsOn = true;
				SysMgr.levelLoaded = true;
				StartCoroutine(ResetText());
				
				
			} 
		} 
	} 
	
	void Update () {
		
		
		if (!Application.isEditor && !bundle && w != null) {
							
			
			SysMgr.progressAmount = w.progress;
		}
		
		// The isLocal and isWeb routes set canInteract in Start, so there the loader removes
		// itself on its first Update.
		if (SysMgr.canInteract) {
			
			SysMgr.downloadDone = false;	
			
			
			Destroy(gameObject);
			

        }

	
	}
	
	
	IEnumerator ResetText()
	{
		if (downloadDialog) {			
			Destroy (downloadDialog);
		}
		System.GC.Collect();
		yield return null;
	}
		
	IEnumerator LoadLocalPrefabs(string playsetString){
		
		
		
		int loadIndex = 0;
		// An unrecognised name leaves loadIndex at 0, so the first playset prefab is used.
		switch (playsetString) {
			
		case "350-1401":
				
			loadIndex = 0;
				break;
		
		case "350-1402":
				
			loadIndex = 1;
				break;
			
		case "350-1403":
			
			loadIndex = 2;
			break;
			
		case "350-1404":
			
			loadIndex = 3;
			break;
			
		case "350-1405":
			
			loadIndex = 4;
			break;
			
		case "350-1406":
			
			loadIndex = 5;
			break;	
			
		case "350-1407":
			
			loadIndex = 6;
			break;	
			
		case "PE-1405":
			
			loadIndex = 7;
			break;
			
		case "PE-1410":
			
			loadIndex = 8;
			break;
			
		case "PE-1415":
				
			loadIndex = 9;
			break;
			
		}
		
		
		
		
		Instantiate(playset[loadIndex], new Vector3(0,0,0), Quaternion.identity) ;
		
		
		windowObj[0].transform.position = new Vector3(0,0,0);
		
		SysMgr.helpIsOn = true;
		SysMgr.levelLoaded = true;
		StartCoroutine(ResetText());
		
			
		yield return null;
	}
}

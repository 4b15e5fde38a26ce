using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class LoadBundle : MonoBehaviour {
	public GameObject[]		windowObj;
	
	public string			bundleName;
	
	public GameObject[]		playset;
	
	public bool					isLocal;
	public bool					isWeb;
	
	public VirtualTourManager	vtMgr;

	private int					version;
	
	private string				BundleURL;
	private string				assetName;
	
	private string				bundleString;
	private string				checkURL;
	
	private WWW 				w;
	private GameObject			downloadDialog;
	
	private AssetBundle			bundle;
	
	private bool				existing;
	
	private int					bytesDownloaded;

	float						newProgress;
	float						tempProgress;
	
	static Dictionary<string, int> dg;

	void Awake () {
		// Landscape-left is forced and portrait rotation is turned off before any content loads.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.autorotateToPortrait = false;
	}
	
	// Use this for initialization
	IEnumerator Start () {
		
		//Get the domain name from SysMgr
		checkURL = SysMgr.GetDomain();
		
		//Use the iOS bundle on iOS and the android bundle elsewhere
		string bExtension = SysMgr.os == "ios" ? "_ios" : "_and";

		//Check if bundle name exists, if so load that, otherwise load from local scene
		if(PlayerPrefs.HasKey("target")) {
			// A stored "target" pref overrides the inspector name. Either way it gets the SysMgr
			// prefix and a platform suffix, e.g. prefix + "X" + "_ios".
			bundleName = SysMgr.assetBundlePrefix + PlayerPrefs.GetString("target") + bExtension;
		}else {
			bundleName = SysMgr.assetBundlePrefix + bundleName + bExtension;
		}
		
		//URL for checking version
		string versionUrl = checkURL + bundleName + "/" + "index.php";

		//If neither local (when unity is setup) or web (when url redirects)
		if(isLocal == false && isWeb == false) {
			// Only this branch checks the version and downloads; isLocal takes priority over isWeb
			// when both are set.
			w = new WWW(versionUrl);
			print("### Version URL: " + versionUrl);
			while(!w.isDone) {
				// The version request's progress is published to SysMgr every frame.
				SysMgr.progressAmount = w.progress;
				yield return null;
			}
			//Convert to int and store in version; a reply that is no number counts as an error
			if(w.error == null && int.TryParse(w.text, out version)) {
				print("### Version: " + w.text);
				
				//If the prefs has NOT been set, set it
				if(!PlayerPrefs.HasKey(bundleName)) {
					// The first run stores the server version; later runs only record whether the
					// stored value matches it.
					PlayerPrefs.SetInt(bundleName, version);
				}else {
					//Otherwise, note whether the stored version matches
					if(PlayerPrefs.GetInt(bundleName) != version) {
						existing = false;
					}else {
						existing = true;
					}
				}
				// The bundle file is expected at domain/name/name.unity3D.
				BundleURL = checkURL + bundleName + "/" + bundleName + ".unity3D";
				assetName = bundleName;
				
				//Start to download
				StartCoroutine(DownloadAndCache());
				
				
			}else {
				print ("Error:" + w.error);
				ShowError();
			}
		}else if(isLocal == true) {
			// The prefix and platform suffix are stripped off again to get the plain playset key.
			StartCoroutine(LoadLocalPrefabs(bundleName.Replace(SysMgr.assetBundlePrefix, string.Empty).Replace(bExtension, string.Empty)));
			SysMgr.canTap = true;
			SysMgr.canInteract = true;
			System.GC.Collect();
		}else if(isWeb == true){
			SysMgr.canTap = true;
			SysMgr.canInteract = true;
			windowObj[0].transform.position = new Vector3(0, 0, 0);
			SysMgr.helpIsOn = true;
			SysMgr.levelLoaded = true;
			StartCoroutine(ResetText());
			System.GC.Collect();
		}
	}

	IEnumerator DownloadAndCache () {
		vtMgr.ActivatePanel(BundleConnect.Loader);
		
		// The server version decides whether the cached bundle is reused or downloaded again.
		w = WWW.LoadFromCacheOrDownload(BundleURL, version);
		print("### Bundle URL: " + BundleURL + " Version: " + version);
		// The progress bar is updated every half second, not every frame.
		while(!w.isDone) {
			newProgress = w.progress;
			
			vtMgr.ProgressBar(newProgress);
			//Wait until it's done to load into the scene
			yield return new WaitForSeconds(0.5f);
		}
		
		if(w.error != null) {
			StartCoroutine(ResetText());
			ShowError();
			print ("Exception: " + w.error);
		}else {
			SysMgr.downloadDone = true;
			AssetBundle bundle = w.assetBundle;
			AssetBundleRequest request = w.assetBundle.LoadAssetAsync(bundleName, typeof(GameObject));
			yield return request;
			// Unload(false) keeps the instantiated objects while releasing the bundle's own data.
			Instantiate(bundle.mainAsset);
			bundle.Unload(false);
			// Moving the first window to the origin and setting the help and loaded flags marks
			// the level as ready.
			windowObj[0].transform.position = new Vector3(0, 0, 0);
			SysMgr.helpIsOn = true;
			SysMgr.levelLoaded = true;
			StartCoroutine(ResetText());
		}
		// Disposed on both the error and the success path.
		w.Dispose();
	}
	
	/// <summary>
	/// Hides the loader panel and forces a collection before finishing a frame later.
	/// </summary>
	IEnumerator ResetText () {
		HideDownload();
		System.GC.Collect();
		yield return null;
	}
	
	IEnumerator LoadLocalPrefabs (string playsetString) {
		int loadIndex = 0;
		// Each known key selects a slot in playset; any other key falls back to slot 0.
		switch(playsetString) {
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
		
		Instantiate(playset[loadIndex] , new Vector3(0, 0, 0),Quaternion.identity);
		
		windowObj[0].transform.position = new Vector3(0, 0, 0);
		SysMgr.helpIsOn = true;
		SysMgr.levelLoaded = true;
		
		StartCoroutine(ResetText());
	
		yield return null;
	}
	
	void ErrorFunc (string error) {
		StartCoroutine(ResetText());
		ShowError();
		print ("Exception: " + error);
	}
	
	void ShowError () {
		vtMgr.ActivatePanel(BundleConnect.Error);
	}
	
	void ShowDownload () {
		vtMgr.ActivatePanel(BundleConnect.Loader);
	}
	
	void HideDownload () {
		vtMgr.DeactivatePanel(BundleConnect.Loader);
	}
}

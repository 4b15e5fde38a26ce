/*
 * Boot step: caps the frame rate at 60, optionally clears saved combos, and records the platform
 * as ios or android. It also deletes png files from persistent storage, then turns on autorotation
 * and loads level 1 asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MainInitialize2 : MonoBehaviour {

	public bool deleteCombo;
	
	void Awake(){
		
		Application.targetFrameRate = 60;
		if(deleteCombo) PlayerPrefs.DeleteKey("comboString");
		
		
		SysMgr.os = (Application.platform == RuntimePlatform.IPhonePlayer) ? "ios" : "android";
		
		DeleteScreenshots();
		
	}
	
	void DeleteScreenshots(){
		
		DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath);
		FileInfo[] fileInfo = di.GetFiles("*.*");
		
		int deleted = 0;
		foreach (FileInfo file in fileInfo) {
			string tempFile = file.Name;
			// Matches "png" anywhere in the file name, not only as the extension.
			if(tempFile.Contains("png")){
				File.Delete(Application.persistentDataPath+"/"+tempFile);
				deleted++;
			}
		}
		
		print("### Deleted: "+deleted);
		
	}
	
	IEnumerator Start(){
		
		Screen.autorotateToPortrait = true;
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		yield return new WaitForEndOfFrame();
		
		AsyncOperation async = Application.LoadLevelAsync(1);
		yield return async;
		
	}
	
	
		
}
